// A stand-in for SQL Server, for this project's tests and example only. No SQL Server runs on
// these machines: this program listens on 127.0.0.1, speaks enough of SQL Server's wire protocol
// (TDS) for System.Data.SqlClient, and runs each statement on a private MariaDB server that it
// starts, after rewriting the few T-SQL forms that MariaDB reads otherwise (TSql.cs). It serves
// what MilaLia.Auxilio's jobs send and nothing more.
//
// Usage: dotnet run --project stubs/SqlServer [-- port]   (port 1433 when none is given)
using System.Runtime.InteropServices;

namespace SqlServerStandIn
{
    static class Program
    {
        static void Main(string[] args)
        {
            var port = args.Length > 0 ? int.Parse(args[0]) : 1433;
            using var standIn = new StandIn(port);
            Console.WriteLine($"SQL Server stand-in on 127.0.0.1,{standIn.Port}, databases: {string.Join(", ", standIn.Databases)}. Ctrl+C stops it.");

            using var stop = new ManualResetEventSlim();
            Action<PosixSignalContext> onSignal = context => { context.Cancel = true; stop.Set(); };
            using var sigint = PosixSignalRegistration.Create(PosixSignal.SIGINT, onSignal);
            using var sigterm = PosixSignalRegistration.Create(PosixSignal.SIGTERM, onSignal);
            stop.Wait();
        }
    }
}
