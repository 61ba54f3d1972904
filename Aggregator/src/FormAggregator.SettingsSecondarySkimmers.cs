using System;
using System.Windows.Forms;

namespace Aggregator
{
    #region FormAggregator
    /// <summary>
    /// This class encapsulates the main dialog box.
    /// </summary>
    public partial class FormAggregator : System.Windows.Forms.Form
    {
		/// <summary>
		/// The three Combine Skimmers handlers use MouseClick rather than CheckedChanged, so only a
		/// mouse click on the box saves it. Toggling with the keyboard, or setting Checked from
		/// code, does not reach this handler.
		/// </summary>
		private void checkBoxCombineSkimmers10_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// record current state in .ini file
			if (readingINIfile == true)	{ return; }	// exit now if reading from .ini file
			// WritePrivateProfileString reports failure through its return value, and that value
			// is ignored here. The catch only takes managed exceptions, such as a failed P/Invoke,
			// and drops them, so a save that does not happen is never shown to the user.
			try
			{
				// The version and timestamp pair is rewritten before every setting, so the header
				// always reflects the build and the moment of the most recent save. Despite the
				// key name, the "created" time changes on each edit.
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				// "u" is the universal sortable pattern yyyy-MM-dd HH:mm:ssZ. It does no time-zone
				// conversion, so the trailing Z is correct only because the value comes from
				// UtcNow. DateTime.Now here would label local time as UTC.
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", 
                    string.Format("{0:u}", System.DateTime.UtcNow),
					iniFile);
			
