/*
 * Schedules and carries out switches between up to eight skimmer .ini files. rotateIniFile turns
 * each slot's hour/minute setting into a minute of the UTC day, either a plain time or an offset
 * from sunrise or sunset. It picks the ticked slot whose time passed most recently and hands that
 * slot number to skimmerStopChangeIniSkimmerStart. The background worker's DoWork stops the
 * running skimmer program, patches or copies .ini files, and restarts the program with the chosen
 * file. RunWorkerCompleted then runs on the UI thread to re-enable the buttons, record the .ini
 * now in use and reconnect the client. The remaining handlers set the rotation mode, force an
 * immediate switch, or open a slot's file for browsing or editing.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace Aggregator
{
    public partial class FormAggregator : Form
    {
        /// <summary>
        /// Runs on the worker thread, so its fixed sleeps pause only the worker. The stop phase is
        /// guarded by one outer try, so a failure there skips the remaining stop steps but still
        /// lets the .ini patching and start phase run. The argument array is read by position: [0]
        /// is the program's file name and picks the branches, [1] is the chosen .ini path, [2] a
        /// working directory, [3] the executable path and [5] the secondary RTTY .ini path.
        /// </summary>
        private void backgroundWorkerStopStartSkimmer_DoWork(object sender, DoWorkEventArgs e)
        {
            // The cast throws if the caller passes anything other than a string array, and
            // indexing assumes the array holds at least six entries when the SkimSrv secondary
            // branch runs.
            string[] workerInfo = (string[])e.Argument;

            try
            {
                Process[] skimmerProcesses;
                // "RttySkimServ" does not contain "SkimSrv" and neither contains "CwSkimmer", so
                // at most one of the program branches below matches a given name.
                if (workerInfo[0].Contains("CwSkimmer"))
                {
                    // The process name is the file name with its extension removed, e.g.
                    // "CwSkimmer.exe" gives "CwSkimmer". A name with no "." makes LastIndexOf
                    // return -1, so Substring throws and the outer catch ends the stop phase.
                    skimmerProcesses = Process.GetProcessesByName(workerInfo[0].Substring(0, workerInfo[0].LastIndexOf(".")));
                    // CloseMainWindow only asks the window to close and returns at once; nothing
                    // here waits for the exit or kills the process, so the shared five-second
                    // pause below is all the time it gets.
                    foreach (Process skimmerProcess in skimmerProcesses) { skimmerProcess.CloseMainWindow(); }
                }

                if (workerInfo[0].Contains("SkimSrv"))
                {
                    // Each matching process is first sent a quit message through the window found
                    // by its title, then given two seconds, then killed; the empty catch absorbs
                    // the failure when the process has already exited.
                    skimmerProcesses = Process.GetProcessesByName(workerInfo[0].Substring(0, workerInfo[0].LastIndexOf(".")));   // Close main Skimmer Server
                    foreach (Process skimmerProcess in skimmerProcesses)
                    {
                        // The window is found by title rather than from the process object, so
                        // every loop pass posts to whichever window currently carries that title.
                        Int32 skimmerWindow = FindWindow(null, "Skimmer Server"); // Close through windows message
                        PostMessage(skimmerWindow, WM_Quit, 0, 0);
                        System.Threading.Thread.Sleep(2000);
                        try
                        {
                            skimmerProcess.Kill();
                        }
                        catch
                        {
                        }
                    }

                    // When the secondary RTTY server follows the CW server, it is stopped too,
                    // because the start phase below relaunches it after the main server.
                    if (checkBoxRttySkimServRttyFolloCW.Checked)
                    {
                        skimmerProcesses = Process.GetProcessesByName("RttySkimServ");   // Close second RTTY Skimmer Server
                        foreach (Process skimmerProcess in skimmerProcesses)
                        {
                            Int32 skimmerWindow = FindWindow(null, "RTTY SkimServ"); // Close through windows message
                            PostMessage(skimmerWindow, WM_Quit, 0, 0);
                            System.Threading.Thread.Sleep(2000);
                            try
                            {
                                skimmerProcess.Kill();
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                // Without the force option the primary RTTY server is not restarted: the new .ini
                // path goes to it as a text command over the open sender stream. Flush pushes it
                // out immediately, and a broken or missing connection is ignored.
                if (workerInfo[0].Contains("RttySkimServ") && !checkBoxForcePrimaryRTTYSkimServStartStopOnRotation.Checked)
                {
                    try
                    {
                        swSkimmerSender.WriteLine("SKIMMER/RESTART " + workerInfo[1]);  // Send new .ini-file then no need to close RttySkimServ
                        swSkimmerSender.Flush();
                    }
                    catch { }
                }

                // Only a Skimmer Server primary restarts the following RTTY Skimmer Server below,
                // so only then is it stopped here.
                if (checkBoxRttySkimServRttyFolloCW.Checked && workerInfo[0].Contains("SkimSrv"))
                {
                    // Same two-second quit-then-kill sequence as above, applied to every running
                    // RttySkimServ process.
                    skimmerProcesses = Process.GetProcessesByName("RttySkimServ");   // Close RTTY Skimmer Server
                    foreach (Process skimmerProcess in skimmerProcesses)
                    {
                        Int32 skimmerWindow = FindWindow(null, "RTTY SkimServ"); // Close through windows message
                        PostMessage(skimmerWindow, WM_Quit, 0, 0);
                        System.Threading.Thread.Sleep(2000);
                        try
                        {
                            skimmerProcess.Kill();
                        }
                        catch
                        {
                        }
                    }
                }
                // With the force option the primary RTTY server is stopped like the others, so the
                // copied .ini file below is read fresh when it starts again.
                if (workerInfo[0].Contains("RttySkimServ") && checkBoxForcePrimaryRTTYSkimServStartStopOnRotation.Checked)
                {
                    skimmerProcesses = Process.GetProcessesByName("RttySkimServ");   // Close RTTY Skimmer Server
                    foreach (Process skimmerProcess in skimmerProcesses)
                    {
                        Int32 skimmerWindow = FindWindow(null, "RTTY SkimServ"); // Close through windows message
                        PostMessage(skimmerWindow, WM_Quit, 0, 0);
                        System.Threading.Thread.Sleep(2000);
                        try
                        {
                            skimmerProcess.Kill();
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch { }

            // Runs after the stop phase so the secondary server is not running while its file
            // changes. It copies the centre frequencies, segment selections, rate and calibration
            // from the chosen Skimmer Server .ini, so the RTTY server starts on the same receiver
            // setup.
            if (workerInfo[0].Contains("SkimSrv") && checkBoxRttySkimServRttyFolloCW.Checked) // Adjust values secondary Skimmer server .ini-file used for RTTY
            {
                string skimmerIniFile = workerInfo[1];  // .ini file for CWSkimmer
                string rttySkimServIniFile = workerInfo[5]; // .ini file secondary Skimmer Server
                string setting;

                // Each key is read and written one at a time. The values are passed through
                // unchanged, so whatever GetValueFromFile returns for a missing key is what gets
                // written.
                setting = (GetValueFromFile("Skimmer", "CenterFreqs48", skimmerIniFile));
                WritePrivateProfileString("Skimmer", "CenterFreqs48", setting, rttySkimServIniFile);

                setting = (GetValueFromFile("Skimmer", "CenterFreqs96", skimmerIniFile));
                WritePrivateProfileString("Skimmer", "CenterFreqs96", setting, rttySkimServIniFile);

                setting = (GetValueFromFile("Skimmer", "CenterFreqs192", skimmerIniFile));
                WritePrivateProfileString("Skimmer", "CenterFreqs192", setting, rttySkimServIniFile);

                setting = (GetValueFromFile("Skimmer", "SegmentSel48", skimmerIniFile));
                WritePrivateProfileString("Skimmer", "SegmentSel48", setting, rttySkimServIniFile);

                setting = (GetValueFromFile("Skimmer", "SegmentSel96", skimmerIniFile));
                WritePrivateProfileString("Skimmer", "SegmentSel96", setting, rttySkimServIniFile);

                setting = (GetValueFromFile("Skimmer", "SegmentSel192", skimmerIniFile));
                WritePrivateProfileString("Skimmer", "SegmentSel192", setting, rttySkimServIniFile);

                // Rate and FreqCalibration are read from the "Skimmer" section of the source but
                // written to the "SDR" section of the secondary file.
                setting = (GetValueFromFile("Skimmer", "Rate", skimmerIniFile));
                WritePrivateProfileString("SDR", "Rate", setting, rttySkimServIniFile);

                setting = (GetValueFromFile("Skimmer", "FreqCalibration", skimmerIniFile));
                WritePrivateProfileString("SDR", "FreqCalibration", setting, rttySkimServIniFile);
                // This closes the .ini file
                WritePrivateProfileString(null, null, null, rttySkimServIniFile);
            }
            // RttySkimServ takes no ini= argument here, so the chosen file is copied over the .ini
            // path set for it. The true flag overwrites an existing file; a missing source skips
            // the copy and a failed copy is ignored, leaving the old settings in place.
            if (workerInfo[0].Contains("RttySkimServ") && checkBoxForcePrimaryRTTYSkimServStartStopOnRotation.Checked)  // Copy .ini file to RttySkimServ
            {
                string skimmerIniFile = workerInfo[1];  // .ini file
                string rttySkimServIniFile = textBoxRTTYSkimServIniLocation.Text;   // .ini-file for RttySkimServ

                if (File.Exists(skimmerIniFile))
                {
                    try
                    {
                        File.Copy(skimmerIniFile, rttySkimServIniFile, true);
                    }
                    catch { }
                }
            }

            // Fixed pause between the stop and start phases, so the closed programs can exit
            // before new instances start.
            System.Threading.Thread.Sleep(5000);

            if (workerInfo[0].Contains("CwSkimmer"))   // Start the CwSkimmer
            {
                try
                {
                    Process p1 = new Process();
                    p1.StartInfo.FileName = workerInfo[3];
                    // The path is wrapped in quotes so paths containing spaces reach the program
                    // as one value; "autostart" is added only for CwSkimmer.
                    p1.StartInfo.Arguments = "ini=\"" + workerInfo[1] + "\" autostart";
                    p1.Start();
                }
                catch
                {
                }
            }

            if (workerInfo[0].Contains("SkimSrv"))
            {
                try                    // Start the Skimmer Server
                {
                    Process p2 = new Process();
                    p2.StartInfo.FileName = workerInfo[3];
                    // The Skimmer Server gets only the ini= argument, without autostart.
                    p2.StartInfo.Arguments = "ini=\"" + workerInfo[1] + "\"";
                    p2.Start();
                }
                catch
                {
                }

                // The secondary RTTY server starts two seconds after the main server, with no
                // arguments; it relies on the .ini file patched above.
                if (checkBoxRttySkimServRttyFolloCW.Checked)
                {
                    try
                    {
                        System.Threading.Thread.Sleep(2000);
                        Process p3 = new Process();
                        p3.StartInfo.FileName = textBoxRTTYSkimServExeLocation.Text;
                        // The working directory is the executable path up to and including the
                        // last backslash, e.g. "C:\Skim\RttySkimServ.exe" gives "C:\Skim\". With
                        // no backslash, -1 + 1 = 0 gives an empty string.
                        p3.StartInfo.WorkingDirectory = textBoxRTTYSkimServExeLocation.Text.Substring(0, textBoxRTTYSkimServExeLocation.Text.LastIndexOf(@"\") + 1);
                        p3.Start();
                    }
                    catch
                    {
                    }
                }
            }

            // Starts the primary RTTY server from workerInfo[3] in the directory workerInfo[2],
            // with no arguments, so it picks up the .ini copied into place above.
            if (workerInfo[0].Contains("RttySkimServ") && checkBoxForcePrimaryRTTYSkimServStartStopOnRotation.Checked)
            {
                try                    // Start the RTTYSkimServ                    
                {
                    Process p2 = new Process();
                    p2.StartInfo.FileName = workerInfo[3];
                    p2.StartInfo.WorkingDirectory = workerInfo[2];
                    p2.Start();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// The worker raises this when DoWork returns, including after its swallowed failures. It
        /// therefore always re-enables the buttons and marks the new .ini as in use, whether or not
        /// the program actually restarted.
        /// </summary>
        private void backgroundWorkerStopStartSkimmer_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            buttonNowIni1.Enabled = buttonNowIni2.Enabled = buttonNowIni3.Enabled = buttonNowIni4.Enabled = buttonNowIni5.Enabled = buttonNowIni6.Enabled = buttonNowIni7.Enabled = buttonNowIni8.Enabled = true;   // reset the buttons so they can be pressed again
            // iniInUse changes only here, after the worker finishes. Until then rotateIniFile
            // still sees the old number and may call for the same switch again.
            iniInUse = iniToUse2;
            // The "yyy" year format gives at least three digits, so a four-digit year prints in
            // full.
            labelRotationStatus2.Text = ".ini changed to " + iniFileToUse + " at " + DateTime.UtcNow.ToString("MM/dd/yyy HH:mm") + " UTC";
            labelStatusRotationStatus2.ForeColor = System.Drawing.SystemColors.ControlText;
            // Only the file name after the last backslash is shown; a path with no backslash gives
            // -1 + 1 = 0 and shows the whole string.
            labelStatusRotationStatus2.Text = ".ini changed to " + iniFileToUse.Substring(iniFileToUse.LastIndexOf(@"\") + 1);

            // The choice is made from the skimmer location text box, not from the worker's
            // argument. A primary RTTY server without the force option got its new .ini as a
            // command and keeps its connection, so it is not reconnected here.
            if (!textBoxSkimmerLocation.Text.Contains("RttySkimServ"))  // Send only if valid Skimmer
            {
                SkimmerConnectButtonClicked();

                if (checkBoxRttySkimServRttyFolloCW.Checked)
                { 
                    // The interval is set and the flag at index 8 is raised together, so the
                    // secondary connection attempt comes five seconds later rather than at once.
                    timerTrySecondarySkimmerConnections.Interval = 5000;  // Give secondary Skimmer a change to load up before connecting
                    wantToUseSecondarySkimmer[8] = true;        
                }
            }

            if (textBoxSkimmerLocation.Text.Contains("RttySkimServ") && checkBoxForcePrimaryRTTYSkimServStartStopOnRotation.Checked)
            { 
                SkimmerConnectButtonClicked(); // Connect client to primary RTTYSimServ as now .ini-file is written to RTTYSkimServ .ini-file 
            }

            RefreshTrayArea();
        }
        
        /// <summary>
        /// Builds a minute-of-day time (0..1440) and a usable flag for each slot 1..8; index 0 of
        /// both arrays is unused. It then scans four ticked slots and starts a switch only when a
        /// slot is found and differs from the .ini in use.
        /// </summary>
        private void rotateIniFile()
        {
            // Index 0 is never filled, so slot numbers can be used as indexes directly.
            decimal[] iniTimes = new decimal[9]; // Minutes of the day of the rotation times
            bool[] iniTimesFoundBoolean = new bool[9] { false, false, false, false, false, false, false, false, false };

            // The base value is hours * 60 + minutes, e.g. 2 h 15 m gives 135. It is a plain UTC
            // time or an offset from sunrise or sunset, depending on the slot's combo box.
            iniTimes[1] = (decimal)60 * this.numericUpDownIni1Hours.Value + this.numericUpDownIni1Mins.Value;
            iniTimesFoundBoolean[1] = false;  // for processing for example this:  SR+120 or SS+15
            // While the sunrise/sunset calculation is good, every slot counts as usable whatever
            // its combo box says; text other than the four cases below leaves the base value as a
            // plain UTC time.
            if (sunRiseSunSetCalculationGood)
            {
                iniTimesFoundBoolean[1] = true;
                switch (this.comboBoxIni1.Text)
                {
                    case "SR+":
                        // Example: sunrise 05:30 is 330 minutes; SR+ with 120 gives 450, i.e.
                        // 07:30 UTC.
                        iniTimes[1] = ((decimal)sunriseHours * (decimal)60 + (decimal)sunriseMins)
                            + iniTimes[1];
                        break;
                    case "SR-":
                        // Example: sunrise at 330 with SR- and 420 gives -90, which the wrap below
                        // turns into 1350, i.e. 22:30 of the day before.
                        iniTimes[1] = ((decimal)sunriseHours * (decimal)60 + (decimal)sunriseMins)
                            - iniTimes[1];
                        break;
                    case "SS+":
                        // Example: sunset 20:00 is 1200; SS+ with 300 gives 1500, which the wrap
                        // below turns into 60, i.e. 01:00.
                        iniTimes[1] = ((decimal)sunsetHours * (decimal)60 + (decimal)sunsetMins)
                             + iniTimes[1];
                        break;
                    case "SS-":
                        iniTimes[1] = ((decimal)sunsetHours * (decimal)60 + (decimal)sunsetMins)
                            - iniTimes[1];
                        break;
                }
                // A single add or subtract of one day is enough, since both a sunrise/sunset time
                // and an offset stay within one day.
                if (iniTimes[1] > 1440) iniTimes[1] -= 1440;
                if (iniTimes[1] < 0) iniTimes[1] += 1440;
            }
            else if (String.Compare(this.comboBoxIni1.Text, "UTC") == 0)
            {
                // Without a good sunrise/sunset result only a slot set to "UTC" is usable; slots
                // tied to sunrise or sunset stay unusable and are skipped below.
                iniTimesFoundBoolean[1] = true;
            }

            // Slots 2 to 8 repeat the slot 1 calculation with their own controls.
            iniTimes[2] = (decimal)60 * this.numericUpDownIni2Hours.Value + this.numericUpDownIni2Mins.Value;
            iniTimesFoundBoolean[2] = false;
            if (sunRiseSunSetCalculationGood)
            {
                iniTimesFoundBoolean[2] = true;
                switch (this.comboBoxIni2.Text)
                {
                    case "SR+":
                        iniTimes[2] = ((decimal)sunriseHours * (decimal)60 + (decimal)sunriseMins)
                            + iniTimes[2];
                        break;
                    case "SR-":
                        iniTimes[2] = ((decimal)sunriseHours * (decimal)60 + (decimal)sunriseMins)
                            - iniTimes[2];
                        break;
                    case "SS+":
                        iniTimes[2] = ((decimal)sunsetHours * (decimal)60 + (decimal)sunsetMins)
                             + iniTimes[2];
                        break;
                    case "SS-":
                        iniTimes[2] = ((decimal)sunsetHours * (decimal)60 + (decimal)sunsetMins)
                            - iniTimes[2];
                        break;
                }
                if (iniTimes[2] > 1440) iniTimes[2] -= 1440;
                if (iniTimes[2] < 0) iniTimes[2] += 1440;
            }
            else if (String.Compare(this.comboBoxIni2.Text, "UTC") == 0)
            {
                iniTimesFoundBoolean[2] = true;
            }

            iniTimes[3] = (decimal)60 * this.numericUpDownIni3Hours.Value + this.numericUpDownIni3Mins.Value;
            iniTimesFoundBoolean[3] = false;
            if (sunRiseSunSetCalculationGood)
            {
                iniTimesFoundBoolean[3] = true;
                switch (this.comboBoxIni3.Text)
                {
                    case "SR+":
                        iniTimes[3] = ((decimal)sunriseHours * (decimal)60 + (decimal)sunriseMins)
                            + iniTimes[3];
                        break;
                    case "SR-":
                        iniTimes[3] = ((decimal)sunriseHours * (decimal)60 + (decimal)sunriseMins)
                            - iniTimes[3];
                        break;
                    case "SS+":
                        iniTimes[3] = ((decimal)sunsetHours * (decimal)60 + (decimal)sunsetMins)
                             + iniTimes[3];
                        break;
                    case "SS-":
                        iniTimes[3] = ((decimal)sunsetHours * (decimal)60 + (decimal)sunsetMins)
                            - iniTimes[3];
                        break;
                }
                if (iniTimes[3] > 1440) iniTimes[3] -= 1440;
                if (iniTimes[3] < 0) iniTimes[3] += 1440;
            }
            else if (String.Compare(this.comboBoxIni3.Text, "UTC") == 0)
            {
                iniTimesFoundBoolean[3] = true;
            }

            iniTimes[4] = (decimal)60 * this.numericUpDownIni4Hours.Value + this.numericUpDownIni4Mins.Value;
            iniTimesFoundBoolean[4] = false;
            if (sunRiseSunSetCalculationGood)
            {
                iniTimesFoundBoolean[4] = true;
                switch (this.comboBoxIni4.Text)
                {
                    case "SR+":
                        iniTimes[4] = ((decimal)sunriseHours * (decimal)60 + (decimal)sunriseMins)
                            + iniTimes[4];
                        break;
                    case "SR-":
                        iniTimes[4] = ((decimal)sunriseHours * (decimal)60 + (decimal)sunriseMins)
                            - iniTimes[4];
                        break;
                    case "SS+":
                        iniTimes[4] = ((decimal)sunsetHours * (decimal)60 + (decimal)sunsetMins)
                             + iniTimes[4];
                        break;
                    case "SS-":
                        iniTimes[4] = ((decimal)sunsetHours * (decimal)60 + (decimal)sunsetMins)
                            - iniTimes[4];
                        break;
                }
                if (iniTimes[4] > 1440) iniTimes[4] -= 1440;
                if (iniTimes[4] < 0) iniTimes[4] += 1440;
            }
            else if (String.Compare(this.comboBoxIni4.Text, "UTC") == 0)
            {
                iniTimesFoundBoolean[4] = true;
            }

            iniTimes[5] = (decimal)60 * this.numericUpDownIni5Hours.Value + this.numericUpDownIni5Mins.Value;
            iniTimesFoundBoolean[5] = false;
            if (sunRiseSunSetCalculationGood)
            {
                iniTimesFoundBoolean[5] = true;
                switch (this.comboBoxIni5.Text)
                {
                    case "SR+":
                        iniTimes[5] = ((decimal)sunriseHours * (decimal)60 + (decimal)sunriseMins)
                            + iniTimes[5];
                        break;
                    case "SR-":
                        iniTimes[5] = ((decimal)sunriseHours * (decimal)60 + (decimal)sunriseMins)
                            - iniTimes[5];
                        break;
                    case "SS+":
                        iniTimes[5] = ((decimal)sunsetHours * (decimal)60 + (decimal)sunsetMins)
                             + iniTimes[5];
                        break;
                    case "SS-":
                        iniTimes[5] = ((decimal)sunsetHours * (decimal)60 + (decimal)sunsetMins)
                            - iniTimes[5];
                        break;
                }
                if (iniTimes[5] > 1440) iniTimes[5] -= 1440;
                if (iniTimes[5] < 0) iniTimes[5] += 1440;
            }
            else if (String.Compare(this.comboBoxIni5.Text, "UTC") == 0)
            {
                iniTimesFoundBoolean[5] = true;
            }

            iniTimes[6] = (decimal)60 * this.numericUpDownIni6Hours.Value + this.numericUpDownIni6Mins.Value;
            iniTimesFoundBoolean[6] = false;
            if (sunRiseSunSetCalculationGood)
            {
                iniTimesFoundBoolean[6] = true;
                switch (this.comboBoxIni6.Text)
                {
                    case "SR+":
                        iniTimes[6] = ((decimal)sunriseHours * (decimal)60 + (decimal)sunriseMins)
                            + iniTimes[6];
                        break;
                    case "SR-":
                        iniTimes[6] = ((decimal)sunriseHours * (decimal)60 + (decimal)sunriseMins)
                            - iniTimes[6];
                        break;
                    case "SS+":
                        iniTimes[6] = ((decimal)sunsetHours * (decimal)60 + (decimal)sunsetMins)
                             + iniTimes[6];
                        break;
                    case "SS-":
                        iniTimes[6] = ((decimal)sunsetHours * (decimal)60 + (decimal)sunsetMins)
                            - iniTimes[6];
                        break;
                }
                if (iniTimes[6] > 1440) iniTimes[6] -= 1440;
                if (iniTimes[6] < 0) iniTimes[6] += 1440;
            }
            else if (String.Compare(this.comboBoxIni6.Text, "UTC") == 0)
            {
                iniTimesFoundBoolean[6] = true;
            }

            iniTimes[7] = (decimal)60 * this.numericUpDownIni7Hours.Value + this.numericUpDownIni7Mins.Value;
            iniTimesFoundBoolean[7] = false;
            if (sunRiseSunSetCalculationGood)
            {
                iniTimesFoundBoolean[7] = true;
                switch (this.comboBoxIni7.Text)
                {
                    case "SR+":
                        iniTimes[7] = ((decimal)sunriseHours * (decimal)60 + (decimal)sunriseMins)
                            + iniTimes[7];
                        break;
                    case "SR-":
                        iniTimes[7] = ((decimal)sunriseHours * (decimal)60 + (decimal)sunriseMins)
                            - iniTimes[7];
                        break;
                    case "SS+":
                        iniTimes[7] = ((decimal)sunsetHours * (decimal)60 + (decimal)sunsetMins)
                             + iniTimes[7];
                        break;
                    case "SS-":
                        iniTimes[7] = ((decimal)sunsetHours * (decimal)60 + (decimal)sunsetMins)
                            - iniTimes[7];
                        break;
                }
                if (iniTimes[7] > 1440) iniTimes[7] -= 1440;
                if (iniTimes[7] < 0) iniTimes[7] += 1440;
            }
            else if (String.Compare(this.comboBoxIni7.Text, "UTC") == 0)
            {
                iniTimesFoundBoolean[7] = true;
            }

            iniTimes[8] = (decimal)60 * this.numericUpDownIni8Hours.Value + this.numericUpDownIni8Mins.Value;
            iniTimesFoundBoolean[8] = false;
            if (sunRiseSunSetCalculationGood)
            {
                iniTimesFoundBoolean[8] = true;
                switch (this.comboBoxIni8.Text)
                {
                    case "SR+":
                        iniTimes[8] = ((decimal)sunriseHours * (decimal)60 + (decimal)sunriseMins)
                            + iniTimes[8];
                        break;
                    case "SR-":
                        iniTimes[8] = ((decimal)sunriseHours * (decimal)60 + (decimal)sunriseMins)
                            - iniTimes[8];
                        break;
                    case "SS+":
                        iniTimes[8] = ((decimal)sunsetHours * (decimal)60 + (decimal)sunsetMins)
                             + iniTimes[8];
                        break;
                    case "SS-":
                        iniTimes[8] = ((decimal)sunsetHours * (decimal)60 + (decimal)sunsetMins)
                            - iniTimes[8];
                        break;
                }
                if (iniTimes[8] > 1440) iniTimes[8] -= 1440;
                if (iniTimes[8] < 0) iniTimes[8] += 1440;
            }
            else if (String.Compare(this.comboBoxIni8.Text, "UTC") == 0)
            {
                iniTimesFoundBoolean[8] = true;
            }

            ////// The rotation part
            bool[] tickboxes = new bool[9] { false, checkBoxIni1.Checked, checkBoxIni2.Checked, checkBoxIni3.Checked,
                checkBoxIni4.Checked, checkBoxIni5.Checked, checkBoxIni6.Checked, checkBoxIni7.Checked, checkBoxIni8.Checked };
            // Zero means no slot qualified, and then nothing is switched.
            int iniToUse = 0;       // the .ini-number to use  
            int j = 1; //loop counter 
            // Normal rotation scans slots 1..4; contest rotation starts at 5 and scans slots 5..8.
            // Any other status, including "Stopped", scans 1..4.
            if (String.Compare(rotationStatus, "Contest") == 0) j = 5;
            // Starting at a full day means any usable slot qualifies, since its elapsed time below
            // is always under 1440 for times in 0..1439.
            decimal closestTime = 1440;   // Time then in minutes of the day

            // For each slot the loop measures minutes since its time last occurred and keeps the
            // smallest, i.e. the most recent past rotation time. Example: now 14:00 (840) with
            // slots at 360 and 1200 gives 480 and 840 - 1200 + 1440 = 1080, so the 06:00 slot
            // wins.
            for (int i = j; i <= (j + 3); i++)  // Loop through the appropriate boxes
            {
                int wrapOneDay = 0;
                if (tickboxes[i] && iniTimesFoundBoolean[i]) // If a time was entered and the .ini box was checked 
                {
                    int minutesOfDayUtcNow = 60 * DateTime.UtcNow.TimeOfDay.Hours + DateTime.UtcNow.TimeOfDay.Minutes;

                    // A time later than now has not happened today, so one day is added to count
                    // from its occurrence yesterday.
                    if (iniTimes[i] > (decimal)minutesOfDayUtcNow)
                    {
                        wrapOneDay = 1;
                    }

                    // The strict comparison means that on a tie the lower-numbered slot is kept.
                    if (((decimal)minutesOfDayUtcNow - iniTimes[i] + (decimal)(1440 * wrapOneDay)) < closestTime)
                    {
                        closestTime = ((decimal)minutesOfDayUtcNow - iniTimes[i] + (decimal)(1440 * wrapOneDay));
                        iniToUse = i;
                    }
                }
            }

            // Comparing with iniInUse stops the one-minute timer from restarting the skimmer for a
            // file that is already active.
            if (iniToUse != 0 && iniToUse != iniInUse) // A new .ini file was found
            {
                skimmerStopChangeIniSkimmerStart(iniToUse);
            }
        }

        /// <summary>
        /// The mode is set before rotateIniFile because it picks the slot range. The first
        /// evaluation happens at once, and the timer then repeats it.
        /// </summary>
        private void buttonStartNormalRotation_Click(object sender, EventArgs e)
        {
            System.Threading.Thread.Sleep(1000);
            rotationStatus = "Normal";
            rotateIniFile();
            timerForRotation.Enabled = true;
            labelRotationStatus1.Text = "Normal Rotation";
            labelStatusRotationStatus1.Text = labelRotationStatus1.Text;
            // The mode is saved to the program's own settings file under the "ini Files" section.
            WritePrivateProfileString("ini Files", ".ini Rotation Status", rotationStatus, iniFile);
        }

        /// <summary>
        /// Same steps as normal rotation, but the contest status makes rotateIniFile scan slots
        /// 5..8.
        /// </summary>
        private void buttonStartContestRotation_Click(object sender, EventArgs e)
        {
            System.Threading.Thread.Sleep(1000);
            rotationStatus = "Contest";
            rotateIniFile();
            timerForRotation.Enabled = true;
            labelRotationStatus1.Text = "Contest Rotation";
            labelStatusRotationStatus1.Text = labelRotationStatus1.Text;
            WritePrivateProfileString("ini Files", ".ini Rotation Status", rotationStatus, iniFile);

        }
        /// <summary>
        /// The timer is disabled first so no further tick can start a switch; the status is saved
        /// like the start modes.
        /// </summary>
        private void buttonStopRotation_Click(object sender, EventArgs e)
        {
            timerForRotation.Enabled = false;
            rotationStatus = "Stopped";
            labelRotationStatus1.Text = "Rotation Stopped";
            labelStatusRotationStatus1.Text = labelRotationStatus1.Text;
            WritePrivateProfileString("ini Files", ".ini Rotation Status", rotationStatus, iniFile);
        }

        /// <summary>
        /// A manual switch skips the time checks and the iniInUse comparison, so it always starts a
        /// stop/restart for slot 1. SendWait sends an End keystroke to the active window and waits
        /// for it to be processed.
        /// </summary>
        private void buttonNowIni1_Click(object sender, EventArgs e)
        {
            skimmerStopChangeIniSkimmerStart(1);
            SendKeys.SendWait("{END}");
        }

        /// <summary>
        /// Manual switch to slot 2, same as slot 1.
        /// </summary>
        private void buttonNowIni2_Click(object sender, EventArgs e)
        {
            skimmerStopChangeIniSkimmerStart(2);
            SendKeys.SendWait("{END}");
        }

        /// <summary>
        /// Manual switch to slot 3, same as slot 1.
        /// </summary>
        private void buttonNowIni3_Click(object sender, EventArgs e)
        {
            skimmerStopChangeIniSkimmerStart(3);
            SendKeys.SendWait("{END}");
        }

        /// <summary>
        /// Manual switch to slot 4, same as slot 1.
        /// </summary>
        private void buttonNowIni4_Click(object sender, EventArgs e)
        {
            skimmerStopChangeIniSkimmerStart(4);
            SendKeys.SendWait("{END}");
        }

        /// <summary>
        /// Manual switch to slot 5, same as slot 1.
        /// </summary>
        private void buttonNowIni5_Click(object sender, EventArgs e)
        {
            skimmerStopChangeIniSkimmerStart(5);
            SendKeys.SendWait("{END}");
        }

        /// <summary>
        /// Manual switch to slot 6, same as slot 1.
        /// </summary>
        private void buttonNowIni6_Click(object sender, EventArgs e)
        {
            skimmerStopChangeIniSkimmerStart(6);
            SendKeys.SendWait("{END}");
        }

        /// <summary>
        /// Manual switch to slot 7, same as slot 1.
        /// </summary>
        private void buttonNowIni7_Click(object sender, EventArgs e)
        {
            skimmerStopChangeIniSkimmerStart(7);
            SendKeys.SendWait("{END}");
        }

        /// <summary>
        /// Manual switch to slot 8, same as slot 1.
        /// </summary>
        private void buttonNowIni8_Click(object sender, EventArgs e)
        {
            skimmerStopChangeIniSkimmerStart(8);
            SendKeys.SendWait("{END}");
        }

        /// <summary>
        /// The skimmer program's browse button passes 0; the slot buttons below pass their slot
        /// number 1..8.
        /// </summary>
        private void buttonSkimmerBrowse_Click(object sender, EventArgs e)
        {
            browse(0);
        }

        private void buttonIni1Browse_Click(object sender, EventArgs e)
        {
            browse(1);
        }

        private void buttonIni2Browse_Click(object sender, EventArgs e)
        {
            browse(2);
        }

        private void buttonIni3Browse_Click(object sender, EventArgs e)
        {
            browse(3);
        }

        private void buttonIni4Browse_Click(object sender, EventArgs e)
        {
            browse(4);
        }

        private void buttonIni5Browse_Click(object sender, EventArgs e)
        {
            browse(5);
        }

        private void buttonIni6Browse_Click(object sender, EventArgs e)
        {
            browse(6);
        }

        private void buttonIni7Browse_Click(object sender, EventArgs e)
        {
            browse(7);
        }

        private void buttonIni8Browse_Click(object sender, EventArgs e)
        {
            browse(8);
        }

        /// <summary>
        /// After each run the interval is set to one minute. The first tick after enabling uses
        /// whatever interval the timer already had, and every later tick follows a minute apart.
        /// </summary>
        private void timerForRotation_Tick(object sender, EventArgs e)
        {
            rotateIniFile(); timerForRotation.Interval = 60000;
        }

        /// <summary>
        /// Each edit button passes its slot number to editiniFile, which opens that slot's path.
        /// </summary>
        private void buttonEditini1_Click(object sender, EventArgs e)
        {
            editiniFile(1);
        }

        private void buttonEditini2_Click(object sender, EventArgs e)
        {
            editiniFile(2);
        }

        private void buttonEditini3_Click(object sender, EventArgs e)
        {
            editiniFile(3);
        }

        private void buttonEditini4_Click(object sender, EventArgs e)
        {
            editiniFile(4);
        }

        private void buttonEditini5_Click(object sender, EventArgs e)
        {
            editiniFile(5);
        }

        private void buttonEditini6_Click(object sender, EventArgs e)
        {
            editiniFile(6);
        }

        private void buttonEditini7_Click(object sender, EventArgs e)
        {
            editiniFile(7);
        }

        private void buttonEditini8_Click(object sender, EventArgs e)
        {
            editiniFile(8);
        }

        /// <summary>
        /// Maps the slot number to that slot's location text box. A number outside 1..8 leaves the
        /// path empty, and Notepad is then started with an empty quoted argument.
        /// </summary>
        private void editiniFile(int ininumber)
        {
            string thePath = "";
            switch (ininumber)
            {
                case 1:
                    thePath = textBoxIni1Location.Text;
                    break;
                case 2:
                    thePath = textBoxIni2Location.Text;
                    break;
                case 3:
                    thePath = textBoxIni3Location.Text;
                    break;
                case 4:
                    thePath = textBoxIni4Location.Text;
                    break;
                case 5:
                    thePath = textBoxIni5Location.Text;
                    break;
                case 6:
                    thePath = textBoxIni6Location.Text;
                    break;
                case 7:
                    thePath = textBoxIni7Location.Text;
                    break;
                case 8:
                    thePath = textBoxIni8Location.Text;
                    break;
            }

            Process p3 = new Process();
            p3.StartInfo.FileName = "notepad.exe";
            // The quotes keep a path containing spaces as one argument to Notepad.
            p3.StartInfo.Arguments = "\"" + thePath + "\"";
            p3.Start();
        }
    }
}
