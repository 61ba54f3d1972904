/*
 * Two loopback peers for the program's network side. FakeSkimmer accepts one telnet client on a
 * background thread, records its two login lines, writes the sign-on and then answers only the
 * settings query; the test pushes spot lines through Send, and Spot formats them. FakeRbn becomes
 * the process-wide web proxy, so every WebRequest the program makes lands on one HttpListener. The
 * listener logs host, path and body, answers id.php with IdReply, and answers other paths with
 * Files or a plain OK. FreePort and Reply supply the ports and the id.php JSON that the tests hand
 * to these peers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Aggregator.Tests
{
    /// <summary>
    /// Plays a decoder's telnet side on loopback: takes the call and password, sends the given
    /// sign-on lines, answers SKIMMER/SETT with the given line, and sends spots on request.
    /// </summary>
    public sealed class FakeSkimmer : IDisposable
    {
        private readonly TcpListener listener;
        private StreamWriter writer;
        private TcpClient client;
        public readonly ManualResetEvent LoggedIn = new ManualResetEvent(false);
        public string Login;

        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

        public FakeSkimmer(string sett, params string[] signOn) : this(0, sett, signOn) { }

        public FakeSkimmer(int port, string sett, params string[] signOn)
        {
            // Port 0 lets the OS pick a free port, which Port reads back from the bound endpoint.
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    client = listener.AcceptTcpClient();
                    var reader = new StreamReader(client.GetStream());
                    writer = new StreamWriter(client.GetStream()) { NewLine = "\r\n", AutoFlush = true };
                    // Login holds the first two lines the client sends, joined by a slash.
                    Login = reader.ReadLine() + "/" + reader.ReadLine();
                    foreach (string line in signOn) writer.WriteLine(line);
                    // LoggedIn is set only after every sign-on line has been written.
                    LoggedIn.Set();
                    string command;
                    // Commands other than SKIMMER/SETT are read and ignored. The loop ends when
                    // the client closes the stream, and the catch ends the thread quietly once
                    // Dispose closes the sockets.
                    while ((command = reader.ReadLine()) != null)
                    {
                        if (command == "SKIMMER/SETT") Send(sett);
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
        }

        public void Send(string line)
        {
            // The lock on listener keeps a line sent by the test and a SETT answer from the reader
            // thread from interleaving on the shared writer.
            lock (listener) writer.WriteLine(line);
        }

        /// <summary>A "DX de" line in the decoder's fixed columns.</summary>
        public static string Spot(string freq, string call, int snr, int wpm, string type, string mode = "WPM")
        {
            var s = new StringBuilder(new string(' ', 72));
            // put overwrites in place: it removes as many characters as it inserts, so the line
            // stays 72 long. Right-aligned fields start at their end column minus their length.
            // For example, freq 14025.0 (7 characters) fills columns 17-23, and snr 15 fills
            // 42-43.
            Action<int, string> put = (pos, text) => { s.Remove(pos, text.Length); s.Insert(pos, text); };
            put(0, "DX de K1ABC-#:");
            put(24 - freq.Length, freq);
            put(26, call);
            put(44 - snr.ToString().Length, snr.ToString());
            put(45, "dB");
            put(50 - wpm.ToString().Length, wpm.ToString());
            put(51, mode);
            put(55, type);
            put(58, "1200Z");
            return s.ToString();
        }

        public void Dispose()
        {
            listener.Stop();
            client?.Close();
        }
    }

    /// <summary>
    /// The RBN server on loopback, reached as the program reaches it: through the web proxy.
    /// Answers id.php with the reply given and keeps every request body by path.
    /// </summary>
    public sealed class FakeRbn : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        public readonly List<string> Requests = new List<string>();
        public string IdReply;
        public Func<string, byte[]> Files = name => null;

        public FakeRbn(string idReply)
        {
            IdReply = idReply;
            int port = FreePort();
            listener.Prefixes.Add("http://*:" + port + "/");
            listener.Start();
            // Setting the default proxy sends every WebRequest in the process, whatever its host,
            // to this listener; Dispose clears it again.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        var context = listener.GetContext();
                        string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                        string path = context.Request.Url.AbsolutePath;
                        // Through a proxy the request URL keeps the host the program asked for, so
                        // each record reads host and path, a space, then the body.
                        lock (Requests) Requests.Add(context.Request.Url.Host + path + " " + body);
                        byte[] answer = path.EndsWith("id.php") ? Encoding.UTF8.GetBytes(IdReply)
                            : Files(Path.GetFileName(path)) ?? Encoding.UTF8.GetBytes("OK");
                        context.Response.OutputStream.Write(answer, 0, answer.Length);
                        context.Response.Close();
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
        }

        public List<string> Posted(string path)
        {
            // Matches on the host-and-path part before the first space, by its ending, so a bare
            // path or a host with its path both select requests.
            lock (Requests) return Requests.FindAll(r => r.Split(' ')[0].EndsWith(path));
        }

        public static int FreePort()
        {
            // Binds port 0, reads the port the OS assigned and releases it so the caller can bind
            // it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>An id.php reply with one CW window per range given, e.g. "14000-14100".</summary>
        public static string Reply(string extra = "", params string[] windows)
        {
            var settings = new List<string>();
            foreach (string w in windows)
            {
                string[] r = w.Split('-');
                // Each range becomes one CW settings entry; "14000-14100" gives startFreq 14000
                // and endFreq 14100.
                settings.Add("{\"startFreq\":" + r[0] + ",\"endFreq\":" + r[1] + ",\"cq\":true,\"de\":true,\"bcn\":true,\"modes\":\"CW\"}");
            }
            // The extra fields given replace these defaults.
            foreach (string field in new[] { "\"serverUploadInterval\":0", "\"Limit3Min\":3000" })
            {
                // Callers start extra with a comma. A default is appended only if its key is
                // absent, so an extra of ,"Limit3Min":1 keeps that limit and gains only
                // serverUploadInterval 0.
                if (!extra.Contains(field.Split(':')[0])) extra += "," + field;
            }
            return "{\"serverEpoch\":0,\"nodeId\":\"n1\",\"serverMessages\":[\"Hello from the test\"],"
                + "\"skimmerSkew\":[\"14,0.05\"],\"spotWindows\":[],\"secondarySpotWindows\":[],\"spotSettings\":[" + string.Join(",", settings) + "]"
                + extra + "}";
        }

        public void Dispose()
        {
            WebRequest.DefaultWebProxy = null;
            listener.Stop();
        }
    }
}
