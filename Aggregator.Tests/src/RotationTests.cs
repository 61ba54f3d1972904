/*
 * Tests the ini rotation. Each slot names an ini file and a start time, given in UTC or as an
 * offset from sunrise or sunset, and the Skimmer server is restarted with the slot that came up
 * last. One test runs real processes from the SkimSrv build that StandIn points to and checks the
 * bands and process counts they report. Another calls rotateIniFile directly with slot files that
 * do not exist and reads the chosen slot from the red status line. The sunrise and sunset
 * calculation is checked against an independent formula, and the edit buttons against a script
 * placed first on PATH.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Aggregator.Tests
{
    [TestClass]
    public class RotationTests
    {
        /// <summary>
        /// Three folders above the test output, in the SkimSrv project's Debug build; that folder
        /// also holds the two executables the tests copy.
        /// </summary>
        static readonly string StandIn = Path.GetFullPath(Path.Combine(FormHost.Folder, "../../../stubs/SkimSrv/bin/Debug/SkimSrv.exe"));

        [TestInitialize]
        public void EmptyFolder()
        {
            // Only the ini is deleted here; tests that need slot files make their own temp folder.
            File.Delete(Path.Combine(FormHost.Folder, "Aggregator.ini"));
        }

        /// <summary>The program's paths are Windows paths; MONO_IOMAP maps them.</summary>
        static string Windows(string path) => path.Replace('/', '\\');

        /// <summary>
        /// Whole minutes since midnight UTC, 0 to 1439, with the seconds truncated.
        /// </summary>
        static int MinutesOfDayUtcNow => (int)DateTime.UtcNow.TimeOfDay.TotalMinutes;

        /// <summary>Sets a slot's "Use" box, hours and minutes and ticks it, as a user would.</summary>
        static void SetSlot(FormHost host, int slot, string use, int minutes)
        {
            // A slot's four controls are found by its number, e.g. slot 2 uses comboBoxIni2,
            // numericUpDownIni2Hours, numericUpDownIni2Mins and checkBoxIni2. The box is ticked
            // once the time is in place.
            host.Ui(() =>
            {
                ((ComboBox)host.Form.Controls.Find("comboBoxIni" + slot, true)[0]).Text = use;
                ((NumericUpDown)host.Form.Controls.Find("numericUpDownIni" + slot + "Hours", true)[0]).Value = minutes / 60;
                ((NumericUpDown)host.Form.Controls.Find("numericUpDownIni" + slot + "Mins", true)[0]).Value = minutes % 60;
                ((CheckBox)host.Form.Controls.Find("checkBoxIni" + slot, true)[0]).Checked = true;
            });
        }

        static string SlotIni(string folder, string name, int port, int centerHz)
        {
            string file = Path.Combine(folder, name + ".ini");
            // A minimal ini: its telnet port, an operator with grid FN42ab, and one centre
            // frequency in Hz. The band the server reports shows which ini is in use.
            File.WriteAllLines(file, new[] { "[Telnet]", "Port=" + port, "[Operator]", "Call=K1ABC", "Name=John", "QTH=Boston", "Square=FN42ab",
                "[Skimmer]", "Rate=1", "CenterFreqs96=" + centerHz, "SegmentSel96=1", "SpotsFile=none.txt" });
            return file;
        }

        [TestMethod]
        public void NowAndNormalRotationRestartBothSkimmerServersWithTheSlotsIni()
        {
            string folder = Path.Combine(Path.GetTempPath(), "rotation" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // One port for the primary Skimmer and one for the RTTY server, which is reached as
            // secondary Skimmer 8.
            int port = FakeRbn.FreePort(), rttyPort = FakeRbn.FreePort();
            try
            {
                using (var host = new FormHost())
                {
                    host.SetText("textBoxPort", port.ToString());
                    host.SetText("textBoxSkimmerLocation", Windows(StandIn));
                    // Slot 1 is centred on 7048000 Hz and slot 2 on 14048000 Hz. The expected band
                    // labels are 96 kHz wide around those centres; for example, 7048.0 minus and
                    // plus 48 gives 7000.0-7096.0.
                    host.SetText("textBoxIni1Location", Windows(SlotIni(folder, "slot1", port, 7048000)));
                    host.SetText("textBoxIni2Location", Windows(SlotIni(folder, "slot2", port, 14048000)));
                    // The RTTY Skimmer Server follows, reached as secondary Skimmer 8: a copy that
                    // reads its own ini in this folder. Its path is as the Browse button gives it.
                    foreach (string file in new[] { "RttySkimServ.exe", "SkimSrvStandIn.exe" })
                        File.Copy(Path.Combine(Path.GetDirectoryName(StandIn), file), Path.Combine(folder, file));
                    string rttyIni = SlotIni(folder, "RttySkimServ", rttyPort, 3548000);
                    host.SetText("textBoxRTTYSkimServIniLocation", Windows(rttyIni));
                    host.SetText("textBoxRTTYSkimServExeLocation", Path.Combine(folder, "RttySkimServ.exe"));
                    host.Click("checkBoxRttySkimServRttyFolloCW");
                    host.SetText("textBox8Port", rttyPort.ToString());

                    // Now runs slot 1 at once. Within 30 seconds the status, the primary's band
                    // label and secondary 8's settings must all show it.
                    host.Click("buttonNowIni1");
                    host.WaitFor(() => host.Text("labelStatusRotationStatus2") == ".ini changed to slot1.ini", 30000);
                    host.WaitFor(() => host.Text("labelSkimmerFreqBands") == "Skimmer frequency band(s): 7000.0-7096.0", 30000);
                    host.WaitFor(() => host.Text("labelSecSkim8Sett").Contains("7000.0-7096.0"), 30000);
                    // The sun times that SR/SS slots use are worked out for the grid at log-in.
                    bool good;
                    double riseHours, riseMins, setHours, setMins, lat, lon;
                    // The expected times come from the same static method the program uses, so
                    // this checks the label's wording and that the slot ini's grid was used.
                    FormAggregator.FindSunriseSunSet("FN42ab", out good, out riseHours, out riseMins, out setHours, out setMins, out lat, out lon);
                    Assert.AreEqual("For FN42ab estimated sunrise is " + riseHours + ":" + riseMins.ToString("00") + " UTC, sunset " + setHours + ":" + setMins.ToString("00") + " UTC.",
                        host.Text("labelIniCalculatedSunRiseSunSetTimes"));

                    // Slot 1 came up 45-49 minutes ago and slot 2 10-14 minutes ago: slot 2 is the one to run.
                    int now = MinutesOfDayUtcNow;
                    // Each time is rounded down to a multiple of five minutes, and +1440 carries
                    // it across midnight. At now = 3 (00:03), slot 1 gets (3+1440-45)%1440 = 1398,
                    // rounded to 1395 (23:15), 48 minutes earlier. Slot 2 gets 1433, rounded to
                    // 1430 (23:50), 13 minutes earlier.
                    SetSlot(host, 1, "UTC", (now + 1440 - 45) % 1440 / 5 * 5);
                    SetSlot(host, 2, "UTC", (now + 1440 - 10) % 1440 / 5 * 5);
                    host.Click("buttonStartNormalRotation");
                    host.WaitFor(() => host.Text("labelStatusRotationStatus2") == ".ini changed to slot2.ini", 30000);
                    host.WaitFor(() => host.Text("labelSkimmerFreqBands") == "Skimmer frequency band(s): 14000.0-14096.0", 30000);
                    host.WaitFor(() => host.Text("labelSecSkim8Sett").Contains("14000.0-14096.0"), 30000);
                    // With the follow box ticked, the RTTY server's ini now carries slot 2's
                    // centre frequency.
                    StringAssert.Contains(File.ReadAllText(rttyIni), "CenterFreqs96=14048000");
                    Assert.AreEqual("Normal Rotation", host.Text("labelRotationStatus1"));
                    Assert.IsTrue(host.Get<Timer>("timerForRotation").Enabled);
                    // One process of each name shows the old ones were replaced rather than left
                    // running beside the new.
                    Assert.AreEqual(1, Process.GetProcessesByName("SkimSrv").Length);
                    Assert.AreEqual(1, Process.GetProcessesByName("RttySkimServ").Length);

                    // Stopping the rotation turns its timer off.
                    host.Click("buttonStopRotation");
                    Assert.IsFalse(host.Get<Timer>("timerForRotation").Enabled);
                }
            }
            finally
            {
                // Every SkimSrv and RttySkimServ process is killed by name, pass or fail, before
                // the folder their files came from is deleted.
                foreach (Process process in Process.GetProcessesByName("SkimSrv").Concat(Process.GetProcessesByName("RttySkimServ"))) process.Kill();
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Runs one rotation step with slots pointing at missing files: the red "Could not find"
        /// line names the slot it picked, and nothing is restarted.
        /// </summary>
        static string PickedSlot(FormHost host)
        {
            // Setting iniInUse to 0 and blanking the status means each step starts from no slot in
            // use, so the label read afterward comes from this call alone.
            host.Set("iniInUse", 0);
            host.SetText("labelRotationStatus2", "");
            // Calling rotateIniFile directly runs one step now, without the rotation timer.
            host.Call("rotateIniFile");
            return host.Text("labelRotationStatus2");
        }

        static void SetSun(FormHost host, string field, int minutes)
        {
            // Brings negative input into 0-1439 as well: -50 gives (-50 % 1440 + 1440) % 1440 =
            // 1390, i.e. 23:10. The fields, such as sunriseHours and sunriseMins, take doubles.
            minutes = (minutes % 1440 + 1440) % 1440;
            host.Set(field + "Hours", (double)(minutes / 60));
            host.Set(field + "Mins", (double)(minutes % 60));
        }

        [TestMethod]
        public void SunriseAndSunsetOffsetsPickTheSlotThatCameUpLast()
        {
            using (var host = new FormHost())
            {
                // Every slot points at a file that does not exist, so a step stops at the Could
                // not find line naming the slot it picked.
                for (int slot = 1; slot <= 5; slot++) host.SetText("textBoxIni" + slot + "Location", @"\nowhere\slot" + slot + ".ini");
                // The fields put the form in Normal rotation with sun times marked good, without
                // pressing Start.
                host.Set("rotationStatus", "Normal");
                host.Set("sunRiseSunSetCalculationGood", true);
                int now = MinutesOfDayUtcNow;
                // Slot 1 came up 45-49 minutes ago. Slot 2 is five hours after or before sunrise
                // or sunset, set to come up 30 minutes ago (it wins) or in 30 minutes (it came up
                // yesterday). Within five hours of midnight UTC the sums cross it.
                SetSlot(host, 1, "UTC", (now + 1440 - 45) % 1440 / 5 * 5);
                foreach (string use in new[] { "SR+", "SR-", "SS+", "SS-" })
                {
                    SetSlot(host, 2, use, 300);
                    foreach (int cameUp in new[] { -30, 30 })
                    {
                        // The sun time is chosen so that the slot comes up at now + cameUp. For
                        // SR+ with cameUp -30, sunrise is now - 330 and the slot 300 minutes
                        // later, at now - 30. For a minus offset the sun time is now + cameUp +
                        // 300, and the slot 300 minutes before it.
                        SetSun(host, use.StartsWith("SR") ? "sunrise" : "sunset", use.EndsWith("+") ? now + cameUp - 300 : now + cameUp + 300);
                        // Coming up 30 minutes ago beats slot 1's 45-49 minutes. Coming up in 30
                        // minutes means the slot last came up almost a day ago, so slot 1 wins.
                        Assert.AreEqual(cameUp < 0 ? @"***** Could not find \nowhere\slot2.ini *****" : @"***** Could not find \nowhere\slot1.ini *****", PickedSlot(host), use + " " + cameUp);
                    }
                }

                // Without sun times only UTC slots take part.
                SetSun(host, "sunrise", now - 30 - 300);
                // SR+ 300 would put slot 2 at 30 minutes ago, more recent than slot 1, but with
                // the calculation marked bad it is passed over.
                SetSlot(host, 2, "SR+", 300);
                host.Set("sunRiseSunSetCalculationGood", false);
                Assert.AreEqual(@"***** Could not find \nowhere\slot1.ini *****", PickedSlot(host));

                // Contest rotation looks at slots 5-8 only.
                SetSlot(host, 5, "UTC", (now + 1440 - 120) % 1440 / 5 * 5);
                // Slot 5 came up two hours ago, earlier than slot 1, yet Contest rotation picks
                // it.
                host.Set("rotationStatus", "Contest");
                Assert.AreEqual(@"***** Could not find \nowhere\slot5.ini *****", PickedSlot(host));

                // A slot whose file is there still needs the Skimmer program.
                host.SetText("textBoxIni5Location", Windows(Path.Combine(FormHost.Folder, "Aggregator.exe")));
                // Slot 5 now names an existing file, Aggregator.exe, so the only missing piece is
                // the Skimmer program path.
                host.SetText("textBoxSkimmerLocation", @"\nowhere\SkimSrv.exe");
                Assert.AreEqual("***** Could not find Skimmer .exe file. You need to enter it in the text box below. *****", PickedSlot(host));
                // This message is shown in red as well.
                Assert.AreEqual(System.Drawing.Color.Red, host.Control<Label>("labelStatusRotationStatus2").ForeColor);
            }
        }

        [TestMethod]
        public void SunriseAndSunsetOfAGridMatchAnEstimateForTheDay()
        {
            bool good;
            double riseHours, riseMins, setHours, setMins, lat, lon;
            // No form is needed: FindSunriseSunSet is static and returns its results through out
            // parameters.
            FormAggregator.FindSunriseSunSet("FN42ab", out good, out riseHours, out riseMins, out setHours, out setMins, out lat, out lon);
            Assert.IsTrue(good);
            // FN42ab's sub-square spans 72.000-71.917 W, 42.042-42.083 N.
            Assert.AreEqual(-71.958, lon, 0.01);
            Assert.AreEqual(42.063, lat, 0.01);

            // NOAA's approximate solar equations for today.
            double day = 2 * Math.PI / 365 * (DateTime.Now.DayOfYear - 1);
            double equationOfTime = 229.18 * (0.000075 + 0.001868 * Math.Cos(day) - 0.032077 * Math.Sin(day) - 0.014615 * Math.Cos(2 * day) - 0.040849 * Math.Sin(2 * day));
            double declination = 0.006918 - 0.399912 * Math.Cos(day) + 0.070257 * Math.Sin(day) - 0.006758 * Math.Cos(2 * day) + 0.000907 * Math.Sin(2 * day)
                - 0.002697 * Math.Cos(3 * day) + 0.00148 * Math.Sin(3 * day);
            double latitude = lat * Math.PI / 180;
            // The hour angle in degrees at a solar zenith of 90.833 degrees, for this latitude and
            // declination.
            double hourAngle = Math.Acos(Math.Cos(90.833 * Math.PI / 180) / (Math.Cos(latitude) * Math.Cos(declination)) - Math.Tan(latitude) * Math.Tan(declination)) * 180 / Math.PI;
            // Minutes of the UTC day: four minutes for each degree of longitude and hour angle
            // away from noon at 720, less the equation of time. West longitudes are negative, so
            // FN42ab's -71.958 adds about 288 minutes.
            double sunrise = 720 - 4 * (lon + hourAngle) - equationOfTime;
            double sunset = 720 - 4 * (lon - hourAngle) - equationOfTime;
            Assert.AreEqual(sunrise, riseHours * 60 + riseMins, 10);
            // Sunset can fall past midnight UTC, so it is wrapped into the day before comparing;
            // both checks allow 10 minutes.
            Assert.AreEqual((sunset + 1440) % 1440, setHours * 60 + setMins, 10);

            // A four-character grid must give good as false.
            FormAggregator.FindSunriseSunSet("FN42", out good, out riseHours, out riseMins, out setHours, out setMins, out lat, out lon);
            Assert.IsFalse(good);

            // At the pole that has its summer now, the sun does not set.
            FormAggregator.FindSunriseSunSet(declination >= 0 ? "AR99xx" : "AA00aa", out good, out riseHours, out riseMins, out setHours, out setMins, out lat, out lon);
            // The locator is chosen by the sign of the declination computed above for today.
            Assert.IsFalse(good);
        }

        [TestMethod]
        public void NowLeavesARunningRttySkimmerServerAsThePrimaryRunning()
        {
            string folder = Path.Combine(Path.GetTempPath(), "rotation" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // A single port serves both the RTTY server's ini and the primary connection, since
            // here the primary Skimmer is that same server.
            int port = FakeRbn.FreePort();
            foreach (string file in new[] { "RttySkimServ.exe", "SkimSrvStandIn.exe" })
                File.Copy(Path.Combine(Path.GetDirectoryName(StandIn), file), Path.Combine(folder, file));
            string rttyIni = SlotIni(folder, "RttySkimServ", port, 3548000);
            // Started before the form, with the temp folder as its working directory, next to the
            // RttySkimServ.ini written there.
            Process rtty = Process.Start(new ProcessStartInfo(Path.Combine(folder, "RttySkimServ.exe")) { WorkingDirectory = folder, UseShellExecute = false });
            try
            {
                using (var host = new FormHost())
                {
                    // Without the force box it is told over its connection to restart with the
                    // slot's ini; the RTTY follow box only concerns a Skimmer Server primary.
                    host.SetText("textBoxSkimmerLocation", Windows(Path.Combine(folder, "RttySkimServ.exe")));
                    host.SetText("textBoxIni1Location", Windows(SlotIni(folder, "slot1", port, 7048000)));
                    host.SetText("textBoxRTTYSkimServIniLocation", Windows(rttyIni));
                    host.SetText("textBoxRTTYSkimServExeLocation", Path.Combine(folder, "RttySkimServ.exe"));
                    host.Click("checkBoxRttySkimServRttyFolloCW");
                    host.Click("buttonNowIni1");
                    host.WaitFor(() => host.Text("labelStatusRotationStatus2") == ".ini changed to slot1.ini", 30000);
                    // The process started here is still running, so Now did not end it.
                    Assert.IsFalse(rtty.HasExited);
                }
            }
            finally
            {
                // Kills every RttySkimServ process, including the one started here, before its
                // folder is deleted.
                foreach (Process process in Process.GetProcessesByName("RttySkimServ")) process.Kill();
                Directory.Delete(folder, true);
            }
        }

        [TestMethod]
        public void EditButtonsOpenTheFileInNotepad()
        {
            string folder = Path.Combine(Path.GetTempPath(), "notepad" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string path = Environment.GetEnvironmentVariable("PATH");
            try
            {
                // A Notepad that notes the file it was asked to open.
                string notepad = Path.Combine(folder, "notepad.exe");
                // The script is named notepad.exe. It writes its first argument, with no newline,
                // to a file named opened in the same folder.
                File.WriteAllText(notepad, "#!/bin/sh\nprintf '%s' \"$1\" > " + folder + "/opened\n");
                // The script must be executable to be run from PATH.
                Process.Start("chmod", "+x " + notepad).WaitForExit();
                // The folder goes first on PATH so this script is found before any other
                // notepad.exe; finally restores the old PATH.
                Environment.SetEnvironmentVariable("PATH", folder + ":" + path);
                using (var host = new FormHost())
                {
                    // The path contains a space, so the check shows it reaches the editor as a
                    // single argument.
                    host.SetText("textBoxIni3Location", @"\some folder\SkimSrv3.ini");
                    host.Click("buttonEditini3");
                    // Waits first for the file to exist, then for its full text, since the script
                    // may still be writing when the file first appears.
                    host.WaitFor(() => File.Exists(Path.Combine(folder, "opened")));
                    host.WaitFor(() => File.ReadAllText(Path.Combine(folder, "opened")) == @"\some folder\SkimSrv3.ini");
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
                Directory.Delete(folder, true);
            }
        }
    }
}
