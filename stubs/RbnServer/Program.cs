// Stand-in for the RBN spot server and its helpers (secondary server, status server, file
// server, statsd counter). Aggregator reaches it with its URLs unchanged through http_proxy, so
// one HttpListener on a loopback port sees every requested URL, whatever its host. It
//  - answers POST .../id.php with a ServerData reply built from RbnServer.ini, with the real MD5s
//    of the files it serves;
//  - records every spot posted to .../s.php, one line a spot, and every other post (ID messages,
//    status feedback);
//  - serves MASTER.SCP, BEACONS.CSV and Patt3Ch.lst from its folder;
//  - records the UDP datagrams it receives on udpStatsdPort.
// Everything it records goes to record.txt beside the settings file.
//
// Start: RbnServer.exe [settings file]   (default: RbnServer.ini beside the exe)
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;

/// <summary>
/// Main loads key=value lines from the settings file into a case-insensitive table, skipping lines
/// that start with ';', then loops accepting HTTP requests and hands each one to Serve on its own
/// background thread; a UDP listener thread on loopback also starts if the UDP port setting is
/// positive. Serve chooses its answer by the last path segment of the URL: id.php first, then
/// s.php, then any other POST, then a file of that name in the settings folder, and otherwise 404.
/// An exception in any branch becomes a 500 reply carrying the message. Record's lock keeps appends
/// from concurrent request and UDP threads from interleaving. IdReply turns settings into the reply
/// dictionary; Interlocked.Increment gives each id.php call a new node-id suffix, and a served file
/// that is absent gets an empty hash and epoch 0.
/// </summary>
static class Program
{
    static Dictionary<string, string> settings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
    static string folder;
    static readonly object recordLock = new object();
    static readonly JavaScriptSerializer json = new JavaScriptSerializer();
    static int nodeCount;

    static string Setting(string key, string fallback = "")
    {
        string value;
        return settings.TryGetValue(key, out value) && value.Length > 0 ? value : fallback;
    }

