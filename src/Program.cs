using System;
using System.Data;
using System.Data.OracleClient;
using ReflectionStudio.Core.Events;

namespace WPFExcelReport
{
    public static class Program
    {
        /// <summary>
        /// Writes a batch file into the database: args[0] is the connection string, args[1] the
        /// batch as DataSet XML.
        /// </summary>
        public static int Main(string[] args)
        {
            OracleConnection connection = new OracleConnection(args[0]);
            connection.Open();
            DataSet batch = new DataSet();
            batch.ReadXml(args[1]);
            EventDispatcher.Instance.Status += Console.WriteLine;
            BATCHVKVV job = new BATCHVKVV(connection, null);
            job.ReSet(batch, new DataSet());
            bool done = job.Execute();
            Console.WriteLine(done);
            return done ? 0 : 1;
        }
    }
}
