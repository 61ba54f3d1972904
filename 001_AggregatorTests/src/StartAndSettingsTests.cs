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
            File.Delete(Path.Combine(FormHost.Folder, "Aggregator.ini"));
        }

        [TestMethod]
        public void FirstStartWritesTheIniFileWithTheDefaults()
        {
            using (var host = new FormHost())
            {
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
                host.Ui(() => host.Control<TextBox>("textBoxBaseFreq").Text = "14000.0");
            }
            using (var host = new FormHost())
            {
                Assert.AreEqual("14000.0", host.Ui(() => host.Control<TextBox>("textBoxBaseFreq").Text));
            }
        }
    }
}
