using System;

namespace Aggregator
{
    partial class FormAggregator
    {
        /// <summary>
        /// Starts a connection for secondary skimmer slot 2. The handlers for slots 3 to 8 below
        /// follow the same pattern, each with its own controls and slot index.
        /// </summary>
        private void buttonSkim2Connect_Click(object sender, EventArgs e)
        {
            wantToUseSecondarySkimmer[2] = true;
            try
            {
                // This call only checks that the address parses. The result goes into the shared
                // ipSkimmerAddr, which every slot's Connect handler overwrites.
                ipSkimmerAddr = getIPAddress(textBox2IPAddress.Text);
            }
            catch
            {
                labelSkim2Status.ForeColor = System.Drawing.Color.Red;
                labelSkim2Status.Text = "IP Address not valid.";
                return;
            }
            // DoWork reads the address and port text again rather than using the value checked
            // here. Locking the inputs keeps that text the same until Disconnect unlocks it.
            textBoxSkim2Call.Enabled = false;
            textBoxSkim2PassWord.Enabled = false;
            textBox2IPAddress.Enabled = false;
            textBox2Port.Enabled = false;
            buttonSkim2Connect.Enabled = false;
            buttonSkim2Disconnect.Enabled = true;
            // RunWorkerAsync throws while the worker is still running. A second click during a
            // pending connect therefore leaves that attempt alone and does not replace its client.
            if (!backgroundWorkerStartSecSkim2Connection.IsBusy)
            {
                // A closed TcpClient cannot connect again, so each attempt gets a new one. The old
                // one is closed first so its socket is released.
                tcpSecondarySkimmers[2]?.Close();
                tcpSecondarySkimmers[2] = new System.Net.Sockets.TcpClient();
                backgroundWorkerStartSecSkim2Connection.RunWorkerAsync();
            }
            return;
        }

        /// <summary>
        /// Runs on a worker thread so the blocking connect stays off the UI thread.
        /// </summary>
        private void backgroundWorkerStartSecSkim2Connection_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                // Any failure becomes a false result instead of an exception. That covers port
                // text that is not a number or does not fit an Int32, a port outside the valid
                // range, and a refused or timed-out connect.
                tcpSecondarySkimmers[2].Connect(getIPAddress(textBox2IPAddress.Text), Convert.ToInt32(textBox2Port.Text));
                e.Result = true;
            }
            catch
            {
                e.Result = false;
            }

