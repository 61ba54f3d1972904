/*
 * Posts queued spots to the RBN server as JSON, downloads the MASTER.SCP call list and keeps the
 * filter status labels in step with their check boxes. It also starts and stops the local-user
 * listener and handles the tray icon, window bounds and closing. sendSpots works under a lock on
 * rbnData, and the batch timer calls it only when batchSpots is set. The spots it posts add to the
 * three-minute count that sendSpots checks first. Window size and position go to the ini file as
 * soon as they change, while closing writes all settings, stops the listener and drops the Skimmer
 * links.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.Serialization.Json;

namespace Aggregator
{
    public partial class FormAggregator : Form
    {
        /// <summary>
        /// Posts the spots gathered in rbnData to rbnServerURL. Once spotThreeMinuteThrottleLimit
        /// spots have gone in the current three-minute window, the spots stay queued until
        /// timerSpotThrottle clears the count.
        /// </summary>
        private void sendSpots()
        {
            // The lock keeps the spot list from changing while it is serialized and cleared. The
            // POST also runs inside it, so anything else locking rbnData waits for the server's
            // answer.
            lock (rbnData)
            {
                if (rbnData.Spots.Count < 1) return;
                // The throttle is checked before the batch size counts, so a batch goes out whole
                // even if it takes the count past the limit. With the count one below the limit, a
                // batch of 20 still goes and the count ends 19 over.
                if (numSpotsInThreeMinutes >= spotThreeMinuteThrottleLimit) return;
                Int32 numItems = rbnData.Spots.Count;
                rbnData.Type = "s";
                rbnData.Call = skimCall;
                using (MD5 md5Hash = MD5.Create())
                {
                    // The hash is the first 8 characters of GetMd5Hash over batchCamelCall, which
                    // is then emptied so the next batch hashes only its own text.
                    rbnData.Hash = GetMd5Hash(md5Hash, batchCamelCall).Substring(0, 8);
                }
                batchCamelCall = "";
                TimeSpan timeSpan = DateTime.UtcNow.Subtract(startDateTime);
                // Seconds since startDateTime minus timeDiff, rounded to milliseconds; 125.4567 s
                // elapsed with a timeDiff of 0.2 gives 125.257.
                rbnData.ElapsedSeconds = Math.Round((timeSpan.TotalSeconds - timeDiff), 3);

                DataContractJsonSerializer js = new DataContractJsonSerializer(rbnData.GetType());
                MemoryStream ms = new MemoryStream();
                // The whole rbnData object becomes the JSON body: type, call, hash, elapsed
                // seconds and spots.
                js.WriteObject(ms, rbnData);
                string messageBodyData = Encoding.UTF8.GetString(ms.ToArray());
                // The list is emptied once the body is built and before the POST, so these spots
                // are not sent again, whatever the outcome.
                rbnData.Spots.RemoveRange(0, rbnData.Spots.Count);

                if (recordLogFile)
                {
                    timeNow = DateTime.UtcNow;
                    swForLogFile.WriteLine("Attempting to send " + numItems.ToString() + " spot(s) to server. " + timeNow.ToString("MM/dd/yyy HH:mm:ss.fff") + "," + timeNow.Ticks);
                    swForLogFile.Flush();
                    // numberLinesInLogFile is raised by one for each line written to the log.
                    numberLinesInLogFile++;
                }

                try
                {
                    HttpWebRequest req = (HttpWebRequest)WebRequest.Create(rbnServerURL);
                    req.Method = "POST";
                    req.ContentType = "application/json";
                    req.ContentLength = messageBodyData.Length;

                    StreamWriter requestWriter = new StreamWriter(req.GetRequestStream(), Encoding.ASCII);
                    requestWriter.Write(messageBodyData);
                    requestWriter.Close();

                    string msgresp;
                    // Only the response's status description is kept; the body is not read.
                    using (WebResponse resp = req.GetResponse())
                    {
                        msgresp = ((HttpWebResponse)resp).StatusDescription;
                    }
                    // The counters grow only after a response arrives, so spots from a failed post
                    // do not count toward the throttle.
                    numberSpotsForStatusUDP += (uint)numItems;
                    numSpotsInThreeMinutes += (uint)numItems;
                    AccessServerResponses("Add", rbnData.ElapsedSeconds, numItems, msgresp);

                    if (recordLogFile)
                    {
                        timeNow = DateTime.UtcNow;
                        swForLogFile.WriteLine("Attempt to send spot(s) to server successful. " + timeNow.ToString("MM/dd/yyy HH:mm:ss.fff") + "," + timeNow.Ticks);
                        swForLogFile.Flush();
                        numberLinesInLogFile++;
                    }
                }
                catch (WebException webExcp)
                {
                    // A failure is recorded like a success, with the elapsed time and batch size,
                    // but with the WebException status name in place of the server's description.
                    AccessServerResponses("Add", rbnData.ElapsedSeconds, numItems, webExcp.Status.ToString());
                    if (recordLogFile)
                    {
                        timeNow = DateTime.UtcNow;
                        swForLogFile.WriteLine("Attempt to send spots to server failed with webExcp. " +
                            timeNow.ToString("MM/dd/yyy HH:mm:ss.fff") + "," + timeNow.Ticks);
                        swForLogFile.WriteLine(webExcp.Status + "\r\n" + webExcp.Message);
                        swForLogFile.Flush();
                        // Two lines were written above.
                        numberLinesInLogFile += 2;
                    }
                }
                catch
                {
                }
            }
        }

        private void timerBatchSpotTimer_Tick(object sender, EventArgs e)
        {
            // With batching off, the tick does nothing.
            if (batchSpots)
            {
                sendSpots();
            }
        }

        private void buttonDownLoadSCP_Click(object sender, EventArgs e)
        {
            using (WebClient client = new WebClient())
            {
                try
                {
                    // The file is saved in the current directory and read back from there.
                    client.DownloadFile(sCPURL, "MASTER.SCP");
                    goodCallsList = System.IO.File.ReadAllLines("MASTER.SCP");
                    labelFileReadMsg.ForeColor = Color.Green;
                    labelFileReadMsg.Text = "MASTER.SCP file loaded, " + Convert.ToString(goodCallsList.GetLength(0)) +
                    " lines, last modified\r\n" + System.IO.File.GetLastWriteTime("MASTER.SCP").ToString() + ".";
                    // Sorted after the line count is shown; sorting does not change the count.
                    Array.Sort(goodCallsList);
                    // Set only after the download, read and sort have all succeeded. On any
                    // failure the flag keeps its old value and the button stays enabled for
                    // another try.
                    masterSCPIsGood = true;
                    labelSCPFile.ForeColor = Color.Green;
                    labelSCPFile.Text = "Aggregator is using the same MASTER.SCP file that \r\nis currently avaliable on the RBN Server.";
                    buttonDownLoadSCP.Enabled = false;
                }
                catch
                {
                    labelSCPFile.ForeColor = Color.Red;
                    labelSCPFile.Text = "Could not download the MASTER.SCP file from the RBN Server.";
                }
            }
        }

        private void checkBoxOnlyInSCP_CheckedChanged(object sender, EventArgs e)
        {
            // This handler and the three after it only change the status text shown for their
            // filter.
            if (checkBoxOnlyInSCP.Checked)
            {
                labelStatusMasterSCPFilter.Text = "Only sending spots for calls in MASTER.SCP file.";
            }
            else
            {
                labelStatusMasterSCPFilter.Text = "Not using MASTER.SCP filter.";
            }
        }

        private void checkBoxNotBadCalls_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxNotBadCalls.Checked)
            {
                labelStatusBadCallsFilter.Text = "Not sending spots for calls in BadCalls.txt file.";
            }
            else
            {
                labelStatusBadCallsFilter.Text = "Not using BadCalls.txt filter.";
            }
        }

        private void checkBoxNoSpotsForGridSquares_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxNoSpotsForGridSquares.Checked)
            {
                labelStatusGridSquaresFilter.Text = "Not sending spots for calls that look like a grid square.";
            }
            else
            {
                labelStatusGridSquaresFilter.Text = "Not filtering spots for calls that look like a grid square.";
            }
        }

        private void checkBoxNoVHFSpotsFor0Db_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxNoVHFSpotsFor0Db.Checked)
            {
                labelStatus0Db.Text = "Not sending VHF+ spots if SNR <= 1.";
            }
            else
            {
                labelStatus0Db.Text = "Not filtering VHF+ spots for SNR <= 1.";
            }
        }

        /// <summary>
        /// Yes starts listening for local users and No stops it. While the ini file is read the
        /// startup code decides instead.
        /// </summary>
        private void radioButtonShowSpots_CheckedChanged(object sender, EventArgs e)
        {
            if (readingINIfile) return;
            if (radioButtonShowSpots.Checked)
            {
                labelLocalUserMessage.Text = "Aggregator listening for local users on port " + textBoxLocalUserPortNumber.Text + ".";
                // The flag keeps a second listening thread from starting when Yes is chosen again;
                // the thread is a background one, so it does not keep the process alive.
                if (!listeningForConnections)
                {
                    listeningForConnections = true;
                    ListenThread = new Thread(new ThreadStart(ListenForNewUser));
                    ListenThread.IsBackground = true;
                    ListenThread.Start();
                }
            }
            else
            {
                labelLocalUserMessage.Text = "Aggregator's Local Port is disabled.";
                // The flag is cleared as well as the socket stopped, so choosing Yes later starts
                // a new listening thread.
                listeningForConnections = false;
                try
                {
                    // Wrapped because no listener may exist yet, when No is chosen before Yes ever
                    // was.
                    ListenSocket.Stop();
                }
                catch
                {
                }
            }
        }

        private void radioButtonShowAllSpots_CheckedChanged(object sender, EventArgs e)
        {
            // Both buttons of the pair fire this on change; only the checked state matters.
            if (radioButtonShowAllSpots.Checked)
            {
                groupBoxSpotDisplay.Text = "Spot Display showing all spots from Skimmer(s)";
            }
            else
            {
                groupBoxSpotDisplay.Text = "Spot Display showing spots sent to the RBN";
            }
        }

        private void checkBoxLocalUserLogIn_CheckedChanged(object sender, EventArgs e)
        {
            askLocalUserForCall = checkBoxLocalUserLogIn.Checked;
        }

        private void checkBoxBaseFrequency_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Show together with the Normal state also restores a window that was minimized.
            if (Visible)
            {
                Hide();
            }
            else
            {
                Show();
                WindowState = FormWindowState.Normal;
                Activate();
            }
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // Recorded so the closing log line can tell an exit from the tray menu from other
            // closes.
            closedFromToolStrip = true;
            Close();
        }

        private void notifyIcon1_MouseClick(object sender, MouseEventArgs e)
        {
            // A left click only ever shows the window; it never hides it.
            if (e.Button == MouseButtons.Left)
            {
                Show();
                WindowState = FormWindowState.Normal;
                Activate();
            }
        }

        private void FormAggregator_Resize(object sender, EventArgs e)
        {
            // Nothing is saved while settings load, while start-up work is pending, or while the
            // window is minimized or maximized, so the stored size is always a normal-state size.
            // Each change is written to the ini file at once.
            if (readingINIfile || timerPerformStartUpFunctions.Enabled || WindowState != FormWindowState.Normal) return;
            try
            {
                WritePrivateProfileString("Window", "Width", Width.ToString(), iniFile);
                WritePrivateProfileString("Window", "Height", Height.ToString(), iniFile);
            }
            catch { }
        }

        private void FormAggregator_LocationChanged(object sender, EventArgs e)
        {
            // Uses the same guards as the resize handler, so only a normal-state position is
            // stored.
            if (readingINIfile || timerPerformStartUpFunctions.Enabled || WindowState != FormWindowState.Normal) return;
            try
            {
                WritePrivateProfileString("Window", "Left", Left.ToString(), iniFile);
                WritePrivateProfileString("Window", "Top", Top.ToString(), iniFile);
            }
            catch { }
        }

        /// <summary>
        /// Every close, from the tray menu or the window's own button, saves the settings and
        /// stops the listener and the Skimmer links so the process ends.
        /// </summary>
        private void FormAggregator_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (recordLogFile && swForLogFile != null)
            {
                timeNow = DateTime.UtcNow;
                // The last log line says whether the close came from the tray menu.
                swForLogFile.WriteLine((closedFromToolStrip ? "Aggregator closed from the tray menu. " : "Aggregator closed. ") + timeNow.ToString("MM/dd/yyy HH:mm:ss.fff") + "," + timeNow.Ticks);
                swForLogFile.Flush();
                numberLinesInLogFile++;
            }
            writeIniFile();
            aggregatorisrunning = false;
            listeningForConnections = false;
            try
            {
                ListenSocket.Stop();
            }
            catch { }
            // The reconnect timer is stopped first so it cannot open a new primary link while the
            // links are being closed.
            timerTrySkimConnection.Enabled = false;
            CloseConnections("Primary Skimmer connection closed.");
            // Secondary slots run from 1 to 8. Each slot is marked unconnected and unwanted before
            // its socket is closed.
            for (int secSkimmer = 1; secSkimmer < 9; secSkimmer++)
            {
                secondarySkimmerConnected[secSkimmer] = false;
                wantToUseSecondarySkimmer[secSkimmer] = false;
                try
                {
                    // Wrapped because a slot may never have had a connection.
                    tcpSecondarySkimmers[secSkimmer].Close();
                }
                catch { }
            }
            // Hiding the icon removes it from the tray as the form goes away.
            notifyIcon1.Visible = false;
        }
    }
}
