/*
 * Runs the program against a FakeSkimmer decoder and a FakeRbn server to check its RBN traffic.
 * The tests cover the id.php post made at log-in, how its JSON reply is applied, spot posts to
 * s.php, the switch to a backup address, the MASTER.SCP download and filter, and the statsd status
 * datagrams. Most tests go through LoggedIn, which connects the primary decoder, waits for the
 * success message and returns a FormHost. Nested using blocks dispose that host before the server
 * and the decoder. FakeRbn.Reply builds each reply and Posted reads back what reached the server;
 * some tests feed replies straight to the form's completion handler through reflection.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Aggregator.Tests
{
    [TestClass]
    public class RbnServerTests
    {
        [TestInitialize]
        public void EmptyFolder()
        {
            // Both files are deleted before each test, so settings and an SCP list from an earlier
            // test do not carry over.
            File.Delete(Path.Combine(FormHost.Folder, "Aggregator.ini"));
            File.Delete(Path.Combine(FormHost.Folder, "MASTER.SCP"));
        }

        /// <summary>Starts the program, a decoder and the server, and waits for the RBN login.</summary>
        static FormHost LoggedIn(FakeSkimmer skimmer, FakeRbn rbn)
        {
            var host = new FormHost();
            // If the connection or the log-in wait fails, the host is disposed, closing its form
            // and the log, before the exception goes on.
            try
            {
                host.ConnectPrimary(skimmer.Port);
                host.WaitFor(() => host.Text("textBoxRBNUserMsg") == "Connected to the RBN Server.");
                return host;
            }
            catch (Exception)
            {
                host.Dispose();
                throw;
            }
        }

        /// <summary>
        /// The SETT answer lists two bands, which the id post must echo as bandLimits. The sign-on
        /// lines carry the call K1ABC, which the post must report as skimCall.
        /// </summary>
        static FakeSkimmer Skimmer() => new FakeSkimmer("SETT: vlNormal 7000.0-7100.0,14000.0-14100.0",
            "Login ok", "Skimmer Server v1.6 is operated by John, K1ABC", "in Boston MA (FN42ab)");

        /// <summary>
        /// A CQ spot at 14025.0 kHz, inside the 14000-14100 window most replies here give, with SNR
        /// 15 and speed 22.
        /// </summary>
        static string W1AW => FakeSkimmer.Spot("14025.0", "W1AW", 15, 22, "CQ");

        [TestMethod]
        public void TheIdMessageIsPostedAndTheReplyShown()
        {
            // The skew in the reply ("14,0.05") is read the same with a decimal comma.
            CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("de-DE");
            // finally resets the default culture so the change does not reach later tests.
            try
            {
                using (var skimmer = Skimmer())
                using (var rbn = new FakeRbn(FakeRbn.Reply("", "14000-14100")))
                using (var host = LoggedIn(skimmer, rbn))
                {
                    // Single requires exactly one id post, recorded with the host the program
                    // addressed followed by the path.
                    string id = rbn.Posted("/rx/6/id.php").Single();
                    StringAssert.StartsWith(id, "x.spotrelay.example/rx/6/id.php");
                    StringAssert.Contains(id, "\"skimCall\":\"K1ABC\"");
                    StringAssert.Contains(id, "\"bandLimits\":\"7000.0-7100.0,14000.0-14100.0\"");
                    StringAssert.Contains(host.Text("labelRBNMessages"), "Hello from the test");
                    StringAssert.StartsWith(host.Text("labelRBNSkewData"), "RBN calculated frequency offset is between -0.1 and +0.1 KHz");
                }
            }
            finally
            {
                CultureInfo.DefaultThreadCurrentCulture = null;
            }
        }

        [TestMethod]
        public void ASecondaryServerGetsTheIdOnceAtATime()
        {
            // The reply adds a secondary server with its own batch interval and an empty
            // spotSettings2 list.
            string reply = FakeRbn.Reply(",\"secondaryServerURL\":\"http://second.spotrelay.example/rx\",\"secondaryBatchInterval\":60,\"spotSettings2\":[]", "14000-14100");
            using (var skimmer = Skimmer())
            using (var rbn = new FakeRbn(reply))
            using (var host = LoggedIn(skimmer, rbn))
            {
                host.WaitFor(() => rbn.Posted("second.spotrelay.example/rx/id.php").Count == 1);
                // A second reply while the secondary server's worker is still busy with the first.
                var completed = new RunWorkerCompletedEventArgs(reply, null, false);
                // Both handler calls run inside one UI invocation, so the second arrives before
                // any worker the first one starts can finish. Call's own Invoke, made from the UI
                // thread, runs inline instead of waiting on itself.
                host.Ui(() =>
                {
                    host.Call("backgroundWorkerConnectToRBN_RunWorkerCompleted", null, completed);
                    host.Call("backgroundWorkerConnectToRBN_RunWorkerCompleted", null, completed);
                });
                // The wait ends once the secondary server has seen a second id post.
                host.WaitFor(() => rbn.Posted("second.spotrelay.example/rx/id.php").Count == 2);
            }
        }

        [TestMethod]
        public void AnInstantPatt3ChUpdateDownloadsTheFileAndAppliesTheRestOfTheReply()
        {
            string folder = Path.Combine(Path.GetTempPath(), "patt3ch" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // The old Patt3Ch.lst has other content, so the test can tell whether the download
            // replaced it.
            File.WriteAllText(Path.Combine(folder, "Patt3Ch.lst"), "OLD\r\n");
            byte[] patterns = Encoding.ASCII.GetBytes("K1ABC\r\nW1AW\r\n");
            try
            {
                using (var skimmer = Skimmer())
                using (var rbn = new FakeRbn(FakeRbn.Reply(",\"patt3chFileUrl\":\"http://files.spotrelay.example/Patt3Ch.lst\",\"patt3chFileHash\":\"abc\"", "14000-14100")))
                using (var host = new FormHost())
                {
                    // Files is set before the log-in, so the download the reply asks for gets
                    // these bytes; any other name falls back to OK.
                    rbn.Files = name => name == "Patt3Ch.lst" ? patterns : null;
                    host.Set("instantUpdatePatt3ChforWRTC", true);
                    // Backslashes give the folder the Windows form that the program's paths take.
                    host.SetText("textBoxFolderForSkimmerReferenceFiles", folder.Replace('/', '\\'));
                    // No Skimmer program to restart.
                    host.SetText("textBoxSkimmerLocation", @"\nowhere\SkimSrv.exe");
                    host.ConnectPrimary(skimmer.Port);
                    host.WaitFor(() => host.Text("textBoxRBNUserMsg") == "Connected to the RBN Server.");
                    // After log-in the file holds exactly the served bytes, and the skew label
                    // shows the rest of the reply was still applied.
                    CollectionAssert.AreEqual(patterns, File.ReadAllBytes(Path.Combine(folder, "Patt3Ch.lst")));
                    StringAssert.StartsWith(host.Text("labelRBNSkewData"), "RBN calculated frequency offset is between -0.1 and +0.1 KHz");
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [TestMethod]
        public void SpotsInsideTheSpotWindowsArePostedOneByOne()
        {
            using (var skimmer = Skimmer())
            using (var rbn = new FakeRbn(FakeRbn.Reply("", "14000-14100")))
            using (var host = LoggedIn(skimmer, rbn))
            {
                // DL1XYZ at 7012.5 kHz is within the decoder's bands but outside the reply's only
                // window, 14000-14100, so only W1AW should be posted.
                skimmer.Send(FakeSkimmer.Spot("7012.5", "DL1XYZ", 8, 28, "CQ"));
                skimmer.Send(W1AW);
                host.WaitFor(() => rbn.Posted("/s.php").Count > 0);
                string post = rbn.Posted("/s.php").Single();
                // One spot array for W1AW: its frequency and call, its SNR 15 and speed 22 among
                // the fields, and its time 1200Z last.
                StringAssert.Contains(post, "\"s\":[[\"14025.0\",\"W1AW\",\"1\",\"15\",\"22\",\"0\",\"1\",\"1200Z\"]]");
                StringAssert.Contains(post, "\"e\":\"K1ABC\"");
                // DL1XYZ still reaches the traffic list, but its line must lack " +".
                Assert.IsTrue(host.Items("listBoxSkimmerTraffic").Any(l => l.Contains("DL1XYZ") && !l.Contains(" +")));

                // With the box ticked, a spot inside the window reaches the traffic list but must
                // not be posted; the second of sleep leaves time for a post that should not come.
                host.Click("checkBoxDontSendSpots");
                skimmer.Send(FakeSkimmer.Spot("14030.0", "K2ABC", 9, 20, "CQ"));
                host.WaitFor(() => host.Items("listBoxSkimmerTraffic").Any(l => l.Contains("K2ABC")));
                System.Threading.Thread.Sleep(1000);
                Assert.AreEqual(1, rbn.Posted("/s.php").Count);
            }
        }

        [TestMethod]
        public void TheThreeMinuteLimitHoldsSpotsBack()
        {
            using (var skimmer = Skimmer())
            using (var rbn = new FakeRbn(FakeRbn.Reply(",\"Limit3Min\":1", "14000-14100")))
            using (var host = LoggedIn(skimmer, rbn))
            {
                skimmer.Send(W1AW);
                host.WaitFor(() => rbn.Posted("/s.php").Count == 1);
                skimmer.Send(FakeSkimmer.Spot("14030.0", "K2ABC", 9, 20, "CQ"));
                host.WaitFor(() => host.Items("listBoxSkimmerTraffic").Any(l => l.Contains("K2ABC")));
                // K2ABC shows in the traffic list, but one second later the post count is still
                // one.
                System.Threading.Thread.Sleep(1000);
                Assert.AreEqual(1, rbn.Posted("/s.php").Count);
            }
        }

        [TestMethod]
        public void WithAnUploadIntervalSpotsGoInBatches()
        {
            using (var skimmer = Skimmer())
            using (var rbn = new FakeRbn(FakeRbn.Reply(",\"serverUploadInterval\":3", "14000-14100")))
            using (var host = LoggedIn(skimmer, rbn))
            {
                skimmer.Send(W1AW);
                skimmer.Send(FakeSkimmer.Spot("14030.0", "K2ABC", 9, 20, "CQ"));
                host.WaitFor(() => rbn.Posted("/s.php").Count > 0);
                string post = rbn.Posted("/s.php").Single();
                StringAssert.Contains(post, "W1AW");
                StringAssert.Contains(post, "K2ABC");
            }
        }

        [TestMethod]
        public void FourFailedLoginsSwitchToTheBackupUrl()
        {
            using (var host = new FormHost())
            {
                // No decoder or server runs here: each loop pass feeds the completion handler a
                // result that starts with failed.
                host.Set("rBNConnectFailureWindowOpen", true);
                for (int i = 0; i < 4; i++)
                {
                    // For the first three failures the primary s.php address is still in use.
                    // After the fourth, both the s.php and id.php addresses point at the backup
                    // host and the failure message is shown.
                    Assert.AreEqual("http://x.spotrelay.example:88/rx/6/s.php", host.Get<string>("rbnServerURL"));
                    host.Call("backgroundWorkerConnectToRBN_RunWorkerCompleted", null, new RunWorkerCompletedEventArgs("failed ", null, false));
                }
                Assert.AreEqual("http://x.reversebeacon.net:80/rx/6/s.php", host.Get<string>("rbnServerURL"));
                Assert.AreEqual("http://x.reversebeacon.net:80/rx/6/id.php", host.Get<string>("rbnidServerURL"));
                Assert.AreEqual("Not able to connect to the Reverse Beacon Network.", host.Text("textBoxRBNUserMsg"));
            }
        }

        [TestMethod]
        public void ANewerScpIsDownloadedAndItsFilterApplied()
        {
            // A two-line SCP that holds K2ABC but not W1AW.
            byte[] scp = Encoding.ASCII.GetBytes("K2ABC\r\nVE3ABC\r\n");
            using (var skimmer = Skimmer())
            using (var rbn = new FakeRbn(FakeRbn.Reply(",\"masterFileUrl\":\"http://files.spotrelay.example/MASTER.SCP\",\"masterFileHash\":\"abc\"", "14000-14100")))
            using (var host = LoggedIn(skimmer, rbn))
            {
                rbn.Files = name => name == "MASTER.SCP" ? scp : null;
                // The download button is enabled once the reply has named a master file.
                Assert.IsTrue(host.Ui(() => host.Form.Controls.Find("buttonDownLoadSCP", true)[0].Enabled));
                host.Click("buttonDownLoadSCP");
                // The file is read right after Click returns, from the folder the program runs in.
                CollectionAssert.AreEqual(scp, File.ReadAllBytes(Path.Combine(FormHost.Folder, "MASTER.SCP")));
                StringAssert.StartsWith(host.Text("labelFileReadMsg"), "MASTER.SCP file loaded, 2 lines");

                host.Click("checkBoxOnlyInSCP");
                Assert.AreEqual("Only sending spots for calls in MASTER.SCP file.", host.Text("labelStatusMasterSCPFilter"));
                // With the filter on, the single post must name K2ABC; the extra second lets any
                // other post arrive before Single counts them.
                skimmer.Send(W1AW);
                skimmer.Send(FakeSkimmer.Spot("14030.0", "K2ABC", 9, 20, "CQ"));
                host.WaitFor(() => rbn.Posted("/s.php").Count > 0);
                System.Threading.Thread.Sleep(1000);
                StringAssert.Contains(rbn.Posted("/s.php").Single(), "K2ABC");
            }
        }

        [TestMethod]
        public void StatusDatagramsCarryTheSpotCount()
        {
            // The statsd receiver binds an OS-chosen loopback port, which the reply hands to the
            // program along with a 2-second interval.
            using (var statsd = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            using (var skimmer = Skimmer())
            using (var rbn = new FakeRbn(FakeRbn.Reply(",\"udpStatsdServer\":\"127.0.0.1\",\"udpStatsdInterval\":2,\"udpStatsdPort\":"
                + ((IPEndPoint)statsd.Client.LocalEndPoint).Port, "14000-14100")))
            using (var host = LoggedIn(skimmer, rbn))
            {
                skimmer.Send(W1AW);
                host.WaitFor(() => rbn.Posted("/s.php").Count == 1);
                // Receive throws if ten seconds pass with no datagram.
                statsd.Client.ReceiveTimeout = 10000;
                var from = new IPEndPoint(IPAddress.Any, 0);
                string datagram;
                // Datagrams counting zero for K1ABC can arrive before the spot is counted and are
                // skipped; the first other datagram must show a count of 1.
                do { datagram = Encoding.ASCII.GetString(statsd.Receive(ref from)); } while (datagram.StartsWith("K1ABC:0|c|"));
                StringAssert.StartsWith(datagram, "K1ABC:1|c|");
            }
        }
    }
}