            return;
        }

        /// <summary>
        /// Runs on the UI thread once the connect attempt ends, because the worker was started from
        /// a click handler. That is why it can set the status label directly.
        /// </summary>
        private void backgroundWorkerStartSecSkim2Connection_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Result is always a bool because DoWork catches every exception and sets it on both
            // paths. The flag check drops a connection that finished after the user pressed
            // Disconnect, so no receiver thread is started for a slot the user has given up on.
            if ((bool)e.Result && wantToUseSecondarySkimmer[2])
            {
                labelSkim2Status.ForeColor = System.Drawing.Color.Black;
                labelSkim2Status.Text = "Connected";
                // All slots share this one thread field, so it only refers to the receiver started
                // most recently. The slot number passed to Start tells the receiver which
                // connection to read.
                thrSecondarySkimmerMessaging = new System.Threading.Thread(ReceiveSecondarySkimmerMessages);
                // A background thread does not keep the process running after the form closes.
                thrSecondarySkimmerMessaging.IsBackground = true;
                thrSecondarySkimmerMessaging.Start(2);
            }
            else
            {
                if (wantToUseSecondarySkimmer[2])
                {
                    labelSkim2Status.ForeColor = System.Drawing.Color.Red;
                    labelSkim2Status.Text = "Could not connect. Retrying";
                }
            }
            return;
        }



        /// <summary>
        /// Same sequence as slot 2, for slot 3.
        /// </summary>
        private void buttonSkim3Connect_Click(object sender, EventArgs e)
        {
            wantToUseSecondarySkimmer[3] = true;
            try
            {
                ipSkimmerAddr = getIPAddress(textBox3IPAddress.Text);
            }
            catch
            {
                labelSkim3Status.ForeColor = System.Drawing.Color.Red;
                labelSkim3Status.Text = "IP Address not valid.";
                return;
            }
            textBoxSkim3Call.Enabled = false;
            textBoxSkim3PassWord.Enabled = false;
            textBox3IPAddress.Enabled = false;
            textBox3Port.Enabled = false;
            buttonSkim3Connect.Enabled = false;
            buttonSkim3Disconnect.Enabled = true;
            if (!backgroundWorkerStartSecSkim3Connection.IsBusy)
            {
                tcpSecondarySkimmers[3]?.Close();
                tcpSecondarySkimmers[3] = new System.Net.Sockets.TcpClient();
                backgroundWorkerStartSecSkim3Connection.RunWorkerAsync();
            }
            return;
        }

        /// <summary>
        /// Worker for slot 3. A connect failure is reported as a false result.
        /// </summary>
        private void backgroundWorkerStartSecSkim3Connection_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                tcpSecondarySkimmers[3].Connect(getIPAddress(textBox3IPAddress.Text), Convert.ToInt32(textBox3Port.Text));
                e.Result = true;
            }
            catch
            {
                e.Result = false;
            }

            return;
        }

        /// <summary>
        /// Starts the slot 3 receiver only if the user still wants the slot.
        /// </summary>
        private void backgroundWorkerStartSecSkim3Connection_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if ((bool)e.Result && wantToUseSecondarySkimmer[3])
            {
                labelSkim3Status.ForeColor = System.Drawing.Color.Black;
                labelSkim3Status.Text = "Connected";
                thrSecondarySkimmerMessaging = new System.Threading.Thread(ReceiveSecondarySkimmerMessages);
                thrSecondarySkimmerMessaging.IsBackground = true;
                thrSecondarySkimmerMessaging.Start(3);
            }
            else
            {
                if (wantToUseSecondarySkimmer[3])
                {
                    labelSkim3Status.ForeColor = System.Drawing.Color.Red;
                    labelSkim3Status.Text = "Could not connect. Retrying";
                }
            }
            return;
        }



        /// <summary>
        /// Same sequence as slot 2, for slot 4.
        /// </summary>
        private void buttonSkim4Connect_Click(object sender, EventArgs e)
        {
            wantToUseSecondarySkimmer[4] = true;
            try
            {
                ipSkimmerAddr = getIPAddress(textBox4IPAddress.Text);
            }
            catch
            {
                labelSkim4Status.ForeColor = System.Drawing.Color.Red;
                labelSkim4Status.Text = "IP Address not valid.";
                return;
            }
            textBoxSkim4Call.Enabled = false;
            textBoxSkim4PassWord.Enabled = false;
            textBox4IPAddress.Enabled = false;
            textBox4Port.Enabled = false;
            buttonSkim4Connect.Enabled = false;
            buttonSkim4Disconnect.Enabled = true;
            if (!backgroundWorkerStartSecSkim4Connection.IsBusy)
            {
                tcpSecondarySkimmers[4]?.Close();
                tcpSecondarySkimmers[4] = new System.Net.Sockets.TcpClient();
                backgroundWorkerStartSecSkim4Connection.RunWorkerAsync();
            }
            return;
        }

        private void backgroundWorkerStartSecSkim4Connection_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                tcpSecondarySkimmers[4].Connect(getIPAddress(textBox4IPAddress.Text), Convert.ToInt32(textBox4Port.Text));
                e.Result = true;
            }
            catch
            {
                e.Result = false;
            }

            return;
        }

        private void backgroundWorkerStartSecSkim4Connection_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if ((bool)e.Result && wantToUseSecondarySkimmer[4])
            {
                labelSkim4Status.ForeColor = System.Drawing.Color.Black;
                labelSkim4Status.Text = "Connected";
                thrSecondarySkimmerMessaging = new System.Threading.Thread(ReceiveSecondarySkimmerMessages);
                thrSecondarySkimmerMessaging.IsBackground = true;
                thrSecondarySkimmerMessaging.Start(4);
            }
            else
            {
                if (wantToUseSecondarySkimmer[4])
                {
                    labelSkim4Status.ForeColor = System.Drawing.Color.Red;
                    labelSkim4Status.Text = "Could not connect. Retrying";
                }
            }
            return;
        }

        /// <summary>
        /// Same sequence as slot 2, for slot 5.
        /// </summary>
        private void buttonSkim5Connect_Click(object sender, EventArgs e)
        {
            wantToUseSecondarySkimmer[5] = true;
            try
            {
                ipSkimmerAddr = getIPAddress(textBox5IPAddress.Text);
            }
            catch
            {
                labelSkim5Status.ForeColor = System.Drawing.Color.Red;
                labelSkim5Status.Text = "IP Address not valid.";
                return;
            }
            textBoxSkim5Call.Enabled = false;
            textBoxSkim5PassWord.Enabled = false;
            textBox5IPAddress.Enabled = false;
            textBox5Port.Enabled = false;
            buttonSkim5Connect.Enabled = false;
            buttonSkim5Disconnect.Enabled = true;
            if (!backgroundWorkerStartSecSkim5Connection.IsBusy)
            {
                tcpSecondarySkimmers[5]?.Close();
                tcpSecondarySkimmers[5] = new System.Net.Sockets.TcpClient();
                backgroundWorkerStartSecSkim5Connection.RunWorkerAsync();
            }
            return;
        }

        private void backgroundWorkerStartSecSkim5Connection_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                tcpSecondarySkimmers[5].Connect(getIPAddress(textBox5IPAddress.Text), Convert.ToInt32(textBox5Port.Text));
                e.Result = true;
            }
            catch
            {
                e.Result = false;
            }

            return;
        }

        private void backgroundWorkerStartSecSkim5Connection_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if ((bool)e.Result && wantToUseSecondarySkimmer[5])
            {
                labelSkim5Status.ForeColor = System.Drawing.Color.Black;
                labelSkim5Status.Text = "Connected";
                thrSecondarySkimmerMessaging = new System.Threading.Thread(ReceiveSecondarySkimmerMessages);
                thrSecondarySkimmerMessaging.IsBackground = true;
                thrSecondarySkimmerMessaging.Start(5);
            }
            else
            {
                if (wantToUseSecondarySkimmer[5])
                {
                    labelSkim5Status.ForeColor = System.Drawing.Color.Red;
                    labelSkim5Status.Text = "Could not connect. Retrying";
                }
            }
            return;
        }

        /// <summary>
        /// Same sequence as slot 2, for slot 6.
        /// </summary>
        private void buttonSkim6Connect_Click(object sender, EventArgs e)
        {
            wantToUseSecondarySkimmer[6] = true;
            try
            {
                ipSkimmerAddr = getIPAddress(textBox6IPAddress.Text);
            }
            catch
            {
                labelSkim6Status.ForeColor = System.Drawing.Color.Red;
                labelSkim6Status.Text = "IP Address not valid.";
                return;
            }
            textBoxSkim6Call.Enabled = false;
            textBoxSkim6PassWord.Enabled = false;
            textBox6IPAddress.Enabled = false;
            textBox6Port.Enabled = false;
            buttonSkim6Connect.Enabled = false;
            buttonSkim6Disconnect.Enabled = true;
            if (!backgroundWorkerStartSecSkim6Connection.IsBusy)
            {
                tcpSecondarySkimmers[6]?.Close();
                tcpSecondarySkimmers[6] = new System.Net.Sockets.TcpClient();
                backgroundWorkerStartSecSkim6Connection.RunWorkerAsync();
            }
            return;
        }

        private void backgroundWorkerStartSecSkim6Connection_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                tcpSecondarySkimmers[6].Connect(getIPAddress(textBox6IPAddress.Text), Convert.ToInt32(textBox6Port.Text));
                e.Result = true;
            }
            catch
            {
                e.Result = false;
            }

            return;
        }

        private void backgroundWorkerStartSecSkim6Connection_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if ((bool)e.Result && wantToUseSecondarySkimmer[6])
            {
                labelSkim6Status.ForeColor = System.Drawing.Color.Black;
                labelSkim6Status.Text = "Connected";
                thrSecondarySkimmerMessaging = new System.Threading.Thread(ReceiveSecondarySkimmerMessages);
                thrSecondarySkimmerMessaging.IsBackground = true;
                thrSecondarySkimmerMessaging.Start(6);
            }
            else
            {
                if (wantToUseSecondarySkimmer[6])
                {
                    labelSkim6Status.ForeColor = System.Drawing.Color.Red;
                    labelSkim6Status.Text = "Could not connect. Retrying";
                }
            }
            return;
        }

        /// <summary>
        /// Same sequence as slot 2, for slot 7.
        /// </summary>
        private void buttonSkim7Connect_Click(object sender, EventArgs e)
        {
            wantToUseSecondarySkimmer[7] = true;
            try
            {
                ipSkimmerAddr = getIPAddress(textBox7IPAddress.Text);
            }
            catch
            {
                labelSkim7Status.ForeColor = System.Drawing.Color.Red;
                labelSkim7Status.Text = "IP Address not valid.";
                return;
            }
            textBoxSkim7Call.Enabled = false;
            textBoxSkim7PassWord.Enabled = false;
            textBox7IPAddress.Enabled = false;
            textBox7Port.Enabled = false;
            buttonSkim7Connect.Enabled = false;
            buttonSkim7Disconnect.Enabled = true;
            if (!backgroundWorkerStartSecSkim7Connection.IsBusy)
            {
                tcpSecondarySkimmers[7]?.Close();
                tcpSecondarySkimmers[7] = new System.Net.Sockets.TcpClient();
                backgroundWorkerStartSecSkim7Connection.RunWorkerAsync();
            }
            return;
        }

        private void backgroundWorkerStartSecSkim7Connection_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                tcpSecondarySkimmers[7].Connect(getIPAddress(textBox7IPAddress.Text), Convert.ToInt32(textBox7Port.Text));
                e.Result = true;
            }
            catch
            {
                e.Result = false;
            }

            return;
        }

        private void backgroundWorkerStartSecSkim7Connection_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if ((bool)e.Result && wantToUseSecondarySkimmer[7])
            {
                labelSkim7Status.ForeColor = System.Drawing.Color.Black;
                labelSkim7Status.Text = "Connected";
                thrSecondarySkimmerMessaging = new System.Threading.Thread(ReceiveSecondarySkimmerMessages);
                thrSecondarySkimmerMessaging.IsBackground = true;
                thrSecondarySkimmerMessaging.Start(7);
            }
            else
            {
                if (wantToUseSecondarySkimmer[7])
                {
                    labelSkim7Status.ForeColor = System.Drawing.Color.Red;
                    labelSkim7Status.Text = "Could not connect. Retrying";
                }
            }
            return;
        }

        /// <summary>
        /// Same sequence as slot 2, for slot 8.
        /// </summary>
        private void buttonSkim8Connect_Click(object sender, EventArgs e)
        {
            wantToUseSecondarySkimmer[8] = true;
            try
            {
                ipSkimmerAddr = getIPAddress(textBox8IPAddress.Text);
            }
            catch
            {
                labelSkim8Status.ForeColor = System.Drawing.Color.Red;
                labelSkim8Status.Text = "IP Address not valid.";
                return;
            }
            textBoxSkim8Call.Enabled = false;
            textBoxSkim8PassWord.Enabled = false;
            textBox8IPAddress.Enabled = false;
            textBox8Port.Enabled = false;
            buttonSkim8Connect.Enabled = false;
            buttonSkim8Disconnect.Enabled = true;
            if (!backgroundWorkerStartSecSkim8Connection.IsBusy)
            {
                tcpSecondarySkimmers[8]?.Close();
                tcpSecondarySkimmers[8] = new System.Net.Sockets.TcpClient();
                backgroundWorkerStartSecSkim8Connection.RunWorkerAsync();
            }
            return;
        }

        private void backgroundWorkerStartSecSkim8Connection_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                tcpSecondarySkimmers[8].Connect(getIPAddress(textBox8IPAddress.Text), Convert.ToInt32(textBox8Port.Text));
                e.Result = true;
            }
            catch
            {
                e.Result = false;
            }

            return;
        }

        private void backgroundWorkerStartSecSkim8Connection_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if ((bool)e.Result && wantToUseSecondarySkimmer[8])
            {
                labelSkim8Status.ForeColor = System.Drawing.Color.Black;
                labelSkim8Status.Text = "Connected";
                thrSecondarySkimmerMessaging = new System.Threading.Thread(ReceiveSecondarySkimmerMessages);
                thrSecondarySkimmerMessaging.IsBackground = true;
                thrSecondarySkimmerMessaging.Start(8);
            }
            else
            {
                if (wantToUseSecondarySkimmer[8])
                {
                    labelSkim8Status.ForeColor = System.Drawing.Color.Red;
                    labelSkim8Status.Text = "Could not connect. Retrying";
                }
            }
            return;
        }

        /// <summary>
        /// Returns slot 2 to its idle state and reopens its inputs for editing. The handlers for
        /// slots 3 to 8 below do the same for their own slots.
        /// </summary>
        private void buttonSkim2Disconnect_Click(object sender, EventArgs e)
        {
            // Both flags are cleared before anything is closed. A connect still in progress then
            // finds wantToUseSecondarySkimmer false when it completes and is ignored.
            secondarySkimmerConnected[2] = false;
            wantToUseSecondarySkimmer[2] = false;
            textBoxSkim2Call.Enabled = true;
            textBoxSkim2PassWord.Enabled = true;
            textBox2IPAddress.Enabled = true;
            textBox2Port.Enabled = true;
            buttonSkim2Connect.Enabled = true;
            buttonSkim2Disconnect.Enabled = false;
            labelSkim2Status.ForeColor = System.Drawing.Color.Black;
            labelSkim2Status.Text = "Disconnected";
            // The settings label for this slot is cleared because it described the connection that
            // is closing.
            labelSecSkim2Sett.Text = "";
            // Any exception from closing is swallowed so the idle state set above always stands.
            // An exception on one Close skips the ones after it.
            try
            {
                swSecondarySkimmerSenders[2].Close();
                srSecondarySkimmerReceivers[2].Close();
                tcpSecondarySkimmers[2].Close();
            }
            catch { }
            return;
        }

        private void buttonSkim3Disconnect_Click(object sender, EventArgs e)
        {
            secondarySkimmerConnected[3] = false;
            wantToUseSecondarySkimmer[3] = false;
            textBoxSkim3Call.Enabled = true;
            textBoxSkim3PassWord.Enabled = true;
            textBox3IPAddress.Enabled = true;
            textBox3Port.Enabled = true;
            buttonSkim3Connect.Enabled = true;
            buttonSkim3Disconnect.Enabled = false;
            labelSkim3Status.ForeColor = System.Drawing.Color.Black;
            labelSkim3Status.Text = "Disconnected";
            labelSecSkim3Sett.Text = "";
            try
            {
                swSecondarySkimmerSenders[3].Close();
                srSecondarySkimmerReceivers[3].Close();
                tcpSecondarySkimmers[3].Close();
            }
            catch { }
            return;
        }

        private void buttonSkim4Disconnect_Click(object sender, EventArgs e)
        {
            secondarySkimmerConnected[4] = false;
            wantToUseSecondarySkimmer[4] = false;
            textBoxSkim4Call.Enabled = true;
            textBoxSkim4PassWord.Enabled = true;
            textBox4IPAddress.Enabled = true;
            textBox4Port.Enabled = true;
            buttonSkim4Connect.Enabled = true;
            buttonSkim4Disconnect.Enabled = false;
            labelSkim4Status.ForeColor = System.Drawing.Color.Black;
            labelSkim4Status.Text = "Disconnected";
            labelSecSkim4Sett.Text = "";
            try
            {
                swSecondarySkimmerSenders[4].Close();
                srSecondarySkimmerReceivers[4].Close();
                tcpSecondarySkimmers[4].Close();
            }
            catch { }
            return;
        }

        private void buttonSkim5Disconnect_Click(object sender, EventArgs e)
        {
            secondarySkimmerConnected[5] = false;
            wantToUseSecondarySkimmer[5] = false;
            textBoxSkim5Call.Enabled = true;
            textBoxSkim5PassWord.Enabled = true;
            textBox5IPAddress.Enabled = true;
            textBox5Port.Enabled = true;
            buttonSkim5Connect.Enabled = true;
            buttonSkim5Disconnect.Enabled = false;
            labelSkim5Status.ForeColor = System.Drawing.Color.Black;
            labelSkim5Status.Text = "Disconnected";
            labelSecSkim5Sett.Text = "";
            try
            {
                swSecondarySkimmerSenders[5].Close();
                srSecondarySkimmerReceivers[5].Close();
                tcpSecondarySkimmers[5].Close();
            }
            catch { }
            return;
        }

        private void buttonSkim6Disconnect_Click(object sender, EventArgs e)
        {
            secondarySkimmerConnected[6] = false;
            wantToUseSecondarySkimmer[6] = false;
            textBoxSkim6Call.Enabled = true;
            textBoxSkim6PassWord.Enabled = true;
            textBox6IPAddress.Enabled = true;
            textBox6Port.Enabled = true;
            buttonSkim6Connect.Enabled = true;
            buttonSkim6Disconnect.Enabled = false;
            labelSkim6Status.ForeColor = System.Drawing.Color.Black;
            labelSkim6Status.Text = "Disconnected";
            labelSecSkim6Sett.Text = "";
            try
            {
                swSecondarySkimmerSenders[6].Close();
                srSecondarySkimmerReceivers[6].Close();
                tcpSecondarySkimmers[6].Close();
            }
            catch { }
            return;
        }

        private void buttonSkim7Disconnect_Click(object sender, EventArgs e)
        {
            secondarySkimmerConnected[7] = false;
            wantToUseSecondarySkimmer[7] = false;
            textBoxSkim7Call.Enabled = true;
            textBoxSkim7PassWord.Enabled = true;
            textBox7IPAddress.Enabled = true;
            textBox7Port.Enabled = true;
            buttonSkim7Connect.Enabled = true;
            buttonSkim7Disconnect.Enabled = false;
            labelSkim7Status.ForeColor = System.Drawing.Color.Black;
            labelSkim7Status.Text = "Disconnected";
            labelSecSkim7Sett.Text = "";
            try
            {
                swSecondarySkimmerSenders[7].Close();
                srSecondarySkimmerReceivers[7].Close();
                tcpSecondarySkimmers[7].Close();
            }
            catch { }
            return;
        }

        private void buttonSkim8Disconnect_Click(object sender, EventArgs e)
        {
            secondarySkimmerConnected[8] = false;
            wantToUseSecondarySkimmer[8] = false;
            textBoxSkim8Call.Enabled = true;
            textBoxSkim8PassWord.Enabled = true;
            textBox8IPAddress.Enabled = true;
            textBox8Port.Enabled = true;
            buttonSkim8Connect.Enabled = true;
            buttonSkim8Disconnect.Enabled = false;
            labelSkim8Status.ForeColor = System.Drawing.Color.Black;
            labelSkim8Status.Text = "Disconnected";
            labelSecSkim8Sett.Text = "";
            try
            {
                swSecondarySkimmerSenders[8].Close();
                srSecondarySkimmerReceivers[8].Close();
                tcpSecondarySkimmers[8].Close();
            }
            catch { }
            return;
        }

        /// <summary>
        /// Reads BadCalls.txt from the current directory into badcalls and shows it in the box. On
        /// success the box matches the file and nothing is waiting to be applied.
        /// </summary>
        private void loadBadCallsList()
        {
            // A space, not an empty string, is the starting value. The Load button later checks
            // the count, not this label.
            labelBadCallsError.Text = " ";
            try
            {
                // The list is cleared only after the file has opened. A missing file therefore
                // leaves the previous list in memory.
                using (System.IO.StreamReader sr = new System.IO.StreamReader("BadCalls.txt"))
                {
                    badcalls.Clear();
                    String line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        // Entries are trimmed and upper-cased, so " k1abc " is stored as "K1ABC".
                        // Blank lines are kept as empty entries.
                        badcalls.Add(line.Trim().ToUpper());
                    }
                }
                // Rewriting the box raises TextChanged, which turns the Apply button and its hint
                // on. They are reset after the rewrite so they end up off.
                textBoxBadCalls.Text = "";
                foreach (string sbc in badcalls)
                {
                    textBoxBadCalls.AppendText(sbc + "\r\n");
                }
                buttonApplyBadCallsChanges.Enabled = false;
                labelClickApplyButton.Visible = false;
            }
            catch
            {
                // The missing-file message is shown only while the bad-calls filter is switched
                // on.
                if (checkBoxNotBadCalls.Checked)
                {
                    labelBadCallsError.Text = "Could not find BadCalls.txt file.";
                }
            }
        }

        /// <summary>
        /// Takes the edited box as the new list and saves it to BadCalls.txt. The list in memory
        /// changes even if the save fails.
        /// </summary>
        private void buttonApplyBadCallsChanges_Click(object sender, EventArgs e)
        {

            badcalls.Clear();
            // Lines splits on line breaks, so each line of the box becomes one entry.
            string[] lines = textBoxBadCalls.Lines;

            for (int iBC = 0; iBC < lines.Length; iBC++)
            {
                // This uses the same normalising as loading, so after Apply the box and the file
                // both hold the trimmed upper-case form.
                badcalls.Add(lines[iBC].Trim().ToUpper());
            }
            // This rewrite raises TextChanged and turns Apply back on. Only a successful save
            // below turns it off again.
            textBoxBadCalls.Text = "";
            foreach (string sbc in badcalls)
            {
                textBoxBadCalls.AppendText(sbc + "\r\n");
            }

            // A read-only or locked file leaves the Apply button on, with a message.
            try
            {
                // The file is overwritten, not appended to. It is written as ASCII, so any
                // character outside ASCII is saved as "?".
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter("BadCalls.txt", false, System.Text.Encoding.ASCII))
                {
                    sw.Write(textBoxBadCalls.Text);
                    sw.Close();
                    sw.Dispose();
                    buttonApplyBadCallsChanges.Enabled = false;
                    labelBadCallsError.Text = "";
                    labelClickApplyButton.Visible = false;
                }
            }
            catch
            {
                // On failure the Apply button and its hint stay on, so the user can try again.
                labelBadCallsError.Text = "Could not write BadCalls.txt file.";
            }
            return;
        }

        /// <summary>
        /// Reloads from disk and discards any edits that were not applied.
        /// </summary>
        private void buttonLoadBadCallsFile_Click(object sender, EventArgs e)
        {

            loadBadCallsList();
            // Only the count is checked, so an empty file gives the same message as a missing one.
            if (badcalls.Count == 0)
            {
                labelBadCallsError.Text = "Could not find BadCalls.txt file.";
            }
            else
            {
                // The list loaded but the filter is off, so the hint points the user to the filter
                // option.
                if (!checkBoxNotBadCalls.Checked)
                {
                    labelSelectBadCallFilter.Visible = true;
                }
            }
            return;
        }

        /// <summary>
        /// This is raised by the rewrites in loadBadCallsList and the Apply handler as well as by
        /// typing.
        /// </summary>
        private void textBoxBadCalls_TextChanged(object sender, EventArgs e)
        {
            buttonApplyBadCallsChanges.Enabled = true;
            labelClickApplyButton.Visible = true;
            // The filter hint is shown only while the bad-calls filter is off.
            if (!checkBoxNotBadCalls.Checked)
            {
                labelSelectBadCallFilter.Visible = true;
            }
            return;
        }

        /// <summary>
        /// Opens the file in an outside editor. Changes made there reach the program only through
        /// the Load button.
        /// </summary>
        private void buttonEditBadCalls_Click(object sender, EventArgs e)
        {

            System.Diagnostics.Process p = new System.Diagnostics.Process();
            p.StartInfo.FileName = "notepad.exe";
            // The relative name resolves against the current directory. Load and Apply use the
            // same place.
            p.StartInfo.Arguments = "BadCalls.txt";
            p.Start();
            return;
        }

        /// <summary>
        /// MouseClick is raised after the click has toggled the box, so Checked already holds the
        /// new state. Setting Checked from code does not raise it.
        /// </summary>
        private void checkBoxOnlyInSCP_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // This keeps settings from being written back while the settings file is being read.
            if (readingINIfile) return;
            try
            {
                // Every saved setting also refreshes the version and timestamp entries in the
                // header section.
                WritePrivateProfileString(
                    "Aggregator Information",
                    "Aggregator Version",
                    version,
                    iniFile);

                // The "u" format gives the sortable form yyyy-MM-dd HH:mm:ssZ. It does not convert
                // time zones, so UtcNow is needed for the trailing Z to be true.
                WritePrivateProfileString(
                    "Aggregator Information",
                    "Date and Time this .ini file created",
                    String.Format("{0:u}", DateTime.UtcNow),
                    iniFile);

                // Boolean settings are stored as "True" or "False".
                WritePrivateProfileString(
                    "Spot Filters",
                    "Only in MASTER.SCP",
                    checkBoxOnlyInSCP.Checked.ToString(),
                    iniFile);
            }
            catch { }
        }

        private void checkBoxNotBadCalls_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (readingINIfile) return;
            try
            {
                WritePrivateProfileString(
                    "Aggregator Information",
                    "Aggregator Version",
                    version,
                    iniFile);

                WritePrivateProfileString(
                    "Aggregator Information",
                    "Date and Time this .ini file created",
                    String.Format("{0:u}", DateTime.UtcNow),
                    iniFile);

                WritePrivateProfileString(
                    "Spot Filters",
                    "Not in BadCalls.txt",
                    checkBoxNotBadCalls.Checked.ToString(),
                    iniFile);
            }
            catch { }
        }

        private void checkBoxNotNotchedFreqs_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (readingINIfile) return;
            try
            {
                WritePrivateProfileString(
                    "Aggregator Information",
                    "Aggregator Version",
                    version,
                    iniFile);

                WritePrivateProfileString(
                    "Aggregator Information",
                    "Date and Time this .ini file created",
                    String.Format("{0:u}", DateTime.UtcNow),
                    iniFile);

                WritePrivateProfileString(
                    "Spot Filters",
                    "Not in Notched Frequencies",
                    checkBoxNotNotchedFreqs.Checked.ToString(),
                    iniFile);
            }
            catch { }
        }

        private void checkBoxNoSpotsForGridSquares_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (readingINIfile) return;
            try
            {
                WritePrivateProfileString(
                    "Aggregator Information",
                    "Aggregator Version",
                    version,
                    iniFile);

                WritePrivateProfileString(
                    "Aggregator Information",
                    "Date and Time this .ini file created",
                    String.Format("{0:u}", DateTime.UtcNow),
                    iniFile);

                WritePrivateProfileString(
                    "Spot Filters",
                    "Not Calls that Look Like Grids",
                    checkBoxNoSpotsForGridSquares.Checked.ToString(),
                    iniFile);
            }
            catch { }
        }

        private void checkBoxNoVHFSpotsFor0Db_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (readingINIfile) return;
            try
            {
                WritePrivateProfileString(
                    "Aggregator Information",
                    "Aggregator Version",
                    version,
                    iniFile);

                WritePrivateProfileString(
                    "Aggregator Information",
                    "Date and Time this .ini file created",
                    String.Format("{0:u}", DateTime.UtcNow),
                    iniFile);

                WritePrivateProfileString(
                    "Spot Filters",
                    "Not Spots 0 DB",
                    checkBoxNoVHFSpotsFor0Db.Checked.ToString(),
                    iniFile);
            }
            catch { }
        }

        /// <summary>
        /// This is raised on every keystroke, so each partial edit is written straight away.
        /// </summary>
        private void textBoxCall_TextChanged(object sender, EventArgs e)
        {
            // Filling the box from the settings file raises TextChanged. Without this check, each
            // value would be written back while it is being read.
            if (readingINIfile) return;
            try
            {
                WritePrivateProfileString(
                    "Aggregator Information",
                    "Aggregator Version",
                    version,
                    iniFile);

                WritePrivateProfileString(
                    "Aggregator Information",
                    "Date and Time this .ini file created",
                    String.Format("{0:u}", DateTime.UtcNow),
                    iniFile);

                WritePrivateProfileString(
                    "Connections - Skimmer",
                    "Skimmer Call",
                    textBoxCall.Text,
                    iniFile);
            }
            catch { }
        }

        /// <summary>
        /// The password is written to the settings file as typed.
        /// </summary>
        private void textBoxPassword_TextChanged(object sender, EventArgs e)
        {
            if (readingINIfile) return;
            try
            {
                WritePrivateProfileString(
                    "Aggregator Information",
                    "Aggregator Version",
                    version,
                    iniFile);

                WritePrivateProfileString(
                    "Aggregator Information",
                    "Date and Time this .ini file created",
                    String.Format("{0:u}", DateTime.UtcNow),
                    iniFile);

                WritePrivateProfileString(
                    "Connections - Skimmer",
                    "Skimmer Password",
                    textBoxPassword.Text,
                    iniFile);
            }
            catch { }
        }

        /// <summary>
        /// A partly typed address is saved as well, since nothing here checks it.
        /// </summary>
        private void textBoxIP_TextChanged(object sender, EventArgs e)
        {
            if (readingINIfile) return;
            try
            {
                WritePrivateProfileString(
                    "Aggregator Information",
                    "Aggregator Version",
                    version,
                    iniFile);

                WritePrivateProfileString(
                    "Aggregator Information",
                    "Date and Time this .ini file created",
                    String.Format("{0:u}", DateTime.UtcNow),
                    iniFile);

                WritePrivateProfileString(
                    "Connections - Skimmer",
                    "Skimmer IP",
                    textBoxIP.Text,
                    iniFile);
            }
            catch { }
        }

        /// <summary>
        /// The port is saved as text. It is only converted to a number when a connection is made.
        /// </summary>
        private void textBoxPort_TextChanged(object sender, EventArgs e)
        {
            if (readingINIfile) return;
            try
            {
                WritePrivateProfileString(
                    "Aggregator Information",
                    "Aggregator Version",
                    version,
                    iniFile);

                WritePrivateProfileString(
                    "Aggregator Information",
                    "Date and Time this .ini file created",
                    String.Format("{0:u}", DateTime.UtcNow),
                    iniFile);

                WritePrivateProfileString(
                    "Connections - Skimmer",
                    "Skimmer Port",
                    textBoxPort.Text,
                    iniFile);
            }
            catch { }
        }

        /// <summary>
        /// Records whether the skimmer connects on its own. It is saved in the same section as the
        /// skimmer address.
        /// </summary>
        private void checkBoxAutoSkimmerConnect_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (readingINIfile) return;
            try
            {
                WritePrivateProfileString(
                    "Aggregator Information",
                    "Aggregator Version",
                    version,
                    iniFile);

                WritePrivateProfileString(
                    "Aggregator Information",
                    "Date and Time this .ini file created",
                    String.Format("{0:u}", DateTime.UtcNow),
                    iniFile);

                WritePrivateProfileString(
                    "Connections - Skimmer",
                    "Auto Connect",
                    checkBoxAutoSkimmerConnect.Checked.ToString(),
                    iniFile);
            }
            catch { }
        }

        private void checkBoxRecordLogFile_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (readingINIfile) return;
            try
            {
                WritePrivateProfileString(
                    "Aggregator Information",
                    "Aggregator Version",
                    version,
                    iniFile);

                WritePrivateProfileString(
                    "Aggregator Information",
                    "Date and Time this .ini file created",
                    String.Format("{0:u}", DateTime.UtcNow),
                    iniFile);

                WritePrivateProfileString(
                    "Connections - Skimmer",
                    "Log File",
                    checkBoxRecordLogFile.Checked.ToString(),
                    iniFile);
            }
            catch { }
        }

        /// <summary>
        /// The folder path is saved as typed. This handler does not check whether the folder
        /// exists.
        /// </summary>
        private void textBoxFolderForSkimmerReferenceFiles_TextChanged(object sender, EventArgs e)
        {
            if (readingINIfile) return;
            try
            {
                WritePrivateProfileString(
                    "Aggregator Information",
                    "Aggregator Version",
                    version,
                    iniFile);

                WritePrivateProfileString(
                    "Aggregator Information",
                    "Date and Time this .ini file created",
                    String.Format("{0:u}", DateTime.UtcNow),
                    iniFile);

                WritePrivateProfileString(
                    "Connections - Skimmer",
                    "Reference Folder",
                    textBoxFolderForSkimmerReferenceFiles.Text,
                    iniFile);
            }
            catch { }
        }

        /// <summary>
        /// RBN connection options share the "Connections - RBN" section. Each is saved the same way
        /// as the skimmer settings.
        /// </summary>
        private void checkBoxDontShowIPAddress_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (readingINIfile) return;
            try
            {
                WritePrivateProfileString(
                    "Aggregator Information",
                    "Aggregator Version",
                    version,
                    iniFile);

                WritePrivateProfileString(
                    "Aggregator Information",
                    "Date and Time this .ini file created",
                    String.Format("{0:u}", DateTime.UtcNow),
                    iniFile);

                WritePrivateProfileString(
                    "Connections - RBN",
                    "Don't Show IP Address",
                    checkBoxDontShowIPAddress.Checked.ToString(),
                    iniFile);
            }
            catch { }
        }

        private void checkBoxDontSendSpots_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (readingINIfile) return;
            try
            {
                WritePrivateProfileString(
                    "Aggregator Information",
                    "Aggregator Version",
                    version,
                    iniFile);

                WritePrivateProfileString(
                    "Aggregator Information",
                    "Date and Time this .ini file created",
                    String.Format("{0:u}", DateTime.UtcNow),
                    iniFile);

                WritePrivateProfileString(
                    "Connections - RBN",
                    "Don't Send Spots to RBN",
                    checkBoxDontSendSpots.Checked.ToString(),
                    iniFile);
            }
            catch { }
        }

        private void checkBoxBaseFrequency_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (readingINIfile) return;
            try
            {
                WritePrivateProfileString(
                    "Aggregator Information",
                    "Aggregator Version",
                    version,
                    iniFile);

                WritePrivateProfileString(
                    "Aggregator Information",
                    "Date and Time this .ini file created",
                    String.Format("{0:u}", DateTime.UtcNow),
                    iniFile);

                WritePrivateProfileString(
                    "Connections - RBN",
                    "Add Base Frequency",
                    checkBoxBaseFrequency.Checked.ToString(),
                    iniFile);
            }
            catch { }
        }
    }
}
