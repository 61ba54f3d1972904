/*
 * Runs several background jobs of the aggregator form: pop-up and connection-failure message
 * boxes, an NTP time query, switching back to the primary RBN URLs, and posting skimmer data as
 * JSON to a secondary server, with each result logged when the post completes. It also keeps the
 * notched-frequency list in step across three places: the text file, the editable text box and the
 * parsed low/high decimal pairs in notchedFreqsValues. The load and apply handlers move entries
 * between them. For local users it accepts TCP connections into a locked client list, broadcasts
 * messages to them, and keeps a 150-spot history with timestamps from which scratch copies are
 * cut. The FT8 part listens on a UDP port for WSJT-X status and decode packets, turns CQ and
 * R-report decodes into cluster-style spot lines and drops calls already spotted within about ten
 * minutes. Results reach the UI thread through ReportProgress, which sends them to the raw spot
 * list or the FT8 list box.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Net.Security;
using System.Text;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Text.RegularExpressions;
using System.Windows.Forms;


namespace Aggregator {
	public partial class FormAggregator : Form {
		/// <summary>
		/// Shows a server pop-up message only when it is non-empty and differs from lastPopUpMsg.
		/// After the user closes the box, the text is stored in lastPopUpMsg and in the INI file.
		/// Carriage returns and line feeds are swapped for marker strings so a multi-line message
		/// fits on one INI value line. A null argument throws inside the try and is ignored.
		/// </summary>
		private void backgroundWorkerPopUpMsg_DoWork(object sender, DoWorkEventArgs e) {
			try {
				string msg = (string)e.Argument;
				if ((msg.Length != 0) & (!msg.Equals(lastPopUpMsg))) {
					showOnTopMessageBox(msg, "Important Message from the RBN Server", MessageBoxButtons.OK);
					lastPopUpMsg = msg;
					WritePrivateProfileString("Popup Message", "Last Message", lastPopUpMsg.Replace("\r", "~~987~~").Replace("\n", "~~789~~"), iniFile);
				}
			} catch {
			}
		}
		/// <summary>
		/// Runs only after the user dismisses the can't-contact box. Until then
		/// rBNConnectFailureWindowOpen, the failure counter and lastIDMessageSuccessTime keep the
		/// values they had while the box was open; here they are cleared, zeroed and set to now.
		/// </summary>
		private void backgroundWorkerShowCantContacRBNWindow_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
			rBNConnectFailureWindowOpen = false;
			numUnsucssConnectsToRBNForContactRBNWindow = 0;
			lastIDMessageSuccessTime = DateTime.Now;
		}
		private void backgroundWorkerShowCantContacRBNWindow_DoWork(object sender, DoWorkEventArgs e) {
			// The reported time is UTC now minus five minutes, given as the moment the outage
			// began. The box blocks this worker thread until the user closes it.
			showOnTopMessageBox("Aggregator was unable to connect with the RBN Server for a \r\nperiod longer than 5 minutes at " + DateTime.UtcNow.AddMinutes(-5).ToString("u"), "Problem connecting with the RBN server", MessageBoxButtons.OK);
		}

		/// <summary>
		/// Sends one NTP request over UDP to time.nist.gov and returns the server's transmit time
		/// as whole seconds since 1970, storing the seconds with their fraction in
		/// completeNTPEpochTime. Any failure returns 0: DNS, a 3-second send or receive timeout, or
		/// a reply not in server mode. Callers must treat 0 as no answer.
		/// </summary>
		private long getNTPEpoch() {
			long rE = 0;
			Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
			try {

				// connect to 'time.nist.gov'
				byte[] buf = new byte[48];
				// The request is 48 bytes with only the first byte set; its low three bits, 3,
				// mark a client request, which the server answers with mode 4.
				buf[0] = 0x1B;//27
				// Only the first address DNS returns is tried.
				IPAddress[] ipAddr = Dns.GetHostEntry("time.nist.gov").AddressList;
				IPEndPoint ep = new IPEndPoint(ipAddr[0], 123);

				s.ReceiveTimeout = 3000;
				s.SendTimeout = 3000;

				s.Connect(ep);
				s.Send(buf);
				s.Receive(buf);
				s.Close();

				//The ntp server will return a 48 byte array.  
				//The low 3 bits of the first byte hold the mode.
				//http://en.wikipedia.org/wiki/Network_Time_Protocol

				byte mask = 0x07;
				byte offset = 0x04; //Server mode.

				// Bytes 40 to 47 of the reply hold the transmit timestamp: a 32-bit big-endian
				// seconds count followed by a 32-bit fraction.
				if (buf.Length >= 48 && (buf[0] & mask) == offset) {
					//Integer Part (big endian)
					ulong intPart = ((ulong)buf[40] << 24) | (ulong)buf[41] << 16 | (ulong)buf[42] << 8 | (ulong)buf[43];

					//Fraction Part (big endian)
					ulong fractPart = ((ulong)buf[44] << 24) | (ulong)buf[45] << 16 | (ulong)buf[46] << 8 | (ulong)buf[47];

					// The fraction is divided by 2^32, so a fractPart of 0x80000000 adds 0.5 s.
					double seconds = (double)intPart + ((double)fractPart / (double)0x100000000);

					// 2208988800 is the number of seconds from the NTP epoch in 1900 to the Unix
					// epoch in 1970, so both results count from 1970. rE keeps whole seconds only,
					// because it uses intPart alone.
					completeNTPEpochTime = seconds - 2208988800;
					rE = (long)intPart - 2208988800;

				}

			} catch {
			}


			// Closing here covers the path where an exception skipped the Close inside the try.
			if (s != null) {
				s.Close();
			}

			return rE;

		}
		/// <summary>
		/// On each tick, if the backup URLs are in use, copies the primary spot and ID URLs back
		/// and clears the switch-to-backup failure counter so the threshold is counted afresh. It
		/// also logs the switch with a UTC timestamp and its tick count.
		/// </summary>
		private void timerTryRevertingToPRimaryRBNURL_Tick(object sender, EventArgs e) {
			if (!usingPrimaryRBNURL) {
				rbnServerURL = String.Copy(rbnServerURLPrimary);
				rbnidServerURL = String.Copy(rbnidServerURLPrimary);
				usingPrimaryRBNURL = true;
				numUnsucssConnectsToRBNForSwitchToBackUp = 0;
				if (recordLogFile) {
					timeNow = DateTime.UtcNow;
					swForLogFile.WriteLine("Switched to RBN Server Primary URL," + timeNow.ToString("MM/dd/yyy HH:mm:ss.fff") + "," + timeNow.Ticks);
					numberLinesInLogFile++;
				}
			}
		}

		/// <summary>
		/// Serializes the SkimmerData argument to JSON and POSTs it to secondaryidServerURL. The
		/// response body becomes the worker result, or the string "failed" when any step of the
		/// request throws.
		/// </summary>
		private void backgroundWorkerConnectToSecondaryServer_DoWork(object sender, DoWorkEventArgs e) {
			SkimmerData skimData = (SkimmerData)e.Argument;
			DataContractJsonSerializer js = new DataContractJsonSerializer(skimData.GetType());
			MemoryStream msScratch = new MemoryStream();
			js.WriteObject(msScratch, skimData);
			string json = Encoding.UTF8.GetString(msScratch.ToArray());
			// The serializer writes an empty msDB list as "msDB":[], which is exactly 10
			// characters. The removal therefore drops the field only when the list is empty and a
			// comma follows it.
			int n = json.IndexOf("\"msDB\":[],");
			if (n > -1) {
				json = json.Remove(n, 10);
			}
			byte[] byteArray = Encoding.UTF8.GetBytes(json);
			try {
				WebRequest request = WebRequest.Create(secondaryidServerURL);
				request.Method = "POST";
				request.ContentType = "application/json";
				request.ContentLength = byteArray.Length;

				using (Stream stream = request.GetRequestStream()) {
					stream.Write(byteArray, 0, byteArray.Length);
				}
				using (WebResponse response = request.GetResponse()) {
					using (Stream stream = response.GetResponseStream()) {
						using (StreamReader sr = new StreamReader(stream)) {
							string result = sr.ReadToEnd();
							e.Result = result;
						}
					}
				}

			} catch {
				// Even though the spot(s) may have made it to the RBN the RBN returned an error so we declare the post having failed.
				e.Result = "failed";
			}
		}

		/// <summary>
		/// Only logs the outcome and flushes each line so the entry reaches the file at once. A
		/// response body that is literally "failed" is logged as a failure too.
		/// </summary>
		private void backgroundWorkerConnectToSecondaryServer_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
			string result = (string)e.Result;
			if (result.Equals("failed")) {
				// Processing posting results had an error
				if (recordLogFile) {
					timeNow = DateTime.UtcNow;
					swForLogFile.WriteLine("Attempt to send ID Message to Secondary Server failed. " + timeNow.ToString("MM/dd/yyy HH:mm:ss.fff") + "," + timeNow.Ticks);
					numberLinesInLogFile++;
					swForLogFile.Flush();
				}
			} else {
				if (recordLogFile) {
					timeNow = DateTime.UtcNow;
					swForLogFile.WriteLine("Attempt to send ID Message to Secondary Server successful. " + timeNow.ToString("MM/dd/yyy HH:mm:ss.fff") + "," + timeNow.Ticks);
					numberLinesInLogFile++;
					swForLogFile.Flush();
				}
			}
		}

		//NOTCHED
		private void loadNotchedFreqsList() {
			// Open notched Freqs file
			labelNotchedFreqsError.Text = " ";
			// Reads NotchedFreqs.txt from the working directory into notchedFreqs, one trimmed
			// entry per line, then mirrors the entries into the text box.
			try {
				using (StreamReader reader = new StreamReader("NotchedFreqs.txt")) {
					// Clear runs only after the file has opened, so a missing file leaves the
					// previous entries in notchedFreqs.
					notchedFreqs.Clear();
					string line;
					while ((line = reader.ReadLine()) != null) {
						notchedFreqs.Add(line.Trim());
					}
				}
				textBoxNotchedFreq.Text = "";
				foreach (string s in notchedFreqs) {
					textBoxNotchedFreq.AppendText(s + "\r\n");
				}
				// Filling the text box fires TextChanged, which enables the Apply button, so the
				// button is disabled again afterwards to show that nothing is pending.
				buttonApplyNotchedFreqList.Enabled = false;
			} catch {
				// With the filter on, a failed read shows an error and skips reparsing. With it
				// off, the error is silent and notchedFreqsValues is rebuilt from whatever
				// notchedFreqs still holds.
				if (checkBoxNotNotchedFreqs.Checked) {
					labelNotchedFreqsError.Text = "Could not find NotchedFreqs.txt file.";
					return;
				}
			}
			loadNotchFreqsValues();
		}

		/// <summary>
		/// Rebuilds notchedFreqsValues as a flat list of low/high pairs, two entries per usable
		/// line. Hyphens become spaces, so "7074" yields 7074, 7074 and "14070-14075" yields 14070,
		/// 14075. A comma is read as the decimal point, so "3,5" becomes 3.5. Blank lines add
		/// nothing, lines with more than two words use the first two, and parse errors are
		/// swallowed.
		/// </summary>
		private void loadNotchFreqsValues() {
			notchedFreqsValues.RemoveRange(0, notchedFreqsValues.Count);
			foreach (string s in notchedFreqs) {
				string t = s.Replace('-', ' ');
				char[] delimiterChars = { ' ' };
				string[] words = t.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);
				if (words.Length == 1) {
					try {
						CultureInfo culture = CultureInfo.InvariantCulture;
						notchedFreqsValues.Add(decimal.Parse(words[0].Replace(",", "."), culture));  // Low end of range
						notchedFreqsValues.Add(decimal.Parse(words[0].Replace(",", "."), culture));  // High end of range
					} catch {
					}
				}
				if (words.Length >= 2) {
					try {
						notchedFreqsValues.Add(decimal.Parse(words[0].Replace(",", "."), CultureInfo.InvariantCulture));  // Low end of range
						notchedFreqsValues.Add(decimal.Parse(words[1].Replace(",", "."), CultureInfo.InvariantCulture));  // High end of range
					} catch {
					}
				}
			}
		}
		/// <summary>
		/// Takes the text box as the new list and saves it over NotchedFreqs.txt in ASCII,
		/// replacing rather than appending. It then reparses the values so the filter uses the
		/// edits at once. The file gets the untrimmed text, while notchedFreqs gets trimmed lines.
		/// </summary>
		private void buttonApplyNotchedFreqList_Click(object sender, EventArgs e) {
			string[] t = textBoxNotchedFreq.Lines;
			notchedFreqs.Clear();
			for (int n = 0; n < t.Length; n++) {
				notchedFreqs.Add(t[n].Trim());
			}
			var stream = new StreamWriter("NotchedFreqs.txt", false, System.Text.Encoding.ASCII);
			stream.Write(textBoxNotchedFreq.Text);
			stream.Close();
			stream.Dispose();
			buttonApplyNotchedFreqList.Enabled = false;
			labelNotchedFreqsError.Text = "";
			loadNotchFreqsValues();
		}

		/// <summary>
		/// Opens the file in Notepad; edits made there reach the program only when the list is
		/// loaded again.
		/// </summary>
		private void buttonEditNotchedFreq_Click(object sender, EventArgs e) {
			System.Diagnostics.Process p = new System.Diagnostics.Process();
			p.StartInfo.FileName = "notepad.exe";
			p.StartInfo.Arguments = "NotchedFreqs.txt";
			p.Start();
		}

		/// <summary>
		/// An empty list after loading is reported as a missing file. This also covers a file that
		/// exists but has no lines at all.
		/// </summary>
		private void buttonLoadNotchedFreq_Click(object sender, EventArgs e) {
			loadNotchedFreqsList();
			if (notchedFreqs.Count == 0) {
				labelNotchedFreqsError.Text = "Could not find NotchedFreqs.txt file.";
			}
		}

		/// <summary>
		/// Only the status text changes here. The checkbox's Checked value also decides whether
		/// loadNotchedFreqsList reports a failed read.
		/// </summary>
		private void checkBoxNotNotchedFreqs_CheckedChanged(object sender, EventArgs e) {
			if (checkBoxNotNotchedFreqs.Checked) {
				labelStatusNotchedFreqs.Text = "Not sending spots if frequency is in NotchedFreqs.txt file.";
			} else {
				labelStatusNotchedFreqs.Text = "Not using NotchedFreqs.txt filter.";

			}
		}

		/// <summary>
		/// Any edit, including one made by code, marks the list as pending until Apply or a reload
		/// disables the button again.
		/// </summary>
		private void textBoxNotchedFreq_TextChanged(object sender, EventArgs e) {
			buttonApplyNotchedFreqList.Enabled = true;
		}

		#region Provide Aggregate Data to Local Users 

		// The socket for listening (multiple client support)
		private int ServerPort { get { return serverPort; } set { serverPort = value; } }
		private Thread ListenThread { get { return listenerThread; } set { listenerThread = value; } }
		private System.Net.Sockets.TcpListener ListenSocket { get { return socketListener; } set { socketListener = value; } }
		private ArrayList Clients { get { return chatClients; } set { chatClients = value; } }
		// Listens for new connections (runs in worker thread)
		private void ListenForNewUser() {
			// Listens on every local IPv4 interface at localUserPortNumber.
			IPAddress listenAddress = IPAddress.Any;
			try {
				ListenSocket = new TcpListener(listenAddress, localUserPortNumber);
				ListenSocket.Start();
				// AcceptTcpClient blocks until a client arrives, so the running and listening
				// flags are checked only between connections. A Stop on ListenSocket makes the
				// blocked accept throw, which ends the loop through the catch. The connection
				// number Clients.Count + 1 is read without taking the Clients lock.
				while (aggregatorisrunning & listeningForConnections) {
					//	Add the user
					Connection newConnection = new Connection(ListenSocket.AcceptTcpClient(), (Clients.Count) + 1);
					// Setup the event for adding/removing the user
					newConnection.eventAdding += new ConnectionAddClient(AddClient);
					// The connection raises these events itself, so it decides when it joins or
					// leaves the client list.
					newConnection.eventRemoving += new ConnectionRemoveClient(RemoveClient);
					// Start the communication with the new connection
					newConnection.Connect();
					// Pauses 100 ms after each accepted connection before waiting for the next.
					Thread.Sleep(100);
				}
				ListenSocket.Stop();
				// Aborting the current thread raises ThreadAbortException, which the catch below
				// also handles by stopping the listener again.
				Thread.CurrentThread.Abort();
			} catch (Exception) {
				// Close the listening socket, and shutdown the thread
				ListenSocket.Stop();
			}
		}
		// Sends the message from a single user to all others
		private void MessageReceived(string chatMessage) {
			// Holding the Clients lock stops any add or remove while the loop runs. An error from
			// one client's SendMessage is swallowed and the loop moves on to the next client.
			try {
				// Send the message to all connections; the list is locked against adds and removes.
				lock (Clients) foreach (Connection connectionItem in Clients) {
					try {
						connectionItem.SendMessage(chatMessage);
					} catch (Exception) {
						// Suppress any errors
					}
				}
			} catch (Exception) {
				// We must've modified the client list. Just wait until next loop
			}
		}
		// Adds a new client to the list of recipients of chat.
		private void AddClient(Connection chatConnection) {
			// Adding and counting under the same lock keeps currentNumberClients in step with
			// Clients.Count for clients that join through this event.
			lock (Clients) {
				Clients.Add(chatConnection);
				currentNumberClients++;
			}
		}
		// Removes a client from future messages
		private void RemoveClient(Connection chatConnection) {
			// Takes the same lock as MessageReceived, so a removal waits for any broadcast in
			// progress to finish.
			lock (Clients) {
				// Decrement the number of people who are here
				currentNumberClients--;
				// Remove him from the client list
				Clients.Remove(chatConnection);
			}
			// It should be ready to be killed off
			chatConnection = null;
		}

		// Keeps the last 150 spots for local users together with the time each one was added,
		// and makes a scratch copy of them either by age in minutes or by number of spots.
		public static void AccesslistSpotsForLocalUserHistory(String action, String msg, int parameter) {
			// The lock keeps the spot list and its parallel tick list index-aligned while any
			// action runs. An action string other than the three handled here changes nothing.
			lock (listSpotsForLocalUserHistoryLocker) {
				if (String.Compare(action, "Add") == 0) {
					// Drop the oldest spot once the history is full.
					if (listSpotsForLocalUserHistory.Count >= 150) {
						// Removing index 0 from both lists together keeps each spot paired with
						// the tick at which it was added.
						listSpotsForLocalUserHistory.RemoveRange(0, 1);
						listTimeSpotsAddedToLocalUserHistory.RemoveRange(0, 1);
					}
					listSpotsForLocalUserHistory.Add(msg);
					DateTime t = DateTime.UtcNow;
					Int64 curTime = t.Ticks;
					listTimeSpotsAddedToLocalUserHistory.Add(curTime);
				}
				if (String.Compare(action, "MakeScratchCopyNumMins") == 0) {
					// this user wants spots for last 'parameter' minutes.
					listSpotsForLocalUserHistoryScratchCopy.Clear();
					int Count = listSpotsForLocalUserHistory.Count;
					if (Count > 0) {
						DateTime t = DateTime.UtcNow;
						Int64 curTime = t.Ticks;
						// Minutes to ticks, e.g. 5 minutes gives 3,000,000,000 ticks.
						Int64 timeSpan = parameter * TimeSpan.TicksPerMinute;
						for (int n = 0; n < Count; n++) {
							// The test is strict less-than: with parameter 5, a spot added exactly
							// 5 minutes ago is left out. Copies keep insertion order, and a
							// parameter of 0 or less gives an empty copy.
							if ((curTime - listTimeSpotsAddedToLocalUserHistory[n]) < timeSpan) {
								listSpotsForLocalUserHistoryScratchCopy.Add(listSpotsForLocalUserHistory[n]);
							}
						}
					}
				}
				if (String.Compare(action, "MakeScratchCopyNumSpots") == 0) {
					// this user wants 'parameter' spots.
					listSpotsForLocalUserHistoryScratchCopy.Clear();
					int maxSpotsInHistory = listSpotsForLocalUserHistory.Count;
					if (parameter > maxSpotsInHistory) {
						parameter = maxSpotsInHistory;
					}
					if (maxSpotsInHistory > 0) {
						// Copies the newest parameter spots, oldest first. With 150 stored and
						// parameter 20, indices 130 to 149 are copied. A parameter above the count
						// is cut to the count, and zero copies nothing.
						for (int n = maxSpotsInHistory - parameter; n < maxSpotsInHistory; n++) {
							listSpotsForLocalUserHistoryScratchCopy.Add(listSpotsForLocalUserHistory[n]);
						}
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Reads the port and calibration factor from the FT8 #11 text boxes and, if both parse,
		/// runs the UDP listener as worker 11 until it is cancelled. A bad value ends the worker at
		/// once with nothing listening. The port must fit 0 to 65535, and a comma in the factor is
		/// read as a decimal point, so "1,0002" gives 1.0002.
		/// </summary>
		void backgroundWorkerFT811_DoWork(object sender, DoWorkEventArgs e) {
			bool DataOk = true;
			UInt16 portNumber = 0;
			double calibFactor = 1;
			if (!(UInt16.TryParse(textBoxFT811Port.Text, out portNumber))) {
				DataOk = false;
			}
			if (!(Double.TryParse(textBoxFT811CalibrationFactor.Text.Replace(",", "."), NumberStyles.Number, CultureInfo.InvariantCulture, out calibFactor))) {
				DataOk = false;
			}
			if (DataOk) {
				getWSJTXSpots(portNumber, calibFactor, 11);
			}
		}

		/// <summary>
		/// Status packets (type 1) set the dial frequency and mode, which the locals keep across
		/// packets; decode packets (type 2) are used only while the last status said FT8. Results
		/// go out through the ReportProgress of the worker chosen by bGWNumber, 11 to 21, and any
		/// other number reports nothing. The three lastPopulated lists stay index-aligned and
		/// time-ordered, and they live only for this call.
		/// </summary>
		void getWSJTXSpots(int port, double calibrationFactor, int bGWNumber) {
			string hisCall = "";
			string frequencyString = "";
			string hisGrid = "";
			string hisReport = "";
			string txtReceived = "";
			ulong dialFrequency = 0;
			string mode = "";
			DateTime lastCallTime = DateTime.Now;
			List<string> lastPopulatedCalls = new List<string>();
			List<Int64> lastTimesPopulated = new List<Int64>();
			List<long> lastPopulatedFrequencies = new List<long>();

			int udpport = port;
			IPEndPoint ep = new IPEndPoint(IPAddress.Any, udpport);
			UdpClient uc = new UdpClient();
			// ReuseAddress is set before Bind so the port can be bound even when another socket
			// already holds it.
			uc.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);

			uc.Client.Bind(ep);
			// The loop polls: when a packet is not read, it sleeps 10 ms and checks
			// cancelFT8BackGroundWorkers again, so a cancel takes effect within about one poll.
			while (!cancelFT8BackGroundWorkers) {

				// Receive is called only when more than 20 bytes are queued, so it does not sit
				// blocked while a cancel is pending.
				if (uc.Available > 20) {

					if (cancelFT8BackGroundWorkers) {
						uc.Close();
						return;
					}

					Byte[] receiveBytes = uc.Receive(ref ep);

					#region Purge past calls
					// Once a minute, purge the remembered calls that are older than 10 minutes
					DateTime curTime = DateTime.Now;
					// Purging runs only when a packet is read and more than a minute has passed
					// since the last purge.
					if (curTime.Subtract(lastCallTime).TotalMinutes > 1) {
						// Time to purge
						lastCallTime = DateTime.Now;
						// 60000000L * 100 is 6,000,000,000 ticks of 100 ns, i.e. 600 seconds. The
						// scan stops at the first entry newer than that, and because entries are
						// appended in time order, every entry before index n is older and is
						// removed from all three lists.
						Int64 wt = lastCallTime.Ticks - 60000000L * 100;
						int n = 0;
						for (n = 0; n < lastTimesPopulated.Count; n++) {
							if (wt < lastTimesPopulated[n]) {
								break;
							}
						}
						lastPopulatedCalls.RemoveRange(0, n);
						lastPopulatedFrequencies.RemoveRange(0, n);
						lastTimesPopulated.RemoveRange(0, n);
					}
					#endregion
					try {
						UInt32 ptrbuffer = 0;
						string wsjtMagicString = "";

						// Retrieve the WSJT Magic code to verify this is a packet from WSJTX
						for (int n = 0; n < 4; n++) {
							// Each of the first four bytes becomes two hex digits, so the magic
							// check compares the packet's leading bytes as text.
							wsjtMagicString = wsjtMagicString + receiveBytes[n].ToString("X2");
						}
						if (wsjtMagicString.Equals("ADBCCBDA")) {
							// this is likely a message from WSJTX or some other program pretending to be WSJTX

							ptrbuffer = ptrbuffer + 4;
							convertByteArrayToUint32(receiveBytes, ptrbuffer, 4);
							ptrbuffer = ptrbuffer + 4;
							UInt32 messageType = convertByteArrayToUint32(receiveBytes, ptrbuffer, 4); // Message type
							ptrbuffer = ptrbuffer + 4;

							// Parse the StatusMessage
							if (messageType == 1) { // Status type
								// Strings arrive as a 4-byte big-endian length followed by their
								// bytes, so the id is skipped by adding its length.
								UInt32 idLength = convertByteArrayToUint32(receiveBytes, ptrbuffer, 4);
								ptrbuffer = ptrbuffer + 4 + idLength;

								dialFrequency = convertByteArrayToUint64(receiveBytes, ptrbuffer, 8);  // Dial Frequency uint64								
								// The dial frequency in Hz is multiplied by the calibration factor
								// and shown in kHz with one decimal, padded to 10 characters. For
								// example, 14074000 Hz with factor 1 gives "   14074.0".
								frequencyString = (calibrationFactor * dialFrequency / 1000).ToString("F1").PadLeft(10);
								if (bGWNumber == 11) {
									backgroundWorkerFT811.ReportProgress(0, "Dial Freq " + frequencyString);
								}
								if (bGWNumber == 12) {
									backgroundWorkerFT812.ReportProgress(0, "Dial Freq " + frequencyString);
								}
								if (bGWNumber == 13) {
									backgroundWorkerFT813.ReportProgress(0, "Dial Freq " + frequencyString);
								}
								if (bGWNumber == 14) {
									backgroundWorkerFT814.ReportProgress(0, "Dial Freq " + frequencyString);
								}
								if (bGWNumber == 15) {
									backgroundWorkerFT815.ReportProgress(0, "Dial Freq " + frequencyString);
								}
								if (bGWNumber == 16) {
									backgroundWorkerFT816.ReportProgress(0, "Dial Freq " + frequencyString);
								}
								if (bGWNumber == 17) {
									backgroundWorkerFT817.ReportProgress(0, "Dial Freq " + frequencyString);
								}
								if (bGWNumber == 18) {
									backgroundWorkerFT818.ReportProgress(0, "Dial Freq " + frequencyString);
								}
								if (bGWNumber == 19) {
									backgroundWorkerFT819.ReportProgress(0, "Dial Freq " + frequencyString);
								}
								if (bGWNumber == 20) {
									backgroundWorkerFT820.ReportProgress(0, "Dial Freq " + frequencyString);
								}
								if (bGWNumber == 21) {
									backgroundWorkerFT821.ReportProgress(0, "Dial Freq " + frequencyString);
								}
								ptrbuffer = ptrbuffer + 8;
								UInt32 modeLength = convertByteArrayToUint32(receiveBytes, ptrbuffer, 4);
								ptrbuffer = ptrbuffer + 4;
								// mode persists into later packets and gates the decode branch
								// below.
								mode = System.Text.Encoding.ASCII.GetString(receiveBytes, (int)ptrbuffer, (int)modeLength);
							}

							// Parse the Decode message
							if (messageType == 2 && mode.Equals("FT8")) {
								// The decode branch skips the id, the one-byte new flag and the
								// 4-byte time, then reads the SNR. It skips 8 bytes, reads the
								// audio offset and skips the mode string, which leaves ptrbuffer
								// on the message text length.
								UInt32 idLength = convertByteArrayToUint32(receiveBytes, ptrbuffer, 4);
								ptrbuffer = ptrbuffer + 4 + idLength;
								// new decode flag, then the time
								ptrbuffer = ptrbuffer + 1;
								ptrbuffer = ptrbuffer + 4;

								Int32 snr = convertByteArrayToInt32(receiveBytes, ptrbuffer, 4);
								hisReport = snr.ToString();
								ptrbuffer = ptrbuffer + 4;
								ptrbuffer = ptrbuffer + 8;
								Int32 offset = convertByteArrayToInt32(receiveBytes, ptrbuffer, 4);
								ptrbuffer = ptrbuffer + 4;
								UInt32 modeLength = convertByteArrayToUint32(receiveBytes, ptrbuffer, 4);
								ptrbuffer = ptrbuffer + 4 + modeLength;
								UInt32 messageLength = convertByteArrayToUint32(receiveBytes, ptrbuffer, 4);

								// An all-ones length means there is no message text, and the
								// packet is dropped.
								if (messageLength != UInt32.MaxValue) {
									ptrbuffer = ptrbuffer + 4;
									txtReceived = System.Text.Encoding.ASCII.GetString(receiveBytes, (int)ptrbuffer, (int)messageLength);
									ptrbuffer = ptrbuffer + messageLength;
									// lowConfidence and offAir are read one byte each after the
									// text. A packet that ends early throws here, and the outer
									// catch drops it.
									bool lowConfidence = System.Convert.ToBoolean(receiveBytes[ptrbuffer]);
									ptrbuffer = ptrbuffer + 1;
									bool offAir = System.Convert.ToBoolean(receiveBytes[ptrbuffer]);
									string[] Words = txtReceived.Split(' ');

									bool cnt = false;
									hisGrid = "    ";
									// A CQ decode counts only with both a call and a grid. The
									// call is the first word after CQ longer than two characters,
									// so "CQ DX CALLA AA00" gives CALLA. The grid is the first
									// word of two letters A to R and two digits, optionally
									// followed by two letters A to X, cut to four characters.
									if (Words[0].StartsWith("CQ")) {
										bool gotfirstcallsign = false;
										for (int n = 1; n < Words.Length; n++) {
											if (Words[n].Length > 2) {
												hisCall = Words[n];
												gotfirstcallsign = true;
												break;
											}
										}
										bool foundgridsquare = false;
										for (int n = 0; n < Words.Length; n++) {
											if (Regex.IsMatch(Words[n], "^[A-R]{2}\\d{2}[A-X]{2}$") | Regex.IsMatch(Words[n], "^[A-R]{2}\\d{2}$")) {
												foundgridsquare = true;
												hisGrid = Words[n].Substring(0, 4);
												break;
											}
										}
										if (gotfirstcallsign) {
											if (foundgridsquare) {
												cnt = true;
											}
										}

									}
									// A reply such as "CALLA CALLB R-12" also counts, and this
									// check can override a CQ result. The third word must start
									// with R and a sign; the report becomes "-12", the spotted
									// call is the second word, and the grid stays four spaces.
									if (Words.Length > 2) {
										if ((Words[0].Length > 2) & (Words[1].Length > 2)) {
											if (Regex.IsMatch(Words[2], "^[R][+-]\\d{1,2}")) {
												cnt = true;
												hisReport = Words[2].Substring(1);
												hisCall = Words[1];
											}
										}
									}


									// Low-confidence and off-air decodes are never spotted, even
									// when their text matched.
									if (cnt && (!lowConfidence) && (!offAir)) {
										// We will drop the spot if we cannot recognize the typical responses of "CQ" or "R-xx". 
										// Other messages, such as "RR73" or "TU" exchanges, are dropped.

										bool dup = false;
										// spotFrequency is the dial frequency plus the audio offset
										// in Hz, e.g. 14074000 + 1500 = 14075500. A decode counts
										// as a dup when the same call was remembered within
										// 1,000,000 of that value in the last ten minutes.
										long spotFrequency = Convert.ToInt64(dialFrequency) + offset;
										// The first remembered entry with the same call and a
										// close frequency marks a dup. A dup is not remembered
										// again, so its window runs from the first spot of that
										// call.
										for (int n = 0; n < lastPopulatedCalls.Count; n++) {
											if ((hisCall.Equals(lastPopulatedCalls[n])) & (Math.Abs(spotFrequency - lastPopulatedFrequencies[n]) < 1000000)) {
												dup = true;
												break;
											}
										}
										if (!dup) {
											lastPopulatedCalls.Add(hisCall);
											lastPopulatedFrequencies.Add(spotFrequency);
											lastTimesPopulated.Add(System.DateTime.Now.Ticks);

											string formattedSpot = "";

											// "DX de " plus the call and "-#:" padded to 10 is 16
											// characters. Dropping the first two characters of the
											// 10-character frequency makes 24, the same as the
											// 14-character "DX de WSJTX-#:" prefix plus the full
											// frequency. Both forms add the SNR right-aligned in 3
											// characters, the grid and the UTC time as HHmmZ.
											if (skimCall != null && skimCall.Length > 2) {
												formattedSpot = "DX de " + (skimCall + "-#:").PadRight(10) + frequencyString.Substring(2) + "  "
																+ hisCall.PadRight(14) + hisReport.PadLeft(3) + " dB   6 FT8  CQ " + hisGrid + "       "
																+ DateTime.UtcNow.ToString("HHmm") + "Z";
											} else {
												formattedSpot = "DX de WSJTX-#:" + frequencyString + "  " + hisCall.PadRight(14)
																+ hisReport.PadLeft(3) + " dB   6 FT8  CQ " + hisGrid + "       " + DateTime.UtcNow.ToString("HHmm") + "Z";
											}
											// The "spot generated" line is reported before the
											// spot itself, and the UI handler routes each one by
											// its prefix.
											if (bGWNumber == 11) {
												backgroundWorkerFT811.ReportProgress(0, txtReceived + " spot generated");
												backgroundWorkerFT811.ReportProgress(0, formattedSpot);	 
											}
											if (bGWNumber == 12) {
												backgroundWorkerFT812.ReportProgress(0, txtReceived + " spot generated");
												backgroundWorkerFT812.ReportProgress(0, formattedSpot);
											}
											if (bGWNumber == 13) {
												backgroundWorkerFT813.ReportProgress(0, txtReceived + " spot generated");
												backgroundWorkerFT813.ReportProgress(0, formattedSpot);
											}
											if (bGWNumber == 14) {
												backgroundWorkerFT814.ReportProgress(0, txtReceived + " spot generated");
												backgroundWorkerFT814.ReportProgress(0, formattedSpot);
											}
											if (bGWNumber == 15) {
												backgroundWorkerFT815.ReportProgress(0, txtReceived + " spot generated");
												backgroundWorkerFT815.ReportProgress(0, formattedSpot);
											}
											if (bGWNumber == 16) {
												backgroundWorkerFT816.ReportProgress(0, txtReceived + " spot generated");
												backgroundWorkerFT816.ReportProgress(0, formattedSpot);
											}
											if (bGWNumber == 17) {
												backgroundWorkerFT817.ReportProgress(0, txtReceived + " spot generated");
												backgroundWorkerFT817.ReportProgress(0, formattedSpot);
											}
											if (bGWNumber == 18) {
												backgroundWorkerFT818.ReportProgress(0, txtReceived + " spot generated");
												backgroundWorkerFT818.ReportProgress(0, formattedSpot);
											}
											if (bGWNumber == 19) {
												backgroundWorkerFT819.ReportProgress(0, txtReceived + " spot generated");
												backgroundWorkerFT819.ReportProgress(0, formattedSpot);
											}
											if (bGWNumber == 20) {
												backgroundWorkerFT820.ReportProgress(0, txtReceived + " spot generated");
												backgroundWorkerFT820.ReportProgress(0, formattedSpot);
											}
											if (bGWNumber == 21) {
												backgroundWorkerFT821.ReportProgress(0, txtReceived + " spot generated");
												backgroundWorkerFT821.ReportProgress(0, formattedSpot);
											}
										 
										} else {
											// A dup is only reported as text to the list box; no
											// spot line is produced.
											if (bGWNumber == 11) {
												backgroundWorkerFT811.ReportProgress(0, txtReceived + " considered a dup");
											}
											if (bGWNumber == 12) {
												backgroundWorkerFT812.ReportProgress(0, txtReceived + " considered a dup");
											}
											if (bGWNumber == 13) {
												backgroundWorkerFT813.ReportProgress(0, txtReceived + " considered a dup");
											}
											if (bGWNumber == 14) {
												backgroundWorkerFT814.ReportProgress(0, txtReceived + " considered a dup");
											}
											if (bGWNumber == 15) {
												backgroundWorkerFT815.ReportProgress(0, txtReceived + " considered a dup");
											}
											if (bGWNumber == 16) {
												backgroundWorkerFT816.ReportProgress(0, txtReceived + " considered a dup");
											}
											if (bGWNumber == 17) {
												backgroundWorkerFT817.ReportProgress(0, txtReceived + " considered a dup");
											}
											if (bGWNumber == 18) {
												backgroundWorkerFT818.ReportProgress(0, txtReceived + " considered a dup");
											}
											if (bGWNumber == 19) {
												backgroundWorkerFT819.ReportProgress(0, txtReceived + " considered a dup");
											}
											if (bGWNumber == 20) {
												backgroundWorkerFT820.ReportProgress(0, txtReceived + " considered a dup");
											}
											if (bGWNumber == 21) {
												backgroundWorkerFT821.ReportProgress(0, txtReceived + " considered a dup");
											}
										}

									}
								}

							}
						}
					} catch {
					}
				}
				System.Threading.Thread.Sleep(10);
				if (cancelFT8BackGroundWorkers) {
					uc.Close();
					return;
				}
			}
			uc.Close();
		}
		/// <summary>
		/// Runs on the UI thread and does nothing once aggregatorisrunning is false. "Dial Freq "
		/// text, 10 characters removed by Substring, updates the dial label. "DX de " lines go to
		/// AccessrawSpotsAll tagged "11" with no space. Anything else goes to the FT8 list box
		/// tagged "11 ", and the UTC time is shown.
		/// </summary>
		void backgroundWorkerFT811_ProgressChanged(object sender, ProgressChangedEventArgs e) {
			if (aggregatorisrunning) {
				// Spots that are going to be inserted into the spot list
				string msg = (string)e.UserState;
				if (msg.StartsWith("Dial Freq ")) {
					string freq = msg.Substring(10);
					labelFT811DialFrequency.Text = freq;
				} else if (msg.StartsWith("DX de ")) {
					AccessrawSpotsAll("Add", "11" + msg);
				} else {
					sendStringToFT8CQSpotsListBox("11 " + msg);
					labelFT811Time.Text = DateTime.UtcNow.ToString("H:mm:ss") + "Z";
				}
			}
		}
		void backgroundWorkerFT811_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
			// do nothing
		}

		/// <summary>
		/// Reads four bytes at startPoint as a big-endian signed integer: they are copied, reversed
		/// and handed to BitConverter. On a little-endian machine, 00 00 00 02 gives 2 and FF FF FF
		/// F4 gives -12. Reading past the end of the array throws IndexOutOfRangeException.
		/// </summary>
		int convertByteArrayToInt32(byte[] array, UInt32 startPoint, UInt32 numberBytes) {
			byte[] returnNumber = new byte[4];
			for (int n = 0; n < 4; n++) {
				returnNumber[n] = array[startPoint + n];
			}
			Array.Reverse(returnNumber);
			int returnValue = BitConverter.ToInt32(returnNumber, 0);
			return returnValue;
		}
		/// <summary>
		/// The unsigned form of the same read: FF FF FF FF gives UInt32.MaxValue, the value
		/// getWSJTXSpots treats as a missing message text.
		/// </summary>
		UInt32 convertByteArrayToUint32(byte[] array, UInt32 startPoint, UInt32 numberBytes) {
			byte[] returnNumber = new byte[4];
			for (int n = 0; n < 4; n++) {
				returnNumber[n] = array[startPoint + n];
			}
			Array.Reverse(returnNumber);
			UInt32 returnValue = BitConverter.ToUInt32(returnNumber, 0);
			return returnValue;
		}
		/// <summary>
		/// The eight-byte unsigned form, used for the dial frequency: 00 00 00 00 00 D6 C0 90 gives
		/// 14,074,000.
		/// </summary>
		UInt64 convertByteArrayToUint64(byte[] array, UInt32 startPoint, UInt32 numberBytes) {
			byte[] returnNumber = new byte[8];
			for (int n = 0; n < 8; n++) {
				returnNumber[n] = array[startPoint + n];
			}
			Array.Reverse(returnNumber);
			UInt64 returnValue = BitConverter.ToUInt64(returnNumber, 0);
			return returnValue;
		}	 
		/// <summary>
		/// Sets cancelFT8BackGroundWorkers, so each running getWSJTXSpots loop closes its UDP
		/// client and returns within one poll. It then enables timerestartFT8BackGroundWorkers and
		/// clears the FT8 list box and all eleven dial-frequency and time labels.
		/// </summary>
		private void buttonApplyFT8Changes_Click(object sender, EventArgs e) {
			cancelFT8BackGroundWorkers = true;
			timerestartFT8BackGroundWorkers.Enabled = true;
			listBoxFT8CQSpots.Items.Clear();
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
		}
	}
}
