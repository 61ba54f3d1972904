/*
 * Sends this aggregator's identification data to the RBN-ID server as a JSON HTTP POST on a
 * background worker and reports progress in two status text boxes. LogInToRBN sets the keep-alive
 * timer interval, waits until the primary Skimmer is connected, then starts the worker with
 * idMsgData unless a run is still in progress. The worker serializes the SkimmerData, strips an
 * empty msDB array, posts it to rbnidServerURL and puts the response body or a "failed ..." string
 * in e.Result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.Runtime.Serialization.Json;

namespace Aggregator {
	public partial class FormAggregator : System.Windows.Forms.Form
	{
		// ********** BEGIN - Connect to RBN-ID server ******************************
		private void LogInToRBN() {
			// Only a count of exactly six successive failures slows retries to 60 s; every other
			// count, including seven or more, uses 10 s.
			if (this.numberSuccessiveFailedIDAttempts == 6)
				timerRBNKeepAlive.Interval = 60000;
			else
				timerRBNKeepAlive.Interval = 10000;

			if (!SkimmerConnected) {
				textBoxRBNUserMsg.ForeColor = Color.Red;
				textBoxStatusRBNUserMsg.ForeColor = textBoxRBNUserMsg.ForeColor;
				textBoxRBNUserMsg.Text = "Waiting for connection to primary Skimmer before connecting to the RBN.";
				textBoxStatusRBNUserMsg.Text = textBoxRBNUserMsg.Text;
			}
			else {
				textBoxRBNUserMsg.ForeColor = Color.Green;
				textBoxStatusRBNUserMsg.ForeColor = textBoxRBNUserMsg.ForeColor;
				textBoxRBNUserMsg.Text = "Attempting to connect to to the Reverse Beacon Network.";
				textBoxStatusRBNUserMsg.Text = textBoxRBNUserMsg.Text;
				// Keeps a copy of the ID data in the status feedback so it matches what is being
				// sent.
				statusFeedbackFullInfo.aggToServerIdentData = idMsgData;
				if (!backgroundWorkerConnectToRBN.IsBusy) {
					try {
						backgroundWorkerConnectToRBN.RunWorkerAsync(idMsgData);
						// When logging is enabled, each send attempt is written with its UTC time
						// and tick count, and the file is flushed at once.
						if (recordLogFile) {
							timeNow = DateTime.UtcNow;
							swForLogFile.WriteLine("Sending ID Message to Server. " + timeNow.ToString("MM/dd/yyy HH:mm:ss.fff") +
									       "," + timeNow.Ticks);
							swForLogFile.Flush();
							++numberLinesInLogFile;
						}
					}
					catch {;}
				}
				else {
					// A previous attempt is still running, so nothing new starts; the shorter 5 s
					// interval brings the next try sooner.
					timerRBNKeepAlive.Interval = 5000;
				}
			}
		}

		/// <summary>
		/// Same serialize-and-post steps as the handler below, but it reads the body whatever the
		/// status, and any exception yields just "failed " with no detail.
		/// </summary>
		private void worksbackgroundWorkerConnectToRBN_DoWork(object sender, DoWorkEventArgs e) {
			//Get the object reference passed in into an object we can use here.
			SkimmerData skimmerData = (SkimmerData) e.Argument;

			// serialize data down to a client
			DataContractJsonSerializer js = new DataContractJsonSerializer(skimmerData.GetType());
			MemoryStream msObj = new MemoryStream();
			js.WriteObject(msObj, skimmerData);
			string jsonString = Encoding.UTF8.GetString(msObj.ToArray());
			// Removes the first occurrence of the 10 characters "msDB":[], (quotes included); an
			// empty msDB in last position has no trailing comma and stays.
			int index = jsonString.IndexOf("\"msDB\":[],");
			if (index > -1)
				jsonString = jsonString.Remove(index, 10);
			byte[] data = Encoding.UTF8.GetBytes(jsonString);

			try {
				WebRequest request = WebRequest.Create(rbnidServerURL);
				request.Method = "POST";
				request.ContentType = "application/json";
				// ContentLength must be the UTF-8 byte count, which exceeds the character count
				// when the JSON holds non-ASCII text.
				request.ContentLength = data.Length;
				using(Stream stream = request.GetRequestStream()) {
					stream.Write(data, 0, data.Length);
				}
				using(WebResponse webResp = request.GetResponse()) {
					using(Stream strResp = webResp.GetResponseStream()) {
						using(StreamReader strRead = new StreamReader(strResp)) {
							string strResult = strRead.ReadToEnd();
							e.Result = strResult;
						}
					}
				}
			}
			catch {
				e.Result = "failed ";
			}						
		}

		private void backgroundWorkerConnectToRBN_DoWork(object sender, DoWorkEventArgs e) {
			//Get the object reference passed in into an object we can use here.
			SkimmerData skimmerData = (SkimmerData) e.Argument;

			// serialize data down to a client
			DataContractJsonSerializer js = new DataContractJsonSerializer(skimmerData.GetType());
			MemoryStream msObj = new MemoryStream();
			js.WriteObject(msObj, skimmerData);
			string jsonString = Encoding.UTF8.GetString(msObj.ToArray());
			// remove null data for ID message sent back to the RBN
			int index = jsonString.IndexOf("\"msDB\":[],");
			if (index > -1)
				jsonString = jsonString.Remove(index, 10);
			byte[] data = Encoding.UTF8.GetBytes(jsonString);
			string strResult = "";
			HttpWebResponse webResp = null;
			try {
				WebRequest request = WebRequest.Create(rbnidServerURL);
				request.Method = "POST";
				request.ContentType = "application/json";
				request.ContentLength = data.Length;
				using(Stream stream = request.GetRequestStream()) {
					stream.Write(data, 0, data.Length);
				}
				using(webResp = (HttpWebResponse)request.GetResponse()) {
					string statusDescription = webResp.StatusDescription;
					int statusCode = (int)webResp.StatusCode;
					// Only a 2xx status makes the body the result; other codes give "failed <code>
					// <description>".
					if (statusCode >= 200 && statusCode <= 299) {
						using(Stream strResp = webResp.GetResponseStream()) {
							using(StreamReader strRead = new StreamReader(strResp)) {
								strResult = strRead.ReadToEnd();
								e.Result = strResult;
							}
						}
					}
					else {
						e.Result = "failed "
							+ statusCode + "  " + statusDescription;
					}
				}					
			}
			catch (WebException we) {
				// HttpWebRequest raises WebException for error statuses as well as network faults;
				// Response is null when no reply arrived, such as on a refused connection or
				// timeout. Other exception types are not caught here and reach the
				// BackgroundWorker's completion as an error.
				using(WebResponse response = we.Response) {
					HttpWebResponse httpResponse = (HttpWebResponse)response;
					if (response != null) {
						e.Result = "failed "
							+ (int)httpResponse.StatusCode + ": "
							+ httpResponse.StatusCode;
					}
					else {
						e.Result = "failed - no response code";
					} 
				}
			}
		}
	}
}
