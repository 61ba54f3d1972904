// Stand-in for Skimmer Server (SkimSrv.exe), the CW decoder program that Aggregator logs in to
// over telnet. The real program decodes a receiver; this one only plays its telnet side: it asks
// for a call and a password, sends the sign-on lines, answers SKIMMER/SETT with the segments its
// ini file selects and relays the "DX de" lines of a spots file to every logged-in client.
// It runs as SkimSrv.exe, or as RttySkimServ.exe for the RTTY Skimmer Server, through the native
// starter in launcher.c, which gives the process that name.
//
// Start: SkimSrv.exe [ini="<file>"]   (default: SkimSrv.ini or RttySkimServ.ini beside the exe)
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;

static class Program
{
    static Dictionary<string, string> settings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
    static string iniFolder;

    static string Setting(string key, string fallback)
    {
        string value;
        return settings.TryGetValue(key, out value) && value.Length > 0 ? value : fallback;
    }

    static void Main(string[] args)
    {
        string exeFolder = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
        string iniFile = Path.Combine(exeFolder, ProgramName() == "Skimmer Server" ? "SkimSrv.ini" : "RttySkimServ.ini");
        foreach (string arg in args)
        {
            if (arg.StartsWith("ini=", StringComparison.OrdinalIgnoreCase))
            {
                iniFile = arg.Substring(4).Trim('"').Replace('\\', '/');
            }
        }
        // Every key=value line of the ini file, whatever its section.
        foreach (string line in File.ReadAllLines(iniFile))
        {
            int eq = line.IndexOf('=');
            if (eq > 0 && !line.TrimStart().StartsWith(";"))
            {
                settings[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
            }
        }
        iniFolder = Path.GetDirectoryName(Path.GetFullPath(iniFile));
        int port = int.Parse(Setting("Port", "7300"));
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine(ProgramName() + " stand-in listening on port " + port + " with " + iniFile);
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            new Thread(() => Serve(client)) { IsBackground = true }.Start();
        }
    }

    static string ProgramName()
    {
        return Path.GetFileName(Process.GetCurrentProcess().MainModule.FileName).StartsWith("Rtty", StringComparison.OrdinalIgnoreCase)
            ? "RTTY Skimmer Server" : "Skimmer Server";
    }

    /// <summary>
    /// The receiver's segments: at the sample rate that Rate selects (0, 1, 2: 48, 96, 192 kHz),
    /// each center frequency (Hz) of CenterFreqs[kHz] whose flag in SegmentSel[kHz] is 1.
    /// </summary>
    static string Segments()
    {
        int kHz = 48 << int.Parse(Setting("Rate", "0"));
        string[] centers = Setting("CenterFreqs" + kHz, "").Split(',');
        string[] selected = Setting("SegmentSel" + kHz, "").Split(',');
        var segments = new List<string>();
        for (int i = 0; i < centers.Length && i < selected.Length; i++)
        {
            if (selected[i].Trim() == "1")
            {
                double center = double.Parse(centers[i], CultureInfo.InvariantCulture) / 1000;
                segments.Add((center - kHz / 2.0).ToString("0.0", CultureInfo.InvariantCulture) + "-" + (center + kHz / 2.0).ToString("0.0", CultureInfo.InvariantCulture));
            }
        }
        return segments.Count > 0 ? string.Join(",", segments) : "-";
    }

    static void Serve(TcpClient client)
    {
        try
        {
            using (client)
            {
                var stream = client.GetStream();
                var reader = new StreamReader(stream, Encoding.ASCII);
                var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
                writer.Write("Please enter your callsign: ");
                string call = reader.ReadLine();
                writer.Write("Password: ");
                string password = reader.ReadLine();
                if (call == null || password == null) return;
                Console.WriteLine("Login: " + call);
                writer.WriteLine();
                writer.WriteLine(ProgramName() + " v" + Setting("Version", "1.6") + " is operated by " + Setting("Name", "") + ", " + Setting("Call", ""));
                writer.WriteLine("in " + Setting("QTH", "") + " (" + Setting("Square", "") + ")");
                new Thread(() => SendSpots(writer)) { IsBackground = true }.Start();
                string command;
                while ((command = reader.ReadLine()) != null)
                {
                    if (command.Trim().Equals("SKIMMER/SETT", StringComparison.OrdinalIgnoreCase))
                    {
                        lock (writer)
                        {
                            writer.WriteLine("SETT: vl" + Setting("ValidationLevel", "Normal") + " " + (Setting("CqOnly", "0") == "1" ? "CQ " : "") + Segments());
                        }
                    }
                }
            }
        }
        catch (IOException)
        {
        }
        catch (ObjectDisposedException)
        {
        }
    }

    /// <summary>
    /// Sends the spots file line by line, then every line added to it later.
    /// </summary>
    static void SendSpots(StreamWriter writer)
    {
        string spotsFile = Path.Combine(iniFolder, Setting("SpotsFile", "spots.txt"));
        int interval = int.Parse(Setting("SpotInterval", "1000"));
        int sent = 0;
        try
        {
            while (true)
            {
                string[] lines = File.Exists(spotsFile) ? File.ReadAllLines(spotsFile) : new string[0];
                foreach (string line in lines.Skip(sent))
                {
                    Thread.Sleep(interval);
                    lock (writer)
                    {
                        writer.WriteLine(line);
                    }
                    sent++;
                }
                Thread.Sleep(interval);
            }
        }
        catch (IOException)
        {
        }
        catch (ObjectDisposedException)
        {
        }
    }
}
