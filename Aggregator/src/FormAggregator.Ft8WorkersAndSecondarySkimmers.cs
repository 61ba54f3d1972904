/*
 * Saves the settings of FT8 UDP sources 11 to 21 to the ini file and starts a BackgroundWorker for
 * each source that is ticked. Each worker parses its port and calibration factor and passes them,
 * with its source number, to getWSJTXSpots. The progress strings reported during that call are
 * sorted by prefix: dial frequencies go to a label, "DX de " lines go to the raw spot store
 * through AccessrawSpotsAll, and anything else goes to the FT8 CQ list box. RefreshTrayArea sweeps
 * simulated mouse moves over the taskbar notification area. Secondary skimmers use slots 1 to 8 of
 * shared arrays. A connect handler starts a background TCP connect; when it succeeds, a receive
 * thread logs in and feeds received lines to the raw spot store, and a timer probes live links,
 * reconnects wanted ones and changes its own interval. The UI thread, the timer and the receive
 * threads share the flags wantToUseSecondarySkimmer and secondarySkimmerConnected, which decide
 * when each loop stops.
 */
using System;
using System.ComponentModel;
using System.Net.Sockets;
using System.Globalization;
using System.Windows.Forms;
using System.Threading;
using System.Data;
using System.IO;
using System.Drawing;

namespace Aggregator
{
    public partial class FormAggregator : Form
    {
        /// <summary>
        /// The timer turns itself off first, so each time it is enabled the restart happens only
        /// once. Every source's settings are written to the "FT8 UDP Sources" section before any
        /// worker starts, so the saved values match what the workers then read from the same text
        /// boxes.
        /// </summary>
        private void timerestartFT8BackGroundWorkers_Tick(object sender, EventArgs e)
        {
            timerestartFT8BackGroundWorkers.Enabled = false;
            // The tick box is saved as "True" or "False" from bool.ToString(). The factor and port
            // are saved exactly as typed, with no check, so a bad value is stored and then makes
            // that source's worker return at once.
            WritePrivateProfileString("FT8 UDP Sources", "Use Source 11", checkBoxFT811Use.Checked.ToString(), iniFile);
            WritePrivateProfileString("FT8 UDP Sources", "Source 11 Calibration Factor", textBoxFT811CalibrationFactor.Text, iniFile);
            WritePrivateProfileString("FT8 UDP Sources", "Source 11 Port", textBoxFT811Port.Text, iniFile);

            WritePrivateProfileString("FT8 UDP Sources", "Use Source 12", checkBoxFT812Use.Checked.ToString(), iniFile);
            WritePrivateProfileString("FT8 UDP Sources", "Source 12 Calibration Factor", textBoxFT812CalibrationFactor.Text, iniFile);
            WritePrivateProfileString("FT8 UDP Sources", "Source 12 Port", textBoxFT812Port.Text, iniFile);

            WritePrivateProfileString("FT8 UDP Sources", "Use Source 13", checkBoxFT813Use.Checked.ToString(), iniFile);
            WritePrivateProfileString("FT8 UDP Sources", "Source 13 Calibration Factor", textBoxFT813CalibrationFactor.Text, iniFile);
            WritePrivateProfileString("FT8 UDP Sources", "Source 13 Port", textBoxFT813Port.Text, iniFile);

            WritePrivateProfileString("FT8 UDP Sources", "Use Source 14", checkBoxFT814Use.Checked.ToString(), iniFile);
            WritePrivateProfileString("FT8 UDP Sources", "Source 14 Calibration Factor", textBoxFT814CalibrationFactor.Text, iniFile);
            WritePrivateProfileString("FT8 UDP Sources", "Source 14 Port", textBoxFT814Port.Text, iniFile);

            WritePrivateProfileString("FT8 UDP Sources", "Use Source 15", checkBoxFT815Use.Checked.ToString(), iniFile);
            WritePrivateProfileString("FT8 UDP Sources", "Source 15 Calibration Factor", textBoxFT815CalibrationFactor.Text, iniFile);
            WritePrivateProfileString("FT8 UDP Sources", "Source 15 Port", textBoxFT815Port.Text, iniFile);

            WritePrivateProfileString("FT8 UDP Sources", "Use Source 16", checkBoxFT816Use.Checked.ToString(), iniFile);
            WritePrivateProfileString("FT8 UDP Sources", "Source 16 Calibration Factor", textBoxFT816CalibrationFactor.Text, iniFile);
            WritePrivateProfileString("FT8 UDP Sources", "Source 16 Port", textBoxFT816Port.Text, iniFile);

            WritePrivateProfileString("FT8 UDP Sources", "Use Source 17", checkBoxFT817Use.Checked.ToString(), iniFile);
            WritePrivateProfileString("FT8 UDP Sources", "Source 17 Calibration Factor", textBoxFT817CalibrationFactor.Text, iniFile);
            WritePrivateProfileString("FT8 UDP Sources", "Source 17 Port", textBoxFT817Port.Text, iniFile);

            WritePrivateProfileString("FT8 UDP Sources", "Use Source 18", checkBoxFT818Use.Checked.ToString(), iniFile);
            WritePrivateProfileString("FT8 UDP Sources", "Source 18 Calibration Factor", textBoxFT818CalibrationFactor.Text, iniFile);
            WritePrivateProfileString("FT8 UDP Sources", "Source 18 Port", textBoxFT818Port.Text, iniFile);

            WritePrivateProfileString("FT8 UDP Sources", "Use Source 19", checkBoxFT819Use.Checked.ToString(), iniFile);
            WritePrivateProfileString("FT8 UDP Sources", "Source 19 Calibration Factor", textBoxFT819CalibrationFactor.Text, iniFile);
            WritePrivateProfileString("FT8 UDP Sources", "Source 19 Port", textBoxFT819Port.Text, iniFile);

            WritePrivateProfileString("FT8 UDP Sources", "Use Source 20", checkBoxFT820Use.Checked.ToString(), iniFile);
            WritePrivateProfileString("FT8 UDP Sources", "Source 20 Calibration Factor", textBoxFT820CalibrationFactor.Text, iniFile);
            WritePrivateProfileString("FT8 UDP Sources", "Source 20 Port", textBoxFT820Port.Text, iniFile);

            WritePrivateProfileString("FT8 UDP Sources", "Use Source 21", checkBoxFT821Use.Checked.ToString(), iniFile);
            WritePrivateProfileString("FT8 UDP Sources", "Source 21 Calibration Factor", textBoxFT821CalibrationFactor.Text, iniFile);
            WritePrivateProfileString("FT8 UDP Sources", "Source 21 Port", textBoxFT821Port.Text, iniFile);

            // The shared cancel flag is cleared before any worker starts, so every worker started
            // here begins with it false. RunWorkerAsync throws InvalidOperationException on a
            // worker that is still busy, so this tick needs the previous runs to have ended before
            // it fires.
            cancelFT8BackGroundWorkers = false;
            if (checkBoxFT811Use.Checked) backgroundWorkerFT811.RunWorkerAsync();
            if (checkBoxFT812Use.Checked) backgroundWorkerFT812.RunWorkerAsync();
            if (checkBoxFT813Use.Checked) backgroundWorkerFT813.RunWorkerAsync();
            if (checkBoxFT814Use.Checked) backgroundWorkerFT814.RunWorkerAsync();
            if (checkBoxFT815Use.Checked) backgroundWorkerFT815.RunWorkerAsync();
            if (checkBoxFT816Use.Checked) backgroundWorkerFT816.RunWorkerAsync();
            if (checkBoxFT817Use.Checked) backgroundWorkerFT817.RunWorkerAsync();
            if (checkBoxFT818Use.Checked) backgroundWorkerFT818.RunWorkerAsync();
            if (checkBoxFT819Use.Checked) backgroundWorkerFT819.RunWorkerAsync();
            if (checkBoxFT820Use.Checked) backgroundWorkerFT820.RunWorkerAsync();
            if (checkBoxFT821Use.Checked) backgroundWorkerFT821.RunWorkerAsync();
        }

