/*
 * Holds the database connection, report-service client and user ID that INTEXDBC uses; the user ID
 * defaults to a run of spaces.
 */
using System.Data.OracleClient;

namespace INTEX.DataBase
{
    public class BaseFunction
    {
        public OracleConnection Connection; //数据库链接
        public IntexReptServBLClient proxy;
        public string UserID;

        public BaseFunction(OracleConnection _OracleDB, IntexReptServBLClient _proxy, string userID = "        ")
        {
            Connection = _OracleDB;
            proxy = _proxy;
            UserID = userID;
        }
    }
}
