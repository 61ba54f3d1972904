using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.IO;
using System.Net;
using System.Diagnostics;
using System.Windows.Forms;
using System.Media;
using System.Drawing;
using System.Text;
using System.Security.Cryptography;
using System.Runtime.Serialization.Json;
using System.Xml.Serialization;
using System.Net.Sockets;


namespace Aggregator {
    public partial class FormAggregator : Form {

        private void timerPerformStartUpFunctions_Tick(object sender, EventArgs e)
        {
            // The timer is turned off first so the startup work runs only once. The modal
            // MessageBox below pumps messages, and a timer left enabled could raise Tick again
            // while it is open.
            timerPerformStartUpFunctions.Enabled = false;  // Turn off the timer for performing startup functions
            // Abort if Aggregator is already running.
            Process thisProc = Process.GetCurrentProcess();
            // This counts every process with this executable's name, including this one, so a
            // count above one means another copy is running. Only the name is compared, not the
            // path.
            if (Process.GetProcessesByName(thisProc.ProcessName).Length > 1)
            {
                MessageBox.Show("Aggregator is already running on this computer\r\nClick the OK button to close this instance.", "Aggregator Already Running", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                closeFormWithoutSavingini = true;
                closedFromToolStrip = true;
                this.Close();
                return;
            }
            // FileMode.Append creates the log if it is missing and puts every write at the end of
            // the file.
            fsForLogFile = new FileStream("AggregatorLog.txt", FileMode.Append, FileAccess.Write);
            swForLogFile = new StreamWriter(fsForLogFile);

            // I think these two fields need to be initialized programatically to make the Form's Designer behave properly.
            labelBadCallsError.Text = "";
            labelNotchedFreqsError.Text = "";
            labelSecSkimsStatus.Text = "";
            comboBoxCombineSkimmersValidationLevel.SelectedIndex = 1;
            comboBoxCombineSkimmersSkimmersSendingOnlyCQSpots.SelectedIndex = 0;

            sunRiseSunSetCalculationGood = true;  // If the calculation is bad then it will be set to false in the CalculateRiseSetTimes method.

            readIniFile();  // Read the Aggregator.ini file for specific information
            label1RBNSkew.Text = "";
            label2RBNSkew.Text = "";
            label3RBNSkew.Text = "";
            label4RBNSkew.Text = "";
            label5RBNSkew.Text = "";
            label6RBNSkew.Text = "";
            label7RBNSkew.Text = "";
            label8RBNSkew.Text = "";
            label9RBNSkew.Text = "";
            label10RBNSkew.Text = "";
            label11RBNSkew.Text = "";

            // Do the following before trying to contact primary skimmer so the right labels get updated.
            for (int secSkimmerIndex = 1; secSkimmerIndex < 9; secSkimmerIndex++)
            {
                secSkimmerFreqs[secSkimmerIndex] = "";
                spotSourceIsRCKSkimmer[secSkimmerIndex] = false;
            }

            labelSecSkimsValidationLevels.Text = "";
            labelSecSkim1Sett.Text = "";
            labelSecSkim2Sett.Text = "";
            labelSecSkim3Sett.Text = "";
            labelSecSkim4Sett.Text = "";
            labelSecSkim5Sett.Text = "";
            labelSecSkim6Sett.Text = "";
            labelSecSkim7Sett.Text = "";
            labelSecSkim8Sett.Text = "";

            try
            {
                // Convert.ToInt32 throws on text that isn't a whole number or is outside the Int32
                // range; 7550 is then put in both the field and the box. A number outside the
                // valid port range still passes this step.
                localUserPortNumber = Convert.ToInt32(textBoxLocalUserPortNumber.Text);
            }
            catch
            {
                localUserPortNumber = 7550;
                textBoxLocalUserPortNumber.Text = "7550";
            }
            labelRestartToUseNewLocalPort.Visible = false;

            // Indicate that we are not rotating, update the labels on the two Remote tab and the Rotor tab 
            labelRotationStatus1.Text = "Rotation Stopped";
            labelStatusRotationStatus1.Text = labelRotationStatus1.Text;
            labelRotationStatus2.Text = "";
            labelStatusRotationStatus2.Text = "";

            labelLocalUserMessage.Text = "";

            if (checkBoxStartRotationNextTime.Checked)  // Won't go into this code if we didn't want rotation on
            // on the Remote tab before we shut Aggregator down when we opened the program.es    
            {
                // This sleep blocks the UI thread for one second.
                Thread.Sleep(1000);  // Just to be sure the rotator on the local router is ready.  Don't think it needs to be done but will leave it for now.
                // string.Compare is case-sensitive here, so only the exact text Normal or Contest
                // starts rotation, and any other value leaves the timer off. Both modes use the
                // same 5 second interval.
                if (string.Compare(rotationStatus, "Normal") == 0)
                {
                    labelRotationStatus1.Text = "Normal Rotation";
                    labelStatusRotationStatus1.Text = labelRotationStatus1.Text;
                    timerForRotation.Interval = 5000;  // start timer for rotation calls  5 seconds
                    timerForRotation.Enabled = true;
                }
                if (string.Compare(rotationStatus, "Contest") == 0)
                {
                    labelRotationStatus1.Text = "Contest Rotation";
                    labelStatusRotationStatus1.Text = labelRotationStatus1.Text;
                    timerForRotation.Interval = 5000;  // start timer for rotation calls  5 seconds
                    timerForRotation.Enabled = true;
                }
            }

            if (checkBoxOnlyInSCP.Checked)
            {
                labelStatusMasterSCPFilter.Text = "Only sending spots for calls in MASTER.SCP file.";
            }
            else
            {
                labelStatusMasterSCPFilter.Text = "Not using MASTER.SCP filter.";
            }

            if (checkBoxNotBadCalls.Checked)
            {
                labelStatusBadCallsFilter.Text = "Not sending spots for calls in BadCalls.txt file.";
            }
            else
            {
                labelStatusBadCallsFilter.Text = "Not using BadCalls.txt filter.";
            }

            if (checkBoxNotNotchedFreqs.Checked)
            {
                labelStatusNotchedFreqs.Text = "Not sending spots if frequency is in NotchedFreqs.txt file.";
            }
            else
            {
                labelStatusNotchedFreqs.Text = "Not using NotchedFreqs.txt filter.";
            }
            if (checkBoxNoSpotsForGridSquares.Checked)
            {
                labelStatusGridSquaresFilter.Text = "Not sending spots for calls that look like a grid square.";
            }
            else
            {
                labelStatusGridSquaresFilter.Text = "Not filtering spots for calls that look like a grid square.";
            }
            if (checkBoxNoVHFSpotsFor0Db.Checked)
            {
                labelStatus0Db.Text = "Not sending VHF+ spots if SNR <= 1.";
            }
            else
            {
                labelStatus0Db.Text = "Not filtering VHF+ spots for SNR <= 1.";
            }
            if (radioButtonShowAllSpots.Checked)
            {
                groupBoxSpotDisplay.Text = "Spot Display showing all spots from Skimmer(s)";
            }
            else
            {
                groupBoxSpotDisplay.Text = "Spot Display showing spots sent to the RBN";
            }


            // The next if statement only matters at startup. 
            // After they shut it off when they start Aggregator, it won't record logFile unless they turn it
            // back on through the GUI.
            if (checkBoxRecordLogFile.Checked)
            {
                // This only sets the flag; when the box is unchecked, recordLogFile keeps whatever
                // value it already had.
                recordLogFile = true;
            }

            try
            {
                // The line count is taken from a copy because swForLogFile keeps the log open for
                // writing. Any failure is swallowed and leaves numberLinesInLogFile unchanged, and
                // a failure after the copy can leave Temp.txt behind.
                File.Copy("AggregatorLog.txt", "Temp.txt", true);  // Using the log file to count lines seems to lock the file for Aggregator
                // Appears that I couldn't make a connection to the file itself.  
                // Jump through a hoop and do it on copy file.
                using (StreamReader sr = new StreamReader("Temp.txt"))
                {
                    numberLinesInLogFile = 0;

                    while (sr.ReadLine() != null)
                    {
                        numberLinesInLogFile++;
                    }
                }
                File.Delete("Temp.txt");
            }
            catch
            {
            }
            this.Text = this.Text + " " + version;
            if (instantUpdatePatt3ChforWRTC) this.Text = this.Text + "  For WRTC";
            if (logSpotProcessing)
            {
                this.Text = this.Text + " Recording Spot Processing in AggregatorLog.txt.";
            }

            labelSkmUserMsg.Text = "";
            labelStatusSkmUserMsg.Text = labelSkmUserMsg.Text;
            textBoxRBNUserMsg.Text = "Waiting for connection to the primary Skimmer before connecting to the RBN.";
            textBoxRBNUserMsg.Text = textBoxRBNUserMsg.Text + " If you are still seeing this message a minute after this program";
            textBoxRBNUserMsg.Text = textBoxRBNUserMsg.Text + " connects to Skimmer you may 1) have an old version of Skimmer that does not respond to SKIMMER/SETT command";
            textBoxRBNUserMsg.Text = textBoxRBNUserMsg.Text + " or 2) need to check the \"Allow SKIMMER commands\" box in CW Skimmer.";
            textBoxStatusRBNUserMsg.Text = textBoxRBNUserMsg.Text;

            labelSkimmerFreqBands.Text = "";
            labelStatusSkimmerFreqBands.Text = labelSkimmerFreqBands.Text;

            labelSkimmerValidationLevel.Text = "";
            labelStatusSkimmerValidationLevel.Text = labelSkimmerValidationLevel.Text;

            labelRBNSkewData.Text = "";
            labelStatusRBNSkewData.Text = "";

            buttonDownLoadSCP.Enabled = false;
            try
            {
                goodCallsList = System.IO.File.ReadAllLines("MASTER.SCP");
                labelFileReadMsg.ForeColor = Color.Green;
                // The line count comes from the file as read, blank lines included.
                labelFileReadMsg.Text = "MASTER.SCP file loaded, " + Convert.ToString(goodCallsList.GetLength(0)) +
                " lines, last modified\r\n" + System.IO.File.GetLastWriteTime("MASTER.SCP").ToString() + ".";
                // The array is sorted in place with the default culture-sensitive string comparer,
                // so any binary search over goodCallsList has to use the same comparer.
                Array.Sort(goodCallsList);
                masterSCPIsGood = true;
            }
            catch
            {
                labelFileReadMsg.ForeColor = Color.Red;
                labelFileReadMsg.Text = "Couldn't find MASTER.SCP. Click the button if you \r\nwant spots filtered by MASTER.SCP.";
                masterSCPIsGood = false;
            }

            // Now we set up to allow other users to attach to port 7550 of this computer's IP address      
            // The problem I see is that the listener will come active before we know if they are authorized.
            // I hope we can put it all into milliseconds.
            Clients = new ArrayList();
            if (radioButtonShowSpots.Checked)
            {
                labelLocalUserMessage.Text = "Aggregator listening for local users on port " + textBoxLocalUserPortNumber.Text + ".";
                // Set before the thread starts: its accept loop runs only while this is true.
                listeningForConnections = true;
                ListenThread = new Thread(new ThreadStart(ListenForNewUser));
                // A background thread does not keep the process alive after the form closes.
                ListenThread.IsBackground = true;
                ListenThread.Start();
            }
            else
            {
                labelLocalUserMessage.Text = "Aggregator's Local Port is disabled.";
                listeningForConnections = false;
            }
            if (checkBoxLocalUserLogIn.Checked)
            {
                askLocalUserForCall = true;
            }
            else
            {
                askLocalUserForCall = false;
            }

            if (checkBoxAutoSkimmerConnect.Checked)
            {
                SkimmerConnectButtonClicked();
            }
            autoStartSecondarySkimmers();
            foreach (string call in nCDXFBeaconCalls)
            {
                foreach (string freq in nCDXFBeaconFreq)
                {
                    // The key is the call followed by the frequency string minus its last three
                    // characters, and the value keeps the full frequency. Hashtable.Add throws on
                    // a duplicate key, and Remove throws on a string shorter than three
                    // characters. Neither is caught here, so either one would skip the rest of
                    // this startup method.
                    string concatcallfreq = call + freq.Remove(freq.Length - 3);
                    nCDXFBeaconHashtable.Add(concatcallfreq, freq);
                }
            }

            try
            {
                loadBadCallsList();
                labelSelectBadCallFilter.Visible = false;
                labelClickApplyButton.Visible = false;
            }
            catch
            {
            }
            try
            {
                loadNotchedFreqsList();
            }
            catch
            {
            }

            try  // Check to see if lastiniFileDirectory has been initialized yet
            {
                // Reading Length throws only when the field is null, which is how a value missing
                // from Aggregator.ini is detected. Any non-null value, even an empty one, is kept.
                int tempint = lastiniFileDirectory.Length;
            }
            catch
            {
                lastiniFileDirectory = @"c:\";  // We only get here if lastiniFileDirectory wasn't in the Aggregator.ini file.
            }



            // Indicate whether a Contest.ini on c:\ seems ok for making Patt correction files for the RTTY Skimmer Server 
            labelRTTYSkimServErrorLookingForContestini.Text = "";



            timeNow = DateTime.UtcNow;
            timeLastCheckedSpotsGotToDBTicks = timeNow.Ticks;
            WindowState = FormWindowState.Normal;


            {

                long NTPEpoch;

                // Need to wait until the Dispatcher runs before trying to get NTP time.
                NTPEpoch = getNTPEpoch();

                // An epoch below 100 is taken to mean no NTP time was obtained, and the clock is
                // reported as not NTP-synchronised.
                if (NTPEpoch < 100)
                    idMsgData.ClockNtp = false;
                else
                    idMsgData.ClockNtp = true;

                labelPatt3chFile.Text = "";


                // Start up the threads that can write to Patt3ch file associated with each slice.
                if (checkBoxFT811Use.Checked)
                {
                    // RunWorkerAsync throws if the worker is already busy. This code runs only
                    // once, because the startup timer was turned off at the start.
                    backgroundWorkerFT811.RunWorkerAsync();
                }
                if (checkBoxFT812Use.Checked)
                {
                    backgroundWorkerFT812.RunWorkerAsync();
                }

                if (checkBoxFT813Use.Checked)
                {
                    backgroundWorkerFT813.RunWorkerAsync();
                }

                if (checkBoxFT814Use.Checked)
                {
                    backgroundWorkerFT814.RunWorkerAsync();
                }
                if (checkBoxFT815Use.Checked)
                {
                    backgroundWorkerFT815.RunWorkerAsync();
                }

                if (checkBoxFT816Use.Checked)
                {
                    backgroundWorkerFT816.RunWorkerAsync();
                }

                if (checkBoxFT817Use.Checked)
                {
                    backgroundWorkerFT817.RunWorkerAsync();
                }

                if (checkBoxFT818Use.Checked)
                {
                    backgroundWorkerFT818.RunWorkerAsync();
                }

                if (checkBoxFT819Use.Checked)
                {
                    backgroundWorkerFT819.RunWorkerAsync();
                }

                if (checkBoxFT820Use.Checked)
                {
                    backgroundWorkerFT820.RunWorkerAsync();
                }
                if (checkBoxFT821Use.Checked)
                {
                    backgroundWorkerFT821.RunWorkerAsync();
                }

            }
        }  //timerPerformStartUpFunctions_Tick

        /// <summary>
        /// Clearing the count on each tick means the throttle only counts spots sent since the
        /// previous tick.
        /// </summary>
        private void timerSpotThrottle_Tick(object sender, EventArgs e)
        {
            // We have not sent more than maxNumSpotsIn3Minutes in last three minutes.
            numSpotsInThreeMinutes = 0;
        }



        private void backgroundWorkerShowCantContactSkimmerWindow_DoWork(object sender, DoWorkEventArgs e)
        {
            // This runs on the worker thread, so the message box blocks only that thread. The time
            // is converted to UTC and shown in the "u" format, which ends in Z.
            showOnTopMessageBox("Aggregator was unable to connect with the primary\r\nSkimmer for a period longer than 5 minutes at \r\n" + timeLastSkimmerConnection.ToUniversalTime().ToString("u"), "Problem Connecting with Primary Skimmer", MessageBoxButtons.OK);
        }

        private void backgroundWorkerShowCantContactSkimmerWindow_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            sKimmerConnectFailureWindowOpen = false;
            // timeLastSkimmerConnection is reset when the box is closed, so any delay measured
            // from it starts then, not when the box appeared.
            timeLastSkimmerConnection = DateTime.Now;  // To wait 12 minutes before we try to reconnect.
        }


