/*
 * Runs BATCHVKVV against a throwaway SQLite file. Each test gets a fresh temp path, Start builds
 * the schema and hands the job a connection, and Dispose deletes the file. Status lines raised by
 * Execute are collected in a list so their order can be checked. Row counts are read back through
 * a separate connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OracleClient;
using System.IO;
using Mono.Data.Sqlite;
using ReflectionStudio.Core.Events;
using WPFExcelReport;
using Xunit;

public class BATCHVKVVTests : IDisposable
{
    readonly string path = Path.GetTempFileName();
    readonly List<string> status = new List<string>();

    public void Dispose()
    {
        // The dispatcher is static, so without this the list of a finished test would keep
        // receiving later messages.
        EventDispatcher.Instance.Status -= status.Add;
        File.Delete(path);
    }

    BATCHVKVV Start(DataSet batch)
    {
        // The schema is built through a separate short-lived connection, so the tables exist
        // before the job's connection opens.
        Query(File.ReadAllText("schema.sql"));
        OracleConnection connection = new OracleConnection("Data Source=" + path);
        connection.Open();
        EventDispatcher.Instance.Status += status.Add;
        BATCHVKVV job = new BATCHVKVV(connection, null);
        job.ReSet(batch, new DataSet());
        return job;
    }

    static DataSet Example()
    {
        DataSet batch = new DataSet();
        batch.ReadXml("order.xml");
        return batch;
    }

    object Query(string sql)
    {
        using (SqliteConnection db = new SqliteConnection("Data Source=" + path))
        {
            db.Open();
            return new SqliteCommand(sql, db).ExecuteScalar();
        }
    }

    [Fact]
    public void ExecuteWritesEveryTableInItsOrder()
    {
        BATCHVKVV job = Start(Example());
        Assert.True(job.Execute());

        // Execute replaces the date read from the batch with today's.
        Assert.Equal(DateTime.Now.ToString("yyyyMMdd"), job.ITXDATE);
        Assert.Equal(new[] { "插入销售单:C1--100300", "插入销售单行:001", "插入销售单行:002", "插入面料需求:001",
            "插入新布卷:R0001", "插入发货单:L0001", "插入发货单行:L0001", "插入包装:L0001" }, status);
        Assert.Equal(2L, Query("select count(*) from VKPOS where VKPAUFLFD = '100300'"));
        foreach (string table in new[] { "VKKOPF", "WDECK", "WBBST", "WBBEW", "VVLIEF", "VVTLIEF", "VVPACK", "WGBST" })
            Assert.Equal(1L, Query("select count(*) from " + table));
    }

    [Fact]
    public void ExecuteWithoutHeaderWritesNothing()
    {
        DataSet batch = Example();
        batch.Tables["VKKOPF"].Rows.Clear();
        BATCHVKVV job = Start(batch);
        // An empty header table makes Execute fail before any status message or VKPOS row.
        Assert.False(job.Execute());

        Assert.Empty(status);
        Assert.Equal(0L, Query("select count(*) from VKPOS"));
    }

    [Fact]
    public void ReSetTakesIntexmapAndKeepsItWithoutOne()
    {
        BATCHVKVV job = Start(Example());
        job.ReSet(new DataSet(), new DataSet());

        // A ReSet with empty data sets keeps every value read earlier.
        Assert.Equal("INTEX   ", job.UserID);
        Assert.Equal(new[] { "01", "C1", "100300", "ITXBATCH", "20261210", "50.25" },
            new[] { job.ITXMANDANT, job.ITXVKKRS, job.ITXVKLFD, job.ITXUSER, job.ITXDATE, job.ITXDBVERSION });
    }

    [Fact]
    public void LeftAndRightCutFixedWidthFields()
    {
        BATCHVKVV job = new BATCHVKVV(null, null);
        // "AB" at width 5 is padded to "AB   ", but at width 90 the expected text is only 82
        // characters long.
        Assert.Equal("AB   ", job.Left("AB", 5));
        Assert.Equal("AB" + new string(' ', 80), job.Left("AB", 90));
        // Right keeps the last characters, and shorter input comes back unchanged.
        Assert.Equal("07", job.Right("007", 2));
        Assert.Equal("7", job.Right("7", 2));
        Assert.True(Directory.Exists(job.ApplicationPath));
    }
}
