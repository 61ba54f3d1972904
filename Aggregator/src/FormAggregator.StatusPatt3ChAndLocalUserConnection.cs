/*
 * Handles the form's timer, button and background-worker events, and holds the types for the local
 * client sessions and the JSON payloads. The status-feedback timer runs three senders in order,
 * ending with the full-info POST to statusServer. Spot batches for the secondary server collect in
 * secondaryServerData, and the batch timer serializes them, empties them and POSTs them. All
 * access to that batch goes through AccessSecondaryServerDataDotS under one lock. Each local TCP
 * client gets a Connection running its own background thread, which answers spot-history requests
 * from lists shared by every connection under listSpotsForLocalUserHistoryLocker.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using System.Net.Sockets;
using System.Net;
using System.Linq;
using System.Linq.Expressions;
using System.Security.Cryptography;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Collections.Specialized;
using Microsoft.Win32;


namespace Aggregator
{
    public partial class FormAggregator : Form
    {

        private void SendStatusMessageFullInfoMessage()
        {

            // Returns at once when the full-info flag is off, so the log gets no line and the
            // server gets no request.
            if (!sendFullInfoStatusMessage) return;

            if (recordLogFile)
            {
                timeNow = DateTime.UtcNow;
                swForLogFile.WriteLine("Attempting to send FullInfoMessage. " + timeNow.ToString("MM/dd/yyy HH:mm:ss.fff") + "," + timeNow.Ticks);
                swForLogFile.Flush();
                numberLinesInLogFile++;
            }

            try
            {


                // Type and call are set again on every send, so each POST carries the current
                // skimCall.
                statusFeedbackFullInfo.type = "FullInfo";
                statusFeedbackFullInfo.call = skimCall;

                string hash;
                using (MD5 md5Hash = MD5.Create())
                {
                    // The hash input is just the type followed by the call, and only the first
                    // eight characters of GetMd5Hash's result are sent. The same call therefore
                    // always gives the same hash.
                    hash = GetMd5Hash(md5Hash, statusFeedbackFullInfo.type + statusFeedbackFullInfo.call);
                }
                statusFeedbackFullInfo.hash = hash.Substring(0, 8);

                // The serializer is built from the object's runtime type, so any member marked for
                // serialization on that type becomes part of the JSON body.
                DataContractJsonSerializer js = new DataContractJsonSerializer(statusFeedbackFullInfo.GetType());


                MemoryStream ms = new MemoryStream();

                js.WriteObject(ms, statusFeedbackFullInfo);

                string messageBodyData = Encoding.UTF8.GetString(ms.ToArray());


                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(statusServer);
                req.Timeout = 15000; // 15 seconds
                req.Method = "POST";
                req.ContentType = "application/json";
                // ContentLength is a character count. It matches the bytes sent because the ASCII
                // writer below writes one byte per character.
                req.ContentLength = messageBodyData.Length;

                StreamWriter requestWriter = new StreamWriter(req.GetRequestStream(), Encoding.ASCII);
                requestWriter.Write(messageBodyData);
                requestWriter.Close();

                // GetResponse throws WebException for non-success HTTP statuses and for timeouts,
                // which sends control to the catch below. Other exception types are not caught
                // here and reach the timer tick.
                WebResponse resp = req.GetResponse();
                try
                {
                    // The status description is read and then discarded. Only getting a response
                    // without an exception counts as success.
                    Convert.ToString(((HttpWebResponse)resp).StatusDescription);
                }
                finally
                {
                    resp.Close();
                }

                if (recordLogFile)
                {
                    timeNow = DateTime.UtcNow;
                    swForLogFile.WriteLine("Attempt to send FullInfoMessage successful. " + timeNow.ToString("MM/dd/yyy HH:mm:ss.fff") + "," + timeNow.Ticks);
                    swForLogFile.Flush();
                    numberLinesInLogFile++;
                }

            }
            catch (WebException webExcp)
            {
                if (recordLogFile)
                {
                    timeNow = DateTime.UtcNow;
                    swForLogFile.WriteLine("Attempt to send FullInfoMessage failed. " + timeNow.ToString("MM/dd/yyy HH:mm:ss.fff") + "," + timeNow.Ticks);
                    swForLogFile.Flush();
                    numberLinesInLogFile++;
                    try
                    {
                        // This second write has its own empty catch, so a failure while logging
                        // the exception text is ignored. The failure line itself has already been
                        // written and counted.
                        swForLogFile.WriteLine(webExcp.Status + "\r\n" + webExcp.Message);
                        swForLogFile.Flush();
                        numberLinesInLogFile++;
                    }
                    catch
                    {
                        ;
                    }
                }
            }

        }

        /// <summary>
        /// Runs three senders in a fixed order: server responses, then missed spots, then the
        /// full-info status. A non-web exception in one of the first two stops the later ones for
        /// this tick.
        /// </summary>
        private void timerForStatusFeedbackMessage_Tick(object sender, EventArgs e)
        {
            AccessServerResponses("SendServerResponsesMessage", 0, 0, "");
            // AccessMissedSpots takes a string array for every action. The send action is given a
            // one-element array only to fill that parameter.
            string[] dummyString1 = new string[1] { "dummy" };
            AccessMissedSpots("SendMissedSpotsMessage", dummyString1);
            SendStatusMessageFullInfoMessage();
        }

        private void time_Changed(object sender, EventArgs e)
        {

            // The operating system time has changed, so the batches must be marked for resynchronisation.
            msgData.NeedsResync = false;
            rbnData.NeedsResync = false;
            secondaryServerData.NeedsResync = false;

        }

        private void FormAggregator_FormClosed(object sender, FormClosedEventArgs e)
        {
            // SystemEvents.TimeChanged is a static event that keeps a reference to its handler.
            // Removing the handler when the form closes stops it from firing into a closed form.
            Microsoft.Win32.SystemEvents.TimeChanged -= new EventHandler(time_Changed);
        }

        private void buttonDownloadPatt3ch_Click(object sender, EventArgs e)
        {

            using (WebClient webClient = new WebClient())
            {
                try
                {
                    // The handler is attached before the download starts, so Completed runs once
                    // the asynchronous download ends, whether it succeeds or fails.
                    webClient.DownloadFileCompleted += new AsyncCompletedEventHandler(Completed);
                    // The file goes to the reference-files folder typed in the text box,
                    // overwriting any Patt3Ch.lst already there. An invalid URI or path throws
                    // here and is ignored by the empty catch.
                    webClient.DownloadFileAsync(new Uri(uRLForPatt3ch), textBoxFolderForSkimmerReferenceFiles.Text + "\\" + "Patt3Ch.lst");
                }
                catch
                {
                    ;
                }
            }

        }

        private void Completed(object sender, AsyncCompletedEventArgs e)
        {
            // After a download, the ID is sent again only while a skimmer is connected.
            if (SkimmerConnected)
            {
                sendIDToRBN();
            }
        }

        private void buttonCheckForNewPatt3Ch_Click(object sender, EventArgs e)
        {
            checkForNewPatt3Ch();
        }

        /// <summary>
        /// Compares the MD5 of the local Patt3Ch.lst with serverPatt3ChFileHash and reports the
        /// result on two labels: the Patt3Ch tab label and the validation-levels label.
        /// </summary>
        private void checkForNewPatt3Ch()
        {
            try
            {
                labelPatt3chFile.Text = "";

                string fileNamePatt3Ch = textBoxFolderForSkimmerReferenceFiles.Text + "\\" + "Patt3Ch.lst";
                if (File.Exists( fileNamePatt3Ch))
                {

                    StringBuilder sb = new StringBuilder();

                    FileStream fileStreamp3 = new System.IO.FileStream(fileNamePatt3Ch, System.IO.FileMode.Open);
                    MD5 md5 = new MD5CryptoServiceProvider();

                    // ComputeHash reads the whole stream, so the file is closed right after
                    // hashing and before any label is changed.
                    byte[] retVal = md5.ComputeHash(fileStreamp3);
                    fileStreamp3.Close();

                    for (int i = 0; i < retVal.Length; i++)
                    {
                        // "x2" gives two lowercase hex digits per byte, so the 16-byte MD5 becomes
                        // a 32-character string.
                        sb.Append(retVal[i].ToString("x2"));
                    }

                    // String.Compare is case-sensitive, so a match also needs
                    // serverPatt3ChFileHash to be in lowercase hex. A null server hash sorts
                    // before any string and shows the "newer version" text.
                    if (String.Compare(Convert.ToString(sb), serverPatt3ChFileHash) == 0)
                    {
                        labelPatt3chFile.ForeColor = System.Drawing.Color.Green;
                        labelPatt3chFile.Text = "You have the same Patt3Ch.lst file that is currently available on the CYRETO Server.";
                        labelSecSkimsValidationLevels.ForeColor = System.Drawing.Color.Green;
                        labelSecSkimsValidationLevels.Text = "You have the same Patt3Ch.lst file that is currently available on the CYRETO Server.";
                    }
                    else
                    {
                        labelPatt3chFile.ForeColor = System.Drawing.Color.Red;
                        labelPatt3chFile.Text = "A Patt3Ch.lst file dated " + Patt3chDateTime.ToShortDateString() + " "
                            + Patt3chDateTime.ToShortTimeString() + " is available. Click the button to download the new version.";
                        labelSecSkimsValidationLevels.ForeColor = System.Drawing.Color.Red;
                        labelSecSkimsValidationLevels.Text = "A newer version of Patt3Ch.lst is available. See the Patt3Ch.lst tab.";
                    }
                }
                else
                {
                    labelPatt3chFile.ForeColor = System.Drawing.Color.Red;
                    labelPatt3chFile.Text = "Could not find a Patt3Ch.lst file in the folder specified above. Specify the correct folder in the text box above and \r\n" +
"then click the button to see if there is a newer version. ";
                    labelSecSkimsValidationLevels.ForeColor = System.Drawing.Color.Red;
                    labelSecSkimsValidationLevels.Text = "Could not find Patt3Ch.lst file in folder specified on Patt3Ch.lst tab.";
                }

            }
            catch
            {
                // Any exception, such as a bad folder path or a file another process holds open,
                // shows the same "could not find" text as a missing file.
                labelPatt3chFile.ForeColor = System.Drawing.Color.Red;
                labelPatt3chFile.Text = "Could not find a Patt3Ch.lst file in the folder specified above. Specify the correct folder in the text box above and \r\n" +
"then click the button to see if there is a newer version. ";
                labelSecSkimsValidationLevels.ForeColor = System.Drawing.Color.Red;
                labelSecSkimsValidationLevels.Text = "Could not find Patt3Ch.lst file in folder specified on Patt3Ch.lst tab.";
            }

        }

        private void timerUseAlternateRBNServerURL_Tick(object sender, EventArgs e)
        {
            // The timer turns itself off first, so the switch back to the primary URLs happens
            // once per time the timer is enabled.
            timerUseAlternateRBNServerURL.Enabled = false;
            rbnServerURL = String.Copy(rbnServerURLPrimary);
            rbnidServerURL = String.Copy(rbnidServerURLPrimary);
            usingAlternateRBNURL = false;
            try
            {
                // After the URLs are restored, a settings command goes to the skimmer. If the
                // skimmer writer is closed or null, the empty catch skips it and the log line is
                // still written.
                swSkimmerSender.WriteLine("SKIMMER/SETT");
                swSkimmerSender.Flush();
            }
            catch
            {
                ;
            }
            if (recordLogFile)
            {
                timeNow = DateTime.UtcNow;
                swForLogFile.WriteLine("Switched from server alternate URL to primary URL. " + timeNow.ToString("MM/dd/yyy HH:mm:ss.fff") + "," + timeNow.Ticks);
                numberLinesInLogFile++;
            }
        }

        /// <summary>
        /// Each tick asks for a send of the current batch. The seven-element array is empty and the
        /// send action never reads it.
        /// </summary>
        private void timerSecondaryServerBatchTimer_Tick(object sender, EventArgs e)
        {
            string[] msg = new string[7];
            AccessSecondaryServerDataDotS("SemdSecondaryServerDataToSecondaryServer", msg);
        }

        private void AccessSecondaryServerDataDotS(string action, string[] msg)
        {

            // Adds and sends share one lock, so a send runs its HTTP request while holding it. Add
            // calls from other threads wait until the POST finishes or times out.
            lock (secondaryServerDataDotS)
            {

                // The action strings are matched exactly and case-sensitively. Any other string
                // does nothing.
                if (String.Compare(action, "Add") == 0)
                {
                    // just appended the data
                    secondaryServerData.Spots.Add(msg.Clone());
                }


                if (String.Compare(action, "SemdSecondaryServerDataToSecondaryServer") == 0)
                {
                    timeNow = DateTime.UtcNow;
                    // An empty batch returns inside the lock, which the lock statement still
                    // releases, and nothing is logged or sent.
                    if (secondaryServerData.Spots.Count < 1) return;
                    Int32 numItems = secondaryServerData.Spots.Count;
                    secondaryServerData.Type = "s";
                    secondaryServerData.Call = skimCall;
                    using (MD5 md5Hash = MD5.Create())
                    {
                        // The hash covers batchCamelCallSecondaryServer, which is then cleared.
                        // Each batch is therefore hashed over only the text collected since the
                        // previous send.
                        hash = GetMd5Hash(md5Hash, batchCamelCallSecondaryServer).Substring(0, 8);
                    }
                    secondaryServerData.Hash = hash;
                    batchCamelCallSecondaryServer = "";
                    DateTime batchTime = DateTime.UtcNow;
                    TimeSpan timeSpan = batchTime.Subtract(startDateTime);
                    // Example: 125.4567 s since startDateTime with timeDiff 0.5 gives 124.957
                    // after rounding to three decimals.
                    double temp = Math.Round((timeSpan.TotalSeconds - timeDiff), 3);
                    secondaryServerData.ElapsedSeconds = temp;

                    Int32 numToSend = secondaryServerData.Spots.Count;

                    DataContractJsonSerializer js = new DataContractJsonSerializer(secondaryServerData.GetType());


                    MemoryStream ms = new MemoryStream();

                    js.WriteObject(ms, secondaryServerData);

                    string messageBodyData = Encoding.UTF8.GetString(ms.ToArray());
                    // The spots are removed as soon as the body is serialized. Spots added after
                    // this point, once the lock is released, start the next batch, while this
                    // batch travels only in messageBodyData.
                    secondaryServerData.Spots.RemoveRange(0, secondaryServerData.Spots.Count);


                    if (recordLogFile)
                    {
                        timeNow = DateTime.UtcNow;
                        swForLogFile.WriteLine("Attempting to send " + numItems.ToString() + " spot(s) to secondary server. " + timeNow.ToString("MM/dd/yyy HH:mm:ss.fff") + "," + timeNow.Ticks);
                        swForLogFile.Flush();
                        swForLogFile.Flush();
                        numberLinesInLogFile++;
                    }

                    try
                    {


                        // No Timeout is set here, so HttpWebRequest's default of 100 seconds
                        // applies while the lock is held.
                        HttpWebRequest req = (HttpWebRequest)WebRequest.Create(secondaryServerURL);
                        req.Method = "POST";
                        req.ContentType = "application/json";
                        req.ContentLength = messageBodyData.Length;

                        StreamWriter requestWriter = new StreamWriter(req.GetRequestStream(), Encoding.ASCII);
                        requestWriter.Write(messageBodyData);
                        requestWriter.Close();

                        WebResponse resp = req.GetResponse();

                        try
                        {
                            // Status description and code are read into locals that are never
                            // used. Success is taken to mean only that GetResponse did not throw.
                            string msgresp = ((HttpWebResponse)resp).StatusDescription;
                            HttpStatusCode msgrespStatusCode = ((HttpWebResponse)resp).StatusCode;
                        }
                        finally
                        {
                            resp.Close();
                        }


                        if (recordLogFile)
                        {
                            timeNow = DateTime.UtcNow;
                            swForLogFile.WriteLine("Attempt to send spot(s) to secondary server successful. " + timeNow.ToString("MM/dd/yyy HH:mm:ss.fff") + "," + timeNow.Ticks);
                            swForLogFile.Flush();
                            numberLinesInLogFile++;
                        }

                    }

                    catch (WebException webExcp)
                    {
                        if (recordLogFile)
                        {
                            timeNow = DateTime.UtcNow;
                            swForLogFile.WriteLine("Attempt to send spots to secondary server failed with webExcp. " +
                                timeNow.ToString("MM/dd/yyy HH:mm:ss.fff") + "," + timeNow.Ticks);
                            swForLogFile.Flush();
                            numberLinesInLogFile++;
                            try
                            {
                                swForLogFile.WriteLine(webExcp.Status + "\r\n" + webExcp.Message);
                                swForLogFile.Flush();
                                numberLinesInLogFile++;
                            }
                            catch
                            {
                                ;
                            }
                        }
                    }

                }
            }
        }

        private void buttonSkimmerReferenceFilesFolderBrowse_Click_1(object sender, EventArgs e)
        {
            DialogResult result = folderBrowserDialogFindSkimmerReferenceFilesFolder.ShowDialog();
            if (result == DialogResult.OK)
            {
                // The text box is changed only when the dialog returns OK. Cancelling keeps the
                // previous folder.
                textBoxFolderForSkimmerReferenceFiles.Text = folderBrowserDialogFindSkimmerReferenceFilesFolder.SelectedPath.ToString();
            }
        }

        private void timerUpdateSunriseSunsetTimes_Tick(object sender, EventArgs e)
        {

            double dTimeZone, dSunTimeDaylightOffset;
            // The time zone and daylight offsets are received but not used. The label shows UTC
            // times only.
            FindSunriseSunSet(skimGridForSunriseSunset, out sunRiseSunSetCalculationGood,
    out sunriseHours, out sunriseMins, out sunsetHours, out sunsetMins, out dTimeZone, out dSunTimeDaylightOffset);

            if (sunRiseSunSetCalculationGood)
            {
                // Minutes are padded to two digits and hours are not. Example: sunriseHours 6 with
                // sunriseMins 5 shows "6:05 UTC".
                this.labelIniCalculatedSunRiseSunSetTimes.Text = "For " + skimGridForSunriseSunset + " estimated sunrise is "
                        + sunriseHours.ToString() + ":" + sunriseMins.ToString("00") + " UTC, sunset " + sunsetHours.ToString() + ":"
                        + sunsetMins.ToString("00") + " UTC.";
            }
            else
            {
                this.labelIniCalculatedSunRiseSunSetTimes.Text = "Unable to estimate sunrise and sunset for " + skimGridForSunriseSunset + ".";
            }

        }

        /// <summary>
        /// Builds a fixed multi-line notice and shows it with showOnTopMessageBox. Because this
        /// runs in DoWork, the modal box blocks the worker thread rather than the form's thread.
        /// </summary>
        private void backgroundWorkerShowInstantUpdatePatt3ChFile_DoWork(object sender, DoWorkEventArgs e)
        {
            string showInstantUpdatePatt3Ch;

            showInstantUpdatePatt3Ch = "This version of Aggregator checks the CYRETO server for a new version of the Patt3Ch. If one is found Arrgegator will down load it and then stop and start SkimServ so it will use the new file.\r\n";
            showInstantUpdatePatt3Ch += "\r\nFor this to work:\r\n";
            showInstantUpdatePatt3Ch += "  1) The Primary Skimmer must be SkimSrv (not CW Skimmer or RTTYSkimServ).\r\n";
            showInstantUpdatePatt3Ch += "  2) The Primary Skimmer is using its default .ini file.\r\n";
            showInstantUpdatePatt3Ch += "  3) You must set the location of SkimSrv.exe in the top input box on Aggregator's \"ini Files\" tab.\r\n";
            showInstantUpdatePatt3Ch += "  4) You must set the location of Patt3Ch.lst in the input box on Aggregator's \"Patt3Ch.lst\" tab.";
            showOnTopMessageBox(showInstantUpdatePatt3Ch, "Aggregator For ELMEREX", MessageBoxButtons.OK);

        }

        /// <summary>
        /// Expects a string array in which index 0 is the skimmer executable's file name and index
        /// 3 is the full path to start again. Both steps run only when index 0 contains the skimmer
        /// server name.
        /// </summary>
        private void backgroundWorkerStopStartPrimarySkimmer_DoWork(object sender, DoWorkEventArgs e)
        {

            string[] pathName = (string[])e.Argument;
            try
            {
                if (pathName[0].Contains("SkimSrv"))
                {
                    // The process name is the file name without its last extension. Example:
                    // "SkimSrv.exe" gives "SkimSrv". A name with no dot makes Substring throw, and
                    // the outer catch skips the stop step.
                    Process[] serverSkimSrv = Process.GetProcessesByName(pathName[0].Substring(0, pathName[0].LastIndexOf(".")));
                    int skimmerWindow;
                    foreach (System.Diagnostics.Process skmr in serverSkimSrv)
                    {
                        // For each matching process, a quit message is posted to the window found
                        // by its title. After a two-second wait the process is killed, and the
                        // empty catch ignores processes that have already exited.
                        skimmerWindow = FindWindow(null, "Skimmer Server");
                        PostMessage(skimmerWindow, WM_Quit, 0, 0);
                        Thread.Sleep(2000);
                        try
                        {
                            skmr.Kill();
                        }
                        catch { ; }
                    }
                }
            }
            catch { ; }
            // The five-second pause is taken even when no process was found. Only then is the
            // executable at index 3 started.
            Thread.Sleep(5000);
            if (pathName[0].Contains("SkimSrv"))
                try
                {
                    Process runSkimm = new Process();
                    runSkimm.StartInfo.FileName = pathName[3];
                    runSkimm.Start();

                }
                catch { ; }


        }

        /// <summary>
        /// Shared by every form instance because it is static.
        /// </summary>
        public static int currentNumberClients = 0;

        /// <summary>
        /// These values are restored into rbnServerURL and rbnidServerURL when the
        /// alternate-URL timer fires.
        /// </summary>
        private static string rbnServerURLPrimary = "http://x.spotrelay.example:88/rx/6/s.php";
        private static string rbnidServerURLPrimary = "http://x.spotrelay.example:88/rx/6/id.php";

        /// <summary>
        /// Every Connection's read loop checks these two static flags before reading each line.
        /// Setting either one to false ends each session after its next line arrives, because
        /// ReadLine blocks until then.
        /// </summary>
        public static bool aggregatorisrunning = true;

        public static bool listeningForConnections = false;

        // When a user connects to the listening port we check to see if this has been set to true.
        // if it is true we send a msg asking the user to enter their call and then handle the response. If it is False
        // we just assume the user knows what he is doing and let him have the spot stuff
        public static bool askLocalUserForCall = false;


        /// <summary>
        /// Static lock objects, so each lock is shared across all threads and instances.
        /// secondaryServerDataDotS guards the secondary-server batch in
        /// AccessSecondaryServerDataDotS.
        /// </summary>
        private static readonly object rawSpotsAllLocker = new object();

        private static readonly object serverRespomsesLocker = new object();

        private static readonly object missedSpotsDataLocker = new object();

        private static readonly object secondaryServerDataDotS = new object();

        /// <summary>
        /// The spot history served to local clients, plus a scratch list that
        /// AccesslistSpotsForLocalUserHistory fills for one request at a time. Connection builds
        /// and copies the scratch list only while holding listSpotsForLocalUserHistoryLocker.
        /// </summary>
        public static List<string> listSpotsForLocalUserHistory = new List<string>();
        public static List<long> listTimeSpotsAddedToLocalUserHistory = new List<long>();
        public static List<string> listSpotsForLocalUserHistoryScratchCopy = new List<string>();

        private static readonly object listSpotsForLocalUserHistoryLocker = new object();

        /// <summary>
        /// One connected local client. Connect starts a background reader thread that greets the
        /// client, optionally asks for a call, raises eventAdding, and then answers spot-history
        /// commands until the client leaves or the static flags end the loop.
        /// </summary>
        public class Connection
        {
            /// <summary>
            /// Raised from the client's reader thread, not the form's thread, once the greeting and
            /// optional call prompt are done.
            /// </summary>
            public event ConnectionAddClient eventAdding;
            public event ConnectionRemoveClient eventRemoving;

            private int clientNumber;

            private Thread listenerThread;

            private TcpClient chatConnection;
            private NetworkStream chatStream;
            private StreamWriter chatWriter;
            private StreamReader chatReader;

            /// <summary>
            /// Never assigned in this class. The call typed at the prompt is only echoed back.
            /// </summary>
            public string callsign;

            public int Id
            {
                get { return this.clientNumber; }
            }

            private Thread ListenThread
            {
                get { return this.listenerThread; }
                set { this.listenerThread = value; }
            }

            private TcpClient ChatConnection
            {
                get { return this.chatConnection; }
                set { this.chatConnection = value; }
            }

            private NetworkStream ChatStream
            {
                get { return this.chatStream; }
                set { this.chatStream = value; }
            }

            private StreamWriter ChatWriter
            {
                get { return this.chatWriter; }
                set { this.chatWriter = value; }
            }

            private StreamReader ChatReader
            {
                get { return this.chatReader; }
                set { this.chatReader = value; }
            }

            /// <summary>
            /// Only stores the client and its number. The streams are created later by
            /// ListenForUserInput on the reader thread.
            /// </summary>
            public Connection(TcpClient chatClient, int clientId)
            {
                this.ChatConnection = chatClient;
                this.clientNumber = clientId;
            }

            /// <summary>
            /// The thread is a background thread, so an open session does not keep the process
            /// alive on exit.
            /// </summary>
            public void Connect()
            {
                this.ListenThread = new Thread(ListenForUserInput);
                this.ListenThread.IsBackground = true;
                this.ListenThread.Start();
            }

            /// <summary>
            /// Does nothing until ListenForUserInput has created the writer. Write failures, such
            /// as a dropped socket, are ignored, so callers never see an exception from sending.
            /// </summary>
            public void SendMessage(string chatMsg)
            {
                try
                {
                    if (this.ChatWriter != null)
                    {
                        this.ChatWriter.WriteLine(chatMsg);
                        this.ChatWriter.Flush();
                    }
                }
                catch { ; }
            }

            public void ListenForUserInput()
            {
                // Reader and writer share one NetworkStream. Closing either one closes the stream,
                // and closing the TcpClient after them ends the socket.
                this.ChatStream = this.ChatConnection.GetStream();
                this.ChatReader = new StreamReader(this.ChatStream);
                this.ChatWriter = new StreamWriter(this.ChatStream);

                try
                {
                    SendMessage(string.Format("Welcome to Aggregator. You are client #{0}.", this.Id));

                    if (FormAggregator.askLocalUserForCall)
                    {
                        SendMessage("\r\nPlease enter your callsign:");
                        // If the client disconnects before answering, ReadLine returns null and
                        // ToUpper throws. The outer catch then closes the connection, and
                        // eventAdding is never raised.
                        string tempCallsign = ChatReader.ReadLine();

                        SendMessage("\r\n" + tempCallsign.ToUpper() + " de SKIMMER  via  Aggregator  CwSkimmer >\r\n");
                    }

                    if (this.eventAdding != null)
                    {
                        this.eventAdding(this);
                    }

                    // Read in user's requests until connection dropped or user enters 'bye'
                    while ((this.ChatConnection.Connected) && (FormAggregator.aggregatorisrunning) &&
                        (FormAggregator.listeningForConnections)
                        )
                    {
                        string command = chatReader.ReadLine();
                        // A null line means the client closed its side, which ends the loop and
                        // leads to the normal removal below.
                        if (command == null) { break; }
                        // Lowercasing makes "BYE" and "SH/DX" match the same as their lowercase
                        // forms.
                        command = command.ToLower();
                        string str = "";
                        int n = 0;
                        string postfix = "";
                        bool numError = false;
                        // An empty line skips this check and the parse below. It reaches the
                        // history request with n = 0 and an empty postfix, so it asks for zero
                        // spots.
                        if (command.Length > 0)
                        {
                            string firstCharOfMsg = command.Substring(0, 1);
                            // "bye", or any line starting with Ctrl-D (0x04), closes the session
                            // and ends this thread.
                            if (new string[] { "bye", "\x04" }.Contains(command) || firstCharOfMsg == "\x04")
                            {
                                SendMessage("GOOD BYE.");
                                if (this.eventRemoving != null)
                                {
                                    this.eventRemoving(this);
                                }
                                this.ChatWriter.Close();
                                this.ChatReader.Close();
                                this.ChatConnection.Close();
                                return;
                            }
                        }
                        // Only the text after the fifth character decides the count, and the first
                        // five characters are not compared. Example: "sh/dx 20" gives str " 20"
                        // and n = 20, and int.TryParse accepts the leading space.
                        if (command.Length  >= 5)
                        {
                            if (new string[] { "sh/dx" }.Contains(command))
                            {
                                // Exactly "sh/dx" takes the default of 10, and "z" makes it a
                                // count of spots rather than minutes.
                                postfix = "z";
                                n = 10;
                            }
                            else
                            {
                                string preString = command.Substring(0, 5);
                                str = command.Substring(5, command.Length - 5);
                                postfix = command.Substring(command.Length - 1, 1);
                                if (new string[] { "m" }.Contains(postfix))
                                {
                                    // A trailing "m" is removed before parsing. Example: "sh/dx
                                    // 30m" gives " 30", so n = 30 minutes. "sh/dxm" leaves an
                                    // empty string, which fails to parse and shows the help text.
                                    str = str.Substring(0, str.Length - 1);
                                    numError = !int.TryParse(str.Substring(0, str.Length), out n);
                                }
                                else
                                {
                                    numError = !int.TryParse(str.Substring(0, str.Length), out n);
                                }
                            }
                        }
                        else if(command.Length > 0)
                        {
                            // Lines of one to four characters that are not a quit command are
                            // rejected and get the help text.
                            numError = true;
                        }

                        if(!numError)
                        {
                            string[] spots;
                            // The scratch list is static and shared by every connection, so it is
                            // made and copied under the history's lock, and sent from the copy.
                            lock (FormAggregator.listSpotsForLocalUserHistoryLocker)
                            {
                                if (new string[] { "m" }.Contains(postfix))
                                {
                                    FormAggregator.AccesslistSpotsForLocalUserHistory("MakeScratchCopyNumMins", "", n);
                                }
                                else
                                {
                                    FormAggregator.AccesslistSpotsForLocalUserHistory("MakeScratchCopyNumSpots", "", n);
                                }
                                // Copying to an array before the lock is released lets the sends
                                // below run without holding the shared lock. Other connections can
                                // then rebuild the scratch list at the same time.
                                spots = FormAggregator.listSpotsForLocalUserHistoryScratchCopy.ToArray();
                            }
                            for (int i = 0; i < spots.Length; i++)
                            {
                                SendMessage(spots[i]);
                            }
                        }
                        else
                        {
                            SendMessage("I don't recognize that command.");
                            SendMessage("Valid commands are:");
                            SendMessage("     sh/dx         shows the last 10 spots");
                            SendMessage("     sh/dx XX      shows the last XX spots");
                            SendMessage("     sh/dx XXm     shows spots from the last XX minutes");
                            SendMessage("     bye or Ctrl-D disconnect");
                        }


                        // The pause of 100 ms after each command limits how fast one client can
                        // make this thread send replies.
                        Thread.Sleep(100);

                    }

                    // Normal loop exit removes the client once and closes the streams. The
                    // exception path below closes only the TcpClient and does not raise
                    // eventRemoving.
                    if (this.eventRemoving != null)
                    {
                        this.eventRemoving(this);
                    }

                    this.ChatWriter.Close();
                    this.ChatReader.Close();
                    this.ChatConnection.Close();
                }
                catch { this.ChatConnection.Close(); }
            }
        }

        /// <summary>
        /// Plain settable flags with no serialization attributes.
        /// </summary>
        public class ServerRules
        {
            public bool onlyHFCQ { get; set; }
            public bool vhfPlus { get; set; }
            public bool vhfAll { get; set; }
            public bool vhfCQ { get; set; }
            public bool spotBeacons { get; set; }
            public bool excludeFreqs { get; set; }
        };

        /// <summary>
        /// Every member is mapped by its own field name, since none sets a Name. JSON members that
        /// are absent are left at their default values.
        /// </summary>
        [DataContract]
        internal class ServerData
        {
            [DataMemberAttribute]
            internal long serverEpoch; // DataContractJsonSerializer has trouble with uint64 so this must be int64
            [DataMemberAttribute]
            internal double masterFileEpoch;
            [DataMemberAttribute]
            internal string masterFileUrl;
            [DataMemberAttribute]
            internal string masterFileHash;
            [DataMemberAttribute]
            internal double patt3chFileEpoch;
            [DataMemberAttribute]
            internal string patt3chFileUrl;
            [DataMemberAttribute]
            internal string patt3chFileHash;
            [DataMemberAttribute]
            internal string beaconFileHash;
            [DataMemberAttribute]
            internal string beaconFileUrl;
            [DataMemberAttribute]
            internal string popupMsg;
            [DataMemberAttribute]
            internal int serverUploadInterval;
            [DataMemberAttribute]
            internal uint Limit3Min;
            [DataMemberAttribute]
            internal string nodeId;
            [DataMemberAttribute]
            internal int udpStatsdInterval;
            [DataMemberAttribute]
            internal string udpStatsdServer;
            [DataMemberAttribute]
            internal int udpStatsdPort;
            [DataMemberAttribute]
            internal int statusFeedbackHttpStatusInterval;
            [DataMemberAttribute]
            internal string statusFeedbackServer;
            [DataMemberAttribute]
            internal string statusFeedbackLocation;
            [DataMemberAttribute]
            internal int statusFeedbackAggSpotsMissingDB;
            [DataMemberAttribute]
            internal bool statusFeedbackFullInfo; 
            [DataMemberAttribute]

            internal string rBNServerURLAlternate; 
            [DataMemberAttribute]
            internal double useAlternateRBNServerURLDuration;

            [DataMemberAttribute]
            internal string secondaryServerURL;
            [DataMemberAttribute]
            internal int secondaryBatchInterval;
      
            [DataMemberAttribute]
            internal List<SpotSetting> spotSettings;
            [DataMemberAttribute]
            internal List<SpotSetting> spotSettings2;

            /// <summary>
            /// Field initializers do not run when DataContractJsonSerializer creates the object.
            /// These collections start empty only for objects made with new, and after
            /// deserialization they hold whatever the JSON gave, or null.
            /// </summary>
            [DataMemberAttribute]
            internal System.Collections.Specialized.StringCollection serverMessages = new System.Collections.Specialized.StringCollection();
            [DataMemberAttribute]
            internal List<List<object>> spotWindows = new List<List<object>>();
            [DataMemberAttribute]
            internal List<List<object>> secondarySpotWindows = new List<List<object>>();
            [DataMemberAttribute]
            internal System.Collections.Specialized.StringCollection skimmerSkew = new System.Collections.Specialized.StringCollection();
            
        };

        // SpotData includes historical spots after a nTP batch so we must use ARRAY
        [DataContract]
        [KnownType(typeof(string[]))]
        internal class SpotData
        {
            [DataMemberAttribute(Name = "t")]
            internal string Type; // spot type for server m=monitor,s=spotter,r=cyreto,u=unknown
            [DataMemberAttribute(Name = "e")]
            internal string Call; // skimcall
            [DataMemberAttribute(Name = "h")]
            internal string Hash;
            [DataMemberAttribute(Name = "tm")]
            internal double ElapsedSeconds;
            [DataMemberAttribute(Name = "nTP")]
            internal bool NeedsResync;// newTimeProcessed
            [DataMemberAttribute]
            internal string agg;// AggregatorName
            [DataMemberAttribute(Name = "s")]
            internal ArrayList Spots = new ArrayList();
        }
        // LogData
        [DataContract]
        [KnownType(typeof(string[]))]
        internal class LogData
        {
            [DataMemberAttribute(Name = "e")]
            internal string Call; // skimcall
            [DataMemberAttribute(Name = "h")]
            internal string Hash;
            [DataMemberAttribute]
            internal string msg; 
            [DataMemberAttribute(Name = "t")]
            internal string Type;
            [DataMemberAttribute(Name = "tm")]
            internal double ElapsedSeconds;
            [DataMemberAttribute(Name = "nTP")]
            internal bool NeedsResync;// newTimeProcessed
        }

        /// <summary>
        /// Has no DataContract attribute, so when it sits inside ServerData the serializer uses its
        /// public read and write properties by their names.
        /// </summary>
        public class SpotSetting
        {
            public int startFreq { get; set; }
            public int endFreq { get; set; }
            public bool cq { get; set; }
            public bool de { get; set; }
            public bool bcn { get; set; }
            public string modes { get; set; }
        }


    }
}
