/*
 * Manages the TCP link to the primary spot source. A timer drives repeated connect attempts, and a
 * BackgroundWorker performs the blocking connect. The worker's completion handler sends the call
 * and password, parses the sign-on lines into call, name, QTH, grid and version, checks them, and
 * builds the id record. A dedicated thread then reads each incoming line into the shared
 * rawSpotsAll queue through AccessrawSpotsAll. The same timer, switched to a 30 second interval,
 * probes the link with empty lines and restarts the connect path when a probe fails.
 * SkimmerConnected is the shared flag that ends the reader thread and chooses between probing and
 * reconnecting; CloseConnections clears it and unlocks the input fields.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Collections.Generic;
using Microsoft.Win32;

namespace Aggregator
{
	public partial class FormAggregator : System.Windows.Forms.Form
	{

        /// <summary>
        /// Resolves to Aggregator.ini in the executable's folder, whatever the working directory
        /// is.
        /// </summary>
        private string iniFile = Path.GetDirectoryName(Application.ExecutablePath) + @"\Aggregator.ini"; 
        private string iniFileToUse = "";
        public string version = "5.2";
        public string rbnServerURLBackup = "http://x.reversebeacon.net:80/rx/6/s.php";
        public string rbnidServerURLBackup = "http://x.reversebeacon.net:80/rx/6/id.php";

        /// <summary>
        /// Both server URLs start from the primary values, matching usingPrimaryRBNURL starting as
        /// true.
        /// </summary>
        public string rbnServerURL = String.Copy(rbnServerURLPrimary);
        public string rbnidServerURL = String.Copy(rbnidServerURLPrimary);
        public bool usingPrimaryRBNURL = true;
        public List<string> notchedFreqs = new List<string>();
        ArrayList notchedFreqsValues = new ArrayList();
        private string settstring = "Not read yet";
        private byte[] probemsg = new byte[1];
        private ArrayList excludedFrequencies = new ArrayList();
        private Hashtable beaconHashtable = new Hashtable();
        private Hashtable nCDXFBeaconHashtable = new Hashtable();
        private string batchCamelCall = "";
        private string batchCamelCallSecondaryServer = "";
        public string[] nCDXFBeaconCalls = new string[] { "4U1UN", "VE8AT", "W6WX", "KH6RS", "ZL6B", "VK6RBP", "JA2IGY", "RR9O", "VR2B", "4S7B", "ZS6DN", "5Z4B", "4X6TU", "OH2B", "CS3B", "LU4AA", "OA4B", "YV5B" };
        public string[] nCDXFBeaconFreq = new string[] { "14100", "18110", "21150", "24930", "28200" };
        /// <summary>
        /// The Unix epoch, as a DateTime base.
        /// </summary>
        public DateTime startDateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
        public string lastPopUpMsg = "";
        /// <summary>
        /// rbnData and secondaryServerData are stamped with the version string in the constructor.
        /// </summary>
        SpotData rbnData = new SpotData();
        SpotData secondaryServerData = new SpotData();
        /// <summary>
        /// Filled field by field from the parsed sign-on in the connect completion handler,
        /// alongside logInpostData.
        /// </summary>
        SkimmerData idMsgData = new SkimmerData();
        SortedSet<string> badcalls = new SortedSet<string>();
        int localUserPortNumber = 7550;
        /// <summary>
        /// Starts at form creation, so the five-minute failure popup cannot open sooner than five
        /// minutes after startup.
        /// </summary>
        DateTime timeLastSkimmerConnection = DateTime.Now;
        uint spotThreeMinuteThrottleLimit = 3000;
        LogData msgData = new LogData();
        public string loginFirstLineForINI = "Not received yet.";
        public string loginSecongLineForINI = "Not received yet.";
        public string loginThirdLineForINI = "Not received yet.";
        public string settResponseForINI = "Not received yet.";
        ArrayList rawSpotsAll = new ArrayList();
        ServerResponseData responseData = new ServerResponseData();
        MissedSpotsDataClass missedSpotsData = new MissedSpotsDataClass();
        StatusFeedbackFullInfoClass statusFeedbackFullInfo = new StatusFeedbackFullInfoClass();
        TcpClient[] tcpSecondarySkimmers = new TcpClient[9];
        TcpClient[] tcpTestSecondarySkimmers = new TcpClient[9];
        StreamWriter[] swSecondarySkimmerSenders = new StreamWriter[9];
        StreamReader[] srSecondarySkimmerReceivers = new StreamReader[9];
        bool[] secondarySkimmerConnected = new bool[9];
        bool[] wantToUseSecondarySkimmer = new bool[9];
        string[] secSkimmerFreqs = new string[9];
        /// <summary>
        /// These arrays all have nine elements. In spotSourceIsRCKSkimmer, element 0 is the one set
        /// for the primary link in the completion handler below.
        /// </summary>
        bool[] spotSourceIsRCKSkimmer = new bool[9];
        /// <summary>
        /// Read as DateTime ticks of 100 ns, 300000000 is 30 seconds.
        /// </summary>
        long timeBetweenCheckingSpotsGotToDBTicks = 300000000;
        /// <summary>
        /// Read the same way, 3000000000 ticks is 300 seconds, or five minutes.
        /// </summary>
        long timeToWaitBeforeDeclaringDBmissedSpotTicks = 3000000000;
        string spotIDforlastspotReceivedFromServer = "-1";
        List<string> listSpotsSentToServerNotBackFromDB = new List<string>();
        List<long> listTimeSpotsSentToServerNotBackFromDB = new List<long>();
        List<string> listElementsForSpotsSentToServerNotBackFromDB = new List<string>();
        List<string> listTelnerServerIPAddresses = new List<string>();
        private string uRLForPatt3ch = "";
        private string serverPatt3ChFileHash = "";
        private DateTime Patt3chDateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
        List<decimal> spotWindowsLowFreq = new List<decimal>();
        List<decimal> spotWindowsHighFreq = new List<decimal>();
        List<bool> spotWindowsCQ = new List<bool>();
        List<bool> spotWindowsDE = new List<bool>();
        List<bool> spotWindowsBCN = new List<bool>();
        List<string> spotWindowsModes = new List<string>();
        List<List<object>> spotWindows = new List<List<object>>();
        List<decimal> secondarySpotWindowsLowFreq = new List<decimal>();
        List<decimal> secondarySpotWindowsHighFreq = new List<decimal>();
        List<bool> secondarySpotWindowsCQ = new List<bool>();
        List<bool> secondarySpotWindowsDE = new List<bool>();
        List<bool> secondarySpotWindowsBCN = new List<bool>();
        List<string> secondarySpotWindowsModes = new List<string>();
        List<List<object>> secondarySpotWindows = new List<List<object>>();
        DateTime lastIDMessageSuccessTime = DateTime.Now;

        public FormAggregator()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // Clears the design-time text of the sunrise label and the per-slot dial frequency and
            // time labels, so they show nothing until filled in.
            labelIniCalculatedSunRiseSunSetTimes.Text = "";
            labelFT811DialFrequency.Text = "";
            labelFT812DialFrequency.Text = "";
            labelFT813DialFrequency.Text = "";
            labelFT814DialFrequency.Text = "";
            labelFT815DialFrequency.Text = "";
            labelFT816DialFrequency.Text = "";
            labelFT817DialFrequency.Text = "";
            labelFT818DialFrequency.Text = "";
            labelFT819DialFrequency.Text = "";
            labelFT820DialFrequency.Text = "";
            labelFT821DialFrequency.Text = "";

            labelFT811Time.Text = "";
            labelFT812Time.Text = "";
            labelFT813Time.Text = "";
            labelFT814Time.Text = "";
            labelFT815Time.Text = "";
            labelFT816Time.Text = "";
            labelFT817Time.Text = "";
            labelFT818Time.Text = "";
            labelFT819Time.Text = "";
            labelFT820Time.Text = "";
            labelFT821Time.Text = "";

            // Both names are relative, so they are looked up in the current working directory; a
            // default ini is written only when neither is found there.
            if (!File.Exists("SkimAgg.ini")&(!File.Exists("Aggregator.ini")))
            {
                writeIniFile();

            }

            // A background thread, so it does not keep the process alive once the form's
            // foreground threads have ended.
            thrSendSpotsToProcessSpots = new Thread(new ThreadStart(SendSpotsToProcessSpots));
            thrSendSpotsToProcessSpots.IsBackground = true;
            thrSendSpotsToProcessSpots.Start();

            SystemEvents.TimeChanged += new EventHandler(time_Changed);

            // Both outgoing spot records carry this build's version string.
            rbnData.agg = version;
            secondaryServerData.agg = version;

            if (instantUpdatePatt3ChforWRTC) {
                backgroundWorkerShowInstantUpdatePatt3ChFile.RunWorkerAsync();
            }

        }


		private void buttonSkimmerConnect_Click(object sender, System.EventArgs e)
		{
            SkimmerConnectButtonClicked();
		}

        private void SkimmerConnectButtonClicked()
        {
            // Stop followed by Start restarts the countdown, so the first StartSkimmerConnection
            // call comes from a tick 5 seconds later rather than at once.
            timerTrySkimConnection.Interval = 5000;
            timerTrySkimConnection.Stop();
            timerTrySkimConnection.Start(); //start by assuming this is connecting the first time.

            labelSkmUserMsg.Text = "Attempting to connect to primary Skimmer.";
            labelStatusSkmUserMsg.Text = labelSkmUserMsg.Text;
            // The connection inputs stay locked while a connection is live or pending;
            // CloseConnections unlocks them.
            textBoxCall.Enabled = false;
            textBoxIP.Enabled = false;
            textBoxPassword.Enabled = false;
            textBoxPort.Enabled = false;
            buttonSkimmerConnect.Enabled = false;
            buttonSkimmerDisconnect.Enabled = true;

            timerTrySkimConnection.Enabled = true;


        }

        private void StartSkimmerConnection()
        {
            // The timer stays off while the connect is in flight, so ticks do not start a second
            // attempt meanwhile. The completion handler turns it back on with either a 5 s retry
            // or a 30 s keep-alive interval.
            timerTrySkimConnection.Enabled = false;

            try
            {
                // Any exception from getIPAddress ends the attempt. The fields are unlocked and
                // the timer stays off, so no retry follows until Connect is clicked again.
                ipSkimmerAddr = getIPAddress(textBoxIP.Text);
            }
            catch
            {
                CloseConnections("IP Address not valid.");
                timerTrySkimConnection.Enabled = false;
                return;

            }


            // The previous attempt's TcpClient, failed or closed, is released first.
            tcpSkimmerServer?.Close();
            // A fresh client is made for each attempt, since a closed TcpClient cannot be
            // connected again.
            tcpSkimmerServer = new TcpClient();
            tcpSkimmerServer.ReceiveBufferSize = 64000;

            try
            {
                // RunWorkerAsync throws if the worker is still busy; that is swallowed, and the
                // attempt already running is left to finish.
                backgroundWorkerStartSkimmerConnection.RunWorkerAsync();
            }
            catch { }

        }


        private void backgroundWorkerStartSkimmerConnection_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Runs on a worker thread so the blocking Connect does not freeze the form. The
                // outcome reaches the completion handler only through skimmConnectionOK.
                tcpSkimmerServer.SendTimeout = 1000;
                // Port text that is not a number throws here and counts as a failed connect.
                tcpSkimmerServer.Connect(ipSkimmerAddr, Convert.ToInt32(textBoxPort.Text));

                skimmConnectionOK = true;
            }
            catch
            {
                skimmConnectionOK = false;
            }

        }

        private void backgroundWorkerStartSkimmerConnection_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            // Raised on the form's thread once DoWork ends, so it may update controls. The
            // ReadLine calls below wait on that thread until each sign-on line arrives.
            try 
            {
                // These are filled by whichever sign-on branch matches and stay empty if none
                // does.
                string skimGrid = "";
                string spotSourceNameFromSkimmer = "";
                string spotSourceGridLabelForForm = "";

                if (skimmConnectionOK)
                {
                    // Set before the sign-on is read, so if anything below throws, the catch at
                    // the end clears it again.
                    SkimmerConnected = true;
                    // Login is the callsign line followed by the password line, each flushed so
                    // the server has it before the reply is read.
                    swSkimmerSender = new StreamWriter(tcpSkimmerServer.GetStream());
                    swSkimmerSender.WriteLine(textBoxCall.Text);
                    swSkimmerSender.Flush();
                    swSkimmerSender.WriteLine(textBoxPassword.Text);
                    swSkimmerSender.Flush();

                    srSkimmerReceiver = new StreamReader(tcpSkimmerServer.GetStream());

                    // Login replies are logged with the same " 0" prefix that
                    // ReceiveSkimmerMessages puts on spot lines, followed by a UTC timestamp and
                    // its tick count, separated by commas.
                    string s = srSkimmerReceiver.ReadLine();
                    if (recordLogFile)
                    {
                        timeNow = DateTime.UtcNow;
                        swForLogFile.WriteLine(" 0" + s + ",," + timeNow.ToString("MM/dd/yyy HH:mm:ss.fff") + "," + timeNow.Ticks);
                        numberLinesInLogFile++;
                    }
                    // Each login line is also saved in the ini under "Skimmer Messages"; a failed
                    // write is ignored.
                    loginFirstLineForINI = s;
                    try { WritePrivateProfileString("Skimmer Messages", "First Line of Login", loginFirstLineForINI, iniFile); }
                    catch { }
                    if (!checkBoxSkimmerTrafficDisplayFreeze.Checked)
                    {
                        sendStringToSkimmerTrafficListBox(" 0" + s);
                    }
                    s = srSkimmerReceiver.ReadLine();
                    if (recordLogFile)
                    {
                        timeNow = DateTime.UtcNow;
                        swForLogFile.WriteLine(" 0" + s + ",," + timeNow.ToString("MM/dd/yyy HH:mm:ss.fff") + "," + timeNow.Ticks);
                        numberLinesInLogFile++;
                    }
                    loginSecongLineForINI = s;
                    try { WritePrivateProfileString("Skimmer Messages", "Second Line of Login", loginSecongLineForINI, iniFile); }
                    catch { }
                    if (!checkBoxSkimmerTrafficDisplayFreeze.Checked)
                    {
                        sendStringToSkimmerTrafficListBox(" 0" + s);
                    }
                    // Each branch below is a separate if on s. The Skimmer Server branch replaces
                    // s with the third line, so the later tests see that line instead. All
                    // branches are skipped when the combiner option is checked.
                    bool gotSkimName = false;
                    if (s.StartsWith("Skimmer Server") && !checkBoxUsingCombineSkimmers.Checked)
                    {
                        gotSkimName = true;

                        SkimSignIn = s;
                        string[] vSkimSignIn = s.Split(new Char[] { ' ' });
                        // For "Skimmer Server VERSION is operated by NAME, CALL", the call is the
                        // last word and the version the third. The name starts at idx+12 with
                        // length L-idx-callLen-14, where idx is the index of "operated by", so it
                        // ends at L-callLen-2, just before ", CALL".
                        skimCall = vSkimSignIn[vSkimSignIn.Length - 1];
                        SkimVersion = vSkimSignIn[2];
                        SkimName = SkimSignIn.Substring(SkimSignIn.IndexOf("operated by ") + 12, SkimSignIn.Length - (SkimSignIn.IndexOf("operated by") + skimCall.Length + 14));
                        s = srSkimmerReceiver.ReadLine();
                        if (recordLogFile)
                        {
                            timeNow = DateTime.UtcNow;
                            swForLogFile.WriteLine(" 0" + s + ",," + timeNow.ToString("MM/dd/yyy HH:mm:ss.fff") + "," + timeNow.Ticks);
                            numberLinesInLogFile++;
                        }
                        loginThirdLineForINI = s;
                        try { WritePrivateProfileString("Skimmer Messages", "Third Line of Login", loginThirdLineForINI, iniFile); }
                        catch { }
                        if (!checkBoxSkimmerTrafficDisplayFreeze.Checked)
                        {
                            sendStringToSkimmerTrafficListBox(" 0" + s);
                        }
                        // The QTH line ends in " (GRID)". The grid is its last word without the
                        // parentheses, and the QTH drops the first three characters and that
                        // ending. For "in Town (AB12cd)", length 16 and grid length 6 give
                        // Substring(3, 4) = "Town".
                        string[] qthLineWords = s.Split(new Char[] { ' ' });
                        skimGrid = qthLineWords[qthLineWords.Length - 1].Replace(")", "");
                        skimGrid = skimGrid.Replace("(", "");
                        SkimQTH = s.Substring(3, s.Length - (skimGrid.Length + 6));
                        spotSourceNameFromSkimmer = "Skimmer Server";
                        spotSourceGridLabelForForm = "primary Skimmer Operator Settings";
                    }
                    if (s.StartsWith("CW Skimmer") && !checkBoxUsingCombineSkimmers.Checked )
                    {
                        gotSkimName = true;

                        SkimSignIn = s;
                        string[] vSkimSignIn = s.Split(new Char[] { ' ' });
                        SkimVersion = vSkimSignIn[2];


                        skimGrid = vSkimSignIn[vSkimSignIn.Length - 1].Replace(")", "");
                        skimGrid = skimGrid.Replace("(", "");
                        // Expects "... operated by NAME, CALL in QTH (GRID)". afterOperatedBy
                        // drops everything up to and including "operated by ". withoutGrid drops
                        // the trailing " (GRID)", which is the grid length plus 3 characters. The
                        // QTH is the text after the first " in ".
                        string afterOperatedBy = SkimSignIn.Substring(SkimSignIn.IndexOf("operated by") + 12);
                        string withoutGrid = afterOperatedBy.Substring(0, afterOperatedBy.Length - (3 + skimGrid.Length));
                        SkimQTH = withoutGrid.Substring(withoutGrid.IndexOf(" in ") + 4);
                        // nameAndCall is "NAME, CALL". The call is its last space-separated token, and
                        // the name is what remains once ", " and the call are removed.
                        string nameAndCall = withoutGrid.Substring(0, withoutGrid.Length - (SkimQTH.Length + 4));
                        string[] nameAndCallWords = nameAndCall.Split(new Char[] { ' ' });
                        skimCall = nameAndCallWords[nameAndCallWords.Length - 1];
                        SkimName = nameAndCall.Substring(0, nameAndCall.Length - (skimCall.Length + 2));

                        spotSourceNameFromSkimmer = "CW Skimmer";
                        spotSourceGridLabelForForm = "primary Skimmer Operator Settings";

                    }
                    if (s.StartsWith("RCKskimmer Server") && !checkBoxUsingCombineSkimmers.Checked)
                    {
                        gotSkimName = true;

                        SkimSignIn = s;
                        string[] vSkimSignIn = s.Split(new Char[] { ' ' });
                        // Same layout as CW Skimmer: the version is the third word and the grid is
                        // the last word in parentheses.
                        SkimVersion = vSkimSignIn[2];


                        skimGrid = vSkimSignIn[vSkimSignIn.Length - 1].Replace(")", "");
                        skimGrid = skimGrid.Replace("(", "");
                        string afterOperatedBy = SkimSignIn.Substring(SkimSignIn.IndexOf("operated by") + 12);
                        string withoutGrid = afterOperatedBy.Substring(0, afterOperatedBy.Length - (3 + skimGrid.Length));
                        SkimQTH = withoutGrid.Substring(withoutGrid.IndexOf(" in ") + 4);
                        string nameAndCall = withoutGrid.Substring(0, withoutGrid.Length - (SkimQTH.Length + 4));
                        string[] nameAndCallWords = nameAndCall.Split(new Char[] { ' ' });
                        skimCall = nameAndCallWords[nameAndCallWords.Length - 1];
                        // The QTH is parsed above only so nameAndCall can be cut to length. For this
                        // source it is always reported as "Unknown".
                        SkimQTH = "Unknown";
                        SkimName = nameAndCall.Substring(0, nameAndCall.Length - (skimCall.Length + 2));

                        spotSourceNameFromSkimmer = "RCKskimmer";
                        // Tells the user where to correct the grid for this source; it is shown in
                        // the connected message below.
                        spotSourceGridLabelForForm = "RCKskimmer Program Setup, Digi Modul tab";
                    }
          
                    if (s.StartsWith("RTTY Skimmer Server") && !checkBoxUsingCombineSkimmers.Checked)
                    {
                        gotSkimName = true;


                        SkimSignIn = s;
                        string[] vSkimSignIn = s.Split(new Char[] { ' ' });
                        skimCall = vSkimSignIn[vSkimSignIn.Length - 1];
                        // Same parsing as Skimmer Server, except the version is the fourth word,
                        // since the product name has one more word.
                        SkimVersion = vSkimSignIn[3];
                        SkimName = SkimSignIn.Substring(SkimSignIn.IndexOf("operated by ") + 12, SkimSignIn.Length - (SkimSignIn.IndexOf("operated by") + skimCall.Length + 14));
                        s = srSkimmerReceiver.ReadLine();
                        if (recordLogFile)
                        {
                            timeNow = DateTime.UtcNow;
                            swForLogFile.WriteLine(" 0" + s + ",," + timeNow.ToString("MM/dd/yyy HH:mm:ss.fff") + "," + timeNow.Ticks);
                            numberLinesInLogFile++;
                        }
                        loginThirdLineForINI = s;
                        try { WritePrivateProfileString("Skimmer Messages", "Third Line of Login", loginThirdLineForINI, iniFile); }
                        catch { }
                        if (!checkBoxSkimmerTrafficDisplayFreeze.Checked)
                        {
                            sendStringToSkimmerTrafficListBox(" 0" + s);
                        }
                        string[] qthLineWords = s.Split(new Char[] { ' ' });
                        skimGrid = qthLineWords[qthLineWords.Length - 1].Replace(")", "");
                        skimGrid = skimGrid.Replace("(", "");
                        SkimQTH = s.Substring(3, s.Length - (skimGrid.Length + 6));
                        spotSourceNameFromSkimmer = "Rttyskimserv";
                        spotSourceGridLabelForForm = "primary Skimmer Operator Settings";
                    }
                    // The combiner takes every identity field from the Combine Skimmers tab. It
                    // then builds a sign-on string in the Skimmer Server layout, so the later
                    // steps handle it the same way.
                    if (checkBoxUsingCombineSkimmers.Checked) {
                        gotSkimName = true;

                        skimCall = textBoxCombineSkimmersCallsign.Text;
                        SkimVersion = textBoxCombineSkimmersSkimmerVersionNumber.Text;
                        SkimName = textBoxCombineSkimmersOpName.Text;
                        skimGrid = textBoxCombineSkimmersGridSquare.Text;
                        SkimQTH = textBoxCombineSkimmersQTH.Text;
                        SkimSignIn = "Skimmer Server v." + SkimVersion + " is operated by " + SkimName + ", " + skimCall;
                        spotSourceNameFromSkimmer = "Skimmer Combiner";
                        spotSourceGridLabelForForm = "Combine Skimmer tab Settings";
                    }

                    // When no sign-on branch matched and the combiner option is off, nothing below
                    // runs.
                    if (gotSkimName)
                    {
                            // Rejects a call shorter than 3 characters or a grid shorter than 4.
                            // The timer is stopped, the link is closed and a dialog shows both
                            // values, with "blank" for empty ones. Returning here also means no
                            // reader thread is started and no ID is sent.
                            if (skimCall.Length < 3 || skimGrid.Length < 4)
                            {
                                if (skimCall.Length == 0) {
                                    skimCall = "blank";
                                }
                                if (skimGrid.Length == 0) {
                                    skimGrid = "blank";
                                }
                                timerTrySkimConnection.Enabled = false;
                                CloseConnections("Primary Skimmer callsign or grid square is invalid.");
                                System.Windows.Forms.MessageBox.Show("The callsign is " + skimCall + ".\r\nThe grid square is " + skimGrid + ".\r\n\r\nFix the problem in the primary Skimmer's settings and then click Aggregator's Primary Skimmer Connect button", "Primary Skimmer Callsign Or Grid Square Is Invalid", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                                return;
                            }
                            else {
                                // A 4 or 5 character grid is accepted, but the message asks the
                                // user for a 6 character locator.
                                if (skimGrid.Length < 6) {
                                    labelSkmUserMsg.ForeColor = Color.Green;
                                    labelStatusSkmUserMsg.ForeColor = labelSkmUserMsg.ForeColor;
                                    labelSkmUserMsg.Text = "Connected to the " + spotSourceNameFromSkimmer + " operated by " + skimCall + " in " + skimGrid + ". \r\nPLEASE USE A 6 CHARACTER GRID LOCATOR.";
                                    labelStatusSkmUserMsg.Text = labelSkmUserMsg.Text;
                                }
                                else {
                                    labelSkmUserMsg.ForeColor = Color.Green;
                                    labelStatusSkmUserMsg.ForeColor = labelSkmUserMsg.ForeColor;
                                    labelSkmUserMsg.Text = "Connected to the " + spotSourceNameFromSkimmer + " operated by " + skimCall + " in " + skimGrid + ". \r\n(If incorrect check " + spotSourceGridLabelForForm + ".)";
                                    labelStatusSkmUserMsg.Text = labelSkmUserMsg.Text;
                                }
                                    // Calls longer than 9 characters are scanned from index 9 on,
                                    // and a digit there replaces the green message with a red
                                    // warning. For an 11-character call, only indices 9 and 10 are
                                    // checked.
                                    if (skimCall.Length > 9)
                                    {

                                        bool digitRecentlyAdded = false;
                                        for (int i = 9; i < skimCall.Length; i++)
                                        {
                                            if (char.IsDigit(skimCall, i))
                                                digitRecentlyAdded = true;
                                        }

                                        if (digitRecentlyAdded == true)
                                        {
                                            labelSkmUserMsg.ForeColor =Color.Red;
                                            labelStatusSkmUserMsg.ForeColor = labelSkmUserMsg.ForeColor;
                                            labelSkmUserMsg.Text = "The digits near the end of your long call may cause problems reading Skimmer's spots. \r\nPlease change the operator's call in primary Skimmer to eliminate these digits.";
                                            labelStatusSkmUserMsg.Text = labelSkmUserMsg.Text;
                                        }
                                    }
                                    if (spotSourceNameFromSkimmer.CompareTo("RCKskimmer") == 0)
                                    {
                                        // the code for this rules out the secondary skimmers to avoid this getting set to true on any of them! So don't try to reuse this code for the secondary skimmers.
                                        spotSourceIsRCKSkimmer[0] = true;

                                    }
                                    else
                                    {
                                        spotSourceIsRCKSkimmer[0] = false;
                                    }
                            }


                        // Cleans the fields before hashing and before building the id. Any
                        // character other than a letter, digit, "." or "," becomes a space, and
                        // the call also keeps "-" and "/". The hash below is therefore taken over
                        // the cleaned sign-in.
                        SkimSignIn = Regex.Replace(SkimSignIn, @"[^a-zA-Z0-9.,]", " ");
                        SkimQTH = Regex.Replace(SkimQTH, @"[^a-zA-Z0-9.,]", " ");
                        SkimName = Regex.Replace(SkimName, @"[^a-zA-Z0-9.,]", " ");
                        skimCall = Regex.Replace(skimCall, @"[^a-zA-Z0-9-/]", " ");
                        skimGrid = Regex.Replace(skimGrid, @"[^a-zA-Z0-9.,]", " ");

                        // The cleaned sign-in is wrapped in fixed text on both sides before it is
                        // hashed.
                        digest = "hello" + SkimSignIn + "world";
                        string hash;
                        // Create a new instance of the MD5CryptoServiceProvider object.
                        using (MD5 md5Hash = MD5.Create())
                        {
                            // Convert the input string to a byte array and compute the hash.
                            hash = GetMd5Hash(md5Hash, digest);
                        }
                        // Only the first 8 of the 32 lowercase hex characters are kept, and they
                        // are sent as the k value.
                        string hashFirst8Digits = hash.Substring(0, 8);

                        //1 if show, 0 not
                        short showIPAddress = 1;
                        if (checkBoxDontShowIPAddress.Checked)
                        {
                            showIPAddress = 0;
                        }
  

                        // A query-style string of name=value pairs in a fixed order: port, t=id,
                        // the two versions, call, grid, QTH, name, sign-in, the 1 or 0 IP flag,
                        // and the short hash.
                        logInpostData = "&p=" + textBoxPort.Text + "&t=id&av=" +  version +
                            "&sv=" + SkimVersion +
                            "&c=" + skimCall +
                            "&g=" + skimGrid +
                            "&q=" + SkimQTH +
                            "&n=" + SkimName +
                            "&i=" + SkimSignIn +
                             "&ship=" + showIPAddress +
                                "&k=" + hashFirst8Digits;
                        // idMsgData holds the same values as logInpostData, field by field, with
                        // TimeStamp set to "id".
                        idMsgData.SkimPort = textBoxPort.Text;
                        idMsgData.TimeStamp = "id";
                        idMsgData.aggVersion = version;
                        idMsgData.skimVersion = SkimVersion;
                        idMsgData.skimCall = skimCall;
                        idMsgData.skimGrid = skimGrid;
                        idMsgData.skimQth = SkimQTH;
                        idMsgData.skimName = SkimName;
                        idMsgData.skimSignIn = SkimSignIn;
                        idMsgData.shortHash = hashFirst8Digits;

                        // The reader thread starts before the first ID is sent, so incoming lines
                        // are queued from this point on. Unlike the constructor's thread it is not
                        // marked IsBackground; it ends when SkimmerConnected is cleared or the
                        // reader is replaced.
                        thrSkimmerMessaging = new Thread(new ThreadStart(ReceiveSkimmerMessages));
                        thrSkimmerMessaging.Start();
                        sendIDToRBN();
                        
                        // From here on, each tick is a keep-alive probe every 30 seconds instead
                        // of a connect attempt.
                        timerTrySkimConnection.Interval = 30000;  
                        timerTrySkimConnection.Enabled = true;
                        timeLastSkimmerConnection = DateTime.Now;
                        // The grid is kept for later recalculation, and
                        // timerUpdateSunriseSunsetTimes is enabled next.
                        skimGridForSunriseSunset = skimGrid;

                        double sunTransitDegrees, gridLongitude;
                        timerUpdateSunriseSunsetTimes.Enabled = true;
                        // The grid's latitude and longitude are not read afterward.
                        FindSunriseSunSet(skimGrid, out sunRiseSunSetCalculationGood, out sunriseHours, out sunriseMins, out sunsetHours, out sunsetMins, out sunTransitDegrees, out gridLongitude);
                        if (sunRiseSunSetCalculationGood == true)
                        {
                            // Minutes are padded to two digits, so 6 hours and 5 minutes show as
                            // 6:05 UTC.
                            labelIniCalculatedSunRiseSunSetTimes.Text = "For " + skimGrid + " estimated sunrise is " + sunriseHours + ":" + sunriseMins.ToString("00") + " UTC, sunset " + sunsetHours + ":" + sunsetMins.ToString("00") + " UTC." ;
                        }
                        else
                        {
                            labelIniCalculatedSunRiseSunSetTimes.Text = "Unable to estimate sunrise and sunset for " + skimGrid + ".";
                        }




                    }//end if got SkimName


                } //end skimmConnectionOK
                else //If Not skimmConnectionOK
                {
                    // After a failed connect, the timer retries every 5 seconds.
                    SkimmerConnected = false;
                    timerTrySkimConnection.Interval = 5000;  
                    timerTrySkimConnection.Enabled = true;
                    labelSkmUserMsg.ForeColor = Color.Red;
                    labelStatusSkmUserMsg.ForeColor = labelSkmUserMsg.ForeColor;
                    labelSkmUserMsg.Text = "Could not connect to primary Skimmer or Skimmer Server, attempting to reconnect.";
                    labelStatusSkmUserMsg.Text = labelSkmUserMsg.Text;

                    // timeLastSkimmerConnection is refreshed on each connect and each successful
                    // probe. So the popup opens only after 5 minutes without a working link, and
                    // the flag blocks another popup until it is cleared.
                    TimeSpan sinceLastSkimmerConnection = DateTime.Now - timeLastSkimmerConnection;
                    if (sKimmerConnectFailureWindowOpen == false & sinceLastSkimmerConnection.TotalMinutes >= 5)
                    {
                        sKimmerConnectFailureWindowOpen = true;
                        backgroundWorkerShowCantContactSkimmerWindow.RunWorkerAsync();

                    }


                } //end If Not skimmConnectionOK
            } //end try
            catch
            {
                // A sign-on that breaks off or cannot be parsed is retried, as a failed connect is.
                SkimmerConnected = false;
                timerTrySkimConnection.Interval = 5000;
                timerTrySkimConnection.Enabled = true;
            }
        }


        


        private void ReceiveSkimmerMessages()
        {
            // This thread reads its own connection only; a reconnect's new reader ends it.
            StreamReader reader = srSkimmerReceiver;
            while (SkimmerConnected && reader == srSkimmerReceiver)
            {


                // After any read error, including the null case thrown below, the loop sleeps a
                // second and then tests its condition again. The 1 ms sleep at the end yields
                // between reads.
                try
                {
                    //wait here for incoming messages - required by protocol.
                    string line = reader.ReadLine();
                    // A closed link reads as null; it is left to the keep-alive timer to notice.
                    if (line == null) throw new IOException("Skimmer closed the connection.");
                    if (logSpotProcessing) { swForLogFile.WriteLine(line + " Received."); swForLogFile.Flush(); }

                    // Each line is queued in rawSpotsAll through AccessrawSpotsAll, with the same
                    // " 0" prefix used for the logged login lines.
                    AccessrawSpotsAll("Add", " 0" + line);

                }
                catch
                {

                    //maybe no data was recevied just sleep a little while and try again
                    System.Threading.Thread.Sleep(1000);

                }
                System.Threading.Thread.Sleep(1);
            } //end while

        }



        private void CloseConnections(string Reason)
        {


            // Resets the UI to the disconnected state and clears SkimmerConnected, which lets the
            // reader thread leave its loop. It does not touch timerTrySkimConnection; the callers
            // that should stop retrying disable it themselves first.
            labelSkmUserMsg.ForeColor = Color.Black;
            labelStatusSkmUserMsg.ForeColor = labelSkmUserMsg.ForeColor;
            labelSkmUserMsg.Text = Reason;
            labelStatusSkmUserMsg.Text = labelSkmUserMsg.Text;
            textBoxCall.Enabled = true;
            textBoxIP.Enabled = true;
            textBoxPassword.Enabled = true;
            textBoxPort.Enabled = true;
            buttonSkimmerConnect.Enabled = true;
            SkimmerConnected = false;
            

            try
            {
                swSkimmerSender.Close();
                srSkimmerReceiver.Close();
                tcpSkimmerServer.Close();
            }
            catch { }

        }
        

        static string GetMd5Hash(MD5 md5Hash, string input)
        {

            // Convert the input string to a byte array and compute the hash.
            byte[] data = md5Hash.ComputeHash(Encoding.UTF8.GetBytes(input));

            // Create a new Stringbuilder to collect the bytes
            // and create a string.
            StringBuilder sBuilder = new StringBuilder();

            // Loop through each byte of the hashed data 
            // and format each one as a hexadecimal string.
            for (int i = 0; i < data.Length; i++)
            {
                // "x2" writes each byte as two lowercase hex digits, so 10 becomes "0a" and a
                // 16-byte MD5 digest gives 32 characters.
                sBuilder.Append(data[i].ToString("x2"));
            }

            // Return the hexadecimal string.
            return sBuilder.ToString();
        }




        private void buttonSkimmerDisconnect_Click(object sender, System.EventArgs e)
		{

            // The timer is stopped first so that no tick reconnects after the close.
            timerTrySkimConnection.Enabled = false;
            CloseConnections("Primary Skimmer connection closed.");

		}


        private void timerTrySkimConnection_Tick(object sender, System.EventArgs e)
        {


            // One timer serves both roles. While connected, each tick writes an empty line to test
            // the link; otherwise it starts a connect attempt.
            if (SkimmerConnected)
            {
                //send a linebreak to test that the connection is still up.
                try
                {
                    swSkimmerSender.WriteLine("");
                    swSkimmerSender.Flush();
                    // A successful probe counts as contact for the five-minute popup check.
                    timeLastSkimmerConnection = DateTime.Now;
                }
                catch
                {
                    // On a failed write, each piece is closed in its own try, so one failing close
                    // does not skip the others. It then reconnects at once instead of waiting for
                    // the next tick.
                    SkimmerConnected = false;
                    try { swSkimmerSender.Close(); }
                    catch { }
                    try { srSkimmerReceiver.Close(); }
                    catch { }
                    try { tcpSkimmerServer.Close(); }
                    catch { }
                    labelSkmUserMsg.ForeColor = Color.Red;
                    labelStatusSkmUserMsg.ForeColor = labelSkmUserMsg.ForeColor;
                    labelSkmUserMsg.Text = "Lost connection to primary Skimmer or Skimmer Server, attempting to reconnect.";
                    labelStatusSkmUserMsg.Text = labelSkmUserMsg.Text;
                    StartSkimmerConnection();

                }
            }
            else
            {
                StartSkimmerConnection();
            }

        }
        
        private void timerRBNKeepAlive_Tick(object sender, System.EventArgs e)
        {
            //Send the ID at a regular keepalive interval                

                if (SkimmerConnected) {
                    // The ID is repeated only while connected; the first one is sent right after a
                    // successful sign-on.
                    sendIDToRBN();
                }

        
        
        }


    }
}
