using System;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using System.Runtime.Serialization.Json;
using System.Net;
using System.Text;
using System.Net.Sockets;
using System.Drawing;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Globalization;
using Microsoft.Win32;

namespace Aggregator
{
	public partial class FormAggregator : Form
	{
		/// <summary>
		/// Runs on the UI thread when the ID-message worker finishes. e.Result must be a non-null
		/// string, because a null result throws at StartsWith. A result starting with "failed" is
		/// handled as a failed attempt, and anything else is parsed as the server's JSON reply.
		/// </summary>
		private void backgroundWorkerConnectToRBN_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			string serialResponse = (string)e.Result;
			
			if (serialResponse.StartsWith("failed")) 
			{
				if(recordLogFile)
				{
					timeNow = DateTime.UtcNow;
					swForLogFile.WriteLine("Attempt to send ID Message to Server failed. " + serialResponse + "  " + timeNow.ToString("MM/dd/yyy HH:mm:ss.fff") + "," + timeNow.Ticks);
					numberLinesInLogFile++;
					swForLogFile.Flush();
				}
					textBoxRBNUserMsg.ForeColor = Color.Red;
					textBoxStatusRBNUserMsg.ForeColor = textBoxRBNUserMsg.ForeColor;
				textBoxRBNUserMsg.Text = "Not able to connect to the Reverse Beacon Network.";
                textBoxStatusRBNUserMsg.Text = textBoxRBNUserMsg.Text;
                // The counter stops at 6, so after six straight failures the retry interval stays
                // at 60 seconds until a success resets it to 0.
                if (numberSuccessiveFailedIDAttempts < 6)
                {
                    numberSuccessiveFailedIDAttempts++;
                }
				if (numberSuccessiveFailedIDAttempts == 6)
				{
					// The sixth and every later straight failure slows retries to once a minute.
					// Failures one to five retry every ten seconds.
					timerRBNKeepAlive.Interval = 60000;		// Try again in 60 seconds. 
				}
				else
				{
					timerRBNKeepAlive.Interval = 10000;		// Try in ten seconds
				}
				buttonDownLoadSCP.Enabled = false;
				// Failures count toward the backup switch only while the primary URL is in use.
				// Once on the backup, the counter does not grow.
				if (usingPrimaryRBNURL)
				{
					numUnsucssConnectsToRBNForSwitchToBackUp++;
				}
				// On the fourth failure against the primary, both the spot URL and the ID URL move
				// to the backup. The counter is then reset to 0.
				if (numUnsucssConnectsToRBNForSwitchToBackUp == 4)
				{
					if (usingPrimaryRBNURL)
					{
						rbnServerURL = String.Copy(rbnServerURLBackup);
						rbnidServerURL = String.Copy(rbnidServerURLBackup);
						usingPrimaryRBNURL = false;
                        if (recordLogFile)
                        {
                            timeNow = DateTime.UtcNow;
                            swForLogFile.WriteLine("Switched to RBN Server Backup URL," + timeNow.ToString("MM/dd/yyy HH:mm:ss.fff") + "," + timeNow.Ticks);
                            numberLinesInLogFile++;
                        }
						numUnsucssConnectsToRBNForSwitchToBackUp = 0;
						// Stop followed by Start restarts the revert timer from zero, so the first
						// try back at the primary comes one full interval after the switch.
						timerTryRevertingToPRimaryRBNURL.Stop();
						timerTryRevertingToPRimaryRBNURL.Start();
					}
				}
				//
				// Turn on the contact RBN form has an error opening a connection to the RBN  ID Server 
				// if the ID message has not been sent successfully in the last 5 minutes.  This is to
				// keep users from declaring the app not working they just need to start the app after the RBN server 
				// starts the server backup during maintenance windows.
				//
				if (!rBNConnectFailureWindowOpen)
				{
					// Failures are counted only while the contact-RBN window is closed.
					numUnsucssConnectsToRBNForContactRBNWindow++;
				}
				DateTime dt = DateTime.Now;
				// DateTime ticks are 100 ns each, so 3,000,000,000 ticks is 300 seconds. The
				// window opens only when there has been no successful ID message for more than 5
				// minutes.
				Int64 ticksSinceLastIDSuccess = dt.Ticks - lastIDMessageSuccessTime.Ticks;
				if (ticksSinceLastIDSuccess > 3000000000L && (!rBNConnectFailureWindowOpen))
				{
					try
					{
                        if (recordLogFile)
                        {
                            timeNow = DateTime.UtcNow;
                            swForLogFile.WriteLine("Showing Problem connecting with the RBN server MessageBox. " + timeNow.ToString("MM/dd/yyy HH:mm:ss.fff") + "," + timeNow.Ticks);
                            swForLogFile.Flush();
                            numberLinesInLogFile++;
                        }
						// The flag is set before the worker starts, which keeps a second failure
						// from queuing another window. If RunWorkerAsync throws because the worker
						// is busy, the exception is swallowed and the flag stays true.
						rBNConnectFailureWindowOpen = true;
						backgroundWorkerShowCantContacRBNWindow.RunWorkerAsync();
					}
					catch
					{
					}
				}

                // While the server is unreachable, both status timers are stopped. The success
                // path below turns them back on only if the reply asks for them.
                timerForStatusUDPMessage.Enabled = false;
                timerForStatusFeedbackMessage.Enabled = false;
                cantgetIDMessageToServer = true;
                verifySpotsGetToDB = false;
				return;
			}
            //
            // We get here if the process worked.
            // 
            if (recordLogFile)
            {
                timeNow = DateTime.UtcNow;
                swForLogFile.WriteLine("Attempt to send ID Message to Server successful. " + timeNow.ToString("MM/dd/yyy HH:mm:ss.fff") + "," + timeNow.Ticks);
                numberLinesInLogFile++;
                swForLogFile.Flush();
            }
            // A success clears every failure counter, so the backup-switch and slow-retry
            // thresholds count from zero again.
            cantgetIDMessageToServer = false;
            numUnsucssConnectsToRBNForSwitchToBackUp = 0;
            numUnsucssConnectsToRBNForContactRBNWindow = 0;
            numberSuccessiveFailedIDAttempts = 0;
            lastIDMessageSuccessTime = DateTime.Now;

