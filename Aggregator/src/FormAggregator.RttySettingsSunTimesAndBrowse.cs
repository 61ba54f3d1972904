namespace Aggregator
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using System.Text.RegularExpressions;

    public partial class FormAggregator : System.Windows.Forms.Form
    {
        /// <summary>
        /// Updates .ini file when Port number is changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox8Port_TextChanged(object sender, EventArgs e)
        {
            // Loading the settings sets these controls and fires this event. The flag stops that
            // load from writing the same values back to the ini file.
            if (readingINIfile)
                return;

            // Every save also rewrites the version and the UTC time stamp. Any exception here is
            // ignored, so the control keeps its new value even if the file was not updated.
            try
            {
                WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
                WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", string.Format("{0:u}", DateTime.UtcNow), iniFile);
                WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 8 Port", textBox8Port.Text, iniFile);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Updates .ini file when AutoConnect checkbox is changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox8AutoConnect_MouseClick(object sender, MouseEventArgs e)
        {
            // MouseClick is raised only by the mouse. A change made with the keyboard or from code
            // does not reach the ini file through this handler.
            if (readingINIfile)
                return;

            try
            {
                WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
                WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", string.Format("{0:u}", DateTime.UtcNow), iniFile);
                WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 8 Auto Start", checkBox8AutoConnect.Checked.ToString(), iniFile);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Updates .ini file when use Base Freq checkbox is changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox8UseBaseFreq_MouseClick(object sender, MouseEventArgs e)
        {
            if (readingINIfile)
                return;

            try
            {
                WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
                WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", string.Format("{0:u}", DateTime.UtcNow), iniFile);
                WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 8 Use Base Frequency", checkBox8UseBaseFreq.Checked.ToString(), iniFile);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Updates .ini file when Base Freq textbox is changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxSkim8BaseFreq_TextChanged(object sender, EventArgs e)
        {
            if (readingINIfile)
                return;
            
            try
            {
                WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
                WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", string.Format("{0:u}", DateTime.UtcNow), iniFile);
                WritePrivateProfileString("Secondary Skimmers", "Secondary Skimmer 8 Base Frequency", textBoxSkim8BaseFreq.Text, iniFile);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Updates .ini file when RTTYSkimServ .ini location location is typed in.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxRTTYSkimServIniLocation_TextChanged(object sender, EventArgs e)
        {
            if (readingINIfile)
                return;

            try
            {
                WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
                WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", string.Format("{0:u}", DateTime.UtcNow), iniFile);
                WritePrivateProfileString("RTTYSkimServ", "iniFileLocation", textBoxRTTYSkimServIniLocation.Text, iniFile);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Updates .ini file when Rtty follows cw skimmer is changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxRttySkimServRttyFolloCW_CheckedChanged(object sender, EventArgs e)
        {
            if (readingINIfile)
                return;

            try
            {
                WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
                WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", string.Format("{0:u}", DateTime.UtcNow), iniFile);
                WritePrivateProfileString("RTTYSkimServ", "RTTYSkimmerFollowCWSkimmer", checkBoxRttySkimServRttyFolloCW.Checked.ToString(), iniFile);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Updates .ini file when RTTYSkimServ .exe location is typed in.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxRTTYSkimServExeLocation_TextChanged(object sender, EventArgs e)
        {
            if (readingINIfile)
                return;

            try
            {
                WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
                WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", string.Format("{0:u}", DateTime.UtcNow), iniFile);
                WritePrivateProfileString("RTTYSkimServ", "exeFileLocation", textBoxRTTYSkimServExeLocation.Text, iniFile);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Updates .ini file when .ini 1 "Use" combobox changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxIni1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The hour range is set before the loading check, so settings read from the file get
            // the right range too. UTC allows 0 to 23, and every other mode allows 0 to 5.
            // Lowering the maximum also brings a larger current value down to 5.
            if (string.Compare(comboBoxIni1.Text, "UTC") == 0)
                numericUpDownIni1Hours.Maximum = 23;
            else
                numericUpDownIni1Hours.Maximum = 5;

            if (readingINIfile)
                return;

            try
            {
                WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
                WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", string.Format("{0:u}", DateTime.UtcNow), iniFile);
                WritePrivateProfileString("ini Files - ini 1", ".ini 1 Use", comboBoxIni1.Text, iniFile);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Updates .ini file when .ini 2 "Use" combobox changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxIni2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (string.Compare(comboBoxIni2.Text, "UTC") == 0)
                numericUpDownIni2Hours.Maximum = 23;
            else
                numericUpDownIni2Hours.Maximum = 5;

            if (readingINIfile)
                return;

            try
            {
                WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
                WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", string.Format("{0:u}", DateTime.UtcNow), iniFile);
                WritePrivateProfileString("ini Files - ini 2", ".ini 2 Use", comboBoxIni2.Text, iniFile);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Updates .ini file when .ini 3 "Use" combobox changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxIni3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (string.Compare(comboBoxIni3.Text, "UTC") == 0)
                numericUpDownIni3Hours.Maximum = 23;
            else
                numericUpDownIni3Hours.Maximum = 5;

            if (readingINIfile)
                return;

            try
            {
                WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
                WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", string.Format("{0:u}", DateTime.UtcNow), iniFile);
                WritePrivateProfileString("ini Files - ini 3", ".ini 3 Use", comboBoxIni3.Text, iniFile);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Updates .ini file when .ini 4 "Use" combobox changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxIni4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (string.Compare(comboBoxIni4.Text, "UTC") == 0)
                numericUpDownIni4Hours.Maximum = 23;
            else
                numericUpDownIni4Hours.Maximum = 5;

            if (readingINIfile)
                return;

            try
            {
                WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
                WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", string.Format("{0:u}", DateTime.UtcNow), iniFile);
                WritePrivateProfileString("ini Files - ini 4", ".ini 4 Use", comboBoxIni4.Text, iniFile);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Updates .ini file when .ini 5 "Use" combobox changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxIni5_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (string.Compare(comboBoxIni5.Text, "UTC") == 0)
                numericUpDownIni5Hours.Maximum = 23;
            else
                numericUpDownIni5Hours.Maximum = 5;

            if (readingINIfile)
                return;

            try
            {
                WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
                WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", string.Format("{0:u}", DateTime.UtcNow), iniFile);
                WritePrivateProfileString("ini Files - ini 5", ".ini 5 Use", comboBoxIni5.Text, iniFile);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Updates .ini file when .ini 6 "Use" combobox changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxIni6_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (string.Compare(comboBoxIni6.Text, "UTC") == 0)
                numericUpDownIni6Hours.Maximum = 23;
            else
                numericUpDownIni6Hours.Maximum = 5;

            if (readingINIfile)
                return;

            try
            {
                WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
                WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", string.Format("{0:u}", DateTime.UtcNow), iniFile);
                WritePrivateProfileString("ini Files - ini 6", ".ini 6 Use", comboBoxIni6.Text, iniFile);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Updates .ini file when .ini 7 "Use" combobox changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxIni7_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (string.Compare(comboBoxIni7.Text, "UTC") == 0)
                numericUpDownIni7Hours.Maximum = 23;
            else
                numericUpDownIni7Hours.Maximum = 5;

            if (readingINIfile)
                return;

            try
            {
                WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
                WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", string.Format("{0:u}", DateTime.UtcNow), iniFile);
                WritePrivateProfileString("ini Files - ini 7", ".ini 7 Use", comboBoxIni7.Text, iniFile);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Updates .ini file when .ini 8 "Use" combobox changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxIni8_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (string.Compare(comboBoxIni8.Text, "UTC") == 0)
                numericUpDownIni8Hours.Maximum = 23;
            else
                numericUpDownIni8Hours.Maximum = 5;

            if (readingINIfile)
                return;

            try
            {
                WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
                WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", string.Format("{0:u}", DateTime.UtcNow), iniFile);
                WritePrivateProfileString("ini Files - ini 8", ".ini 8 Use", comboBoxIni8.Text, iniFile);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Updates .ini file when Force RTTYSkimServ Start/Stop is checked/unchecked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxForcePrimaryRTTYSkimServStartStopOnRotation_CheckedChanged(object sender, EventArgs e)
        {
            if (readingINIfile)
                return;

            try
            {
                WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
                WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", string.Format("{0:u}", DateTime.UtcNow), iniFile);
                WritePrivateProfileString("RTTYSkimServ", "ForceRTTYSkimmerStartStop", checkBoxForcePrimaryRTTYSkimServStartStopOnRotation.Checked.ToString(), iniFile);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens "Ed .exe's Contests.ini" in notepad.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonRTTYSkimServEdContestsIni_Click(object sender, EventArgs e)
        {
            // The file name is matched in any letter case. A path that does not contain
            // "RttySkimServ.ini" is passed on unchanged, so notepad would open that ini file itself.
            string iniContestFile = Regex.Replace(textBoxRTTYSkimServIniLocation.Text, @"RttySkimServ\.ini", "Contests.ini", RegexOptions.IgnoreCase); // International Version
            Process myProcess = new Process(); // NOTE-yep, this is the right "Text Editor." :)  modify path if necessary "C:\Windows\notepad.exe" 
            myProcess.StartInfo.FileName = "notepad.exe";
            myProcess.StartInfo.Arguments = "\"" + iniContestFile + "\"";
            myProcess.Start();
        }

        /// <summary>
        /// Opens RttySkimServ.ini file Browse windows
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonRTTYSkimServBrowse_Click(object sender, EventArgs e)
        {
            Stream myStream = null;
            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            // The RTTY dialog starts in the last ini folder, with "SkimSrv" in its path swapped
            // for "RTTYSkimServ".
            openFileDialog1.InitialDirectory = lastiniFileDirectory.Replace("SkimSrv", "RTTYSkimServ");
            openFileDialog1.Filter = "ini files (*.ini)|*.ini";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.Title = "Find RttySkimServ.ini";
            openFileDialog1.RestoreDirectory = true;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The file is opened only to prove that it can be read. The stream is disposed
                    // straight away.
                    if ((myStream = openFileDialog1.OpenFile()) != null)
                    {
                        using (myStream)
                        {
                            // Setting this text fires textBoxRTTYSkimServIniLocation_TextChanged,
                            // which saves the path.
                            textBoxRTTYSkimServIniLocation.Text = openFileDialog1.FileName;
                            
                        }

                        // The stored folder keeps its trailing backslash. With no backslash in the
                        // name, it becomes an empty string.
                        lastiniFileDirectory = openFileDialog1.FileName.Substring(0, openFileDialog1.FileName.LastIndexOf("\\") + 1);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error: Could not read file from disk. Original error: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Opens RttySkimServ.ini file in notepad
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonRTTYSkimServEditIniFile_Click(object sender, EventArgs e)
        {
            string s = "";

            s = textBoxRTTYSkimServIniLocation.Text;

            Process myProcess = new Process(); // NOTE-yep, this is the right "Text Editor." :)  modify path if necessary "C:\Windows\notepad.exe" 
            myProcess.StartInfo.FileName = "notepad.exe";
            myProcess.StartInfo.Arguments = "\"" + s + "\"";
            myProcess.Start();
        }
        /// <summary>
        /// RTTYSkimServ .exe Browse button click.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonRTTYSkimServExeBrowse_Click(object sender, EventArgs e)
        {
            browse(9);
        }

        /// <summary>
        /// Finds sunrise and sunset times.
        /// </summary>
        /// <param name="gridSquare">six or eight digit maidenhead locator.</param>
        /// <param name="sucess">sucess or failure</param>
        /// <param name="sunriseHours">Calculated sunrise</param>
        /// <param name="sunriseMins">Calculated sunrise</param>
        /// <param name="sunsetHours">Calculated sunset</param>
        /// <param name="sunsetMins">Calculated sunset</param>
        /// <param name="nlat">Calculated N latitude</param>
        /// <param name="elon">Calculated E longitude</param>
        public static void FindSunriseSunSet(string gridSquare, out bool sucess, out double sunriseHours, out double sunriseMins, out double sunsetHours, out double sunsetMins, out double nlat, out double elon)
        {
            // These output values stay in place whenever sucess comes back false, so callers must
            // test sucess before using any of them.
            sucess = true;
            sunriseHours = 10;
            sunriseMins = 20;
            sunsetHours = 30;
            sunsetMins = 40;
            nlat = 0;
            elon = 0;

            double DE = Math.PI / 180;
            double RD = 180 / Math.PI;

            DateTime now = DateTime.Now;


            gridSquare = gridSquare.ToUpper();

            if (gridSquare.Length == 6)
            {
                // A six-character locator is padded to ten with "55AA", putting it at the middle
                // digit pair of the extended square. After this the length is 10, so the
                // eight-character branch below does not add a second "AA".
                gridSquare = gridSquare + "55AA";
            }

            if (gridSquare.Length == 8)
            {
                gridSquare = gridSquare + "AA";
            }

            char[] c = gridSquare.ToCharArray();

            // Only six- and eight-character locators can reach length 10 through the padding
            // above. Any other length fails here, before the regex and before the character array
            // is indexed.
            if (gridSquare.Length != 10)
            {
                sucess = false;
                return;
            }

            // Test to see if Character array is valid Maidenhead value.
            Match m = Regex.Match(gridSquare, "[A-R]{2}[0-9]{2}[A-X]{2}[0-9]{2}[A-X]{2}");

            if (!m.Success)
            {
                sucess = false;
                return;
            }

            double[] n = new double[10];
            for (int i = 0; i < 10; i++)
            {
                // Subtracting 'A' gives letters 0 to 23, but digits come out 17 too low, since '0'
                // is 17 below 'A'. The four digit positions are corrected right after this loop.
                n[i] = c[i] - 'A';
            }

            // Make corrections for the digit characters
            n[2] += 17;
            n[3] += 17;
            n[6] += 17;
            n[7] += 17;
            // Longitude spans 360 degrees, so each level is twice as wide as for latitude. Field
            // 20, square 2, subsquare 1/12, extended square 1/120 and last pair 1/2880 of a
            // degree; subtracting 180 makes east positive. For "AA00AA55AA" this gives 5/120 - 180
            // = -179.9583.
            elon = (n[0] * 20) + (n[2] * 2) + (n[4] / 12) + (n[6] / 120) + (n[8] / 2880) - 180;
            // Latitude weights are field 10, square 1, subsquare 1/24, extended square 1/240 and
            // last pair 1/5760 of a degree, minus 90 so that north is positive. For "AA00AA55AA"
            // this gives 5/240 - 90 = -89.9792.
            nlat = (n[1] * 10) + n[3] + (n[5] / 24) + (n[7] / 240) + (n[9] / 5760) - 90;

            try
            {
                double Julian = GetJulianDate(now);
                // GetJulianDate puts whole Julian dates at noon. Rounding therefore gives noon of
                // the calendar date in the local clock reading of now, and the time of day is
                // dropped.
                Julian = Math.Round(Julian);
                // The sunrise equation below counts longitude as positive to the west, hence the
                // sign flip.
                double LonHour = -elon;
                // This counts days since the epoch at Julian date 2451545.0, with the small 0.0009
                // day correction and the longitude offset as a fraction of a full turn.
                double N = Julian - 2451545.0 - 0.0009 - (LonHour / 360);
                double n_star = Math.Round(N);
                double Jstar = 2451545.0009 + LonHour / 360 + n_star;

                // M is the mean anomaly
                // C is the equation of the center
                // lamda_sun is the ecliptic longitude

                double M = (357.5291 + (0.98560028 * (Jstar - 2451545.0))) % 360;
                double C = 1.9148 * Math.Sin(M * DE) + 0.02 * Math.Sin(2 * M * DE) + 0.0003 * Math.Sin(3 * M * DE);
                double lamda_sun = (M + 102.9372 + C + 180) % 360;
                double J_transit = Jstar + 0.0053 * Math.Sin(M * DE) - 0.0069 * Math.Sin(2 * lamda_sun * DE);
                double Jprev = 0;

                // Iterate until J_transit stops changing
                while (Math.Abs(J_transit - Jprev) > .00000001)
                {
                    Jprev = J_transit;
                    //Now we need to recalculate M and lambda based on one of the new.
                    M = (357.5291 + (0.98560028 * (J_transit - 2451545.0))) % 360;
                    C = 1.9148 * Math.Sin(M * DE) + 0.02 * Math.Sin(2 * M * DE) + 0.0003 * Math.Sin(3 * M * DE);
                    lamda_sun = (M + 102.9372 + C + 180) % 360;
                    J_transit = Jstar + 0.0053 * Math.Sin(M * DE) - 0.0069 * Math.Sin(2 * lamda_sun * DE);
                }

                // This is the solar declination in degrees, using 23.45 degrees as the tilt of the
                // earth's axis.
                double Delta = Math.Asin(Math.Sin(lamda_sun * DE) * Math.Sin(23.45 * DE)) * RD;
                // This is the cosine of the sunset hour angle. The -0.83 degree altitude is the
                // usual allowance for refraction and the sun's radius.
                double check = (Math.Sin(-0.83 * DE) - Math.Sin(nlat * DE) * Math.Sin(Delta * DE)) / (Math.Cos(nlat * DE) * Math.Cos(Delta * DE));

                // Any value above .98 is rejected, not just values above 1. This fails days with
                // no sunrise and also days when the sun only just clears the horizon. Below -1 the
                // sun does not set that day.
                if (check > .98 || check < -1)
                {
                    sucess = false;
                    return;
                }

                double w = Math.Acos((Math.Sin(-0.83 * DE) - Math.Sin(nlat * DE) * Math.Sin(Delta * DE)) / (Math.Cos(nlat * DE) * Math.Cos(Delta * DE))) * RD;
                // w is in degrees, so dividing by 360 turns it into a fraction of a day after
                // solar noon. Sunrise below uses the same offset before noon.
                double J_set = 2451545.0009 + (w + LonHour) / 360 + n_star;
                double J_set1 = J_set + 0.0053 * Math.Sin(M * DE) - 0.0069 * Math.Sin(2 * lamda_sun * DE);
                double J_rise = 2451545.0009 + (-w + LonHour) / 360 + n_star;
                double J_rise1 = J_rise + 0.0053 * Math.Sin(M * DE) - 0.0069 * Math.Sin(2 * lamda_sun * DE);
                GetHoursMinsFromJulianDate(J_rise1, out sunriseHours, out sunriseMins);
                GetHoursMinsFromJulianDate(J_set1, out sunsetHours, out sunsetMins);
            }
            catch
            {
                sucess = false;
            }
        }

        /// <summary>
        /// Converts Julian Date to Clock time(international time).
        /// </summary>
        /// <param name="JD">julian date</param>
        /// <param name="hours">converted hours</param>
        /// <param name="mins">converted mins</param>
        public static void GetHoursMinsFromJulianDate(double JD, out double hours, out double mins)
        {
            double total2, frac, hh;
            double temp;
            double total;
            total = JD;
            total2 = total - Math.Floor(total);
            temp = total2 * 24;
            hh = Math.Floor(temp);
            // Minutes are rounded, not truncated, from the leftover part of the hour. A round up
            // to 60 carries into the hour.
            frac = Math.Round((temp - hh) * 60);
            if (frac == 60) { frac = 0; hh++; }
            // Julian days begin at noon, so a fraction of 0 is 12:00. For example, JD 2451545.25
            // gives a fraction of .25, which is 6 hours, plus 12 gives 18:00. Results are in UTC.
            hours = hh + 12; // "+ 12" there to adjust for converting to International time
            // This wraps hours past midnight back into 0 to 23.
            if (hours >= 24)
                hours = hours - 24;
            mins = frac;
        }

        /// <summary>
        /// Converts Julian date to clock time(international time).
        /// </summary>
        /// <param name="JD">calendar date</param>
        /// <returns></returns>
        public static string GetHoursMinsStringFromJulianDate(double JD)
        {
            double total2, frac, hh;
            double temp;
            double total;
            total = JD;
            total2 = total - Math.Floor(total);
            temp = total2 * 24;
            hh = Math.Floor(temp);
            frac = Math.Round((temp - hh) * 60);
            if (frac == 60) { frac = 0; hh++; }
            return ((hh + 12) % 24).ToString() + ":" + frac.ToString();
        }

        /// <summary>
        /// Converts Calender Date to Julian Date
        /// </summary>
        /// <param name="calendarDate">Calender Date in any format convertable to time.</param>
        /// <returns>Julian Date</returns>
        public static double GetJulianDate(DateTime calendarDate)
        {
            int Year = calendarDate.Year;
            int Month = calendarDate.Month;
            int Day = calendarDate.Day;
            double Hour = calendarDate.Hour;
            double Min = calendarDate.Minute;
            double Sec = calendarDate.Second;
            int Greg = 1;
            int A, B, C, D;
            double Julian;

            // The time of day is folded into the day number as a fraction. For example, day 1 at
            // 12:00:00 becomes 1.5.
            double Day_Frac = Day + (Hour + Min / 60 + Sec / 60 / 60) / 24;

            if (Year < 1582)
            {
                Greg = 0;
            }

            // January and February are counted as months 13 and 14 of the previous year, so any
            // leap day falls at the end of the counted year.
            if (Month < 3)
            {
                Year--;
                Month = Month + 12;
            }

            A = Year / 100;
            // This is the Gregorian leap-year correction. Greg becomes 0 for years before 1582,
            // and that removes the correction.
            B = (2 - A + A / 4) * Greg;

            if (Year < 0)
            {
                // The cast to int truncates toward zero. Subtracting 0.75 makes negative years
                // round down instead.
                C = (int)((365.25 * Year) - 0.75);
            }
            else
            {
                C = (int)(365.25 * Year);
            }

            D = (int)(30.6001 * (Month + 1));
            // For noon on 1 January 2000 the steps give B = -13, C = 730134, D = 428 and Day_Frac
            // = 1.5, which adds up to 2451545.0.
            Julian = (B + C + D + 1720994.5 + Day_Frac);
            return Julian;
        }

        /// <summary>
        /// Browse and open file. Sets the new value for the persistent storage and ini file.
        /// </summary>
        /// <param name="browserNumber">0 - Skimmer .exe, 1-8 - .ini files, 9 - RTTY Skimmer Server .exe</param>
        private void browse(int browserNumber)
        {

            Stream myStream = null;
            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            if (browserNumber == 0 || browserNumber == 9)
            {
                // Dialogs for .exe files always start at c:\.
                openFileDialog1.InitialDirectory = @"c:\";
                openFileDialog1.Filter = "exe files (*.exe)|*.exe|All files (*.*)|*.*";
            }
            else
            {
                openFileDialog1.InitialDirectory = lastiniFileDirectory;
                openFileDialog1.Filter = "ini files (*.ini)|*.ini";
            }
            openFileDialog1.FilterIndex = 1;
            // This title is only a default. The switch below replaces it for every number from 0
            // to 9.
            openFileDialog1.Title = "Select Fourth .ini file to use";
            openFileDialog1.RestoreDirectory = true;

            switch (browserNumber)
            {
                case 0: openFileDialog1.Title = "Select Skimmer .exe file to use"; break;
                case 1: openFileDialog1.Title = "Select First .ini file to use"; break;
                case 2: openFileDialog1.Title = "Select Second .ini file to use"; break;
                case 3: openFileDialog1.Title = "Select Third .ini file to use"; break;
                case 4: openFileDialog1.Title = "Select Fourth .ini file to use"; break;
                case 5: openFileDialog1.Title = "Select Fifth .ini file to use"; break;
                case 6: openFileDialog1.Title = "Select Sixth .ini file to use"; break;
                case 7: openFileDialog1.Title = "Select Seventh .ini file to use"; break;
                case 8: openFileDialog1.Title = "Select Eigth .ini file to use"; break;
                case 9: openFileDialog1.Title = "Select RTTY Skimmer Server .exe file to use"; break;
            }


            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    if ((myStream = openFileDialog1.OpenFile()) != null)
                    {
                        using (myStream)
                        {
                            switch (browserNumber)
                            {
                                case 0: textBoxSkimmerLocation.Text = openFileDialog1.FileName; break;
                                case 1: textBoxIni1Location.Text = openFileDialog1.FileName; break;
                                case 2: textBoxIni2Location.Text = openFileDialog1.FileName; break;
                                case 3: textBoxIni3Location.Text = openFileDialog1.FileName; break;
                                case 4: textBoxIni4Location.Text = openFileDialog1.FileName; break;
                                case 5: textBoxIni5Location.Text = openFileDialog1.FileName; break;
                                case 6: textBoxIni6Location.Text = openFileDialog1.FileName; break;
                                case 7: textBoxIni7Location.Text = openFileDialog1.FileName; break;
                                case 8: textBoxIni8Location.Text = openFileDialog1.FileName; break;
                                // Setting this text fires
                                // textBoxRTTYSkimServExeLocation_TextChanged, which saves the
                                // path.
                                case 9: textBoxRTTYSkimServExeLocation.Text = openFileDialog1.FileName; break;
                            }
                        }


                        // Only a chosen .ini file's folder is kept; the .exe dialogs start at c:\.
                        if (browserNumber >= 1 && browserNumber <= 8)
                            lastiniFileDirectory = openFileDialog1.FileName.Substring(0, openFileDialog1.FileName.LastIndexOf("\\") + 1);

                        if (!readingINIfile)
                        {
                            try
                            {
                                WritePrivateProfileString("Aggregator Information", "Aggregator Version", version, iniFile);
                                WritePrivateProfileString("Aggregator Information", "Date and Time this .ini file created", string.Format("{0:u}", DateTime.UtcNow), iniFile);
                                WritePrivateProfileString("ini Files", "Last .ini File Directory", lastiniFileDirectory, iniFile);
                            }
                            catch
                            {
                            }
                        }




                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error: Could not read file from disk. Original error: " + ex.Message);
                }
            }

        }

        /// <summary>
        /// Skimmer Command .exe file and .ini file are closed and then the to new .ini file is opened with the same executable.
        /// </summary>
        /// <param name="iniToUse">User selects .ini file for use with Skimmer Command</param>
        private void skimmerStopChangeIniSkimmerStart(int iniToUse)
        {
            string exeFolder;
            string fileName;
            string iniFolder;

            // Record the tab used when we enter this routine.
            int tabBefore = tabControl1.SelectedIndex;

            // If iniToUse is outside 1 to 8, this stays empty, and the File.Exists check below
            // reports it as not found.
            iniFileToUse = "";
            iniToUse2 = iniToUse;
            switch (iniToUse)
            {
                case 1: iniFileToUse = textBoxIni1Location.Text; break;
                case 2: iniFileToUse = textBoxIni2Location.Text; break;
                case 3: iniFileToUse = textBoxIni3Location.Text; break;
                case 4: iniFileToUse = textBoxIni4Location.Text; break;
                case 5: iniFileToUse = textBoxIni5Location.Text; break;
                case 6: iniFileToUse = textBoxIni6Location.Text; break;
                case 7: iniFileToUse = textBoxIni7Location.Text; break;
                case 8: iniFileToUse = textBoxIni8Location.Text; break;
            }

            // getting the name of the folder from the ini file that the user selected, removing the name of the .ini file
            iniFolder = iniFileToUse.Substring(0, iniFileToUse.LastIndexOf("\\") + 1);

            // getting the name of the computer folder from the $textbox$SkimLoc (the skimmer .exe folder) may be different from the ini file name
            exeFolder = textBoxSkimmerLocation.Text.Substring(0, textBoxSkimmerLocation.Text.LastIndexOf("\\") + 1);
            // If there is no backslash, LastIndexOf returns -1. The folder then becomes empty, and
            // the whole text is taken as the file name.
            fileName = textBoxSkimmerLocation.Text.Substring(textBoxSkimmerLocation.Text.LastIndexOf("\\") + 1);

            // All existence checks come before any buttons are disabled, so an early return leaves
            // the form usable.
            if (!File.Exists(iniFileToUse))
            {
                labelStatusRotationStatus2.ForeColor = Color.Red;
                labelRotationStatus2.Text = "***** Could not find " + iniFileToUse + " *****";
                labelStatusRotationStatus2.Text = "***** Could not find " + iniFileToUse.Substring(iniFileToUse.LastIndexOf("\\") + 1) + " *****";
                return;
            }

            if (!File.Exists(textBoxSkimmerLocation.Text))
            {
                labelStatusRotationStatus2.ForeColor = Color.Red;
                labelRotationStatus2.Text = "***** Could not find Skimmer .exe file. You need to enter it in the text box below. *****";
                labelStatusRotationStatus2.Text = "***** Could not find Skimmer .exe file. *****";
                return;
            }

            // The RTTY ini and exe files are checked only when RTTY is set to follow the CW
            // skimmer.
            if (checkBoxRttySkimServRttyFolloCW.Checked && !File.Exists(textBoxRTTYSkimServIniLocation.Text))
            {
                labelStatusRotationStatus2.ForeColor = Color.Red;
                labelRotationStatus2.Text = "***** Could not find " + textBoxRTTYSkimServIniLocation.Text + " *****";
                labelStatusRotationStatus2.Text = "***** Could not find RTTYSkimServ.ini *****";
                return;
            }

            if (checkBoxRttySkimServRttyFolloCW.Checked && !File.Exists(textBoxRTTYSkimServExeLocation.Text))
            {
                labelStatusRotationStatus2.ForeColor = Color.Red;
                labelRotationStatus2.Text = "***** Could not find " + textBoxRTTYSkimServExeLocation.Text + " *****";
                labelStatusRotationStatus2.Text = "***** Could not find RTTYSkimServ.exe *****";
                return;
            }

            // Disable buttons until done.
            buttonNowIni1.Enabled = false;
            buttonNowIni2.Enabled = false;
            buttonNowIni3.Enabled = false;
            buttonNowIni4.Enabled = false;
            buttonNowIni5.Enabled = false;
            buttonNowIni6.Enabled = false;
            buttonNowIni7.Enabled = false;
            buttonNowIni8.Enabled = false;

            // This reduces to: the name lacks "RttySkimServ", or the force box is checked. When
            // the skimmer is itself RttySkimServ and the box is clear, connections are left open.
            if (!fileName.Contains("RttySkimServ") || (fileName.Contains("RttySkimServ") && checkBoxForcePrimaryRTTYSkimServStartStopOnRotation.Checked))
            {
                CloseConnections("Skimmer stopped to change .ini file");
                timerTrySkimConnection.Enabled = false;
                if (checkBoxRttySkimServRttyFolloCW.Checked)
                    buttonSkim8Disconnect_Click(null, null);
            }

            // The worker gets these six strings only by their positions, so their order has to
            // stay matched with the code that reads them.
            string[] parameters = { fileName, iniFileToUse, exeFolder, textBoxSkimmerLocation.Text, iniFolder, textBoxRTTYSkimServIniLocation.Text };

            try
            {
                // RunWorkerAsync throws if the worker is still busy. The exception is swallowed,
                // so a request made during a restart is dropped.
                backgroundWorkerStopStartSkimmer.RunWorkerAsync(parameters);
            }
            catch
            {
            }

            // This puts back the tab that was selected on entry, in case the calls above switched
            // it.
            tabControl1.SelectedIndex = tabBefore;
        }
    }
}
