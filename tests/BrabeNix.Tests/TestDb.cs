/*
 * Provides the shared database fixture. The first call to Ensure starts a TdsServer on a free port
 * with a fresh temporary database built from the repository's BrabeNix.sql script, then points the
 * configured connection string at that port. Parallel runs are disabled for the assembly, so tests
 * use the one server in turn; each DbTest subclass calls Ensure from its constructor, and Exec
 * runs setup SQL through the same DbHelper the code under test uses.
 */
using System;
using System.IO;
using BrabeNix.Config;
using SqlServerStub;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BrabeNix.Tests
{
    /// <summary>
    /// 测试夹具：在本机空闲端口上启动 SQL Server 替身（新数据库由 BrabeNix.sql 建成），并把配置的连接串指向它
    /// </summary>
    public static class TestDb
    {
        static TdsServer server;
        static readonly object sync = new object();

        /// <summary>仓库根目录</summary>
        public static string Root
        {
            get
            {
                // Walks up from the build output directory until a folder holding BrabeNix.sln is
                // found.
                var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                while (!File.Exists(Path.Combine(dir.FullName, "BrabeNix.sln"))) dir = dir.Parent;
                return dir.FullName;
            }
        }

        /// <summary>指向替身服务器的连接串</summary>
        public static string ConnectionString
        {
            get { Ensure(); return BaseConfig.GetBaseConfig().DbConnectstring; }
        }

        /// <summary>启动替身服务器（每个测试进程一次）</summary>
        public static void Ensure()
        {
            // The lock and the null check together start the server once, even if Ensure is called
            // concurrently.
            lock (sync)
            {
                if (server != null) return;
                // A new temporary file per process means no data carries over from earlier runs.
                string dbFile = Path.Combine(Path.GetTempPath(), "brabenix-test-" + Guid.NewGuid().ToString("N") + ".db");
                // Port 0 lets the server pick a free port, which server.Port then reports.
                server = TdsServer.Start(0, dbFile, Path.Combine(Root, "005_BrabeNixSQLServerDAL", "sql", "BrabeNix.sql"));
                BaseConfig cfg = BaseConfig.GetBaseConfig();
                cfg.DbConnectstring = cfg.DbConnectstring.Replace("127.0.0.1,1433", "127.0.0.1," + server.Port);
            }
        }

        /// <summary>执行一条 SQL（测试准备数据用）</summary>
        public static int Exec(string sql)
        {
            Ensure();
            return new BrabeNix.SQLServerDAL.DbHelper().ExcSql(sql);
        }
    }

    /// <summary>需要数据库的测试类的基类</summary>
    public abstract class DbTest
    {
        /// <summary>
        /// Constructing any test class starts the server before its first test runs.
        /// </summary>
        protected DbTest() { TestDb.Ensure(); }
    }
}