            textBoxRBNUserMsg.ForeColor = Color.Green;
            textBoxStatusRBNUserMsg.ForeColor = textBoxRBNUserMsg.ForeColor;
            ServerData serverData = new ServerData();
            // The reply is encoded as UTF-16 for the serializer. A reply that cannot be parsed is
            // handled as a failed attempt, and every timer and setting below keeps its old value.
            MemoryStream ms = new MemoryStream(Encoding.Unicode.GetBytes(serialResponse));
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(serverData.GetType());
            try
            {
                serverData = serializer.ReadObject(ms) as ServerData;
                ms.Close();
            }
            catch
            {
                backgroundWorkerConnectToRBN_RunWorkerCompleted(sender, new RunWorkerCompletedEventArgs("failed to parse the reply", null, false));
                return;
            }
            labelRBNMessages.Text = "";
            foreach (string labelMsg in serverData.serverMessages)
            {
                labelRBNMessages.Text = labelRBNMessages.Text + labelMsg + "\r\n";
            }
            // The key names are checked in the raw JSON text, because a missing numeric field
            // would deserialize to 0 and could not be told apart from an explicit zero.
            if ((serialResponse.Contains("rBNServerURLAlternate")) && (serialResponse.Contains("useAlternateRBNServerURLDuration")))
            {
                // While an alternate URL is active, later replies cannot replace it or extend it.
                // The alternate timer has to restore the normal URLs first.
                if (!usingAlternateRBNURL)
                {
                    rbnServerURLAlternate = serverData.rBNServerURLAlternate;
                    durationAlternateURL = serverData.useAlternateRBNServerURLDuration;
                    if (durationAlternateURL > 0)
                    {
                        rbnServerURL = String.Copy(rbnServerURLAlternate) + "/s.php";
                        rbnidServerURL = String.Copy(rbnServerURLAlternate) + "/id.php";
                        //
                        // When the duration has passed the timer routine will put the non-alternate URLs back in use. 
                        //
                        timerUseAlternateRBNServerURL.Interval = ((int)durationAlternateURL) * 60 * 1000;
                        timerUseAlternateRBNServerURL.Enabled = true;
                        usingAlternateRBNURL = true;
                        if (recordLogFile)
                        {
                            timeNow = DateTime.UtcNow;
                            swForLogFile.WriteLine("Switched to server alternate URL. " + timeNow.ToString("MM/dd/yyy HH:mm:ss.fff") + "," + timeNow.Ticks);
                            numberLinesInLogFile++;
                        }
                    }
                }
            }
            //
            //if the ID message response contains the stuff to support sending spots to a second server, get it and save it.
            // 
            sendingToSecondaryServer = false;
            if ((serialResponse.Contains("secondaryServerURL")) && (serialResponse.Contains("secondaryBatchInterval")) &&
                (serialResponse.Contains("secondarySpotWindows")))
            {
                secondaryServerURL = serverData.secondaryServerURL + "/s.php";
                secondaryidServerURL = serverData.secondaryServerURL + "/id.php";
                secondaryServerInterval = serverData.secondaryBatchInterval;
                if (secondaryServerInterval > 0)
                {
                    sendingToSecondaryServer = true;
                    if (recordLogFile)
                    {
                        timeNow = DateTime.UtcNow;
                        swForLogFile.WriteLine("Sending ID Message to Secondary Server. " + timeNow.ToString("MM/dd/yyy HH:mm:ss.fff") + "," + timeNow.Ticks);
                        swForLogFile.Flush();
                        numberLinesInLogFile++;
                    }
                    // A worker still busy with the previous reply's ID is left to finish it.
                    if (!backgroundWorkerConnectToSecondaryServer.IsBusy) backgroundWorkerConnectToSecondaryServer.RunWorkerAsync(idMsgData);
                }
            }
            if (sendingToSecondaryServer)
            {
                // The secondary batch interval is in seconds, so 60 gives 60,000 ms.
                timerSecondaryServerBatchTimer.Interval = secondaryServerInterval * 1000;
                timerSecondaryServerBatchTimer.Enabled = true;
            }
            else
            {
                timerSecondaryServerBatchTimer.Enabled = false;
            }