        private void showOnTopMessageBox(string message, string title, MessageBoxButtons buttons)
        {
            Form form = new Form();
            form.Size = new System.Drawing.Size(1, 1);
            form.StartPosition = FormStartPosition.Manual;
            System.Drawing.Rectangle screen = SystemInformation.VirtualScreen;
            // The helper form is 1 by 1 pixel and placed 10 pixels beyond the bottom-right corner
            // of the virtual screen, which spans all monitors, so it is off screen everywhere. It
            // still acts as a topmost owner carrying the title and icon, which raises the message
            // box above other applications.
            form.Location = new System.Drawing.Point(screen.Right + 10, screen.Bottom + 10);
            form.Text = title;
            form.Icon = this.Icon;
            form.Show();
            form.Focus();
            form.BringToFront();
            form.TopMost = true;
            MessageBox.Show(form, message, title, buttons);
            // MessageBox.Show is modal, so the helper form is disposed only after the user closes
            // the box.
            form.Dispose();
        }

        private void sendStringToSpotDisplay(string stringForSpotDisplay)
        {
            // Add this string to the Spot Display Window using it's indexed property. 
            if (listBoxSpotDisplay.Items.Count > maxLinesInListBoxSpotDisplay)
            {
                listBoxSpotDisplay.Items.RemoveAt(0);
            }
            listBoxSpotDisplay.Items.Add(stringForSpotDisplay);
        }



