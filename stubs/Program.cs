// The stand-in program: starts the SQL Server stand-in (TDS on 127.0.0.1:1433 over SQLite) and the
// HTTP stand-ins (organisation service on https port 8110, POS service on port 8111, sample pictures on port 80),
// all on this machine. Run it with mono; the tests start it in their own process.
using System;
using System.IO;
using System.Threading;

namespace stubs
{
    public static class Program
    {
        static SqlEngine engine;

        public static void Main(string[] args)
        {
            Start();
            Console.WriteLine("stand-ins running: TDS 127.0.0.1:1433, HTTPS :8110, HTTP :8111 and :80");
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>Starts every stand-in once; later calls return the running database.</summary>
        public static SqlEngine Start()
        {
            if (engine != null) return engine;
            string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
            var db = new SqlEngine(":memory:");
            db.Execute(File.ReadAllText(Path.Combine(data, "pos.sql")), null);
            new TdsServer(db, 1433).Start();
            new HttpStub(db, Path.Combine(data, "org.json")).Start("https://*:8110/", "http://*:8111/", "http://*:80/");
            return engine = db;
        }
    }
}