            // The window lists are parallel: index i in each list describes the same spot window.
            // They are cleared and refilled together, so their counts always stay equal.
            spotWindowsLowFreq.RemoveRange(0, spotWindowsLowFreq.Count);
            spotWindowsHighFreq.RemoveRange(0, spotWindowsHighFreq.Count);
            spotWindowsCQ.RemoveRange(0, spotWindowsCQ.Count);
            spotWindowsDE.RemoveRange(0, spotWindowsDE.Count);
            spotWindowsBCN.RemoveRange(0, spotWindowsBCN.Count);
            spotWindowsModes.RemoveRange(0, spotWindowsModes.Count);
            for (int i = 0; i < serverData.spotSettings.Count; i++)
            {
                spotWindowsLowFreq.Add(Convert.ToDecimal(serverData.spotSettings[i].startFreq));
                spotWindowsHighFreq.Add(Convert.ToDecimal(serverData.spotSettings[i].endFreq));
                spotWindowsCQ.Add(Convert.ToBoolean(serverData.spotSettings[i].cq));
                spotWindowsDE.Add(Convert.ToBoolean(serverData.spotSettings[i].de));
                spotWindowsBCN.Add(Convert.ToBoolean(serverData.spotSettings[i].bcn));
                // A null modes string throws here, and nothing in this method catches it.
                spotWindowsModes.Add(serverData.spotSettings[i].modes.ToUpper());
            }
            //
            // if the Server has told us put spot in a secondary server, fill up those arrays.
            //
            if (sendingToSecondaryServer)
            {
                // The secondary lists are refilled only when secondary sending is on. Otherwise
                // they keep whatever the previous reply put in them.
                secondarySpotWindowsLowFreq.RemoveRange(0, secondarySpotWindowsLowFreq.Count);
                secondarySpotWindowsHighFreq.RemoveRange(0, secondarySpotWindowsHighFreq.Count);
                secondarySpotWindowsCQ.RemoveRange(0, secondarySpotWindowsCQ.Count);
                secondarySpotWindowsDE.RemoveRange(0, secondarySpotWindowsDE.Count);
                secondarySpotWindowsBCN.RemoveRange(0, secondarySpotWindowsBCN.Count);
                secondarySpotWindowsModes.RemoveRange(0, secondarySpotWindowsModes.Count);
                for (int i = 0; i < serverData.spotSettings2.Count; i++)
                {
                    secondarySpotWindowsLowFreq.Add(Convert.ToDecimal(serverData.spotSettings2[i].startFreq));
                    secondarySpotWindowsHighFreq.Add(Convert.ToDecimal(serverData.spotSettings2[i].endFreq));
                    secondarySpotWindowsCQ.Add(Convert.ToBoolean(serverData.spotSettings2[i].cq));
                    secondarySpotWindowsDE.Add(Convert.ToBoolean(serverData.spotSettings2[i].de));
                    secondarySpotWindowsBCN.Add(Convert.ToBoolean(serverData.spotSettings2[i].bcn));
                    secondarySpotWindowsModes.Add(serverData.spotSettings2[i].modes.ToUpper());
                }
            }