        private void sendStringToSkimmerTrafficListBox(string stringSkimmerTrafficListBox)
        {
            // Add this string to the Skimmer Traffic and Parsing Window using it's indexed property. 
            if (listBoxSkimmerTraffic.Items.Count > maxLinesInListBoxSkimmerTraffic && listBoxSkimmerTraffic.Items.Count > 0)
            {
                listBoxSkimmerTraffic.Items.RemoveAt(0);
            }
            listBoxSkimmerTraffic.Items.Add(stringSkimmerTrafficListBox);
        }

        private void sendStringToFT8CQSpotsListBox(string stringFT8CQSpotsListBox)
        {
            // Add this string to the FT8 CQ Spots Window using it's indexed property. 
            if (listBoxFT8CQSpots.Items.Count > maxLinesInListBoxFT8CQSpots && listBoxFT8CQSpots.Items.Count > 0)
            {
                listBoxFT8CQSpots.Items.RemoveAt(0);
            }
            listBoxFT8CQSpots.Items.Add(stringFT8CQSpotsListBox);
        }



        private void sendIDToRBN()
        {
            // New code, Sunday, April 8, 2012 @ 10:48 AM   Put in all sends of skimmer commands, not just this one.
            for (int secSkimmer = 1; secSkimmer < 9; secSkimmer++)
            {
                // Each secondary is asked for its settings only when it is both connected and
                // wanted. A failed write to one is ignored, and the others still get the command.
                if (secondarySkimmerConnected[secSkimmer] && wantToUseSecondarySkimmer[secSkimmer])
                {
                    try
                    {
                        swSecondarySkimmerSenders[secSkimmer].WriteLine("SKIMMER/SETT");
                        swSecondarySkimmerSenders[secSkimmer].Flush();
                    }
                    catch
                    {
                    }
                }
            }
            // End of New code, Sunday, April 8, 2012 @ 10:48 AM 

            // Added the specific skimmer delay here so the secondary skimmers will know what validation level they can use 
            // with the current specific skimmer.
            Thread.Sleep(2000);

            // When combining skimmers, nothing is sent to the primary skimmer. A SETT-style string
            // is built locally and fed straight to ProcessSkimmerSpots as though the skimmer had
            // answered.
            if (!checkBoxUsingCombineSkimmers.Checked)
            {
                try
                {
                    swSkimmerSender.WriteLine("SKIMMER/SETT");
                    swSkimmerSender.Flush();

                }
                catch
                {
                }
            }
            else
            {
                // Code to send commands to the Skimmer with the lowest validation level to shut off most spots.
                // The CombineSkimmers processing will ask it for all it has for spots that match return formats from Combine Skimmers and pretend to be
                // a SKIMMER/SETT command and will get processed by the ProcessSkimmerSpots method.

                //  This code is just an abbreviation of what is sent to the RBN.
                string fakeSKIMMERSETTCmdString = " 0SETT: vl" + comboBoxCombineSkimmersValidationLevel.Text + " ";
                // Index 0 adds the CQ marker. With the combo showing 3, CQ selected and only 40
                // and 20 m checked, the string becomes " 0SETT: vl3 CQ
                // 7000.0-7125.0,14000.0-14150.0".
                if (comboBoxCombineSkimmersSkimmersSendingOnlyCQSpots.SelectedIndex == 0)
                {
                    fakeSKIMMERSETTCmdString += "CQ ";  //Seems like the RBN adds a space after the semicolon
                }
                if (checkBoxCombineSkimmers160.Checked)
                {
                    fakeSKIMMERSETTCmdString += "1800.0-1900.0,";
                }
                if (checkBoxCombineSkimmers80.Checked)
                {
                    fakeSKIMMERSETTCmdString += "3500.0-3600.0,";
                }
                if (checkBoxCombineSkimmers60.Checked)
                {
                    fakeSKIMMERSETTCmdString += "5250.0-5450.0,";
                }
                if (checkBoxCombineSkimmers40.Checked)
                {
                    fakeSKIMMERSETTCmdString += "7000.0-7125.0,";
                }
                if (checkBoxCombineSkimmers30.Checked)
                {
                    fakeSKIMMERSETTCmdString += "10100.0-10130.0,";
                }
                if (checkBoxCombineSkimmers20.Checked)
                {
                    fakeSKIMMERSETTCmdString += "14000.0-14150.0,";
                }
                if (checkBoxCombineSkimmers17.Checked)
                {
                    fakeSKIMMERSETTCmdString += "18068.0-18095.0,";
                }
                if (checkBoxCombineSkimmers15.Checked)
                {
                    fakeSKIMMERSETTCmdString += "21000.0-21200.0,";
                }
                if (checkBoxCombineSkimmers12.Checked)
                {
                    fakeSKIMMERSETTCmdString += "24890.0-24920.0,";
                }
                if (checkBoxCombineSkimmers10.Checked)
                {
                    fakeSKIMMERSETTCmdString += "28000.0-28300.0,";
                }

                if (checkBoxCombineSkimmers6.Checked)
                {
                    fakeSKIMMERSETTCmdString += "50000.0-50120.0,";
                }
                if (checkBoxCombineSkimmers2.Checked)
                {
                    fakeSKIMMERSETTCmdString += "144000.0-144100.0,";
                }

                // Only the comma after the last band is stripped. With no band checked, the string
                // ends in a space and is passed on unchanged.
                if (fakeSKIMMERSETTCmdString.EndsWith(","))
                {
                    fakeSKIMMERSETTCmdString = fakeSKIMMERSETTCmdString.Substring(0, fakeSKIMMERSETTCmdString.Length - 1);
                }

                ProcessSkimmerSpots(fakeSKIMMERSETTCmdString);
            }
        }


