/*
 * Writes one prepared sales order and its related rows to the database through an INTEXDBC helper.
 * ReSet must run first: it hands over the data sets and can override the client, order key, user,
 * date and version defaults from an INTEXMAP row. Execute then saves the first VKKOPF row,
 * followed by every row of VKPOS, WDECK, WBBST, WBBEW, VVLIEF, VVTLIEF, VVPACK and WGBST, in that
 * order. It raises a status message for most tables as it goes.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using ReflectionStudio.Core.Events;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.IO;
using INTEX.DataBase.Tools;
using System.Xml.Linq;
using INTEX.DataBase;

namespace WPFExcelReport
{
    public class BATCHVKVV : BaseFunction
    {


        #region "字符处理常用函数"
        /// <summary>
        /// Keeps the last num characters, so Right("007", 2) gives "07". If num is negative or
        /// longer than the string, Substring throws, the exception is swallowed and the string
        /// comes back unchanged.
        /// </summary>
        public string Right(string str, int num)
        {
            try
            {
                int i = str.Length;
                str = str.Substring(i - num, num);
            }
            catch (Exception ex)
            {
            }
            return str;
        }

        /// <summary>
        /// Appends 80 spaces before cutting, so a short string still yields exactly num characters:
        /// Left("AB", 4) gives "AB  ". If num exceeds the length plus 80, the cut throws and the
        /// padded string is returned instead.
        /// </summary>
        public string Left(string str, int num)
        {
            try
            {
                int i = str.Length;
                str += "                                                                                ";

                str = str.Substring(0, num);
            }
            catch (Exception ex)
            {
            }
            return str;
        }

        public string ApplicationPath
        {
            get
            {
                return System.IO.Path.GetDirectoryName(Application.ExecutablePath);
            }
        }

        #endregion


        #region "全局变量及其属性"

        OracleCommand or1;
        public OracleConnection OracleDB; //数据库链接

        INTEXDBC INTEXDBC;//客户端SAP与INTEHD服务端访问接口

        public DataSet SetData = new DataSet();//所有待计算或已计算数据集
        public DataSet SetDispo = new DataSet();//DISPO已读数据集



        /// <summary>
        /// Both values are fixed when the object is built, relative to the clock at that moment.
        /// </summary>
        public DateTime tomorrow = System.DateTime.Now.AddDays(1);
        public DateTime yesterday = System.DateTime.Now.AddDays(-1);

        public string ITXMANDANT = "00";
        public string ITXDBVERSION = "50.24";

        public string ITXUSER = "ITXVVVK ";//用户ID
        public string ITXDATE = "20120723";

        public string ITXVKKRS = "C0";
        public string ITXVKLFD = "100227";

        public string today = "";
        #endregion

        #region "构造函数"
        /// <summary>
        /// The INTEXDBC helper is not built here; Execute creates it on first use from this
        /// connection and proxy.
        /// </summary>
        public BATCHVKVV(OracleConnection _OracleDB, IntexReptServBLClient _proxy, string userID = "        ")
            : base(_OracleDB, _proxy, userID)
        {  //构造函数
            OracleDB = _OracleDB;
            proxy = _proxy;
        }
        #endregion

        public bool Execute(XDocument xdoc = null)
        {
            // Built once and then reused, so a later change to OracleDB or proxy does not reach
            // the helper.
            if (INTEXDBC == null)
            {

                INTEXDBC = new INTEXDBC(OracleDB, proxy);
            }

            DateTime aDate = DateTime.Now;
            // Builds yyyyMMdd by prefixing "00" and keeping two digits: month 7 becomes "007",
            // then "07", and day 3 becomes "03".
            today = aDate.Year.ToString() + Right("00" + aDate.Month.ToString(), 2) + Right("00" + aDate.Day.ToString(), 2);
            // Overwrites any ITXDATE that ReSet read from INTEXMAP.
            ITXDATE = today;

            // This table and every table looped below must exist in SetData. Only an empty header
            // stops the run, returning false before anything is saved.
            DataTable aTable = SetData.Tables["VKKOPF"];
            if (aTable.Rows.Count == 0)
                return false;
            // Only the first header row is saved, even if the table holds more.
            DataRow aRow = aTable.Rows[0];
            INTEXDBC.SaveVKKOPF(aRow, ITXDBVERSION);
            EventDispatcher.Instance.RaiseStatus("插入销售单:" + aRow["VKKAUFKRS"].ToString() + "--" + aRow["VKKAUFLFD"].ToString(), StatusEventType.StatusMessageNormal2);
            foreach (DataRow aRow1 in SetData.Tables["VKPOS"].Rows)
            {
                INTEXDBC.SaveVKPOS(aRow1, ITXDBVERSION);
                EventDispatcher.Instance.RaiseStatus("插入销售单行:" + aRow1["VKPAUFPOS"].ToString(), StatusEventType.StatusMessageNormal2);
            }
            foreach (DataRow aRow1 in SetData.Tables["WDECK"].Rows)
            {
                INTEXDBC.SaveWDECK(aRow1, ITXDBVERSION);
                EventDispatcher.Instance.RaiseStatus("插入面料需求:" + aRow1["WDAUFPOS"].ToString(), StatusEventType.StatusMessageNormal2);
            }
            foreach (DataRow aRow1 in SetData.Tables["WBBST"].Rows)
            {
                INTEXDBC.SaveWBBST(aRow1, ITXDBVERSION);
                EventDispatcher.Instance.RaiseStatus("插入新布卷:" + aRow1["WBBSTKNR"].ToString(), StatusEventType.StatusMessageNormal2);
            }
            foreach (DataRow aRow1 in SetData.Tables["WBBEW"].Rows)
            {
                // Passes the fixed version string rather than ITXDBVERSION, so a version taken
                // from INTEXMAP does not apply to these rows.
                INTEXDBC.SaveWBBEW(aRow1, "50.24");

            }

            foreach (DataRow aRow1 in SetData.Tables["VVLIEF"].Rows)
            {
                INTEXDBC.SaveVVLIEF(aRow1, ITXDBVERSION);
                EventDispatcher.Instance.RaiseStatus("插入发货单:" + aRow1["VVLIEFSCH"].ToString(), StatusEventType.StatusMessageNormal2);
            }

            foreach (DataRow aRow1 in SetData.Tables["VVTLIEF"].Rows)
            {
                INTEXDBC.SaveVVTLIEF(aRow1, ITXDBVERSION);
                EventDispatcher.Instance.RaiseStatus("插入发货单行:" + aRow1["VVTLIEFSCH"].ToString(), StatusEventType.StatusMessageNormal2);
            }

            foreach (DataRow aRow1 in SetData.Tables["VVPACK"].Rows)
            {
                INTEXDBC.SaveVVPACK(aRow1, ITXDBVERSION);
                EventDispatcher.Instance.RaiseStatus("插入包装:" + aRow1["VVPLIEFSCH"].ToString(), StatusEventType.StatusMessageNormal2);
            }

            foreach (DataRow aRow1 in SetData.Tables["WGBST"].Rows)
            {
                INTEXDBC.SaveWGBST(aRow1, ITXDBVERSION);
            }
            return true;
        }




        /// <summary>
        /// Takes the caller's data sets as they are and sets UserID to "INTEX" padded to eight
        /// characters. With no INTEXMAP table or no rows, the previous field values stay. If a
        /// column is missing, the error is logged, and fields assigned before it keep their new
        /// values.
        /// </summary>
        public void ReSet(DataSet setData, DataSet setDispo)
        {
            try
            {
                SetData = setData;
                SetDispo = setDispo;

                UserID = "INTEX".PadRight(8, ' ');


                if (!SetData.Tables.Contains("INTEXMAP")) return;
                if (SetData.Tables["INTEXMAP"].Rows.Count == 0) return;
                DataRow aRow = SetData.Tables["INTEXMAP"].Rows[0];

                ITXMANDANT = aRow["ITXMANDANT"].ToString();
                ITXVKKRS = aRow["ITXVKKRS"].ToString();
                ITXVKLFD = aRow["ITXVKLFD"].ToString();
                ITXUSER = aRow["ITXUSER"].ToString();
                ITXDATE = aRow["ITXDATE"].ToString();
                ITXDBVERSION = aRow["ITXDBVERSION"].ToString();
            }
            catch (Exception er)
            {
                Tracer.Error(er.StackTrace, er);
            }
        }

        public void Delete()
        {
            try
            {
            }
            catch (Exception er)
            {
                Tracer.Error(er.StackTrace, er);
            }
        }

    }
}
