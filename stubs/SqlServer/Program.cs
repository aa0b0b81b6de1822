// Stand-in for SQL Server: a TDS server on 127.0.0.1 that Mono's SqlClient logs in to, running the statements on SQLite.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServerStub
{
    public static class Program
    {
        /// <summary>dotnet Talsanix.SqlServerStub.dll --port N --db FILE --init DIR</summary>
        public static int Main(string[] args)
        {
            int port = 1433; string file = "talsanix.db", init = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--db": file = args[i + 1]; break;
                    case "--init": init = args[i + 1]; break;
                }
            bool fresh = !File.Exists(file);
            var engine = new Engine(file);
            int errors = fresh && init != null ? engine.RunScripts(init) : 0;
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1," + port + " (script errors: " + errors + ")");
            while (true)
            {
                var client = listener.AcceptTcpClient();
                new Thread(() => Serve(client, engine)) { IsBackground = true }.Start();
            }
        }

        static void Serve(TcpClient client, Engine engine)
        {
            var session = new Session();
            try
            {
                using (client)
                {
                    client.NoDelay = true;
                    var s = client.GetStream();
                    for (TdsMessage m; (m = Tds.Read(s)) != null;)
                    {
                        if ((m.Status & 0x08) != 0) session = new Session(); // RESETCONNECTION on pooled reuse
                        byte[] reply;
                        switch (m.Type)
                        {
                            case 0x12: reply = Tds.PreloginReply(); break;
                            // The login packet is never read, so any user name, password and
                            // database are accepted, unlike SQL Server, which authenticates them.
                            case 0x10: reply = Tds.LoginReply(); break;
                            case 0x01: reply = engine.Batch(Encoding.Unicode.GetString(m.Data, BitConverter.ToInt32(m.Data, 0), m.Data.Length - BitConverter.ToInt32(m.Data, 0)), session); break;
                            case 0x03: reply = engine.Rpc(m.Data, session); break;
                            case 0x06: { var w = new TokenWriter(); w.Done(0xFD, 0x20, 0, 0); reply = w.ToArray(); break; }
                            default: { var w = new TokenWriter(); w.Error(50000, "不支持的请求类型 0x" + m.Type.ToString("X2")); w.Done(0xFD, 0x02, 0, 0); reply = w.ToArray(); break; }
                        }
                        Tds.Send(s, 0x04, reply);
                    }
                }
            }
            catch (IOException) { }
            catch (Exception e) { Console.Error.WriteLine("session ended: " + e); }
        }
    }
}
