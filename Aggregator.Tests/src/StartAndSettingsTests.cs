/*
 * Starts the program through FormHost with no ini file. It checks the window title, the tab count,
 * the defaults written on first start, that an edit survives a restart, and what the tray menu
 * does.
 */
using System.IO;
using System.Windows.Forms;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Aggregator.Tests
{
    [TestClass]
    public class StartAndSettingsTests
    {
        [TestInitialize]
        public void EmptyFolder()
        {
            // Makes every test begin as a first start with default settings.
            File.Delete(Path.Combine(FormHost.Folder, "Aggregator.ini"));
        }

        [TestMethod]
        public void FirstStartWritesTheIniFileWithTheDefaults()
        {
            using (var host = new FormHost())
            {
                // Form properties are read on the UI thread through host.Ui.
                StringAssert.StartsWith(host.Ui(() => host.Form.Text), "Aggregator 5.2");
                Assert.AreEqual(10, host.Control<TabControl>("tabControl1").TabCount);
                string ini = File.ReadAllText(Path.Combine(FormHost.Folder, "Aggregator.ini"));
                StringAssert.Contains(ini, "[Connections - Skimmer]");
                StringAssert.Contains(ini, "Skimmer Port=7300");
                StringAssert.Contains(ini, "Port Number=7550");
            }
        }

        [TestMethod]
        public void AnEditedSettingIsThereAtTheNextStart()
        {
            using (var host = new FormHost())
            {
                // The edit is made only in the first host; disposing that host closes the program,
                // which saves the value for the second host to read.
                host.Ui(() => host.Control<TextBox>("textBoxBaseFreq").Text = "14000.0");
            }
            using (var host = new FormHost())
            {
                Assert.AreEqual("14000.0", host.Ui(() => host.Control<TextBox>("textBoxBaseFreq").Text));
            }
        }

        [TestMethod]
        public void TheTrayIconsMenuHidesAndShowsTheWindowAndItsExitSavesTheSettings()
        {
            using (var host = new FormHost())
            {
                NotifyIcon trayIcon = host.Get<NotifyIcon>("notifyIcon1");
                Assert.IsTrue(host.Ui(() => trayIcon.Visible));
                // Item 0 toggles the window and item 1 exits.
                ToolStripItemCollection menu = host.Ui(() => trayIcon.ContextMenuStrip.Items);
                host.Ui(() => menu[0].PerformClick());
                Assert.IsFalse(host.Ui(() => host.Form.Visible));
                host.Ui(() => menu[0].PerformClick());
                Assert.IsTrue(host.Ui(() => host.Form.Visible));
                string ini = Path.Combine(FormHost.Folder, "Aggregator.ini");
                // Deleting the ini file just before Exit shows that Exit itself writes it again.
                File.Delete(ini);
                host.Ui(() => menu[1].PerformClick());
                // Exit closes and disposes the form rather than only hiding it.
                Assert.IsTrue(host.Ui(() => host.Form.IsDisposed));
                StringAssert.Contains(File.ReadAllText(ini), "Skimmer Port=7300");
            }
        }
    }
}
