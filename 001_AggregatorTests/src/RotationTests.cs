using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Aggregator.Tests
{
    [TestClass]
    public class RotationTests
    {
        static readonly string StandIn = Path.GetFullPath(Path.Combine(FormHost.Folder, "../../../stubs/SkimSrv/bin/Debug/SkimSrv.exe"));

        [TestInitialize]
        public void EmptyFolder()
        {
            File.Delete(Path.Combine(FormHost.Folder, "Aggregator.ini"));
        }

        /// <summary>The program's paths are Windows paths; MONO_IOMAP maps them.</summary>
        static string Windows(string path) => path.Replace('/', '\\');

        static int MinutesOfDayUtcNow => (int)DateTime.UtcNow.TimeOfDay.TotalMinutes;

        /// <summary>Sets a slot's "Use" box, hours and minutes as a user would.</summary>
        static void SetSlot(FormHost host, int slot, string use, int minutes, bool ticked = true)
        {
            host.Ui(() =>
            {
                ((ComboBox)host.Form.Controls.Find("comboBoxIni" + slot, true)[0]).Text = use;
                ((NumericUpDown)host.Form.Controls.Find("numericUpDownIni" + slot + "Hours", true)[0]).Value = minutes / 60;
                ((NumericUpDown)host.Form.Controls.Find("numericUpDownIni" + slot + "Mins", true)[0]).Value = minutes % 60;
                ((CheckBox)host.Form.Controls.Find("checkBoxIni" + slot, true)[0]).Checked = ticked;
            });
        }

        static string SlotIni(string folder, int slot, int port, int centerHz)
        {
            string file = Path.Combine(folder, "slot" + slot + ".ini");
            File.WriteAllLines(file, new[] { "[Telnet]", "Port=" + port, "[Operator]", "Call=K1ABC", "Name=John", "QTH=Boston", "Square=FN42ab",
                "[Skimmer]", "Rate=1", "CenterFreqs96=" + centerHz, "SegmentSel96=1", "SpotsFile=none.txt" });
            return file;
        }

        [TestMethod]
        public void NowAndNormalRotationRestartTheSkimmerServerWithTheSlotsIni()
        {
            string folder = Path.Combine(Path.GetTempPath(), "rotation" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            int port = FakeRbn.FreePort();
            try
            {
                using (var host = new FormHost())
                {
                    host.SetText("textBoxPort", port.ToString());
                    host.SetText("textBoxSkimmerLocation", Windows(StandIn));
                    host.SetText("textBoxIni1Location", Windows(SlotIni(folder, 1, port, 7048000)));
                    host.SetText("textBoxIni2Location", Windows(SlotIni(folder, 2, port, 14048000)));

                    host.Click("buttonNowIni1");
                    host.WaitFor(() => host.Text("labelStatusRotationStatus2") == ".ini changed to slot1.ini", 30000);
                    host.WaitFor(() => host.Text("labelSkimmerFreqBands") == "Skimmer frequency band(s): 7000.0-7096.0", 30000);

                    // Slot 1 came up 45-49 minutes ago and slot 2 10-14 minutes ago: slot 2 is the one to run.
                    int now = MinutesOfDayUtcNow;
                    SetSlot(host, 1, "UTC", (now + 1440 - 45) % 1440 / 5 * 5);
                    SetSlot(host, 2, "UTC", (now + 1440 - 10) % 1440 / 5 * 5);
                    host.Click("buttonStartNormalRotation");
                    host.WaitFor(() => host.Text("labelStatusRotationStatus2") == ".ini changed to slot2.ini", 30000);
                    host.WaitFor(() => host.Text("labelSkimmerFreqBands") == "Skimmer frequency band(s): 14000.0-14096.0", 30000);
                    Assert.AreEqual("Normal Rotation", host.Text("labelRotationStatus1"));
                    Assert.IsTrue(host.Get<Timer>("timerForRotation").Enabled);
                    Assert.AreEqual(1, Process.GetProcessesByName("SkimSrv").Length);

                    host.Click("buttonStopRotation");
                    Assert.IsFalse(host.Get<Timer>("timerForRotation").Enabled);
                }
            }
            finally
            {
                foreach (Process process in Process.GetProcessesByName("SkimSrv")) process.Kill();
                Directory.Delete(folder, true);
            }
        }
    }
}
