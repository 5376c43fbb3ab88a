using System.Data;
using System.Data.OracleClient;
using System.Linq;

namespace INTEX.DataBase.Tools
{
    public class INTEXDBC : BaseFunction
    {
        public INTEXDBC(OracleConnection _OracleDB, IntexReptServBLClient _proxy)
            : base(_OracleDB, _proxy)
        {
        }

        // One table layout serves every database version, so dbVersion is not read.
        public void SaveVKKOPF(DataRow row, string dbVersion) { Insert("VKKOPF", row); }
        public void SaveVKPOS(DataRow row, string dbVersion) { Insert("VKPOS", row); }
        public void SaveWDECK(DataRow row, string dbVersion) { Insert("WDECK", row); }
        public void SaveWBBST(DataRow row, string dbVersion) { Insert("WBBST", row); }
        public void SaveWBBEW(DataRow row, string dbVersion) { Insert("WBBEW", row); }
        public void SaveVVLIEF(DataRow row, string dbVersion) { Insert("VVLIEF", row); }
        public void SaveVVTLIEF(DataRow row, string dbVersion) { Insert("VVTLIEF", row); }
        public void SaveVVPACK(DataRow row, string dbVersion) { Insert("VVPACK", row); }
        public void SaveWGBST(DataRow row, string dbVersion) { Insert("WGBST", row); }

        /// <summary>
        /// Inserts the row into the table, a column for each column of the row, every value bound
        /// as a parameter.
        /// </summary>
        void Insert(string table, DataRow row)
        {
            string[] columns = row.Table.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray();
            OracleCommand command = new OracleCommand("INSERT INTO " + table + " (" + string.Join(", ", columns)
                + ") VALUES (:" + string.Join(", :", columns) + ")", Connection);
            foreach (string column in columns)
                command.Parameters.AddWithValue(":" + column, row[column]);
            command.ExecuteNonQuery();
        }
    }
}