        /*****************************************/
        /* FT8 Source backgroundworkers               */
        /*****************************************/
        private void backgroundWorkerFT812_DoWork(object sender, DoWorkEventArgs e)
        {
            // This runs on a thread-pool thread. Both fields must parse or nothing starts. The
            // port must be a whole number from 0 to 65535, so "70000" or an empty box ends the
            // worker silently.
            bool noerrors = true;
            ushort port = 0;
            double correction = 1.0d;
            if (!UInt16.TryParse(textBoxFT812Port.Text, out port)) noerrors = false;
            // Commas become dots before an invariant-culture parse, so "1,0000012" and "1.0000012"
            // both give 1.0000012. A value with two commas, such as "1,000,5", becomes "1.000.5"
            // and fails.
            if (!double.TryParse(textBoxFT812CalibrationFactor.Text.Replace(",", "."), NumberStyles.Number, CultureInfo.InvariantCulture, out correction)) noerrors = false;
            // When both fields parse, this single call is the worker's whole run. The 12 passed
            // here is the source number that the progress handler also writes in front of its
            // output.
            if (noerrors) this.getWSJTXSpots(port, correction, 12);
        }

        /// <summary>
        /// BackgroundWorker raises this on the UI thread for each progress string, so labels and
        /// lists can be changed directly. For source 12, every report is dropped while
        /// aggregatorisrunning is false.
        /// </summary>
        private void backgroundWorkerFT812_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (aggregatorisrunning)
            {
                string prog = (string)e.UserState;
                // "Dial Freq " is ten characters long, so Substring(10) keeps only the value:
                // "Dial Freq 14.074" shows "14.074".
                if (prog.StartsWith("Dial Freq "))
                {
                    string dial_frequency = prog.Substring(10);
                    labelFT812DialFrequency.Text = dial_frequency;
                }
                else if (prog.StartsWith("DX de "))
                {
                    // Spot lines get the two-character source number added with no space, e.g.
                    // "12DX de ...". Secondary skimmer lines use the same two-character prefix.
                    AccessrawSpotsAll("Add", "12" + prog);
                }
                else
                {
                    // Any other report goes to the CQ list with "12 " in front. The time label
                    // shows the UTC time of arrival, e.g. 07:05:09 UTC shows "7:05:09Z", because
                    // "H" has no leading zero.
                    sendStringToFT8CQSpotsListBox("12 " + prog);
                    labelFT812Time.Text = DateTime.UtcNow.ToString("H:mm:ss") + "Z";
                }
            }
        }

