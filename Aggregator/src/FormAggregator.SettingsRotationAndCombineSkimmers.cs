/*
 * Saves each settings control to the ini file at the moment the user changes it, so the file
 * always matches the form without a separate save step. Every handler follows one pattern. It
 * returns at once while readingINIfile is set, so loading values into the controls does not write
 * them straight back. Otherwise it stamps the aggregator version and the current UTC time into
 * "Aggregator Information", then writes the one changed value under its own section and key in
 * iniFile. Text boxes and numeric controls save on every change event, check boxes save on mouse
 * clicks, and combo boxes save their selected index. Any exception raised during a save is
 * swallowed.
 */
using System;
using System.Net.Sockets;
using System.Windows.Forms;

namespace Aggregator
{
    public partial class FormAggregator : System.Windows.Forms.Form
    {
        #region TextChangedEvents

		/// <summary>
		/// Stores the base frequency text exactly as typed, with no parsing or range check. Because
		/// TextChanged fires on each keystroke, typing "7025" writes "7", "70", "702" and then
		/// "7025", and clearing the box writes an empty value.
		/// </summary>
		private void textBoxBaseFreq_TextChanged(object sender, EventArgs e)
		{
			// readingINIfile is true while stored values are being pushed into the controls.
			// Returning here keeps a load from rewriting every key and restamping the file as each
			// control is filled.
			if (readingINIfile) return;
			// An exception from any of the three writes is caught and dropped, so a failed save
			// leaves the control showing a value the file may not hold, and the user sees no
			// message.
			try
			{
				// The version and timestamp are written before the setting on every save, so the
				// file records which build touched it last, even when only one key changed.
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				// The "u" format gives the sortable UTC pattern yyyy-MM-dd HH:mm:ssZ. Because it
				// is rewritten on each change, the value is the time of the latest save, whatever
				// the key name says.
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", String.Format("{0:u}", DateTime.UtcNow), iniFile);
				// Section and key strings must match the ones used when the file is read back, or
				// the saved value will not be found at the next load.
				WritePrivateProfileString("Connections - RBN", "Base Frequency", textBoxBaseFreq.Text, iniFile);
			}
			catch
			{}
		}

