/*
 * Parses a secondary skimmer's SETT reply and saves the Aggregator's settings to an ini file
 * through GetPrivateProfileString and WritePrivateProfileString, with the path held in iniFile.
 * HandleSecSkimmerSETT takes the reply text, drops a "CQ" token, shows the reply on a label, and
 * splits the frequency-range list into edges. When asked, it shifts every edge by a base frequency
 * typed into a text box, then stores the result in secSkimmerFreqs at the skimmer's index.
 * writeIniFile copies the state of many form controls and string fields into named sections. The
 * closeFormWithoutSavingini flag both makes it skip writing and is set when a write throws, after
 * which the application exits; GetValue and GetValueFromFile read single entries back.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Globalization; // Enables me to convert strings to decimal numbers

namespace Aggregator
{
    /// <summary>
    /// This is the main Aggregator form. 
    /// </summary>
    public partial class FormAggregator : Form
    {
        /// <summary>
        /// Reads a SETT reply for secondary skimmer skimmerNumber, which must be a valid index into
        /// secSkimmerFreqs. The reply is expected to have a mode word starting at character 8, a
        /// space, then a range list such as "0.5-40.0,50.0-60.0". If checkBoxUseBaseFreq is true,
        /// each range edge is shifted by the number in textBoxSkimBaseFreq before the list is
        /// stored. sETTLabel always gets the untouched msg, even though parsing works on a copy
        /// with CQ removed.
        /// </summary>
        private void HandleSecSkimmerSETT(int skimmerNumber, Control sETTLabel, string msg, bool checkBoxUseBaseFreq, Control textBoxSkimBaseFreq)
        {
            // IndexOf returns -1 when "CQ" is absent, and the test is greater than zero, so a "CQ"
            // at position 0 is also left in place.
            int instructionPosition = msg.IndexOf("CQ");
            string stringWithNoCQ = msg;
            if (instructionPosition > 0)
            {
                // Removes three characters, "CQ" and the one after it, so the fixed offsets used
                // below line up as if the token had never been there.
                stringWithNoCQ = msg.Remove(instructionPosition, 3);
            }
            // Finds the first space at or after index 10, which ends the mode word that begins at
            // index 8. A string shorter than 10 characters makes IndexOf throw. If there is no
            // such space the result is -1, and the Substring below then throws
            // ArgumentOutOfRangeException.
            int type_position = stringWithNoCQ.IndexOf(" ", 10);
            // Example: if characters 8 to 13 are "Normal" and index 14 is a space, type_position
            // is 14 and skimType is "Normal".
            string skimType = stringWithNoCQ.Substring(8, type_position - 8);
            //..........Modify the label with the spot ranges ..............
            sETTLabel.Text = msg + " - Recommend Normal for CW, Aggressive for RTTY.";
            // Takes everything after the space that ends the mode word. In the example above that
            // is everything from index 15 to the end. If that space is the last character, the
            // result is empty, and the first-character test below then throws.
            string secSkimFreqs = stringWithNoCQ.Substring(type_position + 1, stringWithNoCQ.Length - type_position - 1);
            // A list that starts with '-' is treated as having no usable ranges and is replaced
            // with "0-0", which still splits into a start and end pair.
            if (String.Compare(secSkimFreqs.Substring(0, 1), "-") == 0)
            {
                secSkimFreqs = "0-0";
            }
            // Splitting on both separators flattens "a-b,c-d" into the array a, b, c, d. Even
            // indexes are range starts and odd indexes are range ends, and the rebuild loop below
            // depends on that pairing.
            char[] splitter = { '-', ',' };
            string[] words = secSkimFreqs.Split(splitter);
            // Without the base-frequency option the list is stored exactly as received, including
            // the "0-0" replacement.
            if (checkBoxUseBaseFreq == true)
            {
                for (int i = 0; i < words.Length; i++)
                {
                    // Parsing uses the invariant culture, so '.' is always the decimal point
                    // whatever the Windows locale is. A piece that is not a number, such as an
                    // empty piece from a doubled separator, throws FormatException.
                    decimal rangeEdge = decimal.Parse(words[i].Replace(",", "."), CultureInfo.InvariantCulture);
                    // The base frequency is parsed again on each pass, and commas typed in the box
                    // are first turned into points. For an edge "0.5" and a box holding "7000",
                    // rangeEdge becomes 7000.5. An empty or non-numeric box throws
                    // FormatException.
                    rangeEdge += decimal.Parse(textBoxSkimBaseFreq.Text.Replace(",", "."), CultureInfo.InvariantCulture); ;
                    // "F1" keeps one decimal place, so 7040 becomes "7040.0". It formats with the
                    // current culture, so on some systems it gives "7040,0".
                    words[i] = rangeEdge.ToString("F1");
                    words[i] = words[i].Replace(",", "."); //Some countries use commas instead of decimal points 
                }
                // The list is rebuilt from the shifted edges, pairing words[i] with words[i + 1].
                // An odd number of pieces makes words[i + 1] go past the end of the array and
                // throw.
                secSkimFreqs = "";
                // Example: the words 7000.5, 7040.0 give "7000.5-7040.0," at this point, with a
                // trailing comma after every pair.
                for (int i = 0; i < words.Length; i += 2) secSkimFreqs += words[i] + "-" + words[i + 1] + ",";
                // Drops the final trailing comma, so "7000.5-7040.0," becomes "7000.5-7040.0".
                // This relies on at least one pair having been added.
                secSkimFreqs = secSkimFreqs.Substring(0, secSkimFreqs.Length - 1);
            }
            // Replaces any earlier ranges for this skimmer, so the most recent SETT reply is the
            // only one kept.
            secSkimmerFreqs[skimmerNumber] = secSkimFreqs;

        }


        #region ini file strings and bools

        /// <summary>returns the ini file string from a given location and file</summary>
        public string GetValue(string section, string entry)
        {
            // The buffer holds 1000 characters. With the Win32 profile API, a longer value comes
            // back cut to fit the buffer.
            StringBuilder temp = new StringBuilder(1000);
            // The empty default means a missing section or key returns "", not null, so callers
            // cannot tell a missing key from one saved as empty.
            GetPrivateProfileString(section, entry, "", temp, 1000, iniFile);
            return temp.ToString();
        }
        /// <summary>returns the ini file string from a given location and file</summary>
        public string GetValueFromFile(string section, string entry, string file)
        {
            // Same read as GetValue, but from a caller-given path instead of iniFile. This lets
            // other ini files, such as the rotation slot files, be read with the same
            // 1000-character limit.
            StringBuilder temp = new StringBuilder(1000);
            // A missing file, section or key also returns the empty default.
            GetPrivateProfileString(section, entry, "", temp, 1000, file);
            return temp.ToString();
        }
        /// <summary> writes all the ini information to the Aggregator.ini file.</summary>
        private void writeIniFile()
        {
            // When the flag is set, nothing is written. A previous failed save sets it, so a
            // second attempt during shutdown does not raise the warning again.
            if (closeFormWithoutSavingini == false)
            {
                // Every write below sits in one try block. The first exception stops the remaining
                // keys from being written, and the keys already written stay in the file.
                try
                {
                    // Information
                    WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
                    // The "u" format writes the UTC time in sortable year-month-day
                    // hour:minute:second form with a trailing "Z". This records when the file was
                    // last saved, not when it was first made.
                    WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", String.Format("{0:u}", DateTime.UtcNow), iniFile); // Writes the UTC time to the Aggregator.ini file.


                    // Skimmer communication information
                    WritePrivateProfileString("Connections - Skimmer", "Skimmer IP", textBoxIP.Text, iniFile);
                    WritePrivateProfileString("Connections - Skimmer", "Skimmer IP", textBoxIP.Text, iniFile);
                    WritePrivateProfileString("Connections - Skimmer", "Skimmer Port", textBoxPort.Text, iniFile);
                    WritePrivateProfileString("Connections - Skimmer", "Skimmer Call", textBoxCall.Text, iniFile);
                    WritePrivateProfileString("Connections - Skimmer", "Skimmer Password", textBoxPassword.Text, iniFile);
                    // Booleans are saved through bool.ToString, which gives "True" or "False".
                    // Code that reads these keys back has to accept those exact words.
                    WritePrivateProfileString("Connections - Skimmer", "Auto Connect", checkBoxAutoSkimmerConnect.Checked.ToString(), iniFile); // Writes the yes/no to the Aggregator.ini file.
                    WritePrivateProfileString("Connections - Skimmer", "Log File", checkBoxRecordLogFile.Checked.ToString(), iniFile); // Writes the yes/no to the Aggregator.ini file.
                    // The folder path is saved exactly as typed, without any check that it exists.
                    WritePrivateProfileString("Connections - Skimmer", "Reference Folder", textBoxFolderForSkimmerReferenceFiles.Text, iniFile); // Writes the reference folder to the Aggregator.ini file.

                    //     RBN communication information
                    WritePrivateProfileString("Connections - RBN", "Don't Show IP Address", checkBoxDontShowIPAddress.Checked.ToString(), iniFile);
                    WritePrivateProfileString("Connections - RBN", "Don't Send Spots to RBN", checkBoxDontSendSpots.Checked.ToString(), iniFile);
                    // Add Base Frequency information
                    WritePrivateProfileString("Connections - RBN", "Add Base Frequency", checkBoxBaseFrequency.Checked.ToString(), iniFile); // Writes the yes/no to the Aggregator.ini file.
                    WritePrivateProfileString("Connections - RBN", "Base Frequency", textBoxBaseFreq.Text, iniFile);

                    // Local user information
                    WritePrivateProfileString("Connections - Local User", "Show All Spots", radioButtonShowAllSpots.Checked.ToString(), iniFile);
                    WritePrivateProfileString("Connections - Local User", "Show Spots Sent To RBN", radioButtonShowSpotsSentToRBN.Checked.ToString(), iniFile);
                    WritePrivateProfileString("Connections - Local User", "Show No Spots", radioButtonShowNoSpots.Checked.ToString(), iniFile);
                    WritePrivateProfileString("Connections - Local User", "Show Spots", radioButtonShowSpots.Checked.ToString(), iniFile);
                    // The local user port is saved as raw text, so an invalid entry is saved as
                    // is.
                    WritePrivateProfileString("Connections - Local User", "Port Number", textBoxLocalUserPortNumber.Text, iniFile);
                    WritePrivateProfileString("Connections - Local User", "Ask for Call", checkBoxLocalUserLogIn.Checked.ToString(), iniFile);
                    WritePrivateProfileString("Connections - Local User", "Send SETT", checkBoxSendSETTToLocalUsers.Checked.ToString(), iniFile);

                    // save the size of the window
                    if (WindowState == FormWindowState.Minimized)
                    {
                        // While minimized, the form's own Left, Top, Width and Height describe the
                        // minimized window. RestoreBounds gives the normal-state position and
                        // size, so those are saved instead.
                        WritePrivateProfileString("Window", "Left", RestoreBounds.Left.ToString(), iniFile);
                        WritePrivateProfileString("Window", "Top", RestoreBounds.Top.ToString(), iniFile);
                        WritePrivateProfileString("Window", "Width", RestoreBounds.Width.ToString(), iniFile);
                        WritePrivateProfileString("Window", "Height", RestoreBounds.Height.ToString(), iniFile);
                    }
                    else
                    {
                        // In any other state the current bounds are saved, so a maximized form
                        // saves its maximized size and position.
                        WritePrivateProfileString("Window", "Left", Left.ToString(), iniFile);
                        WritePrivateProfileString("Window", "Top", Top.ToString(), iniFile);
                        WritePrivateProfileString("Window", "Width", Width.ToString(), iniFile);
                        WritePrivateProfileString("Window", "Height", Height.ToString(), iniFile);
                    }
                    //   ini Files      ini Files      ini Files      ini Files      ini Files      ini Files      ini Files      ini Files      ini Files      ini Files      ini Files
                    //  ini Files      ini Files      ini Files      ini Files      ini Files      ini Files      ini Files      ini Files      ini Files      ini Files      ini Files

                    WritePrivateProfileString("ini Files", "Start Rotation Automatically", checkBoxStartRotationNextTime.Checked.ToString(), iniFile);
                    WritePrivateProfileString("ini Files", "Skimmer .exe Location", textBoxSkimmerLocation.Text, iniFile);


                    // Each of the eight rotation slots saves five keys: active flag, hours,
                    // minutes, file location and the combo box text. The slot number appears in
                    // both the section name and the key names.
                    WritePrivateProfileString("ini Files - ini 1", ".ini 1 Active", checkBoxIni1.Checked.ToString(), iniFile);
                    // NumericUpDown.Value is a decimal, and ToString formats it with the current
                    // culture.
                    WritePrivateProfileString("ini Files - ini 1", ".ini 1 Hours", numericUpDownIni1Hours.Value.ToString(), iniFile);
                    WritePrivateProfileString("ini Files - ini 1", ".ini 1 Minutes", numericUpDownIni1Mins.Value.ToString(), iniFile);
                    WritePrivateProfileString("ini Files - ini 1", ".ini 1 Location", textBoxIni1Location.Text, iniFile);
                    WritePrivateProfileString("ini Files - ini 1", ".ini 1 Use", comboBoxIni1.Text, iniFile);

                    WritePrivateProfileString("ini Files - ini 2", ".ini 2 Active", checkBoxIni2.Checked.ToString(), iniFile);
                    WritePrivateProfileString("ini Files - ini 2", ".ini 2 Hours", numericUpDownIni2Hours.Value.ToString(), iniFile);
                    WritePrivateProfileString("ini Files - ini 2", ".ini 2 Minutes", numericUpDownIni2Mins.Value.ToString(), iniFile);
                    WritePrivateProfileString("ini Files - ini 2", ".ini 2 Location", textBoxIni2Location.Text, iniFile);
                    WritePrivateProfileString("ini Files - ini 2", ".ini 2 Use", comboBoxIni2.Text, iniFile);

                    WritePrivateProfileString("ini Files - ini 3", ".ini 3 Active", checkBoxIni3.Checked.ToString(), iniFile);
                    WritePrivateProfileString("ini Files - ini 3", ".ini 3 Hours", numericUpDownIni3Hours.Value.ToString(), iniFile);
                    WritePrivateProfileString("ini Files - ini 3", ".ini 3 Minutes", numericUpDownIni3Mins.Value.ToString(), iniFile);
                    WritePrivateProfileString("ini Files - ini 3", ".ini 3 Location", textBoxIni3Location.Text, iniFile);
                    WritePrivateProfileString("ini Files - ini 3", ".ini 3 Use", comboBoxIni3.Text, iniFile);

                    WritePrivateProfileString("ini Files - ini 4", ".ini 4 Active", checkBoxIni4.Checked.ToString(), iniFile);
                    WritePrivateProfileString("ini Files - ini 4", ".ini 4 Hours", numericUpDownIni4Hours.Value.ToString(), iniFile);
                    WritePrivateProfileString("ini Files - ini 4", ".ini 4 Minutes", numericUpDownIni4Mins.Value.ToString(), iniFile);
                    WritePrivateProfileString("ini Files - ini 4", ".ini 4 Location", textBoxIni4Location.Text, iniFile);
                    WritePrivateProfileString("ini Files - ini 4", ".ini 4 Use", comboBoxIni4.Text, iniFile);

                    WritePrivateProfileString("ini Files - ini 5", ".ini 5 Active", checkBoxIni5.Checked.ToString(), iniFile);
                    WritePrivateProfileString("ini Files - ini 5", ".ini 5 Hours", numericUpDownIni5Hours.Value.ToString(), iniFile);
                    WritePrivateProfileString("ini Files - ini 5", ".ini 5 Minutes", numericUpDownIni5Mins.Value.ToString(), iniFile);
                    WritePrivateProfileString("ini Files - ini 5", ".ini 5 Location", textBoxIni5Location.Text, iniFile);
                    WritePrivateProfileString("ini Files - ini 5", ".ini 5 Use", comboBoxIni5.Text, iniFile);

                    WritePrivateProfileString("ini Files - ini 6", ".ini 6 Active", checkBoxIni6.Checked.ToString(), iniFile);
                    WritePrivateProfileString("ini Files - ini 6", ".ini 6 Hours", numericUpDownIni6Hours.Value.ToString(), iniFile);
                    WritePrivateProfileString("ini Files - ini 6", ".ini 6 Minutes", numericUpDownIni6Mins.Value.ToString(), iniFile);
                    WritePrivateProfileString("ini Files - ini 6", ".ini 6 Location", textBoxIni6Location.Text, iniFile);
                    WritePrivateProfileString("ini Files - ini 6", ".ini 6 Use", comboBoxIni6.Text, iniFile);

                    WritePrivateProfileString("ini Files - ini 7", ".ini 7 Active", checkBoxIni7.Checked.ToString(), iniFile);
                    WritePrivateProfileString("ini Files - ini 7", ".ini 7 Hours", numericUpDownIni7Hours.Value.ToString(), iniFile);
                    WritePrivateProfileString("ini Files - ini 7", ".ini 7 Minutes", numericUpDownIni7Mins.Value.ToString(), iniFile);
                    WritePrivateProfileString("ini Files - ini 7", ".ini 7 Location", textBoxIni7Location.Text, iniFile);
                    WritePrivateProfileString("ini Files - ini 7", ".ini 7 Use", comboBoxIni7.Text, iniFile);

                    WritePrivateProfileString("ini Files - ini 8", ".ini 8 Active", checkBoxIni8.Checked.ToString(), iniFile);
                    WritePrivateProfileString("ini Files - ini 8", ".ini 8 Hours", numericUpDownIni8Hours.Value.ToString(), iniFile);
                    WritePrivateProfileString("ini Files - ini 8", ".ini 8 Minutes", numericUpDownIni8Mins.Value.ToString(), iniFile);
                    WritePrivateProfileString("ini Files - ini 8", ".ini 8 Location", textBoxIni8Location.Text, iniFile);
                    WritePrivateProfileString("ini Files - ini 8", ".ini 8 Use", comboBoxIni8.Text, iniFile);

                    // rotationStatus and lastiniFileDirectory are form fields, not controls. They
                    // are saved as they stand and may be empty strings.
                    WritePrivateProfileString("ini Files", ".ini Rotation Status", rotationStatus, iniFile); // Writes the rotation status to the Aggregator.ini file.
                    WritePrivateProfileString("ini Files", "Last .ini File Directory", lastiniFileDirectory, iniFile); // remembers last location for opening and saving .ini files

                    // saves spot filters
                    WritePrivateProfileString("Spot Filters", "Only in MASTER.SCP", checkBoxOnlyInSCP.Checked.ToString(), iniFile);
                    WritePrivateProfileString("Spot Filters", "Not in BadCalls.txt", checkBoxNotBadCalls.Checked.ToString(), iniFile);
                    WritePrivateProfileString("Spot Filters", "Not in Notched Frequencies", checkBoxNotNotchedFreqs.Checked.ToString(), iniFile);
                    WritePrivateProfileString("Spot Filters", "Not Calls that Look Like Grids", checkBoxNoSpotsForGridSquares.Checked.ToString(), iniFile);
                    WritePrivateProfileString("Spot Filters", "Not Spots 0 DB", checkBoxNoVHFSpotsFor0Db.Checked.ToString(), iniFile);


                    // Combind Skimmers Options
                    WritePrivateProfileString("Combine Skimmers", "Op Callsign", textBoxCombineSkimmersCallsign.Text, iniFile);
                    WritePrivateProfileString("Combine Skimmers", "Op Name", textBoxCombineSkimmersOpName.Text, iniFile);
                    WritePrivateProfileString("Combine Skimmers", "QTH", textBoxCombineSkimmersQTH.Text, iniFile);
                    WritePrivateProfileString("Combine Skimmers", "GridSquare", textBoxCombineSkimmersGridSquare.Text, iniFile);
                    // For combo boxes the selected index is saved, not the shown text. It is -1
                    // when nothing is selected, so the reader must cope with that value and the
                    // item order must stay the same.
                    WritePrivateProfileString("Combine Skimmers", "Validation Level", comboBoxCombineSkimmersValidationLevel.SelectedIndex.ToString(), iniFile);
                    WritePrivateProfileString("Combine Skimmers", "Version Number", textBoxCombineSkimmersSkimmerVersionNumber.Text, iniFile);
                    WritePrivateProfileString("Combine Skimmers", "Only CQ Spots", comboBoxCombineSkimmersSkimmersSendingOnlyCQSpots.SelectedIndex.ToString(), iniFile);
                    // The band check boxes are keyed by the band number alone, so the key names in
                    // this section are the plain strings "160" down to "2".
                    WritePrivateProfileString("Combine Skimmers", "160", checkBoxCombineSkimmers160.Checked.ToString(), iniFile);
                    WritePrivateProfileString("Combine Skimmers", "80", checkBoxCombineSkimmers80.Checked.ToString(), iniFile);
                    WritePrivateProfileString("Combine Skimmers", "60", checkBoxCombineSkimmers60.Checked.ToString(), iniFile);
                    WritePrivateProfileString("Combine Skimmers", "40", checkBoxCombineSkimmers40.Checked.ToString(), iniFile);
                    WritePrivateProfileString("Combine Skimmers", "30", checkBoxCombineSkimmers30.Checked.ToString(), iniFile);
                    WritePrivateProfileString("Combine Skimmers", "20", checkBoxCombineSkimmers20.Checked.ToString(), iniFile);
                    WritePrivateProfileString("Combine Skimmers", "17", checkBoxCombineSkimmers17.Checked.ToString(), iniFile);
                    WritePrivateProfileString("Combine Skimmers", "15", checkBoxCombineSkimmers15.Checked.ToString(), iniFile);
                    WritePrivateProfileString("Combine Skimmers", "12", checkBoxCombineSkimmers12.Checked.ToString(), iniFile);
                    WritePrivateProfileString("Combine Skimmers", "10", checkBoxCombineSkimmers10.Checked.ToString(), iniFile);
                    WritePrivateProfileString("Combine Skimmers", "6", checkBoxCombineSkimmers6.Checked.ToString(), iniFile);
                    WritePrivateProfileString("Combine Skimmers", "2", checkBoxCombineSkimmers2.Checked.ToString(), iniFile);
                    WritePrivateProfileString("Combine Skimmers", "Using Combined Skimmers", checkBoxUsingCombineSkimmers.Checked.ToString(), iniFile);

                    // Other Messages
                    // replacing the \r and \n because the ini file doesnt save that as /r
                    WritePrivateProfileString("Popup Message", "Last Message", lastPopUpMsg.Replace("\r", "~~987~~").Replace("\n", "~~789~~"), iniFile);
                    // These login lines and the last SETT reply are string fields filled
                    // elsewhere. They are saved as plain text under Skimmer Messages.
                    WritePrivateProfileString("Skimmer Messages", "First Line of Login", loginFirstLineForINI, iniFile);
                    WritePrivateProfileString("Skimmer Messages", "Second Line of Login", loginSecongLineForINI, iniFile);
                    WritePrivateProfileString("Skimmer Messages", "Third Line of Login", loginThirdLineForINI, iniFile);
                    WritePrivateProfileString("Skimmer Messages", "Last SETT Response", settResponseForINI, iniFile);


                    // Secondary Skimmers
                    WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 1 Callsign", textBoxSkim1Call.Text, iniFile);
                    WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 1 Password", textBoxSkim1PassWord.Text, iniFile);
                    WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 1 IPAddress", textBox1IPAddress.Text, iniFile);
                    WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 1 Port", textBox1Port.Text, iniFile);
                    WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 1 Auto Start", checkBox1AutoConnect.Checked.ToString(), iniFile);

                    WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 1 Use Base Frequency", checkBox1UseBaseFreq.Checked.ToString(), iniFile);
                    // The base frequency is saved as raw text. HandleSecSkimmerSETT later parses
                    // this box's text after swapping commas for points, so either separator
                    // survives a save and reload.
                    WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 1 Base Frequency", textBoxSkim1BaseFreq.Text, iniFile);

                    WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 2 Callsign", textBoxSkim2Call.Text, iniFile);
                    WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 2 Password", textBoxSkim2PassWord.Text, iniFile);
                    WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 2 IPAddress", textBox2IPAddress.Text, iniFile);
                    WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 2 Port", textBox2Port.Text, iniFile);
                    WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 2 Auto Start", checkBox2AutoConnect.Checked.ToString(), iniFile);

                    WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 2 Use Base Frequency", checkBox2UseBaseFreq.Checked.ToString(), iniFile);
                    WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 2 Base Frequency", textBoxSkim2BaseFreq.Text, iniFile);

                    WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 3 Callsign", textBoxSkim3Call.Text, iniFile);
                    WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 3 Password", textBoxSkim3PassWord.Text, iniFile);
                    WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 3 IPAddress", textBox3IPAddress.Text, iniFile);
                    WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 3 Port", textBox3Port.Text, iniFile);
                    // Two writes share this line. The auto-start and use-base-frequency keys for
                    // skimmer 3 are both still written.
                    WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 3 Auto Start", checkBox3AutoConnect.Checked.ToString(), iniFile); WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 3 Use Base Frequency", checkBox3UseBaseFreq.Checked.ToString(), iniFile);
                    WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 3 Base Frequency", textBoxSkim3BaseFreq.Text, iniFile);

                    WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 4 Callsign", textBoxSkim4Call.Text, iniFile);
                    WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 4 Password", textBoxSkim4PassWord.Text, iniFile);
                    WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 4 IPAddress", textBox4IPAddress.Text, iniFile);
                    WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 4 Port", textBox4Port.Text, iniFile);
                    // As for skimmer 3, both the auto-start and use-base-frequency keys for
                    // skimmer 4 are written here.
                    WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 4 Auto Start", checkBox4AutoConnect.Checked.ToString(), iniFile); WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 4 Use Base Frequency", checkBox4UseBaseFreq.Checked.ToString(), iniFile);
                    WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 4 Base Frequency", textBoxSkim4BaseFreq.Text, iniFile);

                    WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 5 Callsign", textBoxSkim5Call.Text, iniFile);
                    WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 5 Password", textBoxSkim5PassWord.Text, iniFile);
                    WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 5 IPAddress", textBox5IPAddress.Text, iniFile);
                    WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 5 Port", textBox5Port.Text, iniFile);
                    WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 5 Auto Start", checkBox5AutoConnect.Checked.ToString(), iniFile);

                    WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 5 Use Base Frequency", checkBox5UseBaseFreq.Checked.ToString(), iniFile);
                    WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 5 Base Frequency", textBoxSkim5BaseFreq.Text, iniFile);


                    WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 6 Callsign", textBoxSkim6Call.Text, iniFile);
                    WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 6 Password", textBoxSkim6PassWord.Text, iniFile);
                    WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 6 IPAddress", textBox6IPAddress.Text, iniFile);
                    WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 6 Port", textBox6Port.Text, iniFile);
                    WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 6 Auto Start", checkBox6AutoConnect.Checked.ToString(), iniFile);

                    WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 6 Use Base Frequency", checkBox6UseBaseFreq.Checked.ToString(), iniFile);
                    WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 6 Base Frequency", textBoxSkim6BaseFreq.Text, iniFile);


                    WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 7 Callsign", textBoxSkim7Call.Text, iniFile);
                    WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 7 Password", textBoxSkim7PassWord.Text, iniFile);
                    WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 7 IPAddress", textBox7IPAddress.Text, iniFile);
                    WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 7 Port", textBox7Port.Text, iniFile);
                    // Both the auto-start and use-base-frequency keys for skimmer 7 are written on
                    // this line.
                    WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 7 Auto Start", checkBox7AutoConnect.Checked.ToString(), iniFile); WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 7 Use Base Frequency", checkBox7UseBaseFreq.Checked.ToString(), iniFile);
                    WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 7 Base Frequency", textBoxSkim7BaseFreq.Text, iniFile);

                    WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 8 Callsign", textBoxSkim8Call.Text, iniFile);
                    WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 8 Password", textBoxSkim8PassWord.Text, iniFile);
                    WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 8 IPAddress", textBox8IPAddress.Text, iniFile);
                    WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 8 Port", textBox8Port.Text, iniFile);
                    // Both the auto-start and use-base-frequency keys for skimmer 8 are written on
                    // this line.
                    WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 8 Auto Start", checkBox8AutoConnect.Checked.ToString(), iniFile); WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 8 Use Base Frequency", checkBox8UseBaseFreq.Checked.ToString(), iniFile);
                    WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 8 Base Frequency", textBoxSkim8BaseFreq.Text, iniFile);

                    // The RTTYSkimServ section stores two file paths as typed, plus two True/False
                    // options for how it follows the CW skimmer and the rotation.
                    WritePrivateProfileString("RTTYSkimServ", "iniFileLocation", textBoxRTTYSkimServIniLocation.Text, iniFile);
                    WritePrivateProfileString("RTTYSkimServ", "RTTYSkimmerFollowCWSkimmer", checkBoxRttySkimServRttyFolloCW.Checked.ToString(), iniFile);
                    WritePrivateProfileString("RTTYSkimServ", "exeFileLocation", textBoxRTTYSkimServExeLocation.Text, iniFile);
                    WritePrivateProfileString("RTTYSkimServ", "ForceRTTYSkimmerStartStop", checkBoxForcePrimaryRTTYSkimServStartStopOnRotation.Checked.ToString(), iniFile);



                    // FT8
                    WritePrivateProfileString("FT8 UDP Sources", "Use Source 11", checkBoxFT811Use.Checked.ToString(), iniFile);
                    WritePrivateProfileString("FT8 UDP Sources", "Source 11 Calibration Factor", textBoxFT811CalibrationFactor.Text, iniFile);
                    WritePrivateProfileString("FT8 UDP Sources", "Source 11 Port", textBoxFT811Port.Text, iniFile);

                    WritePrivateProfileString("FT8 UDP Sources", "Use Source 12", checkBoxFT812Use.Checked.ToString(), iniFile);
                    WritePrivateProfileString("FT8 UDP Sources", "Source 12 Calibration Factor", textBoxFT812CalibrationFactor.Text, iniFile);
                    WritePrivateProfileString("FT8 UDP Sources", "Source 12 Port", textBoxFT812Port.Text, iniFile);

                    WritePrivateProfileString("FT8 UDP Sources", "Use Source 13", checkBoxFT813Use.Checked.ToString(), iniFile);
                    WritePrivateProfileString("FT8 UDP Sources", "Source 13 Calibration Factor", textBoxFT813CalibrationFactor.Text, iniFile);
                    WritePrivateProfileString("FT8 UDP Sources", "Source 13 Port", textBoxFT813Port.Text, iniFile);

                    WritePrivateProfileString("FT8 UDP Sources", "Use Source 14", checkBoxFT814Use.Checked.ToString(), iniFile);
                    WritePrivateProfileString("FT8 UDP Sources", "Source 14 Calibration Factor", textBoxFT814CalibrationFactor.Text, iniFile);
                    WritePrivateProfileString("FT8 UDP Sources", "Source 14 Port", textBoxFT814Port.Text, iniFile);

                    WritePrivateProfileString("FT8 UDP Sources", "Use Source 15", checkBoxFT815Use.Checked.ToString(), iniFile);
                    WritePrivateProfileString("FT8 UDP Sources", "Source 15 Calibration Factor", textBoxFT815CalibrationFactor.Text, iniFile);
                    WritePrivateProfileString("FT8 UDP Sources", "Source 15 Port", textBoxFT815Port.Text, iniFile);

                    WritePrivateProfileString("FT8 UDP Sources", "Use Source 16", checkBoxFT816Use.Checked.ToString(), iniFile);
                    WritePrivateProfileString("FT8 UDP Sources", "Source 16 Calibration Factor", textBoxFT816CalibrationFactor.Text, iniFile);
                    WritePrivateProfileString("FT8 UDP Sources", "Source 16 Port", textBoxFT816Port.Text, iniFile);

                    WritePrivateProfileString("FT8 UDP Sources", "Use Source 17", checkBoxFT817Use.Checked.ToString(), iniFile);
                    WritePrivateProfileString("FT8 UDP Sources", "Source 17 Calibration Factor", textBoxFT817CalibrationFactor.Text, iniFile);
                    WritePrivateProfileString("FT8 UDP Sources", "Source 17 Port", textBoxFT817Port.Text, iniFile);

                    WritePrivateProfileString("FT8 UDP Sources", "Use Source 18", checkBoxFT818Use.Checked.ToString(), iniFile);
                    WritePrivateProfileString("FT8 UDP Sources", "Source 18 Calibration Factor", textBoxFT818CalibrationFactor.Text, iniFile);
                    WritePrivateProfileString("FT8 UDP Sources", "Source 18 Port", textBoxFT818Port.Text, iniFile);

                    WritePrivateProfileString("FT8 UDP Sources", "Use Source 19", checkBoxFT819Use.Checked.ToString(), iniFile);
                    WritePrivateProfileString("FT8 UDP Sources", "Source 19 Calibration Factor", textBoxFT819CalibrationFactor.Text, iniFile);
                    WritePrivateProfileString("FT8 UDP Sources", "Source 19 Port", textBoxFT819Port.Text, iniFile);

                    WritePrivateProfileString("FT8 UDP Sources", "Use Source 20", checkBoxFT820Use.Checked.ToString(), iniFile);
                    WritePrivateProfileString("FT8 UDP Sources", "Source 20 Calibration Factor", textBoxFT820CalibrationFactor.Text, iniFile);
                    WritePrivateProfileString("FT8 UDP Sources", "Source 20 Port", textBoxFT820Port.Text, iniFile);

                    WritePrivateProfileString("FT8 UDP Sources", "Use Source 21", checkBoxFT821Use.Checked.ToString(), iniFile);
                    WritePrivateProfileString("FT8 UDP Sources", "Source 21 Calibration Factor", textBoxFT821CalibrationFactor.Text, iniFile);
                    WritePrivateProfileString("FT8 UDP Sources", "Source 21 Port", textBoxFT821Port.Text, iniFile);
                }
                catch
                {
                    // Any exception from the writes above lands here. The message points at folder
                    // write permissions because that is the failure the code expects.
                    MessageBox.Show("Aggregator and Aggregator.ini\r\n maybe stored in a folder you cannot write to.", "Error Saving Aggregator.ini.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Setting the flag makes any later call to writeIniFile return without trying
                    // to write again.
                    closeFormWithoutSavingini = true;
                    // Application.Exit asks all message loops to end after the warning is closed,
                    // so the application shuts down without further saves.
                    Application.Exit();
                }
            }


        }
        #endregion
    }
}
