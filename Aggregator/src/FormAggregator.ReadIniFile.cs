/*
 * Loads the form's saved settings from Aggregator.ini into its controls, into the window bounds
 * and into the fields rotationStatus, lastiniFileDirectory and lastPopUpMsg, reading each value by
 * section and key through GetValue. The readingINIfile flag is raised for the whole keyed read and
 * cleared after it. Any exception during that read shows a warning, sets closeFormWithoutSavingini
 * and asks the application to exit. When Aggregator.ini is absent, an older SkimAgg.ini with one
 * value per line is read by position instead. When neither file exists, the window gets fixed
 * default bounds and the third tab is selected.
 */
using System;

using System.Windows.Forms;
using System.Net.Sockets;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Net.NetworkInformation;
using Microsoft.Win32;
using System.IO.Ports;

namespace Aggregator
{
    public partial class FormAggregator : Form
    {

        /// <summary>
        /// Fills the controls from whichever settings file is found, and prefers Aggregator.ini
        /// over SkimAgg.ini. Only the keyed read sits in a try block, so a bad value in
        /// Aggregator.ini ends the program with a warning, while an exception in the legacy read
        /// leaves this method for its caller. Both file names are relative paths, resolved against
        /// the process's current working directory.
        /// </summary>
        private void readIniFile()
        {
            // Whenever the keyed file exists it takes precedence, and this method then ignores
            // SkimAgg.ini.
            if (File.Exists("Aggregator.ini"))
            {
                // Stays true across every assignment in the try block and is cleared after the
                // try/catch, whether the reads finish or the catch runs, so any member of the form
                // that tests it sees true while these controls change.
                readingINIfile = true;

                // One try block covers every keyed read, so the first value that fails to convert,
                // or that a control rejects, stops the load. Controls assigned before it keep the
                // file's values and the rest keep whatever they held.
                try
                {

                    // Connections - Skimmer
                    textBoxIP.Text = GetValue("Connections - Skimmer", "Skimmer IP");
                    // Text settings like these are copied into the text boxes as stored, with no
                    // parsing, so their content cannot make the load fail; bad content only fails
                    // in the Convert calls and range-checked properties of this block.
                    textBoxPort.Text = GetValue("Connections - Skimmer", "Skimmer Port");
                    textBoxCall.Text = GetValue("Connections - Skimmer", "Skimmer Call");
                    textBoxPassword.Text = GetValue("Connections - Skimmer", "Skimmer Password");
                    // Unguarded conversion: Convert.ToBoolean accepts True or False in any letter
                    // case, ignoring surrounding white space, and throws FormatException for
                    // anything else, including an empty string, which sends the load to the
                    // corrupted-file warning.
                    checkBoxAutoSkimmerConnect.Checked = Convert.ToBoolean(GetValue("Connections - Skimmer", "Auto Connect"));

                    string logFile = GetValue("Connections - Skimmer", "Log File");
                    // Guarded conversion: when the value comes back empty the check box keeps its
                    // current state instead of the conversion throwing, so a file with this key
                    // empty still loads, while a value of true checks the box.
                    if (logFile.Length > 0)
                    {
                        checkBoxRecordLogFile.Checked = Convert.ToBoolean(logFile);
                    }

                    // The folder path is taken as stored; this method does not check the folder.
                    textBoxFolderForSkimmerReferenceFiles.Text = GetValue("Connections - Skimmer", "Reference Folder");

                    // Connections - RBN
                    checkBoxDontShowIPAddress.Checked = Convert.ToBoolean(GetValue("Connections - RBN", "Don't Show IP Address"));
                    // The RBN switches use unguarded conversions, so each of these keys needs a
                    // True or False value for the load to finish.
                    checkBoxDontSendSpots.Checked = Convert.ToBoolean(GetValue("Connections - RBN", "Don't Send Spots to RBN"));
                    checkBoxBaseFrequency.Checked = Convert.ToBoolean(GetValue("Connections - RBN", "Add Base Frequency"));
                    // The base frequency is kept as text, so any number format passes this step.
                    textBoxBaseFreq.Text = GetValue("Connections - RBN", "Base Frequency");

                    // Connections - Local User
                    radioButtonShowAllSpots.Checked = Convert.ToBoolean(GetValue("Connections - Local User", "Show All Spots"));
                    // The three spot-display radio buttons are each set from their own key, in the
                    // order all spots, spots sent to RBN, no spots, and every one of those values
                    // must convert to a boolean.
                    radioButtonShowSpotsSentToRBN.Checked = Convert.ToBoolean(GetValue("Connections - Local User", "Show Spots Sent To RBN"));
                    radioButtonShowNoSpots.Checked = Convert.ToBoolean(GetValue("Connections - Local User", "Show No Spots"));
                    // The port number is loaded as text, so a non-numeric value passes here
                    // without error.
                    textBoxLocalUserPortNumber.Text = GetValue("Connections - Local User", "Port Number");
                    checkBoxLocalUserLogIn.Checked = Convert.ToBoolean(GetValue("Connections - Local User", "Ask for Call"));
                    checkBoxSendSETTToLocalUsers.Checked = Convert.ToBoolean(GetValue("Connections - Local User", "Send SETT"));

                    // Window
                    this.Left = Convert.ToInt32(GetValue("Window", "Left"));
                    // The saved bounds go through Convert.ToInt32, which parses with the current
                    // culture and throws FormatException on an empty or non-integer value, for
                    // example 12.5, ending in the corrupted-file warning.
                    this.Top = Convert.ToInt32(GetValue("Window", "Top"));
                    this.Width = Convert.ToInt32(GetValue("Window", "Width"));
                    this.Height = Convert.ToInt32(GetValue("Window", "Height"));

                    // ini Files

                    checkBoxStartRotationNextTime.Checked = Convert.ToBoolean(GetValue("ini Files", "Start Rotation Automatically"));

                    // The path to the skimmer executable is kept as text, as stored.
                    textBoxSkimmerLocation.Text = GetValue("ini Files", "Skimmer .exe Location");

                    // Eight rotation slots follow, each read from its own section named by slot
                    // number with the same five keys: Active, Hours, Minutes, Location and Use.
                    // The blocks differ only in that number, so adding a key means repeating it in
                    // every block.
                    checkBoxIni1.Checked = Convert.ToBoolean(GetValue("ini Files - ini 1", ".ini 1 Active"));
                    // Hours and minutes go through Convert.ToDecimal, parsed with the current
                    // culture. A value outside the spinner's Minimum and Maximum makes the Value
                    // setter throw ArgumentOutOfRangeException, which the catch turns into the
                    // corrupted-file warning.
                    numericUpDownIni1Hours.Value = Convert.ToDecimal(GetValue("ini Files - ini 1", ".ini 1 Hours"));
                    numericUpDownIni1Mins.Value = Convert.ToDecimal(GetValue("ini Files - ini 1", ".ini 1 Minutes"));
                    textBoxIni1Location.Text = GetValue("ini Files - ini 1", ".ini 1 Location");
                    // The Use entry is written to the combo box's Text rather than to
                    // SelectedIndex, so the stored string is applied as text, not as a position in
                    // the item list.
                    comboBoxIni1.Text = GetValue("ini Files - ini 1", ".ini 1 Use");

                    checkBoxIni2.Checked = Convert.ToBoolean(GetValue("ini Files - ini 2", ".ini 2 Active"));
                    numericUpDownIni2Hours.Value = Convert.ToDecimal(GetValue("ini Files - ini 2", ".ini 2 Hours"));
                    numericUpDownIni2Mins.Value = Convert.ToDecimal(GetValue("ini Files - ini 2", ".ini 2 Minutes"));
                    textBoxIni2Location.Text = GetValue("ini Files - ini 2", ".ini 2 Location");
                    comboBoxIni2.Text = GetValue("ini Files - ini 2", ".ini 2 Use");

                    checkBoxIni3.Checked = Convert.ToBoolean(GetValue("ini Files - ini 3", ".ini 3 Active"));
                    numericUpDownIni3Hours.Value = Convert.ToDecimal(GetValue("ini Files - ini 3", ".ini 3 Hours"));
                    numericUpDownIni3Mins.Value = Convert.ToDecimal(GetValue("ini Files - ini 3", ".ini 3 Minutes"));
                    textBoxIni3Location.Text = GetValue("ini Files - ini 3", ".ini 3 Location");
                    comboBoxIni3.Text = GetValue("ini Files - ini 3", ".ini 3 Use");

                    checkBoxIni4.Checked = Convert.ToBoolean(GetValue("ini Files - ini 4", ".ini 4 Active"));
                    numericUpDownIni4Hours.Value = Convert.ToDecimal(GetValue("ini Files - ini 4", ".ini 4 Hours"));
                    numericUpDownIni4Mins.Value = Convert.ToDecimal(GetValue("ini Files - ini 4", ".ini 4 Minutes"));
                    textBoxIni4Location.Text = GetValue("ini Files - ini 4", ".ini 4 Location");
                    comboBoxIni4.Text = GetValue("ini Files - ini 4", ".ini 4 Use");

                    checkBoxIni5.Checked = Convert.ToBoolean(GetValue("ini Files - ini 5", ".ini 5 Active"));
                    numericUpDownIni5Hours.Value = Convert.ToDecimal(GetValue("ini Files - ini 5", ".ini 5 Hours"));
                    numericUpDownIni5Mins.Value = Convert.ToDecimal(GetValue("ini Files - ini 5", ".ini 5 Minutes"));
                    textBoxIni5Location.Text = GetValue("ini Files - ini 5", ".ini 5 Location");
                    comboBoxIni5.Text = GetValue("ini Files - ini 5", ".ini 5 Use");

                    checkBoxIni6.Checked = Convert.ToBoolean(GetValue("ini Files - ini 6", ".ini 6 Active"));
                    numericUpDownIni6Hours.Value = Convert.ToDecimal(GetValue("ini Files - ini 6", ".ini 6 Hours"));
                    numericUpDownIni6Mins.Value = Convert.ToDecimal(GetValue("ini Files - ini 6", ".ini 6 Minutes"));
                    textBoxIni6Location.Text = GetValue("ini Files - ini 6", ".ini 6 Location");
                    comboBoxIni6.Text = GetValue("ini Files - ini 6", ".ini 6 Use");

                    checkBoxIni7.Checked = Convert.ToBoolean(GetValue("ini Files - ini 7", ".ini 7 Active"));
                    numericUpDownIni7Hours.Value = Convert.ToDecimal(GetValue("ini Files - ini 7", ".ini 7 Hours"));
                    numericUpDownIni7Mins.Value = Convert.ToDecimal(GetValue("ini Files - ini 7", ".ini 7 Minutes"));
                    textBoxIni7Location.Text = GetValue("ini Files - ini 7", ".ini 7 Location");
                    comboBoxIni7.Text = GetValue("ini Files - ini 7", ".ini 7 Use");

                    checkBoxIni8.Checked = Convert.ToBoolean(GetValue("ini Files - ini 8", ".ini 8 Active"));
                    numericUpDownIni8Hours.Value = Convert.ToDecimal(GetValue("ini Files - ini 8", ".ini 8 Hours"));
                    numericUpDownIni8Mins.Value = Convert.ToDecimal(GetValue("ini Files - ini 8", ".ini 8 Minutes"));
                    textBoxIni8Location.Text = GetValue("ini Files - ini 8", ".ini 8 Location");
                    comboBoxIni8.Text = GetValue("ini Files - ini 8", ".ini 8 Use");

                    // The rotation status goes into a field, not a control, and is kept exactly as
                    // read.
                    rotationStatus = GetValue("ini Files", ".ini Rotation Status");

                    // The last directory used for .ini files is also kept in a field as read.
                    lastiniFileDirectory = GetValue("ini Files", "Last .ini File Directory");

                    // Spot Filters

                    checkBoxOnlyInSCP.Checked = Convert.ToBoolean(GetValue("Spot Filters", "Only in MASTER.SCP"));
                    // Like the MASTER.SCP switch above, the spot filter switches are unguarded, so
                    // each key must hold True or False.
                    checkBoxNotBadCalls.Checked = Convert.ToBoolean(GetValue("Spot Filters", "Not in BadCalls.txt"));
                    checkBoxNotNotchedFreqs.Checked = Convert.ToBoolean(GetValue("Spot Filters", "Not in Notched Frequencies"));
                    checkBoxNoSpotsForGridSquares.Checked = Convert.ToBoolean(GetValue("Spot Filters", "Not Calls that Look Like Grids"));
                    checkBoxNoVHFSpotsFor0Db.Checked = Convert.ToBoolean(GetValue("Spot Filters", "Not Spots 0 DB"));

                    // Combine Skimmers

                    textBoxCombineSkimmersCallsign.Text = GetValue("Combine Skimmers", "Op Callsign");
                    textBoxCombineSkimmersOpName.Text = GetValue("Combine Skimmers", "Op Name");
                    textBoxCombineSkimmersQTH.Text = GetValue("Combine Skimmers", "QTH");
                    textBoxCombineSkimmersGridSquare.Text = GetValue("Combine Skimmers", "GridSquare");
                    // SelectedIndex must lie between -1 and the item count minus one. For example,
                    // a stored 5 with three items throws ArgumentOutOfRangeException and the load
                    // stops at the warning, while -1 clears the selection.
                    comboBoxCombineSkimmersValidationLevel.SelectedIndex = Convert.ToInt32(GetValue("Combine Skimmers", "Validation Level"));
                    textBoxCombineSkimmersSkimmerVersionNumber.Text = GetValue("Combine Skimmers", "Version Number");
                    // The same index rule as the validation level applies to the CQ-only choice.
                    comboBoxCombineSkimmersSkimmersSendingOnlyCQSpots.SelectedIndex = Convert.ToInt32(GetValue("Combine Skimmers", "Only CQ Spots"));
                    
                    // One check box per band follows, keyed by the band number alone within this
                    // section, and all twelve are unguarded conversions.
                    checkBoxCombineSkimmers160.Checked = Convert.ToBoolean(GetValue("Combine Skimmers", "160"));
                    checkBoxCombineSkimmers80.Checked = Convert.ToBoolean(GetValue("Combine Skimmers", "80"));
                    checkBoxCombineSkimmers60.Checked = Convert.ToBoolean(GetValue("Combine Skimmers", "60"));
                    checkBoxCombineSkimmers40.Checked = Convert.ToBoolean(GetValue("Combine Skimmers", "40"));
                    checkBoxCombineSkimmers30.Checked = Convert.ToBoolean(GetValue("Combine Skimmers", "30"));
                    checkBoxCombineSkimmers20.Checked = Convert.ToBoolean(GetValue("Combine Skimmers", "20"));
                    checkBoxCombineSkimmers17.Checked = Convert.ToBoolean(GetValue("Combine Skimmers", "17"));
                    checkBoxCombineSkimmers15.Checked = Convert.ToBoolean(GetValue("Combine Skimmers", "15"));
                    checkBoxCombineSkimmers12.Checked = Convert.ToBoolean(GetValue("Combine Skimmers", "12"));
                    checkBoxCombineSkimmers10.Checked = Convert.ToBoolean(GetValue("Combine Skimmers", "10"));
                    checkBoxCombineSkimmers6.Checked = Convert.ToBoolean(GetValue("Combine Skimmers", "6"));
                    checkBoxCombineSkimmers2.Checked = Convert.ToBoolean(GetValue("Combine Skimmers", "2"));
                    
                    // After this switch, the last popup message is read with ~~987~~ turned back
                    // into a carriage return and ~~789~~ into a line feed, so a message with line
                    // breaks can be held as one value.
                    checkBoxUsingCombineSkimmers.Checked = Convert.ToBoolean(GetValue("Combine Skimmers", "Using Combined Skimmers"));

                    // Popup Message

                    lastPopUpMsg = GetValue("Popup Message", "Last Message").Replace("~~987~~", "\r").Replace("~~789~~", "\n");

                    // Secondary Skimmers

                    // Skimmer 1
                    textBoxSkim1Call.Text = GetValue("Secondary Skimmers", "Secondary Skimmer 1 Callsign");
                    // Eight secondary skimmers follow, each with callsign, password, address,
                    // port, two guarded booleans and a base frequency. The text values are copied
                    // as stored, and the guarded pair leaves its check boxes unchanged when the
                    // value is empty.
                    textBoxSkim1PassWord.Text = GetValue("Secondary Skimmers", "Secondary Skimmer 1 Password");
                    textBox1IPAddress.Text = GetValue("Secondary Skimmers", "Secondary Skimmer 1 IPAddress");
                    textBox1Port.Text = GetValue("Secondary Skimmers", "Secondary Skimmer 1 Port");


                    // Auto Start is guarded like Log File, so an empty value keeps the check box's
                    // current state.
                    string skim1AutoStart = GetValue("Secondary Skimmers", "Secondary Skimmer 1 Auto Start");
                    if (skim1AutoStart.Length > 0)
                    {
                        checkBox1AutoConnect.Checked = Convert.ToBoolean(skim1AutoStart);
                    }

                    string skim1Use = GetValue("Secondary Skimmers", "Secondary Skimmer 1 Use Base Frequency");
                    if (skim1Use.Length > 0)
                    {
                        checkBox1UseBaseFreq.Checked = Convert.ToBoolean(skim1Use);
                    }
                    // The base frequency for this skimmer is kept as text, next to its Use Base
                    // Frequency box above.
                    textBoxSkim1BaseFreq.Text = GetValue("Secondary Skimmers", "Secondary Skimmer 1 Base Frequency");

                    // Skimmer 2
                    textBoxSkim2Call.Text = GetValue("Secondary Skimmers", "Secondary Skimmer 2 Callsign");
                    textBoxSkim2PassWord.Text = GetValue("Secondary Skimmers", "Secondary Skimmer 2 Password");
                    textBox2IPAddress.Text = GetValue("Secondary Skimmers", "Secondary Skimmer 2 IPAddress");
                    textBox2Port.Text = GetValue("Secondary Skimmers", "Secondary Skimmer 2 Port");


                    string skim2AutoStart = GetValue("Secondary Skimmers", "Secondary Skimmer 2 Auto Start");
                    if (skim2AutoStart.Length > 0)
                    {
                        checkBox2AutoConnect.Checked = Convert.ToBoolean(skim2AutoStart);
                    }

                    string skim2Use = GetValue("Secondary Skimmers", "Secondary Skimmer 2 Use Base Frequency");
                    if (skim2Use.Length > 0)
                    {
                        checkBox2UseBaseFreq.Checked = Convert.ToBoolean(skim2Use);
                    }
                    textBoxSkim2BaseFreq.Text = GetValue("Secondary Skimmers", "Secondary Skimmer 2 Base Frequency");

                    // Skimmer 3
                    textBoxSkim3Call.Text = GetValue("Secondary Skimmers", "Secondary Skimmer 3 Callsign");
                    textBoxSkim3PassWord.Text = GetValue("Secondary Skimmers", "Secondary Skimmer 3 Password");
                    textBox3IPAddress.Text = GetValue("Secondary Skimmers", "Secondary Skimmer 3 IPAddress");
                    textBox3Port.Text = GetValue("Secondary Skimmers", "Secondary Skimmer 3 Port");


                    string skim3AutoStart = GetValue("Secondary Skimmers", "Secondary Skimmer 3 Auto Start");
                    if (skim3AutoStart.Length > 0)
                    {
                        checkBox3AutoConnect.Checked = Convert.ToBoolean(skim3AutoStart);
                    }

                    string skim3Use = GetValue("Secondary Skimmers", "Secondary Skimmer 3 Use Base Frequency");
                    if (skim3Use.Length > 0)
                    {
                        checkBox3UseBaseFreq.Checked = Convert.ToBoolean(skim3Use);
                    }
                    textBoxSkim3BaseFreq.Text = GetValue("Secondary Skimmers", "Secondary Skimmer 3 Base Frequency");

                    //  Skimmer 4
                    textBoxSkim4Call.Text = GetValue("Secondary Skimmers", "Secondary Skimmer 4 Callsign");
                    textBoxSkim4PassWord.Text = GetValue("Secondary Skimmers", "Secondary Skimmer 4 Password");
                    textBox4IPAddress.Text = GetValue("Secondary Skimmers", "Secondary Skimmer 4 IPAddress");
                    textBox4Port.Text = GetValue("Secondary Skimmers", "Secondary Skimmer 4 Port");


                    string skim4AutoStart = GetValue("Secondary Skimmers", "Secondary Skimmer 4 Auto Start");
                    if (skim4AutoStart.Length > 0)
                    {
                        checkBox4AutoConnect.Checked = Convert.ToBoolean(skim4AutoStart);
                    }

                    string skim4Use = GetValue("Secondary Skimmers", "Secondary Skimmer 4 Use Base Frequency");
                    if (skim4Use.Length > 0)
                    {
                        checkBox4UseBaseFreq.Checked = Convert.ToBoolean(skim4Use);
                    }
                    textBoxSkim4BaseFreq.Text = GetValue("Secondary Skimmers", "Secondary Skimmer 4 Base Frequency");

                    // Skimmer 5
                    textBoxSkim5Call.Text = GetValue("Secondary Skimmers", "Secondary Skimmer 5 Callsign");
                    textBoxSkim5PassWord.Text = GetValue("Secondary Skimmers", "Secondary Skimmer 5 Password");
                    textBox5IPAddress.Text = GetValue("Secondary Skimmers", "Secondary Skimmer 5 IPAddress");
                    textBox5Port.Text = GetValue("Secondary Skimmers", "Secondary Skimmer 5 Port");


                    string skim5AutoStart = GetValue("Secondary Skimmers", "Secondary Skimmer 5 Auto Start");
                    if (skim5AutoStart.Length > 0)
                    {
                        checkBox5AutoConnect.Checked = Convert.ToBoolean(skim5AutoStart);
                    }

                    string skim5Use = GetValue("Secondary Skimmers", "Secondary Skimmer 5 Use Base Frequency");
                    if (skim5Use.Length > 0)
                    {
                        checkBox5UseBaseFreq.Checked = Convert.ToBoolean(skim5Use);
                    }
                    textBoxSkim5BaseFreq.Text = GetValue("Secondary Skimmers", "Secondary Skimmer 5 Base Frequency");

                    // Skimmer 6
                    textBoxSkim6Call.Text = GetValue("Secondary Skimmers", "Secondary Skimmer 6 Callsign");
                    textBoxSkim6PassWord.Text = GetValue("Secondary Skimmers", "Secondary Skimmer 6 Password");
                    textBox6IPAddress.Text = GetValue("Secondary Skimmers", "Secondary Skimmer 6 IPAddress");
                    textBox6Port.Text = GetValue("Secondary Skimmers", "Secondary Skimmer 6 Port");


                    string skim6AutoStart = GetValue("Secondary Skimmers", "Secondary Skimmer 6 Auto Start");
                    if (skim6AutoStart.Length > 0)
                    {
                        checkBox6AutoConnect.Checked = Convert.ToBoolean(skim6AutoStart);
                    }

                    string skim6Use = GetValue("Secondary Skimmers", "Secondary Skimmer 6 Use Base Frequency");
                    if (skim6Use.Length > 0)
                    {
                        checkBox6UseBaseFreq.Checked = Convert.ToBoolean(skim6Use);
                    }
                    textBoxSkim6BaseFreq.Text = GetValue("Secondary Skimmers", "Secondary Skimmer 6 Base Frequency");

                    // Skimmer 7
                    textBoxSkim7Call.Text = GetValue("Secondary Skimmers", "Secondary Skimmer 7 Callsign");
                    textBoxSkim7PassWord.Text = GetValue("Secondary Skimmers", "Secondary Skimmer 7 Password");
                    textBox7IPAddress.Text = GetValue("Secondary Skimmers", "Secondary Skimmer 7 IPAddress");
                    textBox7Port.Text = GetValue("Secondary Skimmers", "Secondary Skimmer 7 Port");


                    string skim7AutoStart = GetValue("Secondary Skimmers", "Secondary Skimmer 7 Auto Start");
                    if (skim7AutoStart.Length > 0)
                    {
                        checkBox7AutoConnect.Checked = Convert.ToBoolean(skim7AutoStart);
                    }

                    string skim7Use = GetValue("Secondary Skimmers", "Secondary Skimmer 7 Use Base Frequency");
                    if (skim7Use.Length > 0)
                    {
                        checkBox7UseBaseFreq.Checked = Convert.ToBoolean(skim7Use);
                    }
                    textBoxSkim7BaseFreq.Text = GetValue("Secondary Skimmers", "Secondary Skimmer 7 Base Frequency");

                    // Skimmer 8
                    textBoxSkim8Call.Text = GetValue("Secondary Skimmers", "Secondary Skimmer 8 Callsign");
                    textBoxSkim8PassWord.Text = GetValue("Secondary Skimmers", "Secondary Skimmer 8 Password");
                    textBox8IPAddress.Text = GetValue("Secondary Skimmers", "Secondary Skimmer 8 IPAddress");
                    textBox8Port.Text = GetValue("Secondary Skimmers", "Secondary Skimmer 8 Port");


                    string skim8AutoStart = GetValue("Secondary Skimmers", "Secondary Skimmer 8 Auto Start");
                    if (skim8AutoStart.Length > 0)
                    {
                        checkBox8AutoConnect.Checked = Convert.ToBoolean(skim8AutoStart);
                    }

                    string skim8Use = GetValue("Secondary Skimmers", "Secondary Skimmer 8 Use Base Frequency");
                    if (skim8Use.Length > 0)
                    {
                        checkBox8UseBaseFreq.Checked = Convert.ToBoolean(skim8Use);
                    }
                    // The last of the eight secondary skimmer blocks, built on the same pattern as
                    // the others.
                    textBoxSkim8BaseFreq.Text = GetValue("Secondary Skimmers", "Secondary Skimmer 8 Base Frequency");
 



                    // RTTYSkimServ

                    textBoxRTTYSkimServIniLocation.Text = GetValue("RTTYSkimServ", "iniFileLocation");
                    // The RTTYSkimServ paths are kept as text, and its two switches below are
                    // guarded, so an empty value leaves them unchanged.
                    textBoxRTTYSkimServExeLocation.Text = GetValue("RTTYSkimServ", "exeFileLocation");

                    string rttyFollowsCW = GetValue("RTTYSkimServ", "RTTYSkimmerFollowCWSkimmer");
                    if (rttyFollowsCW.Length > 0)
                    {
                        checkBoxRttySkimServRttyFolloCW.Checked = Convert.ToBoolean(rttyFollowsCW);
                    }

                    // An empty value leaves this start/stop option as it was; any other text must
                    // be True or False.
                    string forcePrimary = GetValue("RTTYSkimServ", "ForceRTTYSkimmerStartStop");
                    if (forcePrimary.Length > 0)
                    {
                        checkBoxForcePrimaryRTTYSkimServStartStopOnRotation.Checked = Convert.ToBoolean(forcePrimary);
                    }

                    // FT8 UDP Sources
                    // Source 11
                    string ft811 = GetValue("FT8 UDP Sources", "Use Source 11");
                    // Eleven FT8 UDP sources, numbered 11 to 21, follow. Each has a guarded Use
                    // switch and two text values that receive a default when empty.
                    if (ft811.Length > 0)
                    {
                        checkBoxFT811Use.Checked = Convert.ToBoolean(ft811);
                    }

                    // The default is applied after the assignment by testing the text box itself,
                    // so an empty stored value becomes 1.000000, while any non-empty value,
                    // numeric or not, is kept.
                    textBoxFT811CalibrationFactor.Text = GetValue("FT8 UDP Sources", "Source 11 Calibration Factor");
                    if (textBoxFT811CalibrationFactor.Text.Length == 0)
                    {
                        textBoxFT811CalibrationFactor.Text = "1.000000";
                    }

                    // Each source gets its own default port, 2237 plus the source number minus 11:
                    // source 11 gets 2237, source 15 gets 2241 and source 21 gets 2247.
                    textBoxFT811Port.Text = GetValue("FT8 UDP Sources", "Source 11 Port");
                    if (textBoxFT811Port.Text.Length == 0)
                    {
                        textBoxFT811Port.Text = "2237";
                    }


                    // Source 12
                    string ft812 = GetValue("FT8 UDP Sources", "Use Source 12");
                    if (ft812.Length > 0)
                    {
                        checkBoxFT812Use.Checked = Convert.ToBoolean(ft812);
                    }

                    textBoxFT812CalibrationFactor.Text = GetValue("FT8 UDP Sources", "Source 12 Calibration Factor");
                    if (textBoxFT812CalibrationFactor.Text.Length == 0)
                    {
                        textBoxFT812CalibrationFactor.Text = "1.000000";
                    }

                    // Source 12 defaults to 2238, one above source 11, so the two ports stay
                    // distinct when both are left empty.
                    textBoxFT812Port.Text = GetValue("FT8 UDP Sources", "Source 12 Port");
                    if (textBoxFT812Port.Text.Length == 0)
                    {
                        textBoxFT812Port.Text = "2238";
                    }


                    // Source 13
                    string ft813 = GetValue("FT8 UDP Sources", "Use Source 13");
                    if (ft813.Length > 0)
                    {
                        checkBoxFT813Use.Checked = Convert.ToBoolean(ft813);
                    }

                    textBoxFT813CalibrationFactor.Text = GetValue("FT8 UDP Sources", "Source 13 Calibration Factor");
                    if (textBoxFT813CalibrationFactor.Text.Length == 0)
                    {
                        textBoxFT813CalibrationFactor.Text = "1.000000";
                    }

                    textBoxFT813Port.Text = GetValue("FT8 UDP Sources", "Source 13 Port");
                    if (textBoxFT813Port.Text.Length == 0)
                    {
                        textBoxFT813Port.Text = "2239";
                    }


                    // Source 14
                    string ft814 = GetValue("FT8 UDP Sources", "Use Source 14");
                    if (ft814.Length > 0)
                    {
                        checkBoxFT814Use.Checked = Convert.ToBoolean(ft814);
                    }

                    textBoxFT814CalibrationFactor.Text = GetValue("FT8 UDP Sources", "Source 14 Calibration Factor");
                    if (textBoxFT814CalibrationFactor.Text.Length == 0)
                    {
                        textBoxFT814CalibrationFactor.Text = "1.000000";
                    }

                    textBoxFT814Port.Text = GetValue("FT8 UDP Sources", "Source 14 Port");
                    if (textBoxFT814Port.Text.Length == 0)
                    {
                        // Source 14's default of 2240 follows the same rule, 2237 plus 3.
                        textBoxFT814Port.Text = "2240";
                    }

                    // Source 15
                    string ft815 = GetValue("FT8 UDP Sources", "Use Source 15");
                    if (ft815.Length > 0)
                    {
                        checkBoxFT815Use.Checked = Convert.ToBoolean(ft815);
                    }

                    textBoxFT815CalibrationFactor.Text = GetValue("FT8 UDP Sources", "Source 15 Calibration Factor");
                    if (textBoxFT815CalibrationFactor.Text.Length == 0)
                    {
                        textBoxFT815CalibrationFactor.Text = "1.000000";
                    }

                    textBoxFT815Port.Text = GetValue("FT8 UDP Sources", "Source 15 Port");
                    if (textBoxFT815Port.Text.Length == 0)
                    {
                        textBoxFT815Port.Text = "2241";
                    }

                    // Source 16
                    string ft816 = GetValue("FT8 UDP Sources", "Use Source 16");
                    if (ft816.Length > 0)
                    {
                        checkBoxFT816Use.Checked = Convert.ToBoolean(ft816);
                    }

                    textBoxFT816CalibrationFactor.Text = GetValue("FT8 UDP Sources", "Source 16 Calibration Factor");
                    if (textBoxFT816CalibrationFactor.Text.Length == 0)
                    {
                        textBoxFT816CalibrationFactor.Text = "1.000000";
                    }

                    textBoxFT816Port.Text = GetValue("FT8 UDP Sources", "Source 16 Port");
                    if (textBoxFT816Port.Text.Length == 0)
                    {
                        textBoxFT816Port.Text = "2242";
                    }

                    // Source 17
                    string ft817 = GetValue("FT8 UDP Sources", "Use Source 17");
                    if (ft817.Length > 0)
                    {
                        checkBoxFT817Use.Checked = Convert.ToBoolean(ft817);
                    }

                    textBoxFT817CalibrationFactor.Text = GetValue("FT8 UDP Sources", "Source 17 Calibration Factor");
                    if (textBoxFT817CalibrationFactor.Text.Length == 0)
                    {
                        textBoxFT817CalibrationFactor.Text = "1.000000";
                    }

                    textBoxFT817Port.Text = GetValue("FT8 UDP Sources", "Source 17 Port");
                    if (textBoxFT817Port.Text.Length == 0)
                    {
                        textBoxFT817Port.Text = "2243";
                    }

                    // Source 18
                    string ft818 = GetValue("FT8 UDP Sources", "Use Source 18");
                    if (ft818.Length > 0)
                    {
                        checkBoxFT818Use.Checked = Convert.ToBoolean(ft818);
                    }

                    textBoxFT818CalibrationFactor.Text = GetValue("FT8 UDP Sources", "Source 18 Calibration Factor");
                    if (textBoxFT818CalibrationFactor.Text.Length == 0)
                    {
                        textBoxFT818CalibrationFactor.Text = "1.000000";
                    }

                    textBoxFT818Port.Text = GetValue("FT8 UDP Sources", "Source 18 Port");
                    if (textBoxFT818Port.Text.Length == 0)
                    {
                        textBoxFT818Port.Text = "2244";
                    }

                    // Source 19
                    string ft819 = GetValue("FT8 UDP Sources", "Use Source 19");
                    if (ft819.Length > 0)
                    {
                        checkBoxFT819Use.Checked = Convert.ToBoolean(ft819);
                    }

                    textBoxFT819CalibrationFactor.Text = GetValue("FT8 UDP Sources", "Source 19 Calibration Factor");
                    if (textBoxFT819CalibrationFactor.Text.Length == 0)
                    {
                        textBoxFT819CalibrationFactor.Text = "1.000000";
                    }

                    textBoxFT819Port.Text = GetValue("FT8 UDP Sources", "Source 19 Port");
                    if (textBoxFT819Port.Text.Length == 0)
                    {
                        textBoxFT819Port.Text = "2245";
                    }

                    // Source 20
                    string ft820 = GetValue("FT8 UDP Sources", "Use Source 20");
                    if (ft820.Length > 0)
                    {
                        checkBoxFT820Use.Checked = Convert.ToBoolean(ft820);
                    }

                    textBoxFT820CalibrationFactor.Text = GetValue("FT8 UDP Sources", "Source 20 Calibration Factor");
                    if (textBoxFT820CalibrationFactor.Text.Length == 0)
                    {
                        textBoxFT820CalibrationFactor.Text = "1.000000";
                    }

                    textBoxFT820Port.Text = GetValue("FT8 UDP Sources", "Source 20 Port");
                    if (textBoxFT820Port.Text.Length == 0)
                    {
                        textBoxFT820Port.Text = "2246";
                    }

                    // Source 21
                    string ft821 = GetValue("FT8 UDP Sources", "Use Source 21");
                    if (ft821.Length > 0)
                    {
                        checkBoxFT821Use.Checked = Convert.ToBoolean(ft821);
                    }

                    textBoxFT821CalibrationFactor.Text = GetValue("FT8 UDP Sources", "Source 21 Calibration Factor");
                    if (textBoxFT821CalibrationFactor.Text.Length == 0)
                    {
                        textBoxFT821CalibrationFactor.Text = "1.000000";
                    }

                    textBoxFT821Port.Text = GetValue("FT8 UDP Sources", "Source 21 Port");
                    if (textBoxFT821Port.Text.Length == 0)
                    {
                        // Source 21's default of 2247 is the highest in the sequence, and this is
                        // the last value read from Aggregator.ini.
                        textBoxFT821Port.Text = "2247";
                    }
                }
                catch
                {
                    // Reached by any exception in the try block, whether from a conversion, a
                    // range-checked control property or the reads themselves. The message blames
                    // the file as a whole, not a particular key.
                    MessageBox.Show("It looks like the Aggregator.ini file has been corrupted.\r\nFix or delete Aggregator.ini and restart Aggregator.", "Error Reading Aggregator.ini.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Raised before the exit request, so it is already set when the forms run
                    // their closing code.
                    closeFormWithoutSavingini = true;
                    // Application.Exit asks the message loops to stop and then returns, so
                    // execution continues and the flag below is still cleared.
                    Application.Exit();
                }
                readingINIfile = false;
            }
            else
            {
                // Neither the legacy read nor the default path raises the flag, so every control
                // change in this branch happens with it false.
                readingINIfile = false;
                // The legacy settings file holds one value per line with no keys and is read
                // strictly by position. It has no try block, so a value that fails to convert
                // leaves this method with the exception.
                if (File.Exists("SkimAgg.ini"))
                {
                    // Disposed when this block is left, also when a conversion below throws.
                    using StreamReader reader = System.IO.File.OpenText("SkimAgg.ini");
                    // The order of the ReadLine calls is the file layout: moving, adding or
                    // removing any read shifts every later value onto the wrong control.
                    textBoxIP.Text = reader.ReadLine();
                    textBoxPort.Text = reader.ReadLine();
                    textBoxCall.Text = reader.ReadLine();
                    textBoxPassword.Text = reader.ReadLine();
                    // Past the end of the file ReadLine returns null, and Convert.ToBoolean,
                    // Convert.ToInt32 and Convert.ToDecimal turn null into false or 0 instead of
                    // throwing, so a short file fills the remaining switches with false.
                    checkBoxDontShowIPAddress.Checked = Convert.ToBoolean(reader.ReadLine());
                    checkBoxDontSendSpots.Checked = Convert.ToBoolean(reader.ReadLine());
                    checkBoxBaseFrequency.Checked = Convert.ToBoolean(reader.ReadLine());
                    textBoxBaseFreq.Text = reader.ReadLine();
                    radioButtonShowAllSpots.Checked = Convert.ToBoolean(reader.ReadLine());
                    radioButtonShowSpotsSentToRBN.Checked = Convert.ToBoolean(reader.ReadLine());
                    radioButtonShowNoSpots.Checked = Convert.ToBoolean(reader.ReadLine());
                    // Two lines of the layout are read and discarded to keep the position in step
                    // with the values that follow.
                    reader.ReadLine();
                    reader.ReadLine();
                    // The window bounds come after the two skipped lines, in the order left, top,
                    // width, height.
                    this.Left = Convert.ToInt32(reader.ReadLine());
                    this.Top = Convert.ToInt32(reader.ReadLine());
                    this.Width = Convert.ToInt32(reader.ReadLine());
                    this.Height = Convert.ToInt32(reader.ReadLine());
                    // Auto connect sits here in the legacy layout, after the window bounds, unlike
                    // its place in the Skimmer section of the keyed file.
                    checkBoxAutoSkimmerConnect.Checked = Convert.ToBoolean(reader.ReadLine());

                    checkBoxStartRotationNextTime.Checked = Convert.ToBoolean(reader.ReadLine());

                    textBoxSkimmerLocation.Text = reader.ReadLine();

                    // Each of the eight rotation slots takes four lines: Active, Hours, Minutes
                    // and Location. The legacy layout has no line for the Use choice, so those
                    // combo boxes keep their current text.
                    checkBoxIni1.Checked = Convert.ToBoolean(reader.ReadLine());
                    numericUpDownIni1Hours.Value = Convert.ToDecimal(reader.ReadLine());
                    numericUpDownIni1Mins.Value = Convert.ToDecimal(reader.ReadLine());
                    textBoxIni1Location.Text = reader.ReadLine();

                    checkBoxIni2.Checked = Convert.ToBoolean(reader.ReadLine());
                    numericUpDownIni2Hours.Value = Convert.ToDecimal(reader.ReadLine());
                    numericUpDownIni2Mins.Value = Convert.ToDecimal(reader.ReadLine());
                    textBoxIni2Location.Text = reader.ReadLine();

                    checkBoxIni3.Checked = Convert.ToBoolean(reader.ReadLine());
                    numericUpDownIni3Hours.Value = Convert.ToDecimal(reader.ReadLine());
                    numericUpDownIni3Mins.Value = Convert.ToDecimal(reader.ReadLine());
                    textBoxIni3Location.Text = reader.ReadLine();

                    checkBoxIni4.Checked = Convert.ToBoolean(reader.ReadLine());
                    numericUpDownIni4Hours.Value = Convert.ToDecimal(reader.ReadLine());
                    numericUpDownIni4Mins.Value = Convert.ToDecimal(reader.ReadLine());
                    textBoxIni4Location.Text = reader.ReadLine();

                    checkBoxIni5.Checked = Convert.ToBoolean(reader.ReadLine());
                    numericUpDownIni5Hours.Value = Convert.ToDecimal(reader.ReadLine());
                    numericUpDownIni5Mins.Value = Convert.ToDecimal(reader.ReadLine());
                    textBoxIni5Location.Text = reader.ReadLine();

                    checkBoxIni6.Checked = Convert.ToBoolean(reader.ReadLine());
                    numericUpDownIni6Hours.Value = Convert.ToDecimal(reader.ReadLine());
                    numericUpDownIni6Mins.Value = Convert.ToDecimal(reader.ReadLine());
                    textBoxIni6Location.Text = reader.ReadLine();

                    checkBoxIni7.Checked = Convert.ToBoolean(reader.ReadLine());
                    numericUpDownIni7Hours.Value = Convert.ToDecimal(reader.ReadLine());
                    numericUpDownIni7Mins.Value = Convert.ToDecimal(reader.ReadLine());
                    textBoxIni7Location.Text = reader.ReadLine();

                    checkBoxIni8.Checked = Convert.ToBoolean(reader.ReadLine());
                    numericUpDownIni8Hours.Value = Convert.ToDecimal(reader.ReadLine());
                    numericUpDownIni8Mins.Value = Convert.ToDecimal(reader.ReadLine());
                    textBoxIni8Location.Text = reader.ReadLine();

                    // The values from here on fill the same controls and fields as the keyed
                    // file's ini Files, spot filter, popup message and local user entries, but in
                    // the legacy order.
                    rotationStatus = reader.ReadLine();
                    checkBoxOnlyInSCP.Checked = Convert.ToBoolean(reader.ReadLine());
                    checkBoxNotBadCalls.Checked = Convert.ToBoolean(reader.ReadLine());
                    // The null coalescing keeps Replace from being called on null when the file
                    // ends before this line; the markers become a carriage return and a line feed,
                    // as in the keyed read.
                    lastPopUpMsg = (reader.ReadLine() ?? "").Replace("~~987~~", "\r").Replace("~~789~~", "\n");
                    checkBoxLocalUserLogIn.Checked = Convert.ToBoolean(reader.ReadLine());
                    checkBoxSendSETTToLocalUsers.Checked = Convert.ToBoolean(reader.ReadLine());
                    lastiniFileDirectory = reader.ReadLine();
                    checkBoxNotNotchedFreqs.Checked = Convert.ToBoolean(reader.ReadLine());
                    // The local user port comes late in the legacy layout, well after the other
                    // local user options.
                    textBoxLocalUserPortNumber.Text = reader.ReadLine();
                    checkBoxNoSpotsForGridSquares.Checked = Convert.ToBoolean(reader.ReadLine());
                    checkBoxNoVHFSpotsFor0Db.Checked = Convert.ToBoolean(reader.ReadLine());

                    textBoxCombineSkimmersCallsign.Text = reader.ReadLine();
                    textBoxCombineSkimmersOpName.Text = reader.ReadLine();
                    textBoxCombineSkimmersQTH.Text = reader.ReadLine();
                    textBoxCombineSkimmersGridSquare.Text = reader.ReadLine();
                    // As in the keyed read, a SelectedIndex outside -1 to item count minus one
                    // throws ArgumentOutOfRangeException, and here that exception leaves the
                    // method. Past the end of the file, the null converts to 0, which selects the
                    // first item when the list has one.
                    comboBoxCombineSkimmersValidationLevel.SelectedIndex = Convert.ToInt32(reader.ReadLine());
                    textBoxCombineSkimmersSkimmerVersionNumber.Text = reader.ReadLine();
                    comboBoxCombineSkimmersSkimmersSendingOnlyCQSpots.SelectedIndex = Convert.ToInt32(reader.ReadLine());
                    checkBoxCombineSkimmers160.Checked = Convert.ToBoolean(reader.ReadLine());
                    checkBoxCombineSkimmers80.Checked = Convert.ToBoolean(reader.ReadLine());
                    checkBoxCombineSkimmers60.Checked = Convert.ToBoolean(reader.ReadLine());
                    checkBoxCombineSkimmers40.Checked = Convert.ToBoolean(reader.ReadLine());
                    checkBoxCombineSkimmers30.Checked = Convert.ToBoolean(reader.ReadLine());
                    checkBoxCombineSkimmers20.Checked = Convert.ToBoolean(reader.ReadLine());
                    checkBoxCombineSkimmers17.Checked = Convert.ToBoolean(reader.ReadLine());
                    checkBoxCombineSkimmers15.Checked = Convert.ToBoolean(reader.ReadLine());
                    checkBoxCombineSkimmers12.Checked = Convert.ToBoolean(reader.ReadLine());
                    checkBoxCombineSkimmers10.Checked = Convert.ToBoolean(reader.ReadLine());
                    checkBoxCombineSkimmers6.Checked = Convert.ToBoolean(reader.ReadLine());
                    checkBoxCombineSkimmers2.Checked = Convert.ToBoolean(reader.ReadLine());
                    // This is the last value in the legacy layout. The log file, reference folder,
                    // rotation Use choices, secondary skimmers, RTTYSkimServ and FT8 sources have
                    // no line and keep their current values.
                    checkBoxUsingCombineSkimmers.Checked = Convert.ToBoolean(reader.ReadLine());
                    // The reader is closed and disposed here at the end of this straight-line
                    // sequence, or by its using declaration if a line above throws.
                    reader.Close();
                    reader.Dispose();
                }
                else
                {
                    // With no settings file at all, the window is placed at 50, 50 with a size of
                    // 964 by 694.
                    this.Left = 50;
                    this.Top = 50;
                    this.Width = 964;
                    this.Height = 694;
                    // Index 2 selects the third tab, since tab indexes start at zero.
                    tabControl1.SelectedIndex = 2;
                }
                readingINIfile = false;
            }
        } // readIniFile
    }
}