        //==============================================================================================
        //  Methods to allow Data to be placed into the clipboard.
        //==============================================================================================

        private void buttonCopyToClipboard_Click(object sender, EventArgs e)
        {
            // A single line counts as nothing to copy and clears the clipboard instead. Clipboard
            // calls can throw while another program holds the clipboard; that is ignored.
            if (listBoxSkimmerTraffic.Items.Count > 1)
            {
                StringBuilder sb = new StringBuilder();
                for (int idx = 0; idx < listBoxSkimmerTraffic.Items.Count; idx++)
                {
                    sb.Append(listBoxSkimmerTraffic.Items[idx].ToString() + "\r\n");
                }
                try
                {
                    Clipboard.SetText(sb.ToString());
                }
                catch
                {
                }
            }
            else
            {
                try
                {
                    Clipboard.Clear();
                }
                catch
                {
                }
            }
        }

        private void checkBoxRecordLogFile_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxRecordLogFile.Checked)
            {
                recordLogFile = true;
            }
            else
            {
                recordLogFile = false;
            }
        }


        /// <summary>
        /// This runs on its own thread until aggregatorisrunning is false, handing the buffered
        /// spots to the UI thread every 500 ms.
        /// </summary>
        private void SendSpotsToProcessSpots()
        {
            // Don't need to use backgroundWorkerRTTYSkimSrv after all since
            // RTTY Skimmer Server is fast enough.  But may use later for other updating such as plots.
            while (aggregatorisrunning)
            {
                // The threadsafe and non-thread safe stuff is most easily understood by looking at the MSDN article on Threading
                // and searching for threadsafe.
                try
                {
                    // This is the threadsafe way of using rawSpotsAll.
                    SendSpotsToProcessSpotsCallBack delSendSpotsToProcessSpots = new SendSpotsToProcessSpotsCallBack(AccessrawSpotsAll);
                    // Invoke blocks until AccessrawSpotsAll finishes on the UI thread, so these
                    // spots reach ProcessSkimmerSpots there. Invoke throws once the form's handle
                    // is gone; that is swallowed, and the loop keeps going until
                    // aggregatorisrunning turns false.
                    this.Invoke(delSendSpotsToProcessSpots, "SendAllToProcessSkimmerSpots", " ");
                    // End of Threadsafe
                }
                catch
                {
                }


                Thread.Sleep(500);
            }
        }




        // Thread safe way of accessing rawSpotsAll  
        private void AccessrawSpotsAll(string action, string msg)
        {
            // Enter the critical section to make this thread safe.
            lock (rawSpotsAllLocker)
            {
                if (string.Compare(action, "Add") == 0)
                {
                    rawSpotsAll.Add(msg);
                    if (logSpotProcessing)
                    {
                        swForLogFile.WriteLine(msg + " Added to rawSpotsAll ArrayList.");
                        swForLogFile.Flush();
                    }
                }

                if (string.Compare(action, "SendAllToProcessSkimmerSpots") == 0)
                {
                    // Send the spots to the ProcessSkmimerSpots method.
                    try
                    {
                        foreach (string msg2 in rawSpotsAll)
                        {
                            ProcessSkimmerSpots(msg2);
                        }
                        // This sleep happens inside the lock and on the UI thread, because the
                        // drain arrives here through Invoke.
                        Thread.Sleep(100);
                    }
                    catch
                    {
                    }
                    // Clear runs after the try, so when ProcessSkimmerSpots throws partway
                    // through, the rest of that batch is thrown away rather than kept for the next
                    // pass. The drain and every Add both hold rawSpotsAllLocker, so threads adding
                    // spots wait while a batch is processed.
                    rawSpotsAll.Clear();
                }
            }
        }



        private void WriteToLabelLocalUserMessage(string strMessage)
        {
            // This will show that Aggregator is trying to connect, really haven't made contact yet.
            if (listBoxSpotDisplay.Items.Count > maxLinesInListBoxSpotDisplay)
            {
                listBoxSpotDisplay.Items.RemoveAt(0);
            }
            listBoxSpotDisplay.Items.Add(strMessage + " at " + DateTime.Now.ToString("T") + "\r\n");
            // Selecting the last item scrolls the list to the newest line.
            listBoxSpotDisplay.SelectedIndex = listBoxSpotDisplay.Items.Count - 1;

            sendStringToSkimmerTrafficListBox(strMessage);
        }








        /// <summary>
        /// This returns the first IPv4 address. If there is none, it returns the last address
        /// listed, and it returns null only when the list is empty. Dns.GetHostAddresses throws
        /// when the name can't be resolved, and nothing here catches it.
        /// </summary>
        private IPAddress getIPAddress(string name)
        {
            System.Net.IPAddress ipAddress = null;
            System.Net.IPAddress[] ips;
            ips = System.Net.Dns.GetHostAddresses(name);

            foreach (System.Net.IPAddress ip in ips)
            {
                ipAddress = ip;
                if (ip.AddressFamily.ToString().CompareTo("InterNetwork") == 0)
                    break;
            }
            return ipAddress;
        }

        private void timerForStatusUDPMessage_Tick(object sender, EventArgs e)
        {
            // The datagram is the call, a colon, the spot count and "|c|", followed by the first 8
            // characters of the hash. For example, call CALL with 42 spots gives "CALL:42|c|" plus
            // 8 characters.
            string msg = skimCall + ":" + numberSpotsForStatusUDP.ToString() + "|c|";

            string stringToHash = "hi" + msg + "STATUS_SALT_PLACEHOLDER";
            string strHashCheck;
            using (MD5 md5Hash = MD5.Create())
            {
                strHashCheck = GetMd5Hash(md5Hash, stringToHash);
            }

            try
            {
                using UdpClient udpc = new UdpClient(uDPStatusServer, uDPStatusPort);
                // Encoding.ASCII turns any non-ASCII character in the call into '?' before
                // sending.
                Byte[] sendBytes = Encoding.ASCII.GetBytes(msg + strHashCheck.Substring(0, 8));
                udpc.Send(sendBytes, sendBytes.Length);
            }
            catch
            {
            }
            // The count is reset whether or not the send worked, so each datagram carries only the
            // spots since the previous tick, and a lost one is not resent.
            numberSpotsForStatusUDP = 0;
        }



        private void AccessServerResponses(string action, double time, int numSpots, string response)
        {
            // Enter the critical section to make this thread safe.
            lock (serverRespomsesLocker)
            {
                if (string.Compare(action, "Add") == 0)
                {
                    // time is turned into text with the current culture, so the decimal separator
                    // in the posted data follows the machine's regional settings.
                    string[] serverResponse = new string[] { time.ToString(), numSpots.ToString(), response };
                    responseData.data.Add(serverResponse.Clone());
                }

                if (string.Compare(action, "SendServerResponsesMessage") == 0 && responseData.data.Count > 0)
                {
                    if (recordLogFile)
                    {
                        timeNow = DateTime.UtcNow;
                        swForLogFile.WriteLine("Attempting to send ServerResponsesMessage. " + timeNow.ToString("MM/dd/yyy HH:mm:ss.fff") + "," + timeNow.Ticks);   // New statement
                        swForLogFile.Flush();
                        numberLinesInLogFile++;
                    }
                    try
                    {
                        responseData.type = "HttpStatus";
                        responseData.call = skimCall;
                        string strHashCheck;
                        using (MD5 md5Hash = MD5.Create())
                        {
                            strHashCheck = GetMd5Hash(md5Hash, responseData.type + responseData.call);
                        }
                        // The hash covers only the type and the call, not the data, so it is the
                        // same for every send from one call.
                        responseData.hash = strHashCheck.Substring(0, 8);

                        var serializerSRM = new DataContractJsonSerializer(responseData.GetType());
                        MemoryStream memorystreamSRM = new MemoryStream();
                        serializerSRM.WriteObject(memorystreamSRM, responseData);
                        String datatosendSRM = Encoding.UTF8.GetString(memorystreamSRM.ToArray());

                        HttpWebRequest requestSRM = (HttpWebRequest)WebRequest.Create(statusServer);
                        // The request runs inside serverRespomsesLocker, so an Add from another
                        // thread can wait through GetRequestStream and GetResponse, each of which
                        // may take up to this 15 second timeout.
                        requestSRM.Timeout = 15000;
                        requestSRM.Method = "POST";
                        requestSRM.ContentType = "application/json";

                        String postDataSRM = datatosendSRM;
                        // ContentLength is the character count. It equals the byte count only
                        // because the body is written with ASCII, one byte per character, with
                        // non-ASCII characters becoming '?'. Writing with UTF-8 instead would make
                        // the length wrong for any non-ASCII character.
                        requestSRM.ContentLength = postDataSRM.Length;

                        StreamWriter requestWriterSRM = new StreamWriter(requestSRM.GetRequestStream(), System.Text.Encoding.ASCII);
                        requestWriterSRM.Write(postDataSRM);
                        requestWriterSRM.Close();

                        using (WebResponse response2 = requestSRM.GetResponse())
                        {
                            Convert.ToString(((HttpWebResponse)response2).StatusDescription);  //Don't think we have any use for this. Can test it later. ?
                        }
                        if (recordLogFile)
                        {
                            timeNow = DateTime.UtcNow;
                            swForLogFile.WriteLine("Attempt to send ServerResponsesMessage successful. " + timeNow.ToString("MM/dd/yyy HH:mm:ss.fff") + "," + timeNow.Ticks);   // New statement
                            swForLogFile.Flush();
                            numberLinesInLogFile++;
                        }
                    }
                    catch (WebException e)
                    {
                        if (recordLogFile)
                        {
                            timeNow = DateTime.UtcNow;
                            swForLogFile.WriteLine("Attempt to send ServerResponsesMessage failed. " + timeNow.ToString("MM/dd/yyy HH:mm:ss.fff") + "," + timeNow.Ticks);   // New statement
                            swForLogFile.Flush();
                            numberLinesInLogFile++;

                            // Don't know if this next 4-line section is still needed, but will leave it in as-is for now.
                            try
                            {
                                swForLogFile.WriteLine(e.Status + "\r\n" + e.Message);
                                swForLogFile.Flush();
                                numberLinesInLogFile++;
                            }
                            catch
                            {
                            }

                        }
                    }
                    // This is reached after a success or a WebException, so a batch that failed to
                    // post is dropped, not retried. Any other exception leaves the method before
                    // this clear and keeps the data for the next send.
                    responseData.data.Clear();
                }
            }
        }

        private void AccessMissedSpots(string action, string[] spotElements)
        {
            // Enter the critical section to make this thread safe.
            lock (missedSpotsDataLocker)
            {
                if (string.Compare(action, "Add") == 0)
                {
                    // The array is stored by reference, not copied. The caller must not reuse or
                    // change it after adding, because it is only serialized later, when a send is
                    // requested.
                    missedSpotsData.msDB.Add(spotElements);
                }

                if (string.Compare(action, "SendMissedSpotsMessage") == 0 && missedSpotsData.msDB.Count > 0)
                {
                    if (recordLogFile)
                    {
                        timeNow = DateTime.UtcNow;
                        swForLogFile.WriteLine("Attempting to send missedSpotsData. " + timeNow.ToString("MM/dd/yyy HH:mm:ss.fff") + "," + timeNow.Ticks);   // New statement
                        swForLogFile.Flush();
                        numberLinesInLogFile++;
                    }
                    try
                    {
                        missedSpotsData.type = "AggSpotsMissingDB";
                        missedSpotsData.call = skimCall;
                        string strHashCheck;
                        using (MD5 md5Hash = MD5.Create())
                        {
                            strHashCheck = GetMd5Hash(md5Hash, missedSpotsData.type + missedSpotsData.call);
                        }
                        missedSpotsData.hash = strHashCheck.Substring(0, 8);

                        var serializerBMD = new DataContractJsonSerializer(missedSpotsData.GetType());
                        MemoryStream memorystreamBMD = new MemoryStream();
                        serializerBMD.WriteObject(memorystreamBMD, missedSpotsData);
                        String datatosendBMD = Encoding.UTF8.GetString(memorystreamBMD.ToArray());

                        HttpWebRequest requestBMD = (HttpWebRequest)WebRequest.Create(statusServer);
                        requestBMD.Timeout = 15000;
                        requestBMD.Method = "POST";
                        requestBMD.ContentType = "application/json";

                        String postDataBMD = datatosendBMD;
                        requestBMD.ContentLength = postDataBMD.Length;

                        StreamWriter requestWriterBMD = new StreamWriter(requestBMD.GetRequestStream(), System.Text.Encoding.ASCII);
                        requestWriterBMD.Write(postDataBMD);
                        requestWriterBMD.Close();
                        using (WebResponse response3 = requestBMD.GetResponse())
                        {
                            Convert.ToString(((HttpWebResponse)response3).StatusDescription);  //Don't think we have any use for this. Can test it later. ?
                        }
                        if (recordLogFile)
                        {
                            timeNow = DateTime.UtcNow;
                            swForLogFile.WriteLine("Attempt to send missedSpotsData successful. " + timeNow.ToString("MM/dd/yyy HH:mm:ss.fff") + "," + timeNow.Ticks);   // New statement
                            swForLogFile.Flush();
                            numberLinesInLogFile++;
                        }
                    }
                    catch (WebException e)
                    {
                        if (recordLogFile)
                        {
                            timeNow = DateTime.UtcNow;
                            swForLogFile.WriteLine("Attempt to send missedSpotsData failed. " + timeNow.ToString("MM/dd/yyy HH:mm:ss.fff") + "," + timeNow.Ticks);   // New statement
                            swForLogFile.Flush();
                            numberLinesInLogFile++;

                            // Don't know if this next 4-line section is still needed, but will leave it in as-is for now.
                            try
                            {
                                swForLogFile.WriteLine(e.Status + "\r\n" + e.Message);
                                swForLogFile.Flush();
                                numberLinesInLogFile++;
                            }
                            catch
                            {
                            }
                        }
                    }
                    // The same rule holds here as for server responses: the list is emptied after
                    // a success or a WebException, and any other exception leaves it in place.
                    missedSpotsData.msDB.Clear();
                }
            }
        }









    } // FormAggregator
} // Aggregator Namespace