			// Every outgoing message object is stamped with the node id the server assigned in
			// this reply.
			aggsNodeId = serverData.nodeId;
            responseData.nodeId = serverData.nodeId;
            missedSpotsData.nodeId = serverData.nodeId;
            statusFeedbackFullInfo.nodeId = serverData.nodeId;
            statusFeedbackFullInfo.serverToAggIdentReply = serverData;
            //
            //  First, pick up any new popupMsg sent by the server and put it up in a message box (in another thread)
            //
            string popupMessage = serverData.popupMsg;
            try
            {
                // The popup runs on its own worker. If the worker is still busy showing an earlier
                // popup, the exception is swallowed and the new message is dropped.
                backgroundWorkerPopUpMsg.RunWorkerAsync(popupMessage);
            }
            catch
            {
            }

            //
            // Get the NTP epoch in seconds and record whether a reading could be made and
            // the difference between the server epoch and the NTP epoch.
            //
            Int64 NtpEpoch = getNTPEpoch();			// To Get Ntp epoch in seconds
            DateTime timeAfterNtpQuery = DateTime.UtcNow;
            // Any result below 100 is treated as a failed NTP reading rather than a real epoch.
            if(NtpEpoch <100)       // NTP server can't be reached
            {
                responseData.UsesNtp = false;           // Both NTP time readings failed
                idMsgData.ClockNtp = false;         // Both NTP time readings failed in aggregator ID message
                missedSpotsData.UsesNtp = false;        // Both NTP time readings failed Mised Spots
                statusFeedbackFullInfo.UsesNtp = false;        // Both NTP time readings failed Mised Spots
                msgData.NeedsResync = false;                // Both NTP time readings failed in aggregator Message
                rbnData.NeedsResync = false;
                secondaryServerData.NeedsResync = false;
            }
            else
            {
                responseData.UsesNtp = true;             // At least one good NTP time reading was made (one of two) with resbonse.js file.
                idMsgData.ClockNtp = true;           // At least one good NTP time reading was made (one of two) with aggregator ID message
                missedSpotsData.UsesNtp = true;             // At least one good NTP time reading was made (one of two) with Missed Spots.
                statusFeedbackFullInfo.UsesNtp = true;             // At least one good NTP time reading was made (one of two) with Missed Spots.
                msgData.NeedsResync = true;                  // At least one good NTP time reading was made (one of two) with Aggregator Message
                rbnData.NeedsResync = true;
                secondaryServerData.NeedsResync = true;
            }
            // The diff is computed even when the NTP reading failed, so in that case it is about
            // the whole server epoch. Readers should check the nTP flag first.
            responseData.diff = serverData.serverEpoch - NtpEpoch;
            idMsgData.ClockNtpDiff = serverData.serverEpoch - NtpEpoch;
            missedSpotsData.diff = serverData.serverEpoch - NtpEpoch;
            statusFeedbackFullInfo.diff = serverData.serverEpoch - NtpEpoch;
            // The reply gives this in seconds. It is converted to 100 ns ticks, so 120 becomes
            // 1,200,000,000.
            timeToWaitBeforeDeclaringDBmissedSpotTicks = serverData.statusFeedbackAggSpotsMissingDB * 10000000;
            TimeSpan ts = timeAfterNtpQuery.Subtract(startDateTime);
            timeDiff = ts.TotalSeconds - completeNTPEpochTime;
            statusServer = serverData.statusFeedbackServer + serverData.statusFeedbackLocation;
            uDPStatusServer = serverData.udpStatsdServer;
            uDPStatusPort = serverData.udpStatsdPort;
            //
            // Next, get the sCP change information and get a new sCP file right now if need be.
            //
            DateTime masterFileDate = startDateTime;
            // masterFileEpoch is Unix seconds, and adding it to 1970-01-01 gives the date shown to
            // the user.
            masterFileDate = masterFileDate.AddSeconds(serverData.masterFileEpoch);
            sCPURL = serverData.masterFileUrl;
            StringBuilder SCPHash = new StringBuilder();
            //
            // Present Aggregator SCP file version (our hash)
            //
            try
            {
                // If MASTER.SCP is missing or cannot be read, the hash stays empty and no longer
                // matches the server's hash, so the download button is offered.
                FileStream file = new FileStream("MASTER.SCP", FileMode.Open);
                MD5 md5 = new MD5CryptoServiceProvider();
                byte[] retVal = md5.ComputeHash(file);
                file.Close();
                for (int i = 0; i < retVal.Length; i++)
                {
                    SCPHash.Append(retVal[i].ToString("x2"));
                }
            }
            catch
            {
            }
            labelSCPFile.ForeColor = Color.Green;
            // The comparison is case-sensitive against lowercase hex from "x2". An uppercase hash
            // from the server would never match.
            if (string.Compare(Convert.ToString(SCPHash), Convert.ToString(serverData.masterFileHash)) == 0)
            {
                labelSCPFile.Text = "Aggregator is using the same MASTER.SCP file that \r\nis currently avaliable on the RBN Server.";
                buttonDownLoadSCP.Enabled = false;
            }
            else
            {
				labelSCPFile.Text = "An SCP file dated " + masterFileDate.ToShortDateString() + " " + masterFileDate.ToShortTimeString() + " is avaliable. \r\nClick the button to download and use it.";
                buttonDownLoadSCP.Enabled = true;
            }
            //
            // Next check to see if a Patt3Ch.lst file is needed.  If it is and we already have one then just read it else download one.
            //
            uRLForPatt3ch = Convert.ToString(serverData.patt3chFileUrl);
            Patt3chDateTime = startDateTime;
            Patt3chDateTime = Patt3chDateTime.AddSeconds(serverData.patt3chFileEpoch);
            serverPatt3ChFileHash = serverData.patt3chFileHash;
            // In instant-update mode, a hash mismatch on an existing Patt3Ch.lst starts an async
            // download and then a restart of the primary Skimmer. If the file is absent, nothing
            // is downloaded on this path.
            if (instantUpdatePatt3ChforWRTC)
            {
                try
                {
                    string pfn = (textBoxFolderForSkimmerReferenceFiles.Text + "\\Patt3Ch.lst");
                    if (File.Exists(pfn))
                    {
                        StringBuilder patt3ChHash = new StringBuilder();
                        FileStream file = new FileStream(pfn, FileMode.Open);
                        MD5 md5 = new MD5CryptoServiceProvider();
                        byte[] retVal = md5.ComputeHash(file);
                        file.Close();
                        for (int i = 0; i < retVal.Length; i++)
                        {
                            patt3ChHash.Append(retVal[i].ToString("x2"));
                        }
                        if (string.Compare(Convert.ToString(patt3ChHash), serverPatt3ChFileHash) != 0)
                        {
                            WebClient wc2 = new WebClient();
                            try
                            {
                                wc2.DownloadFileCompleted += new AsyncCompletedEventHandler(Completed);
                                // The download completes before the Skimmer restart below, so
                                // the restarted Skimmer loads the whole new file.
                                wc2.DownloadFile(new System.Uri(uRLForPatt3ch), textBoxFolderForSkimmerReferenceFiles.Text + "\\Patt3Ch.lst");
                                Completed(wc2, null);
								string iniFolder = iniFileToUse.Substring(0, iniFileToUse.LastIndexOf("\\") + 1);
								string skimmerFolder = textBoxSkimmerLocation.Text.Substring(0, textBoxSkimmerLocation.Text.LastIndexOf("\\") + 1);
								string skimmerFileName = textBoxSkimmerLocation.Text.Substring(textBoxSkimmerLocation.Text.LastIndexOf("\\") + 1);
								// Without the Skimmer executable there is nothing to restart. The
								// throw skips only the restart; the catch below lets the beacons,
								// upload interval, skew display and the rest of this reply apply.
								if (!File.Exists(textBoxSkimmerLocation.Text))
								{
									throw new FileNotFoundException(textBoxSkimmerLocation.Text);
								}
								string[] parameters = new string[6] { skimmerFileName, iniFileToUse, skimmerFolder, textBoxSkimmerLocation.Text, iniFolder, textBoxRTTYSkimServIniLocation.Text };
								sendStringToSkimmerTrafficListBox("parameters[0]  " + parameters[0]);
								sendStringToSkimmerTrafficListBox("parameters[1]  " + parameters[1] + "\r\n");
								sendStringToSkimmerTrafficListBox("parameters[2]  " + parameters[2] + "\r\n");
								sendStringToSkimmerTrafficListBox("parameters[3]  " + parameters[3] + "\r\n");
								sendStringToSkimmerTrafficListBox("parameters[4]  " + parameters[4] + "\r\n");
								sendStringToSkimmerTrafficListBox("parameters[5]  " + parameters[5] + "\r\n");
								try
								{
									backgroundWorkerStopStartPrimarySkimmer.RunWorkerAsync(parameters);
								}
								catch
								{
								}
                            }
                            catch
                            {
                            }
                            finally
                            {
                                if (wc2 != null)
                                    wc2.Dispose();
                            }
                        }
                    }
                }
                catch
                {
                }
            }
            else
            {
                checkForNewPatt3Ch();
            }
            // This call runs on every reply, so on the non-instant path checkForNewPatt3Ch is
            // called twice.
            checkForNewPatt3Ch();
            //
            // Next do the precheck to see if a *.csv file for beacon data is needed.
            //
            StringBuilder beaconHash = new StringBuilder();
            try
            {
                FileStream file = new FileStream("BEACONS.CSV", FileMode.Open);
                MD5 md5 = new MD5CryptoServiceProvider();
                byte[] retVal = md5.ComputeHash(file);
                file.Close();
                for (int i = 0; i < retVal.Length; i++)
                {
                    beaconHash.Append(retVal[i].ToString("x2"));
                }
            }
            catch
            {
            }
            // A missing or unreadable BEACONS.CSV leaves the hash empty, which forces a
            // synchronous download on the UI thread. Download errors are ignored, and the old
            // file, if any, is still loaded below.
            if (string.Compare(Convert.ToString(beaconHash), Convert.ToString(serverData.beaconFileHash)) != 0)
            {
                using (WebClient client = new WebClient())
                {
                    try
                    {
                        client.DownloadFile(serverData.beaconFileUrl, "BEACONS.CSV");
                    }
                    catch
                    {
                    }
                }
            }
            try
            {
                beaconHashtable.Clear();
                using (StreamReader rdr = new StreamReader("BEACONS.CSV"))
                {
                    string line;
                    while ((line = rdr.ReadLine()) != null)
                    {
                        string[] items = line.Split(',');
                        // The key is column 1 followed by column 0 with its last three characters
                        // removed. For example, "14100.0" with "4U1UN" gives "4U1UN14100". A line
                        // shorter than that throws, and the table is then marked bad.
                        string callAndBand = items[1] + items[0].Remove((items[0].Length - 3));
                        // The first entry for a key wins. The table is emptied before each
                        // read, so beacons dropped from the file leave it.
                        if (!beaconHashtable.ContainsKey(callAndBand))
                        {
                            beaconHashtable.Add(callAndBand, items[0]);
                        }
                    }
                }
                beaconHashtable.ContainsKey("N0CALL1234");
                beaconHashTableIsGood = true;
            }
            catch (Exception)
            {
                beaconHashTableIsGood = false;
            }
            //
            // Next, is the server going to require batch uploading of spot data?  
            //
            if (serverData.serverUploadInterval == 0)
            {
                batchSpots = false;
                serverWantsSpots = true;
            }
            if (serverData.serverUploadInterval > 0)
            {
                batchSpots = true;
                // The interval is in seconds, so 30 gives 30,000 ms. Only the interval is set
                // here, and the batch timer is not enabled in this method.
                timerBatchSpotTimer.Interval = (serverData.serverUploadInterval) * 1000;
                serverWantsSpots = true;
            }
            if (serverData.serverUploadInterval < 0)
            {
                serverWantsSpots = false;
            }
            //
            // What is the three minute throttle for spot collection?
            //
            spotThreeMinuteThrottleLimit = serverData.Limit3Min;
            //
            // Enable or disable the timer to send UDP packets containing the most status status
            //
            if (serverData.udpStatsdInterval <= 0)
            {
                this.timerForStatusUDPMessage.Enabled = false;
            }
            else
            {
                // udpStatsdInterval is in seconds, and values of 0 or below turn the timer off.
                this.timerForStatusUDPMessage.Interval = (1000 * (serverData.udpStatsdInterval));
                this.timerForStatusUDPMessage.Enabled = true;
            }
            //
            // Enable or disable the timer to send a HTTP request packets containing the full information the server state
            //
            if (serverData.statusFeedbackHttpStatusInterval <= 0)
            {
                this.timerForStatusFeedbackMessage.Enabled = false;
                verifySpotsGetToDB = false;
            }
            else
            {
                this.timerForStatusFeedbackMessage.Interval = (1000 * (serverData.statusFeedbackHttpStatusInterval));
                this.timerForStatusFeedbackMessage.Enabled = true;
                // The database-delivery check is active only while full HTTP status feedback is
                // enabled.
                verifySpotsGetToDB = true;		// Start with the assumption that we are stil collecting spots.
            }
            //
            // Should the status message sent to the server be the basic package or the "Full Information" package.
            //
            sendFullInfoStatusMessage = serverData.statusFeedbackFullInfo;
            //
            // Next, read the reply from the server for band edge skews and post them.
            //
            excludedFrequencies.RemoveRange(0, excludedFrequencies.Count);
            // The row order follows the band codes handled below: 1, 3, 7, 10, 14, 18, 21, 24, 28,
            // 50 and 144. Bands the server does not mention keep the text "No Data".
            string[,] bandSkews = new string[11, 2] { {" 160 meters:", "No Data" },
				{"   80 meters:", "No Data" },
				{"   40 meters:", "No Data" },
				{"   30 meters:", "No Data" },
				{"   20 meters:", "No Data" },
				{"   17 meters:", "No Data" },
				{"   15 meters:", "No Data" },
				{"   12 meters:", "No Data" },
				{"   10 meters:", "No Data" },
				{"  Six meters:", "No Data" },
				{"Two meters:", "No Data" }
			};
            try
            {
                // This starts at -1 so that even a 0.0 skew becomes the maximum. An empty
                // skimmerSkew list leaves " " with no comma, and Substring then throws, which
                // sends control to the catch branch with its "no offsets" message.
                float maxSkew = -1;
                String maxSkewString = " ";
                foreach (string spotSkew in serverData.skimmerSkew)
                {
                    // Each entry has the form "band,offset", for example "14,-0.2". An entry with
                    // no comma, or with an offset that float.Parse cannot read, throws, and the
                    // catch branch then reports no offsets even though some bands may already have
                    // been filled in.
                    int ndx = spotSkew.IndexOf(",");
                    string b = spotSkew.Substring(0, ndx);
                    string d = spotSkew.Substring(ndx + 1, spotSkew.Length - (ndx + 1));
                    if (b.Equals("1"))
                    {
                        bandSkews[0, 1] = d + " KHz";
                    }
                    if (b.Equals("3"))
                    {
                        bandSkews[1, 1] = d + " KHz";
                    }
                    if (b.Equals("7"))
                    {
                        bandSkews[2, 1] = d + " KHz";
                    }
                    if (b.Equals("10"))
                    {
                        bandSkews[3, 1] = d + " KHz";
                    }
                    if (b.Equals("14"))
                    {
                        bandSkews[4, 1] = d + " KHz";
                    }
                    if (b.Equals("18"))
                    {
                        bandSkews[5, 1] = d + " KHz";
                    }
                    if (b.Equals("21"))
                    {
                        bandSkews[6, 1] = d + " KHz";
                    }
                    if (b.Equals("24"))
                    {
                        bandSkews[7, 1] = d + " KHz";
                    }
                    if (b.Equals("28"))
                    {
                        bandSkews[8, 1] = d + " KHz";
                    }
                    if (b.Equals("50"))
                    {
                        bandSkews[9, 1] = d + " KHz";
                    }
                    if (b.Equals("144"))
                    {
                        bandSkews[10, 1] = d + " KHz";
                    }
                    // The largest absolute offset wins, and on a tie the first entry keeps it. For
                    // "7,0.3" and "14,-0.5", the entry "14,-0.5" is reported.
                    if (Math.Abs(float.Parse(d, CultureInfo.InvariantCulture)) > maxSkew)
                    {
                        maxSkew = Math.Abs(float.Parse(d, CultureInfo.InvariantCulture));
                        maxSkewString = spotSkew;
                    }
                }
                // Isolate the band and offset of the worst skew to display it.
                int q = maxSkewString.IndexOf(",");
                string maxSkewBand = maxSkewString.Substring(0, q);
                string maxSkewValue = maxSkewString.Substring(q + 1, maxSkewString.Length - (q + 1));
                string maxSkewBandName = "o";
                if (maxSkewBand.Equals("1"))
                {
                    maxSkewBandName = "160 meters";
                }
                if (maxSkewBand.Equals("3"))
                {
                    maxSkewBandName = "80 meters";
                }
                if (maxSkewBand.Equals("7"))
                {
                    maxSkewBandName = "40 meters";
                }
                if (maxSkewBand.Equals("10"))
                {
                    maxSkewBandName = "30 meters";
                }
                if (maxSkewBand.Equals("14"))
                {
                    maxSkewBandName = "20 meters";
                }
                if (maxSkewBand.Equals("18"))
                {
                    maxSkewBandName = "17 meters";
                }
                if (maxSkewBand.Equals("21"))
                {
                    maxSkewBandName = "15 meters";
                }
                if (maxSkewBand.Equals("24"))
                {
                    maxSkewBandName = "12 meters";
                }
                if (maxSkewBand.Equals("28"))
                {
                    maxSkewBandName = "10 meters";
                }
                if (maxSkewBand.Equals("50"))
                {
                    maxSkewBandName = "Six meters";
                }
                if (maxSkewBand.Equals("144"))
                {
                    maxSkewBandName = "Two meters";
                }
                // The 0.11 limit allows for rounding, so an offset of plus or minus 0.1 shown to
                // one decimal place still counts as good.
                if (Math.Abs(float.Parse(maxSkewValue, CultureInfo.InvariantCulture)) <= .11)
                {
                    labelRBNSkewData.ForeColor = Color.Green;
                    labelRBNSkewData.Text = "RBN calculated frequency offset is between -0.1 and +0.1 KHz on all bands.\r\nThis is good and no action is needed.\r\n";
                }
                else
                {
                    labelRBNSkewData.ForeColor = Color.Red;
                    labelRBNSkewData.Text = "RBN calculated frequency offset has a maximum value of " + maxSkewValue + " KHz on " + maxSkewBandName + ".\r\n";
                    labelRBNSkewData.Text = labelRBNSkewData.Text + "Please calibrate your Skimmer(s) to reduce this offset to a value between -0.1 and +0.1 KHz.";
                }
                labelStatusRBNSkewData.ForeColor = labelRBNSkewData.ForeColor;
                labelStatusRBNSkewData.Text = labelRBNSkewData.Text;
            }
            catch
            {
                labelRBNSkewData.ForeColor = Color.Green;
                // In the "u" format ("yyyy-MM-dd HH:mm:ssZ"), characters 11 to 15 are the HH:mm of
                // the UTC time taken just after the NTP query.
                labelRBNSkewData.Text = " At " + string.Format("{0:u}", timeAfterNtpQuery).Substring(11, 5) + "z the RBN was not showing any frequency offsets for your Skimmer(s).";
                labelStatusRBNSkewData.ForeColor = Color.Green;
                labelStatusRBNSkewData.Text = labelRBNSkewData.Text;
            }
            groupBoxRBNSkewData.Text = "Skew Data at " + string.Format("{0:u}", timeAfterNtpQuery).Substring(11, 5) + "z";
            label1RBNSkew.Text = bandSkews[0, 0] + "   " + bandSkews[0, 1];
            label2RBNSkew.Text = bandSkews[1, 0] + "   " + bandSkews[1, 1];
            label3RBNSkew.Text = bandSkews[2, 0] + "   " + bandSkews[2, 1];
            label4RBNSkew.Text = bandSkews[3, 0] + "   " + bandSkews[3, 1];
            label5RBNSkew.Text = bandSkews[4, 0] + "   " + bandSkews[4, 1];
            label6RBNSkew.Text = bandSkews[5, 0] + "   " + bandSkews[5, 1];
            label7RBNSkew.Text = bandSkews[6, 0] + "   " + bandSkews[6, 1];
            label8RBNSkew.Text = bandSkews[7, 0] + "   " + bandSkews[7, 1];
            label9RBNSkew.Text = bandSkews[8, 0] + "   " + bandSkews[8, 1];
            label10RBNSkew.Text = bandSkews[9, 0] + "   " + bandSkews[9, 1];
            label11RBNSkew.Text = bandSkews[10, 0] + "   " + bandSkews[10, 1];

            textBoxRBNUserMsg.Text = "Connected to the RBN Server.";
            textBoxStatusRBNUserMsg.Text = textBoxRBNUserMsg.Text;
            // After a successful ID exchange, the keep-alive falls back to every 5 minutes
            // (300,000 ms).
            timerRBNKeepAlive.Interval = 300000;
            numberSuccessiveFailedIDAttempts = 0;
        }

    }
}
