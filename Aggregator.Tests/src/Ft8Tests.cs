/*
 * Drives the FT8 input with UDP datagrams built by WsjtX. Apply turns the input on, gives it a
 * free port and a calibration factor, and waits for the listeners to restart. Send then posts the
 * datagrams to that port. The tests read back the Skimmer traffic list, the CQ-spot list and the
 * dial-frequency label.
 */
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Aggregator.Tests
{
    [TestClass]
    public class Ft8Tests
    {
        [TestInitialize]
        public void EmptyFolder()
        {
            File.Delete(Path.Combine(FormHost.Folder, "Aggregator.ini"));
        }

        /// <summary>
        /// Sends the datagrams from one socket in the order given, pausing 200 ms after each so
        /// they arrive spread out.
        /// </summary>
        static void Send(int port, params byte[][] datagrams)
        {
            using (var udp = new UdpClient())
            {
                foreach (byte[] datagram in datagrams)
                {
                    udp.Send(datagram, datagram.Length, "127.0.0.1", port);
                    Thread.Sleep(200);
                }
            }
        }

        static int Apply(FormHost host, string calibration)
        {
            int port = FakeRbn.FreePort();
            // Click flips the box rather than setting it; the ini removed in EmptyFolder gives
            // every test the same starting state.
            host.Click("checkBoxFT811Use");
            host.SetText("textBoxFT811Port", port.ToString());
            host.SetText("textBoxFT811CalibrationFactor", calibration);
            host.Click("buttonApplyFT8Changes");
            // Apply restarts the listeners from a five-second timer.
            host.WaitFor(() => !host.Get<System.Windows.Forms.Timer>("timerestartFT8BackGroundWorkers").Enabled);
            // The extra half second gives the listeners time to start after the timer stops,
            // before Send is called.
            Thread.Sleep(500);
            return port;
        }

        [TestMethod]
        public void DecodesBecomeSpotsOfSource11()
        {
            using (var host = new FormHost())
            {
                int port = Apply(host, "1.000000");
                // A status datagram with a 14074000 Hz dial, then four decodes: a CQ, a reply with
                // a report, the closing RR73, and the same CQ again 10 Hz higher.
                Send(port, WsjtX.Status(14074000, "FT8"), WsjtX.Decode("CQ K1ABC FN42", -12, 1200),
                    WsjtX.Decode("K1ABC W9XYZ R-09", -5, 1500), WsjtX.Decode("W9XYZ K1ABC RR73", -3, 1200),
                    WsjtX.Decode("CQ K1ABC FN42", -11, 1210));
                // Waits for the two expected source-11 spots, then gives a second for any further
                // spot to show before they are counted.
                host.WaitFor(() => host.Items("listBoxSkimmerTraffic").Count(l => l.StartsWith("11DX de WSJTX-#:   14074.0")) == 2);
                Thread.Sleep(1000);
                string[] traffic = host.Items("listBoxSkimmerTraffic").Where(l => l.StartsWith("11")).ToArray();
                Assert.AreEqual(2, traffic.Length, string.Join("\n", traffic));
                Assert.IsTrue(traffic[0].Contains("K1ABC") && traffic[0].Contains("-12 dB") && traffic[0].Contains("FT8"), traffic[0]);
                Assert.IsTrue(traffic[1].Contains("W9XYZ") && traffic[1].Contains("-09 dB"), traffic[1]);
                Assert.AreEqual("14074.0", host.Text("labelFT811DialFrequency").Trim());
                // The RR73 decode adds no line here, and the repeated CQ is logged as a dup
                // instead of being spotted again.
                CollectionAssert.AreEqual(new[] { "11 CQ K1ABC FN42 spot generated", "11 K1ABC W9XYZ R-09 spot generated", "11 CQ K1ABC FN42 considered a dup" }, host.Items("listBoxFT8CQSpots"), string.Join("|", host.Items("listBoxFT8CQSpots")));
            }
        }

        [TestMethod]
        public void TheCalibrationFactorMovesTheDialFrequency()
        {
            using (var host = new FormHost())
            {
                int port = Apply(host, "1.0001");
                // A 14074000 Hz dial times 1.0001 is 14075407.4 Hz, which the label must show as
                // 14075.4 kHz.
                Send(port, WsjtX.Status(14074000, "FT8"));
                host.WaitFor(() => host.Text("labelFT811DialFrequency").Trim() == "14075.4");
            }
        }
    }
}
