// Stand-in for WSJT-X, the FT8 decoder program that reports over UDP. It sends to a UDP port on
// this machine a Status datagram (dial frequency, mode "FT8") and then a Decode datagram for each
// decode text given, in WSJT-X's layout: magic ADBCCBDA, schema, type, then the fields, numbers
// big-endian, strings as a 32-bit length and the bytes.
//
// Start: WsjtX.exe <port> <dial Hz> <SNR> <audio offset Hz> <decode text | @file with one a line>...
// e.g.   WsjtX.exe 2237 14074000 -12 1200 "CQ K1ABC FN42" "K1ABC W9XYZ R-12" "W9XYZ K1ABC RR73"
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public static class WsjtX
{
    static void Main(string[] args)
    {
        int port = int.Parse(args[0]);
        ulong dial = ulong.Parse(args[1]);
        int snr = int.Parse(args[2]);
        int offset = int.Parse(args[3]);
        var texts = args.Skip(4).SelectMany(a => a.StartsWith("@") ? File.ReadAllLines(a.Substring(1)) : new[] { a });
        using (var udp = new UdpClient())
        {
            udp.Connect("127.0.0.1", port);
            byte[] status = Status(dial, "FT8");
            udp.Send(status, status.Length);
            foreach (string text in texts)
            {
                Thread.Sleep(200);
                byte[] decode = Decode(text, snr, offset);
                udp.Send(decode, decode.Length);
                Console.WriteLine("Sent: " + text);
            }
        }
    }

    static List<byte> Header(uint type)
    {
        var bytes = new List<byte>();
        Number(bytes, 0xADBCCBDA, 4);
        Number(bytes, 2, 4);
        Number(bytes, type, 4);
        Text(bytes, "WSJT-X");
        return bytes;
    }

    static void Number(List<byte> bytes, ulong value, int size)
    {
        for (int i = size - 1; i >= 0; i--) bytes.Add((byte)(value >> (8 * i)));
    }

    static void Text(List<byte> bytes, string text)
    {
        Number(bytes, (uint)text.Length, 4);
        bytes.AddRange(Encoding.ASCII.GetBytes(text));
    }

    /// <summary>Status: id, dial frequency (Hz, 64-bit), mode.</summary>
    public static byte[] Status(ulong dialHz, string mode)
    {
        var bytes = Header(1);
        Number(bytes, dialHz, 8);
        Text(bytes, mode);
        return bytes.ToArray();
    }

    /// <summary>Decode: id, new, time (ms), SNR, delta time, delta frequency, mode, message, low-confidence and off-air flags.</summary>
    public static byte[] Decode(string message, int snr, int offsetHz)
    {
        var bytes = Header(2);
        bytes.Add(1);
        Number(bytes, (uint)DateTime.UtcNow.TimeOfDay.TotalMilliseconds, 4);
        Number(bytes, (uint)snr, 4);
        Number(bytes, (ulong)BitConverter.DoubleToInt64Bits(0.1), 8);
        Number(bytes, (uint)offsetHz, 4);
        Text(bytes, "~");
        Text(bytes, message);
        bytes.Add(0);
        bytes.Add(0);
        return bytes.ToArray();
    }
}