		/// <summary>
		/// Saves the local user port as raw text on every change. Partial or non-numeric input such
		/// as "80a" is stored as it stands, for whatever reads it at the next start.
		/// </summary>
		private void textBoxLocalUserPortNumber_TextChanged(object sender, EventArgs e)
		{
			// This line runs before the readingINIfile check, so the restart notice becomes
			// visible even when the change comes from loading settings. Nothing in this handler
			// hides it again.
			labelRestartToUseNewLocalPort.Visible = true;
			if (readingINIfile) return;
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", String.Format("{0:u}", DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Connections - Local User", "Port Number", textBoxLocalUserPortNumber.Text, iniFile);
			}
			catch
			{}
		}

		/// <summary>
		/// Handles MouseClick rather than CheckedChanged, so it runs only for mouse clicks.
		/// Toggling the box from the keyboard, or setting Checked in code, does not reach this
		/// write.
		/// </summary>
		private void checkBoxLocalUserLogIn_MouseClick(object sender, MouseEventArgs e)
		{
			if (readingINIfile) return;
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", String.Format("{0:u}", DateTime.UtcNow), iniFile);
				// With AutoCheck, the box has already toggled by the time MouseClick is raised, so
				// Checked holds the state the click left. bool.ToString writes "True" or "False".
				WritePrivateProfileString("Connections - Local User", "Ask for Call", checkBoxLocalUserLogIn.Checked.ToString(), iniFile);
			}
			catch {}
		}

		/// <summary>
		/// Saves the SETT option for local users, in the same "Connections - Local User" section as
		/// the port and the ask-for-call flag.
		/// </summary>
		private void checkBoxSendSETTToLocalUsers_MouseClick(object sender, MouseEventArgs e)
		{
			if (readingINIfile) return;
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", String.Format("{0:u}", DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Connections - Local User", "Send SETT", checkBoxSendSETTToLocalUsers.Checked.ToString(), iniFile);
			}
			catch {}
		}

		/// <summary>
		/// The automatic-rotation flag lives in the shared "ini Files" section, next to the skimmer
		/// executable path, and not in any of the numbered slot sections.
		/// </summary>
		private void checkBoxStartRotationNextTime_MouseClick(object sender, MouseEventArgs e)
		{
			if (readingINIfile) return;
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", String.Format("{0:u}", DateTime.UtcNow), iniFile);
				WritePrivateProfileString("ini Files", "Start Rotation Automatically", checkBoxStartRotationNextTime.Checked.ToString(), iniFile);
			}
			catch {}
		}

		/// <summary>
		/// Saves the skimmer executable path as typed, without checking that the file exists. Each
		/// keystroke writes the partial path, so the last keystroke decides what is kept.
		/// </summary>
		private void textBoxSkimmerLocation_TextChanged(object sender, EventArgs e)
		{
			if (readingINIfile) return;
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", String.Format("{0:u}", DateTime.UtcNow), iniFile);
				WritePrivateProfileString("ini Files", "Skimmer .exe Location", textBoxSkimmerLocation.Text, iniFile);
			}
			catch {}
		}

		/// <summary>
		/// Eight numbered slots each have four handlers (active flag, hours, minutes and location),
		/// writing to section "ini Files - ini N" under keys that begin ".ini N". This one saves
		/// slot 1's active flag.
		/// </summary>
		private void checkBoxIni1_MouseClick(object sender, MouseEventArgs e)
		{
			if (readingINIfile) return;
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", String.Format("{0:u}", DateTime.UtcNow), iniFile);
				WritePrivateProfileString("ini Files - ini 1", ".ini 1 Active", checkBoxIni1.Checked.ToString(), iniFile);
			}
			catch {}
		}

		/// <summary>
		/// Value is a decimal written with ToString, so a whole value of 3 is stored as "3".
		/// ValueChanged also fires when Value is set in code, which is why the readingINIfile guard
		/// matters here.
		/// </summary>
		private void numericUpDownIni1Hours_ValueChanged(object sender, EventArgs e)
		{
			if (readingINIfile) return;
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", String.Format("{0:u}", DateTime.UtcNow), iniFile);
				WritePrivateProfileString("ini Files - ini 1", ".ini 1 Hours", numericUpDownIni1Hours.Value.ToString(), iniFile);
			}
			catch {}
		}

		/// <summary>
		/// Minutes are saved under their own key, separately from hours. The stored pair is
		/// whatever each control last held, with no combining or carry between them.
		/// </summary>
		private void numericUpDownIni1Mins_ValueChanged(object sender, EventArgs e)
		{
			if (readingINIfile) return;
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", String.Format("{0:u}", DateTime.UtcNow), iniFile);
				WritePrivateProfileString("ini Files - ini 1", ".ini 1 Minutes", numericUpDownIni1Mins.Value.ToString(), iniFile);
			}
			catch {}
		}

		/// <summary>
		/// Saves slot 1's file location as raw text, one write per keystroke, with no check that
		/// the path is valid.
		/// </summary>
		private void textBoxIni1Location_TextChanged(object sender, EventArgs e)
		{
			if (readingINIfile) return;
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", String.Format("{0:u}", DateTime.UtcNow), iniFile);
				WritePrivateProfileString("ini Files - ini 1", ".ini 1 Location", textBoxIni1Location.Text, iniFile);
			}
			catch {}
		}

		/// <summary>
		/// Slot 2's handlers differ from slot 1's only in the control they read and the "ini 2"
		/// section and key names. A copied handler that keeps the wrong digit would overwrite
		/// another slot's value.
		/// </summary>
		private void checkBoxIni2_MouseClick(object sender, MouseEventArgs e)
		{
			if (readingINIfile) return;
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", String.Format("{0:u}", DateTime.UtcNow), iniFile);
				WritePrivateProfileString("ini Files - ini 2", ".ini 2 Active", checkBoxIni2.Checked.ToString(), iniFile);
			}
			catch {}
		}

		private void numericUpDownIni2Hours_ValueChanged(object sender, EventArgs e)
		{
			if (readingINIfile) return;
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", String.Format("{0:u}", DateTime.UtcNow), iniFile);
				WritePrivateProfileString("ini Files - ini 2", ".ini 2 Hours", numericUpDownIni2Hours.Value.ToString(), iniFile);
			}
			catch {}
		}

		private void numericUpDownIni2Mins_ValueChanged(object sender, EventArgs e)
		{
			if (readingINIfile) return;
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", String.Format("{0:u}", DateTime.UtcNow), iniFile);
				WritePrivateProfileString("ini Files - ini 2", ".ini 2 Minutes", numericUpDownIni2Mins.Value.ToString(), iniFile);
			}
			catch {}
		}

		private void textBoxIni2Location_TextChanged(object sender, EventArgs e)
		{
			if (readingINIfile) return;
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", String.Format("{0:u}", DateTime.UtcNow), iniFile);
				WritePrivateProfileString("ini Files - ini 2", ".ini 2 Location", textBoxIni2Location.Text, iniFile);
			}
			catch {}
		}

		/// <summary>
		/// Slot 3 follows the same four-key layout: the active flag from a mouse click, and hours,
		/// minutes and location from change events.
		/// </summary>
		private void checkBoxIni3_MouseClick(object sender, MouseEventArgs e)
		{
			if (readingINIfile) return;
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", String.Format("{0:u}", DateTime.UtcNow), iniFile);
				WritePrivateProfileString("ini Files - ini 3", ".ini 3 Active", checkBoxIni3.Checked.ToString(), iniFile);
			}
			catch {}
		}

		private void numericUpDownIni3Hours_ValueChanged(object sender, EventArgs e)
		{
			if (readingINIfile) return;
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", String.Format("{0:u}", DateTime.UtcNow), iniFile);
				WritePrivateProfileString("ini Files - ini 3", ".ini 3 Hours", numericUpDownIni3Hours.Value.ToString(), iniFile);
			}
			catch {}
		}

		private void numericUpDownIni3Mins_ValueChanged(object sender, EventArgs e)
		{
			if (readingINIfile) return;
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", String.Format("{0:u}", DateTime.UtcNow), iniFile);
				WritePrivateProfileString("ini Files - ini 3", ".ini 3 Minutes", numericUpDownIni3Mins.Value.ToString(), iniFile);
			}
			catch {}
		}

		private void textBoxIni3Location_TextChanged(object sender, EventArgs e)
		{
			if (readingINIfile) return;
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", String.Format("{0:u}", DateTime.UtcNow), iniFile);
				WritePrivateProfileString("ini Files - ini 3", ".ini 3 Location", textBoxIni3Location.Text, iniFile);
			}
			catch {}
		}

		/// <summary>
		/// Slot 4's four handlers write to "ini Files - ini 4", each stamping version and time
		/// before its own key.
		/// </summary>
		private void checkBoxIni4_MouseClick(object sender, MouseEventArgs e)
		{
			if (readingINIfile) return;
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", String.Format("{0:u}", DateTime.UtcNow), iniFile);
				WritePrivateProfileString("ini Files - ini 4", ".ini 4 Active", checkBoxIni4.Checked.ToString(), iniFile);
			}
			catch {}
		}

		private void numericUpDownIni4Hours_ValueChanged(object sender, EventArgs e)
		{
			if (readingINIfile) return;
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", String.Format("{0:u}", DateTime.UtcNow), iniFile);
				WritePrivateProfileString("ini Files - ini 4", ".ini 4 Hours", numericUpDownIni4Hours.Value.ToString(), iniFile);
			}
			catch {}
		}

		private void numericUpDownIni4Mins_ValueChanged(object sender, EventArgs e)
		{
			if (readingINIfile) return;
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", String.Format("{0:u}", DateTime.UtcNow), iniFile);
				WritePrivateProfileString("ini Files - ini 4", ".ini 4 Minutes", numericUpDownIni4Mins.Value.ToString(), iniFile);
			}
			catch {}
		}

		private void textBoxIni4Location_TextChanged(object sender, EventArgs e)
		{
			if (readingINIfile) return;
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", String.Format("{0:u}", DateTime.UtcNow), iniFile);
				WritePrivateProfileString("ini Files - ini 4", ".ini 4 Location", textBoxIni4Location.Text, iniFile);
			}
			catch {}
		}

		/// <summary>
		/// Slot 5's active flag, like every slot's, is saved only on mouse clicks, so a keyboard
		/// toggle is not stored.
		/// </summary>
		private void checkBoxIni5_MouseClick(object sender, MouseEventArgs e)
		{
			if (readingINIfile) return;
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", String.Format("{0:u}", DateTime.UtcNow), iniFile);
				WritePrivateProfileString("ini Files - ini 5", ".ini 5 Active", checkBoxIni5.Checked.ToString(), iniFile);
			}
			catch {}
		}

		private void numericUpDownIni5Hours_ValueChanged(object sender, EventArgs e)
		{
			if (readingINIfile) return;
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", String.Format("{0:u}", DateTime.UtcNow), iniFile);
				WritePrivateProfileString("ini Files - ini 5", ".ini 5 Hours", numericUpDownIni5Hours.Value.ToString(), iniFile);
			}
			catch {}
		}

		private void numericUpDownIni5Mins_ValueChanged(object sender, EventArgs e)
		{
			if (readingINIfile) return;
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", String.Format("{0:u}", DateTime.UtcNow), iniFile);
				WritePrivateProfileString("ini Files - ini 5", ".ini 5 Minutes", numericUpDownIni5Mins.Value.ToString(), iniFile);
			}
			catch {}
		}

		private void textBoxIni5Location_TextChanged(object sender, EventArgs e)
		{
			if (readingINIfile) return;
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", String.Format("{0:u}", DateTime.UtcNow), iniFile);
				WritePrivateProfileString("ini Files - ini 5", ".ini 5 Location", textBoxIni5Location.Text, iniFile);
			}
			catch {}
		}

		/// <summary>
		/// Slot 6 uses section "ini Files - ini 6" and keys ".ini 6 Active", ".ini 6 Hours", ".ini
		/// 6 Minutes" and ".ini 6 Location".
		/// </summary>
		private void checkBoxIni6_MouseClick(object sender, MouseEventArgs e)
		{
			if (readingINIfile) return;
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", String.Format("{0:u}", DateTime.UtcNow), iniFile);
				WritePrivateProfileString("ini Files - ini 6", ".ini 6 Active", checkBoxIni6.Checked.ToString(), iniFile);
			}
			catch {}
		}

		private void numericUpDownIni6Hours_ValueChanged(object sender, EventArgs e)
		{
			if (readingINIfile) return;
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", String.Format("{0:u}", DateTime.UtcNow), iniFile);
				WritePrivateProfileString("ini Files - ini 6", ".ini 6 Hours", numericUpDownIni6Hours.Value.ToString(), iniFile);
			}
			catch {}
		}

		private void numericUpDownIni6Mins_ValueChanged(object sender, EventArgs e)
		{
			if (readingINIfile) return;
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", String.Format("{0:u}", DateTime.UtcNow), iniFile);
				WritePrivateProfileString("ini Files - ini 6", ".ini 6 Minutes", numericUpDownIni6Mins.Value.ToString(), iniFile);
			}
			catch {}
		}

		private void textBoxIni6Location_TextChanged(object sender, EventArgs e)
		{
			if (readingINIfile) return;
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", String.Format("{0:u}", DateTime.UtcNow), iniFile);
				WritePrivateProfileString("ini Files - ini 6", ".ini 6 Location", textBoxIni6Location.Text, iniFile);
			}
			catch {}
		}

		/// <summary>
		/// Slot 7's handlers repeat the pattern. If the key spellings change, the code that reads
		/// the file must change with them.
		/// </summary>
		private void checkBoxIni7_MouseClick(object sender, MouseEventArgs e)
		{
			if (readingINIfile) return;
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", String.Format("{0:u}", DateTime.UtcNow), iniFile);
				WritePrivateProfileString("ini Files - ini 7", ".ini 7 Active", checkBoxIni7.Checked.ToString(), iniFile);
			}
			catch {}
		}

		private void numericUpDownIni7Hours_ValueChanged(object sender, EventArgs e)
		{
			if (readingINIfile) return;
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", String.Format("{0:u}", DateTime.UtcNow), iniFile);
				WritePrivateProfileString("ini Files - ini 7", ".ini 7 Hours", numericUpDownIni7Hours.Value.ToString(), iniFile);
			}
			catch {}
		}

		private void numericUpDownIni7Mins_ValueChanged(object sender, EventArgs e)
		{
			if (readingINIfile) return;
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", String.Format("{0:u}", DateTime.UtcNow), iniFile);
				WritePrivateProfileString("ini Files - ini 7", ".ini 7 Minutes", numericUpDownIni7Mins.Value.ToString(), iniFile);
			}
			catch {}
		}

		private void textBoxIni7Location_TextChanged(object sender, EventArgs e)
		{
			if (readingINIfile) return;
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", String.Format("{0:u}", DateTime.UtcNow), iniFile);
				WritePrivateProfileString("ini Files - ini 7", ".ini 7 Location", textBoxIni7Location.Text, iniFile);
			}
			catch {}
		}


		/// <summary>
		/// Slot 8 is the last numbered slot handled here, with the same four keys under "ini Files
		/// - ini 8".
		/// </summary>
		private void checkBoxIni8_MouseClick(object sender, MouseEventArgs e)
		{
			if (readingINIfile) return;
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", String.Format("{0:u}", DateTime.UtcNow), iniFile);
				WritePrivateProfileString("ini Files - ini 8", ".ini 8 Active", checkBoxIni8.Checked.ToString(), iniFile);
			}
			catch {}
		}

		private void numericUpDownIni8Hours_ValueChanged(object sender, EventArgs e)
		{
			if (readingINIfile) return;
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", String.Format("{0:u}", DateTime.UtcNow), iniFile);
				WritePrivateProfileString("ini Files - ini 8", ".ini 8 Hours", numericUpDownIni8Hours.Value.ToString(), iniFile);
			}
			catch {}
		}

		private void numericUpDownIni8Mins_ValueChanged(object sender, EventArgs e)
		{
			if (readingINIfile) return;
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", String.Format("{0:u}", DateTime.UtcNow), iniFile);
				WritePrivateProfileString("ini Files - ini 8", ".ini 8 Minutes", numericUpDownIni8Mins.Value.ToString(), iniFile);
			}
			catch {}
		}

		private void textBoxIni8Location_TextChanged(object sender, EventArgs e)
		{
			if (readingINIfile) return;
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", String.Format("{0:u}", DateTime.UtcNow), iniFile);
				WritePrivateProfileString("ini Files - ini 8", ".ini 8 Location", textBoxIni8Location.Text, iniFile);
			}
			catch {}
		}

		/// <summary>
		/// Saves the master flag for the combined-skimmer settings. The values in "Combine
		/// Skimmers" are written whether this flag is on or off, so turning it off keeps them for
		/// later.
		/// </summary>
		private void checkBoxUsingCombineSkimmers_MouseClick(object sender, MouseEventArgs e)
		{
			if (readingINIfile) return;
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", String.Format("{0:u}", DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Combine Skimmers", "Using Combined Skimmers", checkBoxUsingCombineSkimmers.Checked.ToString(), iniFile);
			}
			catch {}
		}

		/// <summary>
		/// The callsign is stored exactly as typed, with no trimming or case change, so "ab1cd "
		/// and "AB1CD" are saved as different values.
		/// </summary>
		private void textBoxCombineSkimmersCallsign_TextChanged(object sender, EventArgs e)
		{
			if (readingINIfile) return;
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", String.Format("{0:u}", DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Combine Skimmers", "Op Callsign", textBoxCombineSkimmersCallsign.Text, iniFile);
			}
			catch {}
		}

		/// <summary>
		/// Saves the operator name text on every change, including an empty string when the box is
		/// cleared.
		/// </summary>
		private void textBoxCombineSkimmersOpName_TextChanged(object sender, EventArgs e)
		{
			if (readingINIfile) return;
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", String.Format("{0:u}", DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Combine Skimmers", "Op Name", textBoxCombineSkimmersOpName.Text, iniFile);
			}
			catch {}
		}

		/// <summary>
		/// Saves the QTH text as entered, one write per keystroke, in the "Combine Skimmers"
		/// section.
		/// </summary>
		private void textBoxCombineSkimmersQTH_TextChanged(object sender, EventArgs e)
		{
			if (readingINIfile) return;
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", String.Format("{0:u}", DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Combine Skimmers", "QTH", textBoxCombineSkimmersQTH.Text, iniFile);
			}
			catch {}
		}

		/// <summary>
		/// Stores the grid square without any format check, so partial entries such as "FN" are
		/// saved while typing.
		/// </summary>
		private void textBoxCombineSkimmersGridSquare_TextChanged(object sender, EventArgs e)
		{
			if (readingINIfile) return;
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", String.Format("{0:u}", DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Combine Skimmers", "GridSquare", textBoxCombineSkimmersGridSquare.Text, iniFile);
			}
			catch {}
		}

		/// <summary>
		/// Stores the selected position, not the item text. SelectedIndex is -1 when nothing is
		/// selected, so "-1" can be written. Reordering the combo box items would change what the
		/// stored numbers mean.
		/// </summary>
		private void comboBoxCombineSkimmersValidationLevel_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (readingINIfile) return;
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", String.Format("{0:u}", DateTime.UtcNow), iniFile);
				// An index of 2, for example, is saved as "2". Restoring it depends on the item
				// list having the same order when the file is read back.
				WritePrivateProfileString("Combine Skimmers", "Validation Level", comboBoxCombineSkimmersValidationLevel.SelectedIndex.ToString(), iniFile);
			}
			catch {}
		}

		/// <summary>
		/// Saves the version number field as free text, so any string, including an empty one, ends
		/// up under "Version Number".
		/// </summary>
		private void textBoxCombineSkimmersSkimmerVersionNumber_TextChanged(object sender, EventArgs e)
		{
			if (readingINIfile) return;
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", String.Format("{0:u}", DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Combine Skimmers", "Version Number", textBoxCombineSkimmersSkimmerVersionNumber.Text, iniFile);
			}
			catch {}
		}

		/// <summary>
		/// Like the validation level, this saves an index: "0" for the first item and "-1" when
		/// nothing is selected.
		/// </summary>
		private void comboBoxCombineSkimmersSkimmersSendingOnlyCQSpots_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (readingINIfile) return;
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", String.Format("{0:u}", DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Combine Skimmers", "Only CQ Spots", comboBoxCombineSkimmersSkimmersSendingOnlyCQSpots.SelectedIndex.ToString(), iniFile);
			}
			catch {}
		}

		/// <summary>
		/// Nine band check boxes, 160 down to 12, each save their own key under "Combine Skimmers".
		/// The key is the bare number as a string, such as "160", and the value is "True" or
		/// "False".
		/// </summary>
		private void checkBoxCombineSkimmers160_MouseClick(object sender, MouseEventArgs e)
		{
			if (readingINIfile) return;
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", String.Format("{0:u}", DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Combine Skimmers", "160", checkBoxCombineSkimmers160.Checked.ToString(), iniFile);
			}
			catch {}
		}

		/// <summary>
		/// This box's state is saved independently of the other band boxes, and only when it is
		/// clicked with the mouse.
		/// </summary>
		private void checkBoxCombineSkimmers80_MouseClick(object sender, MouseEventArgs e)
		{
			if (readingINIfile) return;
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", String.Format("{0:u}", DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Combine Skimmers", "80", checkBoxCombineSkimmers80.Checked.ToString(), iniFile);
			}
			catch {}
		}

		private void checkBoxCombineSkimmers60_MouseClick(object sender, MouseEventArgs e)
		{
			if (readingINIfile) return;
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", String.Format("{0:u}", DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Combine Skimmers", "60", checkBoxCombineSkimmers60.Checked.ToString(), iniFile);
			}
			catch {}
		}

		private void checkBoxCombineSkimmers40_MouseClick(object sender, MouseEventArgs e)
		{
			if (readingINIfile) return;
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", String.Format("{0:u}", DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Combine Skimmers", "40", checkBoxCombineSkimmers40.Checked.ToString(), iniFile);
			}
			catch {}
		}

		private void checkBoxCombineSkimmers30_MouseClick(object sender, MouseEventArgs e)
		{
			if (readingINIfile) return;
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", String.Format("{0:u}", DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Combine Skimmers", "30", checkBoxCombineSkimmers30.Checked.ToString(), iniFile);
			}
			catch {}
		}

		private void checkBoxCombineSkimmers20_MouseClick(object sender, MouseEventArgs e)
		{
			if (readingINIfile) return;
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", String.Format("{0:u}", DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Combine Skimmers", "20", checkBoxCombineSkimmers20.Checked.ToString(), iniFile);
			}
			catch {}
		}

		private void checkBoxCombineSkimmers17_MouseClick(object sender, MouseEventArgs e)
		{
			if (readingINIfile) return;
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", String.Format("{0:u}", DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Combine Skimmers", "17", checkBoxCombineSkimmers17.Checked.ToString(), iniFile);
			}
			catch {}
		}

		private void checkBoxCombineSkimmers15_MouseClick(object sender, MouseEventArgs e)
		{
			if (readingINIfile) return;
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", String.Format("{0:u}", DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Combine Skimmers", "15", checkBoxCombineSkimmers15.Checked.ToString(), iniFile);
			}
			catch {}
		}

		/// <summary>
		/// The last band box writes key "12". Changing any of these key strings would leave older
		/// files holding values under names that are no longer read.
		/// </summary>
		private void checkBoxCombineSkimmers12_MouseClick(object sender, MouseEventArgs e)
		{
			if (readingINIfile) return;
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", String.Format("{0:u}", DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Combine Skimmers", "12", checkBoxCombineSkimmers12.Checked.ToString(), iniFile);
			}
			catch {}
		}

        #endregion

    }




}
