/*
 * Tests MethodService through MainForm.Query against the SQL Server stub, which the fixture starts
 * once per class on a free port with the schema script and kills at the end. All tests share that
 * one in-memory database, so each test uses its own method codes, A1 to F1. Helpers build a method
 * with entrance fee 12.5 and bands whose start fee is 100 times their IdNo.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace M_CHECKMETHOD.Tests
{
    // 用 src/M_CHECKMETHOD.sql 启动 SQL Server 替身，结束时停止
    public class SqlServerFixture : IDisposable
    {
        Process process;

        public SqlServerFixture()
        {
            string root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../");
            process = Process.Start(new ProcessStartInfo("dotnet", string.Format("\"{0}stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll\" \"{0}src/M_CHECKMETHOD.sql\" 0", root))
                { UseShellExecute = false, RedirectStandardOutput = true });
            //替身在空闲端口上监听，并打印其地址
            string port = process.StandardOutput.ReadLine().Split(':')[1];
            // The stub prints its endpoint after a full-width colon, so splitting on the ASCII
            // colon leaves just the port at index 1.
            MainForm.con = new SqlConnection("Data Source=127.0.0.1," + port + ";User ID=sa;Password=sa");
        }

        public void Dispose() => process.Kill();
    }

    public class MethodServiceTests : IClassFixture<SqlServerFixture>
    {
        MethodService service = new MethodService();

        static CheckMethod Method(string methodCode, string nyear, string methodName) =>
            new CheckMethod { MethodCode = methodCode, Nyear = nyear, MethodName = methodName, Entrancefee = 12.5m, State = "启用" };

        static List<MethodList> Bands(string methodCode, params int[] idNos) =>
            idNos.Select(idNo => new MethodList { MethodCode = methodCode, IdNo = idNo, Startfee = idNo * 100, Aidrate = 0.5 }).ToList();

        static DataRow[] Methods(string nyear, string methodCode) =>
            MainForm.Query("proc_GetCheckMethod", new SqlParameter[] { new SqlParameter("nyear", nyear) }).Select("METHODCODE = '" + methodCode + "'");

        static DataRowCollection List(string methodCode) =>
            MainForm.Query("proc_GetMethodList", new SqlParameter[] { new SqlParameter("methodCode", methodCode) }).Rows;

        [Fact]
        public void AddsMethodWithBands()
        {
            // IsExists is true while the year does not yet have the code.
            Assert.True(service.IsExists("2026", "A1"));
            Assert.True(service.Add(Method("A1", "2026", "方法一")));
            Assert.True(service.AddList(Bands("A1", 1, 2)));
            // The stub returns non-text, non-integer columns as float, so the fee compares as the
            // double 12.5; band 2, the second row, has start fee 2 × 100 = 200.
            Assert.Equal(12.5, Methods("2026", "A1")[0]["ENTRANCEFEE"]);
            Assert.Equal(200.0, List("A1")[1]["STARTFEE"]);
        }

        [Fact]
        public void ModifiesMethodAndReplacesBands()
        {
            service.Add(Method("B1", "2026", "方法二"));
            service.AddList(Bands("B1", 1, 2));
            Assert.True(service.Modify(Method("B1", "2026", "方法二改")));
            // AddList replaces the code's bands: after bands 1 and 2, saving only band 1 leaves
            // one row.
            Assert.True(service.AddList(Bands("B1", 1)));
            Assert.Equal("方法二改", Methods("2026", "B1")[0]["METHODNAME"]);
            Assert.Equal(1, List("B1").Count);
        }

        [Fact]
        public void ModifiesState()
        {
            CheckMethod checkMethod = Method("C1", "2026", "方法三");
            service.Add(checkMethod);
            checkMethod.State = "停用";
            Assert.True(service.ModifyState(checkMethod));
            Assert.Equal("停用", Methods("2026", "C1")[0]["STATE"]);
        }

        [Fact]
        public void DeletesBandsOnlyWhenNoYearKeepsTheCode()
        {
            service.Add(Method("D1", "2025", "方法四"));
            service.Add(Method("D1", "2026", "方法四"));
            service.AddList(Bands("D1", 1));
            // Bands belong to the code, not the year: deleting 2025 keeps them while 2026 still
            // has D1, and deleting the last year removes them.
            Assert.True(service.Delete("D1", "2025"));
            Assert.Empty(Methods("2025", "D1"));
            Assert.Equal(1, List("D1").Count);
            Assert.True(service.Delete("D1", "2026"));
            Assert.Empty(List("D1"));
        }

        [Fact]
        public void RefusesCodeTheYearAlreadyHas()
        {
            service.Add(Method("E1", "2026", "方法五"));
            Assert.False(service.IsExists("2026", "E1"));
            Assert.False(service.Add(Method("E1", "2026", "重复")));
        }

        [Fact]
        public void RollsBackListWithRepeatedIdNo()
        {
            // The repeated IdNo 1 fails the whole list, and bands 1 and 2 written before it are
            // rolled back.
            Assert.False(service.AddList(Bands("F1", 1, 2, 1)));
            Assert.Empty(List("F1"));
        }
    }
}
