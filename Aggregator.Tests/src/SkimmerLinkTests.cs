/*
 * Drives the whole program through FormHost against scripted fake Skimmer servers, a fake RBN
 * server and a raw TCP listener. Each test checks what reaches the labels, list boxes, local user
 * port, RBN posts and log file. Every test starts from default settings because the ini file is
 * deleted first. It then connects a primary or secondary Skimmer, feeds it sign-on text or spots
 * and waits for the window to react. The traffic list prefixes each line with its source slot: "
 * 0" for the primary and " 1" for secondary Skimmer 1.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Aggregator.Tests
{
    [TestClass]
    public class SkimmerLinkTests
    {
        /// <summary>
        /// Settings line sent by the fake servers; the program shows its two comma-separated ranges
        /// as the primary's bands and copies the whole line into the traffic list.
        /// </summary>
        const string Sett = "SETT: vlNormal 7000.0-7100.0,14000.0-14100.0";

        /// <summary>
        /// Runs before each test so no setting saved by an earlier test carries over.
        /// </summary>
        [TestInitialize]
        public void EmptyFolder()
        {
            File.Delete(Path.Combine(FormHost.Folder, "Aggregator.ini"));
        }

        /// <summary>
        /// The usual primary server prompts for callsign and password and then signs on across two
        /// lines, with the callsign after the comma and the grid in parentheses on the second line.
        /// </summary>
        static FakeSkimmer SkimmerServer() =>
            new FakeSkimmer(Sett, "Please enter your callsign: Password: ", "Skimmer Server v1.6 is operated by John, K1ABC", "in Boston MA (FN42ab)");

        [TestMethod]
        public void PrimarySkimmerLogsInAndItsSpotsReachTrafficAndDisplay()
        {
            using (var skimmer = SkimmerServer())
            using (var host = new FormHost())
            {
                // Needed for the spot to reach the Spot Display; with the other choice the display
                // shows only spots sent to the RBN.
                host.Click("radioButtonShowAllSpots");
                host.ConnectPrimary(skimmer.Port);
                // The callsign comes from the first sign-on line and the grid square from the
                // second, so both lines must be read before this message is built.
                StringAssert.StartsWith(host.Text("labelSkmUserMsg"), "Connected to the Skimmer Server operated by K1ABC in FN42ab.");
                // With the ini file deleted, the answers to the two prompts are the program's
                // defaults, as recorded by the fake server.
                Assert.AreEqual("N0CALL/PASSWORD", skimmer.Login);
                host.WaitFor(() => host.Text("labelSkimmerFreqBands") == "Skimmer frequency band(s): 7000.0-7100.0, 14000.0-14100.0");
                string spot = FakeSkimmer.Spot("14025.0", "W1AW", 15, 22, "CQ");
                skimmer.Send(spot);
                host.WaitFor(() => host.Items("listBoxSpotDisplay").Any(l => l.Contains("W1AW")));
                // The spot keeps its frequency and call and is marked CW; the spotter is the
                // callsign taken from the primary's sign-on.
                Assert.IsTrue(host.Items("listBoxSkimmerTraffic").Any(l => l.StartsWith(" 0DX de K1ABC-#:   14025.0  W1AW") && l.Contains("CW")));
                // The settings line appears unchanged in the traffic list after the slot prefix.
                Assert.IsTrue(host.Items("listBoxSkimmerTraffic").Any(l => l == " 0" + Sett));
            }
        }

        [TestMethod]
        public void OtherSignOnFormsAreParsed()
        {
            // Each pair is a one-line sign-on and the message its parse must produce; the product
            // name in the message does not always match the sign-on text word for word.
            var forms = new[]
            {
                new[] { "CW Skimmer v2.1 is operated by Ann, W9XYZ in Chicago (EN61aa)", "Connected to the CW Skimmer operated by W9XYZ in EN61aa." },
                new[] { "RCKskimmer Server v1.2 is operated by Bob, DL1AB in Berlin (JO62qm)", "Connected to the RCKskimmer operated by DL1AB in JO62qm." },
            };
            using (var host = new FormHost())
            {
                // One host serves every form, so each link is dropped with the disconnect button
                // before the next fake server is used.
                foreach (var form in forms)
                {
                    using (var skimmer = new FakeSkimmer(Sett, "Login ok", form[0]))
                    {
                        host.ConnectPrimary(skimmer.Port);
                        StringAssert.StartsWith(host.Text("labelSkmUserMsg"), form[1]);
                        host.Click("buttonSkimmerDisconnect");
                    }
                }
                // A two-line RTTY sign-on, whose product appears in the message under a different
                // name.
                using (var skimmer = new FakeSkimmer(Sett, "Login ok", "RTTY Skimmer Server v1.1 is operated by Cy, N1XX", "in Hartford (FN31pr)"))
                {
                    host.ConnectPrimary(skimmer.Port);
                    StringAssert.StartsWith(host.Text("labelSkmUserMsg"), "Connected to the Rttyskimserv operated by N1XX in FN31pr.");
                }
            }
        }

        [TestMethod]
        public void AShortGridIsRefusedWithAMessageAndNoReconnect()
        {
            // The grid "FN4" is too short to be accepted.
            using (var skimmer = new FakeSkimmer(Sett, "Login ok", "Skimmer Server v1.6 is operated by John, K1ABC", "in Boston (FN4)"))
            using (var host = new FormHost())
            {
                host.SetText("textBoxPort", skimmer.Port.ToString());
                host.Click("buttonSkimmerConnect");
                // The refusal opens a separate dialog, found by its title among the open forms;
                // the 15-second wait covers the connect and the sign-on.
                host.WaitFor(() => Application.OpenForms.Cast<Form>().Any(f => f.Text == "Primary Skimmer Callsign Or Grid Square Is Invalid"), 15000);
                // Closing the dialog on the UI thread lets the connect attempt go on and set the
                // label.
                host.Ui(() => Application.OpenForms.Cast<Form>().First(f => f.Text == "Primary Skimmer Callsign Or Grid Square Is Invalid").Close());
                host.WaitFor(() => host.Text("labelSkmUserMsg") == "Primary Skimmer callsign or grid square is invalid.");
                // The reconnect timer stays off, so a refused sign-on is not retried.
                Assert.IsFalse(host.Get<System.Windows.Forms.Timer>("timerTrySkimConnection").Enabled);
            }
        }

        [TestMethod]
        public void LocalUsersGetSpotsAndTheirCommandsAnswered()
        {
            using (var skimmer = SkimmerServer())
            using (var host = new FormHost())
            {
                host.Click("radioButtonShowAllSpots");
                host.ConnectPrimary(skimmer.Port);
                // 7550 is the default local user port written to a fresh ini file.
                using (var user = new TcpClient("127.0.0.1", 7550))
                {
                    var reader = new StreamReader(user.GetStream());
                    var writer = new StreamWriter(user.GetStream()) { AutoFlush = true, NewLine = "\r\n" };
                    // Bounds every ReadLine below, so a missing line fails the test instead of
                    // hanging it.
                    user.ReceiveTimeout = 15000;
                    StringAssert.StartsWith(reader.ReadLine(), "Welcome to Aggregator.");
                    Thread.Sleep(500);
                    skimmer.Send(FakeSkimmer.Spot("14025.0", "W1AW", 15, 22, "CQ"));
                    string line;
                    // Skips any lines ahead of the spot; the loop ends on the first line naming
                    // W1AW.
                    while (!(line = reader.ReadLine()).Contains("W1AW")) { }
                    // The show-DX command replays stored spots, so W1AW appears a second time.
                    writer.WriteLine("sh/dx");
                    while (!(line = reader.ReadLine()).Contains("W1AW")) { }
                    // A bare "sh" is rejected instead of being matched to a longer command.
                    writer.WriteLine("sh");
                    Assert.AreEqual("I don't recognize that command.", reader.ReadLine());
                    writer.WriteLine("bye");
                    // Reads until the stream ends, which shows the program closed the connection
                    // after "bye".
                    while ((line = reader.ReadLine()) != null) { }
                }
                // Choosing No for local users stops the listener, so the new connection below is
                // refused.
                host.Click("radioButtonShowNoSpots");
                Assert.AreEqual("Aggregator's Local Port is disabled.", host.Text("labelLocalUserMessage"));
                Assert.ThrowsException<SocketException>(() => new TcpClient("127.0.0.1", 7550));
            }
        }

        [TestMethod]
        public void ALostDecoderIsReportedAndReconnected()
        {
            // Created outside a using so it can be disposed partway through and replaced by a
            // server on the same port.
            var skimmer = SkimmerServer();
            int port = skimmer.Port;
            using (var host = new FormHost())
            {
                host.ConnectPrimary(port);
                skimmer.Dispose();
                // Allows up to 90 seconds for the lost link to be noticed and reported.
                host.WaitFor(() => host.Text("labelSkmUserMsg").StartsWith("Could not connect to primary Skimmer"), 90000);
                // Failed reconnect attempts must not flood the traffic list; fewer than ten lines
                // have gone in.
                Assert.IsTrue(host.Items("listBoxSkimmerTraffic").Length < 10);
                // The program's own retry finds the new server on the old port, with no click from
                // the test.
                using (skimmer = new FakeSkimmer(port, Sett, "Login ok", "Skimmer Server v1.6 is operated by John, K1ABC", "in Boston MA (FN42ab)"))
                {
                    host.WaitFor(() => host.Text("labelSkmUserMsg").StartsWith("Connected to the Skimmer Server"), 30000);
                }
            }
        }

        [TestMethod]
        public void ASignOnThatBreaksOffIsRetried()
        {
            // Answers the login but never sends a sign-on line.
            var skimmer = new FakeSkimmer(Sett, "Login ok");
            using (var host = new FormHost())
            {
                host.SetText("textBoxPort", skimmer.Port.ToString());
                host.Click("buttonSkimmerConnect");
                // Disposing only after the login has arrived makes the break fall during sign-on.
                Assert.IsTrue(skimmer.LoggedIn.WaitOne(15000));
                skimmer.Dispose();
                host.WaitFor(() => host.Text("labelSkmUserMsg").StartsWith("Could not connect to primary Skimmer"), 30000);
            }
        }

        [TestMethod]
        public void ASecondarySkimmerResetAtLoginIsRetried()
        {
            // Port 0 lets the system choose a free port, which is read back from LocalEndpoint.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            using (var host = new FormHost())
            {
                host.SetText("textBox1Port", ((IPEndPoint)listener.LocalEndpoint).Port.ToString());
                // The reset comes before the program's first login write.
                host.Ui(() =>
                {
                    // The click handler and the accept run in one UI call, so the UI thread stays
                    // busy until the reset has been sent.
                    host.Call("buttonSkim1Connect_Click", null, null);
                    // A zero linger time makes Close reset the connection instead of closing it
                    // gracefully.
                    using (TcpClient peer = listener.AcceptTcpClient()) peer.LingerState = new LingerOption(true, 0);
                    // With the listener stopped, the retries fail as well, so the status settles
                    // on retrying.
                    listener.Stop();
                    Thread.Sleep(200);
                });
                host.WaitFor(() => host.Text("labelSkim1Status") == "Could not connect. Retrying", 30000);
            }
        }

        [TestMethod]
        public void ASecondarySkimmerAddsItsSpotsAndBands()
        {
            // The secondary reports one band, 21000.0-21150.0, and signs on with a one-line form.
            using (var secondary = new FakeSkimmer("SETT: vlNormal 21000.0-21150.0", "Login ok", "Skimmer Server v1.6 is operated by Ann, W9XYZ"))
            using (var skimmer = SkimmerServer())
            using (var rbn = new FakeRbn(FakeRbn.Reply("", "14000-14100")))
            using (var host = new FormHost())
            {
                host.SetText("textBox1Port", secondary.Port.ToString());
                host.Click("buttonSkim1Connect");
                // The secondary's settings line is read before any primary is connected.
                host.WaitFor(() => host.Text("labelSecSkim1Sett").StartsWith("SETT: vlNormal 21000.0-21150.0"));
                Assert.AreEqual("Connected", host.Text("labelSkim1Status"));
                host.ConnectPrimary(skimmer.Port);
                // The wait ends at the first post to id.php, made after the primary connects.
                host.WaitFor(() => rbn.Posted("id.php").Count > 0);
                // The band limits join the primary's two ranges and the secondary's range, in that
                // order.
                StringAssert.Contains(rbn.Posted("id.php")[0], "\"bandLimits\":\"7000.0-7100.0,14000.0-14100.0,21000.0-21150.0\"");
                secondary.Send(FakeSkimmer.Spot("21025.0", "JA1ZZZ", 9, 25, "CQ"));
                // The secondary's spot carries slot " 1" but names the primary's callsign K1ABC as
                // spotter, not the W9XYZ from its own sign-on.
                host.WaitFor(() => host.Items("listBoxSkimmerTraffic").Any(l => l.StartsWith(" 1DX de K1ABC-#:   21025.0  JA1ZZZ")));
                host.Click("buttonSkim1Disconnect");
                // Disconnecting sets the status at once, with no wait.
                Assert.AreEqual("Disconnected", host.Text("labelSkim1Status"));
            }
        }

        [TestMethod]
        public void CombineSkimmersSignsOnAndBuildsSettFromTheTab()
        {
            // With the combiner option on, the sign-on text is not parsed, so any text will do.
            using (var skimmer = new FakeSkimmer(Sett, "Login ok", "Anything at all"))
            using (var host = new FormHost())
            {
                host.Click("checkBoxUsingCombineSkimmers");
                host.SetText("textBoxCombineSkimmersCallsign", "K9CMB");
                host.SetText("textBoxCombineSkimmersGridSquare", "EN52ab");
                host.Click("checkBoxCombineSkimmers20");
                host.ConnectPrimary(skimmer.Port);
                // The callsign and grid come from the combiner tab, not from the server.
                StringAssert.StartsWith(host.Text("labelSkmUserMsg"), "Connected to the Skimmer Combiner operated by K9CMB in EN52ab.");
                // The band list comes from the tab's 20 m box, so it starts at 14000 instead of
                // following the server's settings line.
                host.WaitFor(() => host.Text("labelSkimmerFreqBands").StartsWith("Skimmer frequency band(s): 14000"));
            }
        }

        [TestMethod]
        public void TrafficGoesToTheLogFileAndFreezeStopsTheList()
        {
            using (var skimmer = SkimmerServer())
            using (var host = new FormHost())
            {
                // Recording is switched on before connecting so the spot lines go to the log.
                host.Click("checkBoxRecordLogFile");
                host.ConnectPrimary(skimmer.Port);
                skimmer.Send(FakeSkimmer.Spot("14025.0", "W1AW", 15, 22, "CQ"));
                host.WaitFor(() => host.Items("listBoxSkimmerTraffic").Any(l => l.Contains("W1AW")));
                // Freeze stops new lines in the traffic list; the log checks below show the log
                // file still gets them.
                host.Click("checkBoxSkimmerTrafficDisplayFreeze");
                skimmer.Send(FakeSkimmer.Spot("14030.0", "K2ABC", 9, 20, "CQ"));
                // A fixed wait, since there is no change to wait for.
                Thread.Sleep(2000);
                Assert.IsFalse(host.Items("listBoxSkimmerTraffic").Any(l => l.Contains("K2ABC")));
            }
            // Closing the program closes its log.
            string log = File.ReadAllText(Path.Combine(FormHost.Folder, "AggregatorLog.txt"));
            StringAssert.Contains(log, " 0DX de K1ABC-#:   14025.0  W1AW");
            // The second spot was logged even though the list was frozen.
            StringAssert.Contains(log, " 0DX de K1ABC-#:   14030.0  K2ABC");
        }
    }
}