    static void Main(string[] args)
    {
        string settingsFile = args.Length > 0 ? args[0]
            : Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "RbnServer.ini");
        foreach (string line in File.ReadAllLines(settingsFile))
        {
            int eq = line.IndexOf('=');
            if (eq > 0 && !line.TrimStart().StartsWith(";"))
            {
                settings[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
            }
        }
        folder = Path.GetDirectoryName(Path.GetFullPath(settingsFile));
        string port = Setting("Port", "8090");
        var listener = new HttpListener();
        listener.Prefixes.Add("http://*:" + port + "/");
        listener.Start();
        int udpPort = int.Parse(Setting("UdpStatsdPort", "0"));
        if (udpPort > 0)
        {
            new Thread(() => ListenUdp(udpPort)) { IsBackground = true }.Start();
        }
        Console.WriteLine("RBN server stand-in on port " + port + ", recording to " + Path.Combine(folder, "record.txt"));
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            new Thread(() => Serve(context)) { IsBackground = true }.Start();
        }
    }

    static void Record(string line)
    {
        lock (recordLock)
        {
            File.AppendAllText(Path.Combine(folder, "record.txt"), DateTime.UtcNow.ToString("HH:mm:ss ") + line + "\n");
        }
        Console.WriteLine(line);
    }

    static void ListenUdp(int port)
    {
        using (var udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, port)))
        {
            var from = new IPEndPoint(IPAddress.Any, 0);
            while (true)
            {
                Record("UDP " + Encoding.ASCII.GetString(udp.Receive(ref from)));
            }
        }
    }

    static void Serve(HttpListenerContext context)
    {
        string url = context.Request.Url.ToString();
        string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
        string name = Path.GetFileName(context.Request.Url.AbsolutePath);
        string answer = "OK";
        int status = 200;
        try
        {
            if (name.Equals("id.php", StringComparison.OrdinalIgnoreCase))
            {
                Record("ID " + url + " " + body);
                answer = json.Serialize(IdReply());
            }
            else if (name.Equals("s.php", StringComparison.OrdinalIgnoreCase))
            {
                var batch = json.Deserialize<Dictionary<string, object>>(body);
                foreach (ArrayList spot in (ArrayList)batch["s"])
                {
                    // A spot is [frequency, call, validation, SNR, speed, base-frequency flag, mode code, time].
                    Record("SPOT " + url + " by=" + batch["e"] + " call=" + spot[1] + " freq=" + spot[0] + " mode=" + spot[6]
                        + " snr=" + spot[3] + " wpm=" + spot[4] + " time=" + spot[7] + " valid=" + spot[2] + " hash=" + batch["h"]);
                }
            }
            else if (context.Request.HttpMethod == "POST")
            {
                Record("POST " + url + " " + body);
            }
            else if (File.Exists(Path.Combine(folder, name)))
            {
                Record("GET " + url);
                byte[] file = File.ReadAllBytes(Path.Combine(folder, name));
                context.Response.OutputStream.Write(file, 0, file.Length);
                context.Response.Close();
                return;
            }
            else
            {
                status = 404;
                answer = "Not found";
            }
        }
        catch (Exception e)
        {
            Record("ERROR " + url + " " + e.Message);
            status = 500;
            answer = e.Message;
        }
        context.Response.StatusCode = status;
        byte[] data = Encoding.UTF8.GetBytes(answer);
        context.Response.ContentType = "application/json";
        context.Response.OutputStream.Write(data, 0, data.Length);
        context.Response.Close();
    }

    static string Md5(string file)
    {
        string path = Path.Combine(folder, file);
        if (!File.Exists(path)) return "";
        using (var md5 = MD5.Create())
        {
            return string.Concat(md5.ComputeHash(File.ReadAllBytes(path)).Select(b => b.ToString("x2")));
        }
    }

    static double Epoch(string file)
    {
        string path = Path.Combine(folder, file);
        return File.Exists(path) ? (File.GetLastWriteTimeUtc(path) - new DateTime(1970, 1, 1)).TotalSeconds : 0;
    }

    /// <summary>"start-end cq de bcn modes" windows, separated by ';' (cq/de/bcn are 1 or 0).</summary>
    static List<Dictionary<string, object>> Windows(string key)
    {
        var windows = new List<Dictionary<string, object>>();
        foreach (string window in Setting(key).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
        {
            string[] parts = window.Trim().Split(' ');
            string[] range = parts[0].Split('-');
            windows.Add(new Dictionary<string, object>
            {
                { "startFreq", int.Parse(range[0]) }, { "endFreq", int.Parse(range[1]) },
                { "cq", parts[1] == "1" }, { "de", parts[2] == "1" }, { "bcn", parts[3] == "1" }, { "modes", parts[4] }
            });
        }
        return windows;
    }

    static string[] Items(string key)
    {
        return Setting(key).Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
    }

    static Dictionary<string, object> IdReply()
    {
        string files = Setting("FilesURL", "http://files.spotrelay.example");
        var reply = new Dictionary<string, object>
        {
            { "serverEpoch", (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds },
            { "nodeId", Setting("NodeId", "node") + Interlocked.Increment(ref nodeCount) },
            { "masterFileUrl", files + "/MASTER.SCP" }, { "masterFileHash", Md5("MASTER.SCP") }, { "masterFileEpoch", Epoch("MASTER.SCP") },
            { "patt3chFileUrl", files + "/Patt3Ch.lst" }, { "patt3chFileHash", Md5("Patt3Ch.lst") }, { "patt3chFileEpoch", Epoch("Patt3Ch.lst") },
            { "beaconFileUrl", files + "/BEACONS.CSV" }, { "beaconFileHash", Md5("BEACONS.CSV") },
            { "popupMsg", Setting("PopupMsg") },
            { "serverUploadInterval", int.Parse(Setting("ServerUploadInterval", "0")) },
            { "Limit3Min", int.Parse(Setting("Limit3Min", "3000")) },
            { "udpStatsdServer", Setting("UdpStatsdServer", "127.0.0.1") },
            { "udpStatsdPort", int.Parse(Setting("UdpStatsdPort", "0")) },
            { "udpStatsdInterval", int.Parse(Setting("UdpStatsdInterval", "0")) },
            { "statusFeedbackServer", Setting("StatusFeedbackServer", "http://status.spotrelay.example") },
            { "statusFeedbackLocation", Setting("StatusFeedbackLocation", "/status.php") },
            { "statusFeedbackHttpStatusInterval", int.Parse(Setting("StatusFeedbackHttpStatusInterval", "0")) },
            { "statusFeedbackAggSpotsMissingDB", int.Parse(Setting("StatusFeedbackAggSpotsMissingDB", "0")) },
            { "statusFeedbackFullInfo", Setting("StatusFeedbackFullInfo", "0") == "1" },
            { "spotSettings", Windows("SpotWindows") },
            { "spotSettings2", Windows("SecondarySpotWindows") },
            { "spotWindows", new object[0] },
            { "secondarySpotWindows", new object[0] },
            { "serverMessages", Items("ServerMessages") },
            { "skimmerSkew", Items("SkimmerSkew") },
        };
        if (Setting("SecondaryServerURL").Length > 0)
        {
            reply["secondaryServerURL"] = Setting("SecondaryServerURL");
            reply["secondaryBatchInterval"] = int.Parse(Setting("SecondaryBatchInterval", "0"));
        }
        if (Setting("AlternateURL").Length > 0)
        {
            reply["rBNServerURLAlternate"] = Setting("AlternateURL");
            reply["useAlternateRBNServerURLDuration"] = double.Parse(Setting("AlternateDuration", "0"));
        }
        return reply;
    }
}