				// Checked.ToString() writes "True" or "False". The key is the bare number, so each
				// combining choice is its own key in the same section.
				WritePrivateProfileString("Combine Skimmers", "10", checkBoxCombineSkimmers10.Checked.ToString(), iniFile);
			}
			catch 
			{
				// do nothing
			}
		}

		/// <summary>
		/// Same pattern as the handler above, saving under key "6". Only the key and the control
		/// change between these three handlers.
		/// </summary>
		private void checkBoxCombineSkimmers6_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// record current state in .ini file
			if (readingINIfile == true)	{ return; }	// exit now if reading from .ini file
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", 
                    string.Format("{0:u}", System.DateTime.UtcNow),
					iniFile);
			
				WritePrivateProfileString("Combine Skimmers", "6", checkBoxCombineSkimmers6.Checked.ToString(), iniFile);
			}
			catch 
			{
				// do nothing
			}
		}

		/// <summary>
		/// Same pattern again, under key "2". The key text and the checkbox read must match, or one
		/// box's state lands under another's key.
		/// </summary>
		private void checkBoxCombineSkimmers2_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// record current state in .ini file
			if (readingINIfile == true)	{ return; }	// exit now if reading from .ini file
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", 
                    string.Format("{0:u}", System.DateTime.UtcNow),
					iniFile);
			
				WritePrivateProfileString("Combine Skimmers", "2", checkBoxCombineSkimmers2.Checked.ToString(), iniFile);
			}
			catch 
			{
				// do nothing
			}
		}

		/// <summary>
		/// TextChanged fires on every keystroke and also when code assigns Text. The readingINIfile
		/// check is what stops the form, while it loads, from writing each value back to the file
		/// as it is read.
		/// </summary>
		private void textBoxSkim1Call_TextChanged(object sender, System.EventArgs e)
		{
			// record current state in .ini file
			if (readingINIfile == true)	{ return; }	// exit now if reading from .ini file
			
			// Each character typed triggers three file writes: version, timestamp and the value. A
			// five-character callsign typed in full costs fifteen writes.
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", 
                    string.Format("{0:u}", System.DateTime.UtcNow),
					iniFile);
				// All per-station keys share the section "Secondary Skimmers" and follow
				// "Secondary Skimmer N <field>". Renaming a key strands any value already saved
				// under the old name.
				WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 1 Callsign", textBoxSkim1Call.Text, iniFile);
			}
			catch 
			{
				// do nothing
			}
		}

		private void textBoxSkim1PassWord_TextChanged(object sender, System.EventArgs e)
		{
			// record current state in .ini file
			if (readingINIfile == true)	{ return; }	// exit now if reading from .ini file
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", 
                    string.Format("{0:u}", System.DateTime.UtcNow),
					iniFile);
				// The text is written exactly as it stands in the box, with no transformation,
				// like every other field here.
				WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 1 Password", textBoxSkim1PassWord.Text, iniFile);
			}
			catch 
			{
				// do nothing
			}
		}

		private void textBox1IPAddress_TextChanged(object sender, System.EventArgs e)
		{
			// record current state in .ini file
			if (readingINIfile == true)	{ return; }	// exit now if reading from .ini file
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", 
                    string.Format("{0:u}", System.DateTime.UtcNow), iniFile);
				// The address is saved unchecked as each keystroke lands. If the user stops
				// partway, for example at "192.168", that partial text is what the file holds.
				WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 1 IPAddress", textBox1IPAddress.Text, iniFile);
			}
			catch 
			{
				// do nothing
			}
		}

		private void textBox1Port_TextChanged(object sender, System.EventArgs e)
		{
			// record current state in .ini file
			if (readingINIfile == true)	{ return; }	// exit now if reading from .ini file
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", 
                    string.Format("{0:u}", System.DateTime.UtcNow), iniFile);
				// The port is saved as text, not parsed. Typing 7300 writes "7", "73", "730", then
				// "7300". An empty box writes the key with an empty value, because Text is never
				// null and only a null value makes WritePrivateProfileString delete the key.
				WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 1 Port", textBox1Port.Text, iniFile);
			}
			catch 
			{
				// do nothing
			}
		}

		/// <summary>
		/// As with the Combine Skimmers boxes, only a mouse click saves this. The control is named
		/// AutoConnect, but the key it writes is "Auto Start".
		/// </summary>
		private void checkBox1AutoConnect_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// record current state in .ini file
			if (readingINIfile == true)	{ return; }	// exit now if reading from .ini file
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", 
                    string.Format("{0:u}", System.DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 1 Auto Start", checkBox1AutoConnect.Checked.ToString(), iniFile);
			}
			catch 
			{
				// do nothing
			}
		}

		/// <summary>
		/// This flag and the base frequency text are separate keys. Unchecking the box leaves the
		/// last frequency text in the file untouched.
		/// </summary>
		private void checkBox1UseBaseFreq_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// record current state in .ini file
			if (readingINIfile == true)	{ return; }	// exit now if reading from .ini file
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", 
                    string.Format("{0:u}", System.DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 1 Use Base Frequency", checkBox1UseBaseFreq.Checked.ToString(), iniFile);
			}
			catch 
			{
				// do nothing
			}
		}
		
		/// <summary>
		/// The frequency is stored as raw text with no numeric check. Whatever is in the box,
		/// including an empty or partial entry, is what the file holds.
		/// </summary>
		private void textBoxSkim1BaseFreq_TextChanged(object sender, System.EventArgs e)
		{
			// record current state in .ini file
			if (readingINIfile == true)	{ return; }	// exit now if reading from .ini file
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", 
                    string.Format("{0:u}", System.DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 1 Base Frequency", textBoxSkim1BaseFreq.Text, iniFile);
			}
			catch 
			{
				// do nothing
			}
		}

		/// <summary>
		/// Stations 2 onward repeat station 1's handlers, with only N changed in both the control
		/// name and the key. Both must change together, or a handler saves one station's box under
		/// another station's key.
		/// </summary>
		private void textBoxSkim2Call_TextChanged(object sender, System.EventArgs e)
		{
			// record current state in .ini file
			if (readingINIfile == true)	{ return; }	// exit now if reading from .ini file
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", 
                    string.Format("{0:u}", System.DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 2 Callsign", textBoxSkim2Call.Text, iniFile);
			}
			catch 
			{
				// do nothing
			}
		}

		private void textBoxSkim2PassWord_TextChanged(object sender, System.EventArgs e)
		{
			// record current state in .ini file
			if (readingINIfile == true)	{ return; }	// exit now if reading from .ini file
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", 
                    string.Format("{0:u}", System.DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 2 Password", textBoxSkim2PassWord.Text, iniFile);
			}
			catch 
			{
				// do nothing
			}
		}

		private void textBox2IPAddress_TextChanged(object sender, System.EventArgs e)
		{
			// record current state in .ini file
			if (readingINIfile == true)	{ return; }	// exit now if reading from .ini file
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", 
                    string.Format("{0:u}", System.DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 2 IPAddress", textBox2IPAddress.Text, iniFile);
			}
			catch 
			{
				// do nothing
			}
		}

		private void textBox2Port_TextChanged(object sender, System.EventArgs e)
		{
			// record current state in .ini file
			if (readingINIfile == true)	{ return; }	// exit now if reading from .ini file
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", 
                    string.Format("{0:u}", System.DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 2 Port", textBox2Port.Text, iniFile);
			}
			catch 
			{
				// do nothing
			}
		}

		/// <summary>
		/// The key "Secondary Skimmer 2 Auto Start" receives "True" or "False" from
		/// Checked.ToString(), only on a mouse click.
		/// </summary>
		private void checkBox2AutoConnect_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// record current state in .ini file
			if (readingINIfile == true)	{ return; }	// exit now if reading from .ini file
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", 
                    string.Format("{0:u}", System.DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 2 Auto Start", checkBox2AutoConnect.Checked.ToString(), iniFile);
			}
			catch 
			{
				// do nothing
			}
		}

		private void checkBox2UseBaseFreq_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// record current state in .ini file
			if (readingINIfile == true)	{ return; }	// exit now if reading from .ini file
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", 
                    string.Format("{0:u}", System.DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 2 Use Base Frequency", checkBox2UseBaseFreq.Checked.ToString(), iniFile);
			}
			catch 
			{
				// do nothing
			}
		}
		
		private void textBoxSkim2BaseFreq_TextChanged(object sender, System.EventArgs e)
		{
			// record current state in .ini file
			if (readingINIfile == true)	{ return; }	// exit now if reading from .ini file
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", 
                    string.Format("{0:u}", System.DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 2 Base Frequency", textBoxSkim2BaseFreq.Text, iniFile);
			}
			catch 
			{
				// do nothing
			}
		}

		/// <summary>
		/// Station 3 handlers. Same rules as station 1: the readingINIfile guard, three writes per
		/// change, and the value stored as typed.
		/// </summary>
		private void textBoxSkim3Call_TextChanged(object sender, System.EventArgs e)
		{
			// record current state in .ini file
			if (readingINIfile == true)	{ return; }	// exit now if reading from .ini file
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", 
                    string.Format("{0:u}", System.DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 3 Callsign", textBoxSkim3Call.Text, iniFile);
			}
			catch 
			{
				// do nothing
			}
		}

		private void textBoxSkim3PassWord_TextChanged(object sender, System.EventArgs e)
		{
			// record current state in .ini file
			if (readingINIfile == true)	{ return; }	// exit now if reading from .ini file
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", 
                    string.Format("{0:u}", System.DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 3 Password", textBoxSkim3PassWord.Text, iniFile);
			}
			catch 
			{
				// do nothing
			}
		}

		private void textBox3IPAddress_TextChanged(object sender, System.EventArgs e)
		{
			// record current state in .ini file
			if (readingINIfile == true)	{ return; }	// exit now if reading from .ini file
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", 
                    string.Format("{0:u}", System.DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 3 IPAddress", textBox3IPAddress.Text, iniFile);
			}
			catch 
			{
				// do nothing
			}
		}

		private void textBox3Port_TextChanged(object sender, System.EventArgs e)
		{
			// record current state in .ini file
			if (readingINIfile == true)	{ return; }	// exit now if reading from .ini file
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", 
                    string.Format("{0:u}", System.DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 3 Port", textBox3Port.Text, iniFile);
			}
			catch 
			{
				// do nothing
			}
		}

		private void checkBox3AutoConnect_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// record current state in .ini file
			if (readingINIfile == true)	{ return; }	// exit now if reading from .ini file
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", 
                    string.Format("{0:u}", System.DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 3 Auto Start", checkBox3AutoConnect.Checked.ToString(), iniFile);
			}
			catch 
			{
				// do nothing
			}
		}

		private void checkBox3UseBaseFreq_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// record current state in .ini file
			if (readingINIfile == true)	{ return; }	// exit now if reading from .ini file
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", 
                    string.Format("{0:u}", System.DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 3 Use Base Frequency", checkBox3UseBaseFreq.Checked.ToString(), iniFile);
			}
			catch 
			{
				// do nothing
			}
		}
		
		private void textBoxSkim3BaseFreq_TextChanged(object sender, System.EventArgs e)
		{
			// record current state in .ini file
			if (readingINIfile == true)	{ return; }	// exit now if reading from .ini file
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", 
                    string.Format("{0:u}", System.DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 3 Base Frequency", textBoxSkim3BaseFreq.Text, iniFile);
			}
			catch 
			{
				// do nothing
			}
		}

		/// <summary>
		/// Station 4 handlers. The control numbers and key numbers must stay matched, as for the
		/// stations above.
		/// </summary>
		private void textBoxSkim4Call_TextChanged(object sender, System.EventArgs e)
		{
			// record current state in .ini file
			if (readingINIfile == true)	{ return; }	// exit now if reading from .ini file
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", 
                    string.Format("{0:u}", System.DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 4 Callsign", textBoxSkim4Call.Text, iniFile);
			}
			catch 
			{
				// do nothing
			}
		}

		private void textBoxSkim4PassWord_TextChanged(object sender, System.EventArgs e)
		{
			// record current state in .ini file
			if (readingINIfile == true)	{ return; }	// exit now if reading from .ini file
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", 
                    string.Format("{0:u}", System.DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 4 Password", textBoxSkim4PassWord.Text, iniFile);
			}
			catch 
			{
				// do nothing
			}
		}

		private void textBox4IPAddress_TextChanged(object sender, System.EventArgs e)
		{
			// record current state in .ini file
			if (readingINIfile == true)	{ return; }	// exit now if reading from .ini file
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", 
                    string.Format("{0:u}", System.DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 4 IPAddress", textBox4IPAddress.Text, iniFile);
			}
			catch 
			{
				// do nothing
			}
		}

		private void textBox4Port_TextChanged(object sender, System.EventArgs e)
		{
			// record current state in .ini file
			if (readingINIfile == true)	{ return; }	// exit now if reading from .ini file
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", 
                    string.Format("{0:u}", System.DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 4 Port", textBox4Port.Text, iniFile);
			}
			catch 
			{
				// do nothing
			}
		}

		private void checkBox4AutoConnect_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// record current state in .ini file
			if (readingINIfile == true)	{ return; }	// exit now if reading from .ini file
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", 
                    string.Format("{0:u}", System.DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 4 Auto Start", checkBox4AutoConnect.Checked.ToString(), iniFile);
			}
			catch 
			{
				// do nothing
			}
		}

		private void checkBox4UseBaseFreq_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// record current state in .ini file
			if (readingINIfile == true)	{ return; }	// exit now if reading from .ini file
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", 
                    string.Format("{0:u}", System.DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 4 Use Base Frequency", checkBox4UseBaseFreq.Checked.ToString(), iniFile);
			}
			catch 
			{
				// do nothing
			}
		}
		
		private void textBoxSkim4BaseFreq_TextChanged(object sender, System.EventArgs e)
		{
			// record current state in .ini file
			if (readingINIfile == true)	{ return; }	// exit now if reading from .ini file
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", 
                    string.Format("{0:u}", System.DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 4 Base Frequency", textBoxSkim4BaseFreq.Text, iniFile);
			}
			catch 
			{
				// do nothing
			}
		}

		/// <summary>
		/// Station 5 handlers, same pattern.
		/// </summary>
		private void textBoxSkim5Call_TextChanged(object sender, System.EventArgs e)
		{
			// record current state in .ini file
			if (readingINIfile == true)	{ return; }	// exit now if reading from .ini file
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", 
                    string.Format("{0:u}", System.DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 5 Callsign", textBoxSkim5Call.Text, iniFile);
			}
			catch 
			{
				// do nothing
			}
		}

		private void textBoxSkim5PassWord_TextChanged(object sender, System.EventArgs e)
		{
			// record current state in .ini file
			if (readingINIfile == true)	{ return; }	// exit now if reading from .ini file
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", 
                    string.Format("{0:u}", System.DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 5 Password", textBoxSkim5PassWord.Text, iniFile);
			}
			catch 
			{
				// do nothing
			}
		}

		private void textBox5IPAddress_TextChanged(object sender, System.EventArgs e)
		{
			// record current state in .ini file
			if (readingINIfile == true)	{ return; }	// exit now if reading from .ini file
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", 
                    string.Format("{0:u}", System.DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 5 IPAddress", textBox5IPAddress.Text, iniFile);
			}
			catch 
			{
				// do nothing
			}
		}

		private void textBox5Port_TextChanged(object sender, System.EventArgs e)
		{
			// record current state in .ini file
			if (readingINIfile == true)	{ return; }	// exit now if reading from .ini file
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", 
                    string.Format("{0:u}", System.DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 5 Port", textBox5Port.Text, iniFile);
			}
			catch 
			{
				// do nothing
			}
		}

		private void checkBox5AutoConnect_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// record current state in .ini file
			if (readingINIfile == true)	{ return; }	// exit now if reading from .ini file
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", 
                    string.Format("{0:u}", System.DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 5 Auto Start", checkBox5AutoConnect.Checked.ToString(), iniFile);
			}
			catch 
			{
				// do nothing
			}
		}

		private void checkBox5UseBaseFreq_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// record current state in .ini file
			if (readingINIfile == true)	{ return; }	// exit now if reading from .ini file
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", 
                    string.Format("{0:u}", System.DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 5 Use Base Frequency", checkBox5UseBaseFreq.Checked.ToString(), iniFile);
			}
			catch 
			{
				// do nothing
			}
		}
		
		private void textBoxSkim5BaseFreq_TextChanged(object sender, System.EventArgs e)
		{
			// record current state in .ini file
			if (readingINIfile == true)	{ return; }	// exit now if reading from .ini file
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", 
                    string.Format("{0:u}", System.DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 5 Base Frequency", textBoxSkim5BaseFreq.Text, iniFile);
			}
			catch 
			{
				// do nothing
			}
		}

		/// <summary>
		/// Station 6 handlers, same pattern.
		/// </summary>
		private void textBoxSkim6Call_TextChanged(object sender, System.EventArgs e)
		{
			// record current state in .ini file
			if (readingINIfile == true)	{ return; }	// exit now if reading from .ini file
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", 
                    string.Format("{0:u}", System.DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 6 Callsign", textBoxSkim6Call.Text, iniFile);
			}
			catch 
			{
				// do nothing
			}
		}

		private void textBoxSkim6PassWord_TextChanged(object sender, System.EventArgs e)
		{
			// record current state in .ini file
			if (readingINIfile == true)	{ return; }	// exit now if reading from .ini file
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", 
                    string.Format("{0:u}", System.DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 6 Password", textBoxSkim6PassWord.Text, iniFile);
			}
			catch 
			{
				// do nothing
			}
		}

		private void textBox6IPAddress_TextChanged(object sender, System.EventArgs e)
		{
			// record current state in .ini file
			if (readingINIfile == true)	{ return; }	// exit now if reading from .ini file
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", 
                    string.Format("{0:u}", System.DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 6 IPAddress", textBox6IPAddress.Text, iniFile);
			}
			catch 
			{
				// do nothing
			}
		}

		private void textBox6Port_TextChanged(object sender, System.EventArgs e)
		{
			// record current state in .ini file
			if (readingINIfile == true)	{ return; }	// exit now if reading from .ini file
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", 
                    string.Format("{0:u}", System.DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 6 Port", textBox6Port.Text, iniFile);
			}
			catch 
			{
				// do nothing
			}
		}

		private void checkBox6AutoConnect_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// record current state in .ini file
			if (readingINIfile == true)	{ return; }	// exit now if reading from .ini file
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", 
                    string.Format("{0:u}", System.DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 6 Auto Start", checkBox6AutoConnect.Checked.ToString(), iniFile);
			}
			catch 
			{
				// do nothing
			}
		}

		private void checkBox6UseBaseFreq_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// record current state in .ini file
			if (readingINIfile == true)	{ return; }	// exit now if reading from .ini file
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", 
                    string.Format("{0:u}", System.DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 6 Use Base Frequency", checkBox6UseBaseFreq.Checked.ToString(), iniFile);
			}
			catch 
			{
				// do nothing
			}
		}
		
		private void textBoxSkim6BaseFreq_TextChanged(object sender, System.EventArgs e)
		{
			// record current state in .ini file
			if (readingINIfile == true)	{ return; }	// exit now if reading from .ini file
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", 
                    string.Format("{0:u}", System.DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 6 Base Frequency", textBoxSkim6BaseFreq.Text, iniFile);
			}
			catch 
			{
				// do nothing
			}
		}

		/// <summary>
		/// Station 7 handlers, same pattern.
		/// </summary>
		private void textBoxSkim7Call_TextChanged(object sender, System.EventArgs e)
		{
			// record current state in .ini file
			if (readingINIfile == true)	{ return; }	// exit now if reading from .ini file
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", 
                    string.Format("{0:u}", System.DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 7 Callsign", textBoxSkim7Call.Text, iniFile);
			}
			catch 
			{
				// do nothing
			}
		}

		private void textBoxSkim7PassWord_TextChanged(object sender, System.EventArgs e)
		{
			// record current state in .ini file
			if (readingINIfile == true)	{ return; }	// exit now if reading from .ini file
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", 
                    string.Format("{0:u}", System.DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 7 Password", textBoxSkim7PassWord.Text, iniFile);
			}
			catch 
			{
				// do nothing
			}
		}

		private void textBox7IPAddress_TextChanged(object sender, System.EventArgs e)
		{
			// record current state in .ini file
			if (readingINIfile == true)	{ return; }	// exit now if reading from .ini file
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", 
                    string.Format("{0:u}", System.DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 7 IPAddress", textBox7IPAddress.Text, iniFile);
			}
			catch 
			{
				// do nothing
			}
		}

		private void textBox7Port_TextChanged(object sender, System.EventArgs e)
		{
			// record current state in .ini file
			if (readingINIfile == true)	{ return; }	// exit now if reading from .ini file
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", 
                    string.Format("{0:u}", System.DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 7 Port", textBox7Port.Text, iniFile);
			}
			catch 
			{
				// do nothing
			}
		}

		private void checkBox7AutoConnect_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// record current state in .ini file
			if (readingINIfile == true)	{ return; }	// exit now if reading from .ini file
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", 
                    string.Format("{0:u}", System.DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 7 Auto Start", checkBox7AutoConnect.Checked.ToString(), iniFile);
			}
			catch 
			{
				// do nothing
			}
		}

		private void checkBox7UseBaseFreq_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// record current state in .ini file
			if (readingINIfile == true)	{ return; }	// exit now if reading from .ini file
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", 
                    string.Format("{0:u}", System.DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 7 Use Base Frequency", checkBox7UseBaseFreq.Checked.ToString(), iniFile);
			}
			catch 
			{
				// do nothing
			}
		}
		
		private void textBoxSkim7BaseFreq_TextChanged(object sender, System.EventArgs e)
		{
			// record current state in .ini file
			if (readingINIfile == true)	{ return; }	// exit now if reading from .ini file
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", 
                    string.Format("{0:u}", System.DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 7 Base Frequency", textBoxSkim7BaseFreq.Text, iniFile);
			}
			catch 
			{
				// do nothing
			}
		}

		/// <summary>
		/// Station 8 handlers follow the same key scheme, "Secondary Skimmer 8 &lt;field&gt;".
		/// </summary>
		private void textBoxSkim8Call_TextChanged(object sender, System.EventArgs e)
		{
			// record current state in .ini file
			if (readingINIfile == true)	{ return; }	// exit now if reading from .ini file
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", 
                    string.Format("{0:u}", System.DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 8 Callsign", textBoxSkim8Call.Text, iniFile);
			}
			catch 
			{
				// do nothing
			}
		}

		private void textBoxSkim8PassWord_TextChanged(object sender, System.EventArgs e)
		{
			// record current state in .ini file
			if (readingINIfile == true)	{ return; }	// exit now if reading from .ini file
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", 
                    string.Format("{0:u}", System.DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 8 Password", textBoxSkim8PassWord.Text, iniFile);
			}
			catch 
			{
				// do nothing
			}
		}

		private void textBox8IPAddress_TextChanged(object sender, System.EventArgs e)
		{
			// record current state in .ini file
			if (readingINIfile == true)	{ return; }	// exit now if reading from .ini file
			try
			{
				WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
				WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", 
                    string.Format("{0:u}", System.DateTime.UtcNow), iniFile);
				WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 8 IPAddress", textBox8IPAddress.Text, iniFile);
			}
			catch 
			{
				// do nothing
			}
		}
    }
    #endregion
}