        /// <summary>
        /// Nothing happens when the worker ends. It is then free to be started again by the restart
        /// timer.
        /// </summary>
        private void backgroundWorkerFT812_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }

        private void backgroundWorkerFT813_DoWork(object sender, DoWorkEventArgs e)
        {
            bool noerrors = true;
            ushort port = 0;
            double correction = 1.0d;
            // The checks are the same as for source 12. A bad port or factor leaves source 13 idle
            // and shows no message.
            if (!UInt16.TryParse(textBoxFT813Port.Text, out port)) noerrors = false;
            if (!double.TryParse(textBoxFT813CalibrationFactor.Text.Replace(",", "."), NumberStyles.Number, CultureInfo.InvariantCulture, out correction)) noerrors = false;
            if (noerrors) this.getWSJTXSpots(port, correction, 13);
        }

        private void backgroundWorkerFT813_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // This handler, like those for sources 14 to 21, handles reports whether or not
            // aggregatorisrunning is set.
            string prog = (string)e.UserState;
            if (prog.StartsWith("Dial Freq "))
            {
                string dial_frequency = prog.Substring(10);
                labelFT813DialFrequency.Text = dial_frequency;
            }
            else if (prog.StartsWith("DX de "))
            {
                // A spot "DX de ..." from this source is stored as "13DX de ...".
                AccessrawSpotsAll("Add", "13" + prog);
            }
            else
            {
                sendStringToFT8CQSpotsListBox("13 " + prog);
                // The time label records the UTC time of the last CQ-list line from source 13, not
                // of its spots or dial changes.
                labelFT813Time.Text = DateTime.UtcNow.ToString("H:mm:ss") + "Z";
            }
        }

        private void backgroundWorkerFT813_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }

        private void backgroundWorkerFT814_DoWork(object sender, DoWorkEventArgs e)
        {
            bool noerrors = true;
            ushort port = 0;
            double correction = 1.0d;
            // Source 14 needs a port from 0 to 65535. For example, "5000" parses, while "-1" or
            // "abc" stops the worker before getWSJTXSpots is called.
            if (!UInt16.TryParse(textBoxFT814Port.Text, out port)) noerrors = false;
            if (!double.TryParse(textBoxFT814CalibrationFactor.Text.Replace(",", "."), NumberStyles.Number, CultureInfo.InvariantCulture, out correction)) noerrors = false;
            if (noerrors) this.getWSJTXSpots(port, correction, 14);
        }

        private void backgroundWorkerFT814_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            string prog = (string)e.UserState;
            if (prog.StartsWith("Dial Freq "))
            {
                string dial_frequency = prog.Substring(10);
                labelFT814DialFrequency.Text = dial_frequency;
            }
            else if (prog.StartsWith("DX de "))
            {
                // A spot from source 14 is stored as "14DX de ...", so downstream code can see its
                // source from the first two characters.
                AccessrawSpotsAll("Add", "14" + prog);
            }
            else
            {
                // Non-spot, non-frequency reports get a space after the number, as in "14 " +
                // text. Spots get no space.
                sendStringToFT8CQSpotsListBox("14 " + prog);
                labelFT814Time.Text = DateTime.UtcNow.ToString("H:mm:ss") + "Z";
            }
        }

        private void backgroundWorkerFT814_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }

        private void backgroundWorkerFT815_DoWork(object sender, DoWorkEventArgs e)
        {
            bool noerrors = true;
            ushort port = 0;
            double correction = 1.0d;
            if (!UInt16.TryParse(textBoxFT815Port.Text, out port)) noerrors = false;
            // The factor is read with the invariant culture, so "0,9999" and "0.9999" both give
            // 0.9999 whatever the Windows locale is.
            if (!double.TryParse(textBoxFT815CalibrationFactor.Text.Replace(",", "."), NumberStyles.Number, CultureInfo.InvariantCulture, out correction)) noerrors = false;
            if (noerrors) this.getWSJTXSpots(port, correction, 15);
        }

        private void backgroundWorkerFT815_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            string prog = (string)e.UserState;
            if (prog.StartsWith("Dial Freq "))
            {
                // A report that is exactly "Dial Freq " sets the label to an empty string, because
                // Substring(10) of a ten-character string is "".
                string dial_frequency = prog.Substring(10);
                labelFT815DialFrequency.Text = dial_frequency;
            }
            else if (prog.StartsWith("DX de "))
            {
                AccessrawSpotsAll("Add", "15" + prog);
            }
            else
            {
                sendStringToFT8CQSpotsListBox("15 " + prog);
                labelFT815Time.Text = DateTime.UtcNow.ToString("H:mm:ss") + "Z";
            }
        }

        private void backgroundWorkerFT815_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }

        private void backgroundWorkerFT816_DoWork(object sender, DoWorkEventArgs e)
        {
            bool noerrors = true;
            ushort port = 0;
            double correction = 1.0d;
            // The text boxes are read from this worker thread when it starts, so edits made after
            // the restart take effect only at the next restart.
            if (!UInt16.TryParse(textBoxFT816Port.Text, out port)) noerrors = false;
            if (!double.TryParse(textBoxFT816CalibrationFactor.Text.Replace(",", "."), NumberStyles.Number, CultureInfo.InvariantCulture, out correction)) noerrors = false;
            if (noerrors) this.getWSJTXSpots(port, correction, 16);
        }

        private void backgroundWorkerFT816_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            string prog = (string)e.UserState;
            if (prog.StartsWith("Dial Freq "))
            {
                string dial_frequency = prog.Substring(10);
                labelFT816DialFrequency.Text = dial_frequency;
            }
            else if (prog.StartsWith("DX de "))
            {
                // Spots from source 16 become "16DX de ...".
                AccessrawSpotsAll("Add", "16" + prog);
            }
            else
            {
                sendStringToFT8CQSpotsListBox("16 " + prog);
                labelFT816Time.Text = DateTime.UtcNow.ToString("H:mm:ss") + "Z";
            }
        }

        private void backgroundWorkerFT816_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }

        private void backgroundWorkerFT817_DoWork(object sender, DoWorkEventArgs e)
        {
            bool noerrors = true;
            ushort port = 0;
            double correction = 1.0d;
            // Source 17 follows the same rule: both port and factor must parse, or the worker ends
            // at once.
            if (!UInt16.TryParse(textBoxFT817Port.Text, out port)) noerrors = false;
            if (!double.TryParse(textBoxFT817CalibrationFactor.Text.Replace(",", "."), NumberStyles.Number, CultureInfo.InvariantCulture, out correction)) noerrors = false;
            if (noerrors) this.getWSJTXSpots(port, correction, 17);
        }

        private void backgroundWorkerFT817_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            string prog = (string)e.UserState;
            if (prog.StartsWith("Dial Freq "))
            {
                string dial_frequency = prog.Substring(10);
                labelFT817DialFrequency.Text = dial_frequency;
            }
            else if (prog.StartsWith("DX de "))
            {
                // Spots from source 17 become "17DX de ...".
                AccessrawSpotsAll("Add", "17" + prog);
            }
            else
            {
                sendStringToFT8CQSpotsListBox("17 " + prog);
                labelFT817Time.Text = DateTime.UtcNow.ToString("H:mm:ss") + "Z";
            }
        }

        private void backgroundWorkerFT817_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }

        private void backgroundWorkerFT818_DoWork(object sender, DoWorkEventArgs e)
        {
            bool noerrors = true;
            ushort port = 0;
            double correction = 1.0d;
            // Source 18's port and factor are parsed with the same rules as the other sources.
            if (!UInt16.TryParse(textBoxFT818Port.Text, out port)) noerrors = false;
            if (!double.TryParse(textBoxFT818CalibrationFactor.Text.Replace(",", "."), NumberStyles.Number, CultureInfo.InvariantCulture, out correction)) noerrors = false;
            if (noerrors) this.getWSJTXSpots(port, correction, 18);
        }

        private void backgroundWorkerFT818_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            string prog = (string)e.UserState;
            if (prog.StartsWith("Dial Freq "))
            {
                string dial_frequency = prog.Substring(10);
                labelFT818DialFrequency.Text = dial_frequency;
            }
            else if (prog.StartsWith("DX de "))
            {
                // Spots from source 18 become "18DX de ...".
                AccessrawSpotsAll("Add", "18" + prog);
            }
            else
            {
                sendStringToFT8CQSpotsListBox("18 " + prog);
                labelFT818Time.Text = DateTime.UtcNow.ToString("H:mm:ss") + "Z";
            }
        }

        private void backgroundWorkerFT818_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }

        private void backgroundWorkerFT819_DoWork(object sender, DoWorkEventArgs e)
        {
            bool noerrors = true;
            ushort port = 0;
            double correction = 1.0d;
            // Source 19: the ushort parse rejects values above 65535 and negative numbers.
            if (!UInt16.TryParse(textBoxFT819Port.Text, out port)) noerrors = false;
            if (!double.TryParse(textBoxFT819CalibrationFactor.Text.Replace(",", "."), NumberStyles.Number, CultureInfo.InvariantCulture, out correction)) noerrors = false;
            if (noerrors) this.getWSJTXSpots(port, correction, 19);
        }

        private void backgroundWorkerFT819_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            string prog = (string)e.UserState;
            if (prog.StartsWith("Dial Freq "))
            {
                string dial_frequency = prog.Substring(10);
                labelFT819DialFrequency.Text = dial_frequency;
            }
            else if (prog.StartsWith("DX de "))
            {
                // Spots from source 19 become "19DX de ...".
                AccessrawSpotsAll("Add", "19" + prog);
            }
            else
            {
                sendStringToFT8CQSpotsListBox("19 " + prog);
                labelFT819Time.Text = DateTime.UtcNow.ToString("H:mm:ss") + "Z";
            }
        }

        private void backgroundWorkerFT819_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }

        private void backgroundWorkerFT820_DoWork(object sender, DoWorkEventArgs e)
        {
            bool noerrors = true;
            ushort port = 0;
            double correction = 1.0d;
            if (!UInt16.TryParse(textBoxFT820Port.Text, out port)) noerrors = false;
            if (!double.TryParse(textBoxFT820CalibrationFactor.Text.Replace(",", "."), NumberStyles.Number, CultureInfo.InvariantCulture, out correction)) noerrors = false;
            // Source number 20 goes to getWSJTXSpots and is also used as the prefix in the handler
            // below.
            if (noerrors) this.getWSJTXSpots(port, correction, 20);
        }

        private void backgroundWorkerFT820_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            string prog = (string)e.UserState;
            if (prog.StartsWith("Dial Freq "))
            {
                string dial_frequency = prog.Substring(10);
                labelFT820DialFrequency.Text = dial_frequency;
            }
            else if (prog.StartsWith("DX de "))
            {
                // Spots from source 20 become "20DX de ...".
                AccessrawSpotsAll("Add", "20" + prog);
            }
            else
            {
                sendStringToFT8CQSpotsListBox("20 " + prog);
                labelFT820Time.Text = DateTime.UtcNow.ToString("H:mm:ss") + "Z";
            }
        }

        private void backgroundWorkerFT820_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }

        private void backgroundWorkerFT821_DoWork(object sender, DoWorkEventArgs e)
        {
            bool noerrors = true;
            ushort port = 0;
            double correction = 1.0d;
            if (!UInt16.TryParse(textBoxFT821Port.Text, out port)) noerrors = false;
            if (!double.TryParse(textBoxFT821CalibrationFactor.Text.Replace(",", "."), NumberStyles.Number, CultureInfo.InvariantCulture, out correction)) noerrors = false;
            // Source 21 is the last source started by the restart timer, and its number becomes
            // the prefix "21".
            if (noerrors) this.getWSJTXSpots(port, correction, 21);
        }

        private void backgroundWorkerFT821_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            string prog = (string)e.UserState;
            if (prog.StartsWith("Dial Freq "))
            {
                string dial_frequency = prog.Substring(10);
                labelFT821DialFrequency.Text = dial_frequency;
            }
            else if (prog.StartsWith("DX de "))
            {
                // Spots from source 21 become "21DX de ...".
                AccessrawSpotsAll("Add", "21" + prog);
            }
            else
            {
                sendStringToFT8CQSpotsListBox("21 " + prog);
                labelFT821Time.Text = DateTime.UtcNow.ToString("H:mm:ss") + "Z";
            }
        }

        /// <summary>
        /// Like the other completion handlers, this does nothing; the worker can simply be started
        /// again.
        /// </summary>
        private void backgroundWorkerFT821_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }

        #region RefreshTrayArea
        public void RefreshTrayArea()
        {
            // Walks the taskbar window tree by class name: Shell_TrayWnd, then TrayNotifyWnd, then
            // SysPager, then the ToolbarWindow32 that holds the icons.
            IntPtr systemTrayContainerHandle = (IntPtr)FindWindow("Shell_TrayWnd", null);
            IntPtr systemTrayHandle = FindWindowEx(systemTrayContainerHandle, IntPtr.Zero, "TrayNotifyWnd", null);
            IntPtr sysPagerHandle = FindWindowEx(systemTrayHandle, IntPtr.Zero, "SysPager", null);
            IntPtr notificationAreaHandle = FindWindowEx(sysPagerHandle, IntPtr.Zero, "ToolbarWindow32", "");
            // If the icon toolbar is not found under SysPager, the "Overflow Notification Area"
            // toolbar under NotifyIconOverflowWindow is swept too. The main handle is swept
            // afterwards in both cases.
            if (notificationAreaHandle == IntPtr.Zero)
            {
                notificationAreaHandle = FindWindowEx(sysPagerHandle, IntPtr.Zero, "ToolbarWindow32", "");

                IntPtr notifyIconOverflowWindowHandle = (IntPtr)FindWindow("NotifyIconOverflowWindow", null);
                IntPtr overflowNotificationAreaHandle = FindWindowEx(notifyIconOverflowWindowHandle, IntPtr.Zero, "ToolbarWindow32", "Overflow Notification Area");
                RefreshTrayArea(overflowNotificationAreaHandle);
            }
            RefreshTrayArea(notificationAreaHandle);
        }

        /// <summary>
        /// Sends WM_MOUSEMOVE (0x0200) to every fifth pixel of the window's client area. Moving the
        /// pointer over the icons makes the notification area re-check them, the common way to drop
        /// icons left behind by processes that have exited. lParam puts y in the high 16 bits and x
        /// in the low 16, so x = 10, y = 20 gives (20 &lt;&lt; 16) + 10 = 1310730. An empty client
        /// rectangle sends nothing.
        /// </summary>
        private static void RefreshTrayArea(IntPtr windowHandle)
        {
            const uint wmMousemove = 0x0200;
            RECT rect;
            GetClientRect(windowHandle, out rect);
            for (var x = 0; x < rect.right; x += 5)
                for (var y = 0; y < rect.bottom; y += 5)
                    SendMessage(windowHandle, wmMousemove, 0, (y << 16) + x);
        }
        #endregion 

        #region Connect and Disconnect secondary skimmers
        private void buttonSkim1Connect_Click(object sender, EventArgs e)
        {
            // Besides the button, autoStartSecondarySkimmers and the retry timer call this with
            // null arguments, which it never reads. The wish to connect is recorded before the
            // address check, so while the address cannot be parsed the timer keeps calling back
            // here and the error text is shown again each time.
            wantToUseSecondarySkimmer[1] = true;
            try
            {
                // Only an exception from getIPAddress leads to the error branch. ipSkimmerAddr is
                // one field shared by all slots and keeps only the address parsed last.
                ipSkimmerAddr = getIPAddress(textBox1IPAddress.Text);
            }
            catch { labelSkim1Status.ForeColor = Color.Red; labelSkim1Status.Text = "IP Address not valid."; return; }
            // The fields are locked while a connection is wanted, because the connect worker and
            // the receive thread read the address, port, call and password from these boxes later.
            textBoxSkim1Call.Enabled = false;
            textBoxSkim1PassWord.Enabled = false;
            textBox1IPAddress.Enabled = false;
            textBox1Port.Enabled = false;
            buttonSkim1Connect.Enabled = false;
            buttonSkim1Disconnect.Enabled = true;

            // The retry timer can call this while a connect is still pending. The IsBusy check
            // avoids the exception RunWorkerAsync throws on a busy worker, and leaves the pending
            // attempt its TcpClient. A fresh TcpClient is made for each attempt, because a closed
            // TcpClient cannot connect again; the previous one is closed first.
            if (!backgroundWorkerStartSecSkim1Connection.IsBusy)
            {
                tcpSecondarySkimmers[1]?.Close();
                tcpSecondarySkimmers[1] = new TcpClient();
                backgroundWorkerStartSecSkim1Connection.RunWorkerAsync();
            }
        }

        private void backgroundWorkerStartSecSkim1Connection_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Connect blocks this worker thread until the link is made or fails. A non-numeric
                // port makes Convert.ToInt32 throw, which, like a refused or unreachable host,
                // ends as Result false instead of an error in RunWorkerCompleted.
                tcpSecondarySkimmers[1].Connect(getIPAddress(textBox1IPAddress.Text), System.Convert.ToInt32(textBox1Port.Text));
                e.Result = true;
            }
            catch { e.Result = false; }
        }

        private void backgroundWorkerStartSecSkim1Connection_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The cast relies on DoWork always setting Result. A skimmer disconnected while its
            // connect was pending is not started.
            if ((bool)e.Result && wantToUseSecondarySkimmer[1])
            {
                labelSkim1Status.ForeColor = Color.Black;
                labelSkim1Status.Text = "Connected";
                // Each successful connect starts a new receive thread for slot 1.
                // thrSecondarySkimmerMessaging holds only the thread started most recently for any
                // slot, and because the thread is a background thread it does not keep the process
                // alive.
                thrSecondarySkimmerMessaging = new Thread(new ParameterizedThreadStart(ReceiveSecondarySkimmerMessages));
                thrSecondarySkimmerMessaging.IsBackground = true;
                thrSecondarySkimmerMessaging.Start(1);
            }
            else
            {
                // Failure only updates the label. The actual retry happens when the timer calls
                // buttonSkim1Connect_Click while wantToUseSecondarySkimmer[1] is set and
                // secondarySkimmerConnected[1] is not.
                if (wantToUseSecondarySkimmer[1])
                {
                    labelSkim1Status.ForeColor = Color.Red;
                    labelSkim1Status.Text = "Could not connect. Retrying";
                }
            }
        }

        private void buttonSkim1Disconnect_Click(object sender, EventArgs e)
        {
            // Both flags are cleared first, so the timer stops reconnecting and the receive loop
            // is told to leave. Closing the streams and client then ends a ReadLine that is
            // blocked on that thread.
            secondarySkimmerConnected[1] = false;
            wantToUseSecondarySkimmer[1] = false;
            textBoxSkim1Call.Enabled = true;
            textBoxSkim1PassWord.Enabled = true;
            textBox1IPAddress.Enabled = true;
            textBox1Port.Enabled = true;
            buttonSkim1Connect.Enabled = true;
            buttonSkim1Disconnect.Enabled = false;
            labelSkim1Status.ForeColor = Color.Black;
            labelSkim1Status.Text = "Disconnected";
            labelSecSkim1Sett.Text = "";
            // Any failure while closing is ignored, such as a null writer on a slot that never
            // logged in.
            try
            {
                swSecondarySkimmerSenders[1].Close();
                srSecondarySkimmerReceivers[1].Close();
                tcpSecondarySkimmers[1].Close();
            }
            catch { }
        }

        private void ReceiveSecondarySkimmerMessages(object number)
        {
            // The argument is the boxed slot number passed to Thread.Start, and the switch picks
            // that slot's call and password text. A number with no case leaves both empty.
            int inumber = (int)number;
            if (tcpSecondarySkimmers[inumber] == null) return;
            // This thread serves this one connection. A reconnect puts a new client in the slot.
            TcpClient client = tcpSecondarySkimmers[inumber];
            string scall = ""; string spass = "";
            switch (inumber)
            {
                case 1:
                    scall = textBoxSkim1Call.Text; spass = textBoxSkim1PassWord.Text; break;
                case 2:
                    scall = textBoxSkim2Call.Text; spass = textBoxSkim2PassWord.Text; break;
                case 3:
                    scall = textBoxSkim3Call.Text; spass = textBoxSkim3PassWord.Text; break;
                case 4:
                    scall = textBoxSkim4Call.Text; spass = textBoxSkim4PassWord.Text; break;
                case 5:
                    scall = textBoxSkim5Call.Text; spass = textBoxSkim5PassWord.Text; break;
                case 6:
                    scall = textBoxSkim6Call.Text; spass = textBoxSkim6PassWord.Text; break;
                case 7:
                    scall = textBoxSkim7Call.Text; spass = textBoxSkim7PassWord.Text; break;
                case 8:
                    scall = textBoxSkim8Call.Text; spass = textBoxSkim8PassWord.Text; break;
                default:
                    break;
            }

            try
            {
                // Login order is the call line, then the password line, each flushed so the server
                // gets it at once. The connected flag turns true only after the reader exists;
                // from then on the timer probes this link instead of reconnecting it. Then
                // "SKIMMER/SETT" is sent.
                swSecondarySkimmerSenders[inumber] = new StreamWriter(tcpSecondarySkimmers[inumber].GetStream());
                swSecondarySkimmerSenders[inumber].WriteLine(scall);
                swSecondarySkimmerSenders[inumber].Flush();
                swSecondarySkimmerSenders[inumber].WriteLine(spass);
                swSecondarySkimmerSenders[inumber].Flush();
                srSecondarySkimmerReceivers[inumber] = new StreamReader(tcpSecondarySkimmers[inumber].GetStream());
                secondarySkimmerConnected[inumber] = true;

                swSecondarySkimmerSenders[inumber].WriteLine("SKIMMER/SETT");
                swSecondarySkimmerSenders[inumber].Flush();
            }
            catch
            {
                // A first login on this slot that fails has no writer or reader yet.
                secondarySkimmerConnected[inumber] = false;
                swSecondarySkimmerSenders[inumber]?.Close();
                srSecondarySkimmerReceivers[inumber]?.Close();
                tcpSecondarySkimmers[inumber].Close();
                return;
            }

            string s;
            // The reader is taken once. A reconnect replaces the array entry, but this thread
            // keeps its own reader until the loop check sees the new client.
            StreamReader reader = srSecondarySkimmerReceivers[inumber];

            // The loop ends when secondarySkimmerConnected is cleared by the disconnect button or
            // the timer, or when a reconnect has replaced this thread's client. Read errors do not
            // end it.
            while (client == tcpSecondarySkimmers[inumber] && secondarySkimmerConnected[inumber])
            {
                try
                {
                    // ReadLine returns null at end of stream. That pass adds nothing, and the loop
                    // goes round again after the 1 ms sleep until a flag or a new client stops it.
                    s = reader.ReadLine();

                    if (s != null)
                    {
                        // Lines of five characters or fewer, blank ones included, are dropped. The
                        // slot number is padded to two characters, so slot 1 turns "DX de ..."
                        // into " 1DX de ...", the same width as FT8 prefixes like "12".
                        if (s.Length > 5)
                        {
                            AccessrawSpotsAll("Add", inumber.ToString().PadLeft(2) + s);
                        }
                    }
                }
                catch
                {
                    // A read error waits one second and then reads again instead of leaving the
                    // loop.
                    Thread.Sleep(1000);
                }
                Thread.Sleep(1);
            }
            // Writer, reader and client are closed here once the loop has been told to stop,
            // unless they already belong to a newer connection.
            if (client == tcpSecondarySkimmers[inumber])
            {
                swSecondarySkimmerSenders[inumber].Close();
                srSecondarySkimmerReceivers[inumber].Close();
                tcpSecondarySkimmers[inumber].Close();
            }
        }

        private void autoStartSecondarySkimmers()
        {
            // Each ticked slot goes through the same path as a click, so its fields are locked and
            // wantToUseSecondarySkimmer is set, which lets the retry timer take over if the first
            // connect fails.
            if (checkBox1AutoConnect.Checked) buttonSkim1Connect_Click(null, null);
            if (checkBox2AutoConnect.Checked) buttonSkim2Connect_Click(null, null);
            if (checkBox3AutoConnect.Checked) buttonSkim3Connect_Click(null, null);
            if (checkBox4AutoConnect.Checked) buttonSkim4Connect_Click(null, null);
            if (checkBox5AutoConnect.Checked) buttonSkim5Connect_Click(null, null);
            if (checkBox6AutoConnect.Checked) buttonSkim6Connect_Click(null, null);
            if (checkBox7AutoConnect.Checked) buttonSkim7Connect_Click(null, null);
            if (checkBox8AutoConnect.Checked) buttonSkim8Connect_Click(null, null);
        }

        #endregion

        #region timers
        private void timerTrySecondarySkimmerConnections_Tick(object sender, EventArgs e)
        {
            // Slots are numbered 1 to 8, so every per-slot array needs at least nine entries.
            // Entry 0 is not touched here.
            for (int i = 1; i <= 8; i++)
            {
                if (secondarySkimmerConnected[i] && wantToUseSecondarySkimmer[i])
                {

                    try
                    {
                        // A live, wanted link is probed by writing an empty line. Only a failed
                        // write or flush marks it broken.
                        swSecondarySkimmerSenders[i].WriteLine("");
                        swSecondarySkimmerSenders[i].Flush();
                    }
                    catch
                    {
                        // Each slot has its own status label, chosen by number.
                        switch (i)
                        {
                            case 1:
                                labelSkim1Status.ForeColor = Color.Red;
                                labelSkim1Status.Text = "Connection broken - Retrying";
                                break;
                            case 2:
                                labelSkim2Status.ForeColor = Color.Red;
                                labelSkim2Status.Text = "Connection broken - Retrying";
                                break;
                            case 3:
                                labelSkim3Status.ForeColor = Color.Red;
                                labelSkim3Status.Text = "Connection broken - Retrying";
                                break;
                            case 4:
                                labelSkim4Status.ForeColor = Color.Red;
                                labelSkim4Status.Text = "Connection broken - Retrying";
                                break;
                            case 5:
                                labelSkim5Status.ForeColor = Color.Red;
                                labelSkim5Status.Text = "Connection broken - Retrying";
                                break;
                            case 6:
                                labelSkim6Status.ForeColor = Color.Red;
                                labelSkim6Status.Text = "Connection broken - Retrying";
                                break;
                            case 7:
                                labelSkim7Status.ForeColor = Color.Red;
                                labelSkim7Status.Text = "Connection broken - Retrying";
                                break;
                            case 8:
                                labelSkim8Status.ForeColor = Color.Red;
                                labelSkim8Status.Text = "Connection broken - Retrying";
                                break;
                            default:
                                break;
                        }
                        // Clearing the flag ends the receive loop and lets the next tick
                        // reconnect. Each close has its own try, so one failing close does not
                        // skip the others.
                        secondarySkimmerConnected[i] = false;
                        try { swSecondarySkimmerSenders[i].Close(); }
                        catch { }
                        try { srSecondarySkimmerReceivers[i].Close(); }
                        catch { }
                        try { tcpSecondarySkimmers[i].Close(); }
                        catch { }
                    }
                }
                else
                {
                    // A slot that is wanted but not connected gets a new connect attempt on every
                    // tick. The slot's connect handler does not start a new attempt while its
                    // connect worker is still busy.
                    switch (i)
                    {
                        case 1:
                            if (wantToUseSecondarySkimmer[1]) buttonSkim1Connect_Click(null, null);
                            break;
                        case 2:
                            if (wantToUseSecondarySkimmer[2]) buttonSkim2Connect_Click(null, null);
                            break;
                        case 3:
                            if (wantToUseSecondarySkimmer[3]) buttonSkim3Connect_Click(null, null);
                            break;
                        case 4:
                            if (wantToUseSecondarySkimmer[4]) buttonSkim4Connect_Click(null, null);
                            break;
                        case 5:
                            if (wantToUseSecondarySkimmer[5]) buttonSkim5Connect_Click(null, null);
                            break;
                        case 6:
                            if (wantToUseSecondarySkimmer[6]) buttonSkim6Connect_Click(null, null);
                            break;
                        case 7:
                            if (wantToUseSecondarySkimmer[7]) buttonSkim7Connect_Click(null, null);
                            break;
                        case 8:
                            if (wantToUseSecondarySkimmer[8]) buttonSkim8Connect_Click(null, null);
                            break;
                        default:
                            break;
                    }
                }

            }

            //Check if all connections are good
            bool goodnews = true;
            // The connect attempts just started cannot change the flags checked here. Their
            // completion handlers run on this same UI thread after this tick returns, and only the
            // receive thread sets secondarySkimmerConnected after login. So a slot that broke or
            // was retried on this tick still counts as failed.
            for (int i = 1; i <= 8; i++)
            {
                if (wantToUseSecondarySkimmer[i])
                    if (!secondarySkimmerConnected[i]) goodnews = false;
            }
            // Any wanted slot that is not connected shortens the interval to 5 seconds so
            // reconnects come sooner. When every wanted slot is up, or none is wanted, probing
            // slows to every 30 seconds. Example: slot 3 fails its probe on one tick, the summary
            // turns red and sets 5000 ms, and the next tick, 5 s later, calls slot 3's connect
            // handler.
            if (!goodnews)
            {
                labelSecSkimsStatus.ForeColor = Color.Red;
                labelSecSkimsStatus.Text = "Connection to a Secondary Skimmer failed. See Secondary Skimmers tab.";
                timerTrySecondarySkimmerConnections.Interval = 5000;
            }
            else
            {
                labelSecSkimsStatus.ForeColor = Color.Green;
                labelSecSkimsStatus.Text = "No problems with Secondary Skimmer connections found.";
                timerTrySecondarySkimmerConnections.Interval = 30000;
            }
        }
        #endregion
    }
}
