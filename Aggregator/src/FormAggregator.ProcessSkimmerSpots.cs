using System;
using System.Collections;
using System.Windows.Forms;
using System.Net.Sockets;
using System.IO;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Aggregator
{
    public partial class FormAggregator : System.Windows.Forms.Form
    {
		/// <summary>
		/// Handles one line from a decoder source: the first two characters are the source number
		/// (00 base, 01-08 secondary), the rest is either a "DX de" spot, a "SETT: " settings reply
		/// or a banner. Every line is shown in the traffic list and, when logging is on, appended
		/// to the log with its status flags.
		/// </summary>
		private void ProcessSkimmerSpots(String strMessageWithSourceNumber)
		{
			if (strMessageWithSourceNumber.Length < 2) // some messages have an empty strMessage!
			{
				return;
			}
			if (logSpotProcessing) // debugging of source messages
			{
				swForLogFile.WriteLine(strMessageWithSourceNumber + " Processing started.");
				swForLogFile.Flush();
			}
			
			string strMessage = strMessageWithSourceNumber;

			String strMessageHeader = strMessageWithSourceNumber.Remove(0,2); // now has just spot data without source number
			
			// Convert.ToInt16 throws on a non-numeric prefix. This runs before the try block, so
			// such a line escapes this method uncaught.
			int SkimmerSourceNumber = Convert.ToInt16(strMessageWithSourceNumber.Substring(0,2));
			string strStatusMessage = "";
			try
			{			
				
				if (strMessageHeader.StartsWith(("DX de "))) // allow to receive also from a second skimmer, maybe with another base frequency
				{
					if (strMessageHeader.Length > 70) // must be long enough to be a valid DX de spot
					{
						// A spot whose "dB" falls at column 50 is shifted from the fixed layout,
						// so all later column reads would be misaligned. It is rejected before any
						// field is parsed.
						if (strMessageHeader.Substring(50,3).Contains("dB")) // happens when CqFeeder outputs multiple CQ spots in one message
						{
							if (!this.checkBoxSkimmerTrafficDisplayFreeze.Checked)
								this.sendStringToSkimmerTrafficListBox(strMessage.Remove(58, 9) + " Spot rejected. Not in Skimmer spot format.");
							return;
						}

						char theChar;
						// Walks left from column 20 over digits and '-' to find where the
						// frequency begins. The frequency is taken to end at column 24, just
						// before the DX call.
						int index2 = 21;
						do
						{
							index2--;
							theChar = strMessageHeader[index2];
						} while (Char.IsDigit (theChar) || theChar.Equals('-'));
						index2++; // is at the char in the position just after the last char for the DX callsign

						String freq;
						// The frequency text is columns index2..24.
						freq = strMessageHeader.Substring(index2,25-index2);

						string strDEcall;
						
						// Columns 26-39 hold the spotted call. Everything below keys on this
						// value, including the allcall key, the SCP search, the bad-call list and
						// the grid test.
						strDEcall = strMessageHeader.Substring(26,14).Trim();
						
						string strSNR = strMessageHeader.Substring(41,3).Trim();
						// Removing every non-digit also strips the minus sign. The sign is put
						// back by checking columns 40 and 41, so both "-5" and " -5" give "-5".
						strSNR = System.Text.RegularExpressions.Regex.Replace(strSNR,@"\D",string.Empty).Trim();
						if (strMessageHeader.Substring(40,1).Equals("-") || strMessageHeader.Substring(41,1).Equals("-")) // have to put back negative sign removed in previous regex.Replace
						{
							strSNR = "-" + strSNR;
						}
						
						string strSpeed = strMessageHeader.Substring(47,3).Trim(); // WPM
						string strMode = strMessageHeader.Substring(50,5).Trim();  // CW, BPSK, RTTY, etc.

						// The unit in the mode column stands in for the mode: "WPM" means CW and
						// "BPS" (truncated from "BPS " by Trim) means RTTY.
						if (strMode == "WPM")
						{
							strMode = "CW";
						}

						if (strMode == "BPS")
						{
							strMode = "RTTY";
						}

						string strModeBPSK = strMessageHeader.Substring(46,10);
						// PSK rates sit across the speed and mode columns, so a wider slice
						// (columns 46-55) is searched. Both "125BPSK" and "125 BPSK" are matched
						// because the three-digit rate can close the gap.
						if (strModeBPSK.Contains ("31 BPSK"))
						{
							strMode = "PSK31";
							strSpeed = "31";
						}

						if (strModeBPSK.Contains ("63 BPSK"))
						{
							strMode = "PSK63";
							strSpeed = "63";
						}

						if (strModeBPSK.Contains ("125BPSK") || strModeBPSK.Contains ("125 BPSK"))
						{
							strMode = "PSK125";
							strSpeed = "125";
						}
						
						String strType;

						strType = strMessageHeader.Substring(55,3).Trim(); // CQ or NCQ

						string strTimeInSpot = strMessageHeader.Substring(58,5).Trim();

						// The comma is swapped for a period and parsing uses the invariant
						// culture, so "14025,0" and "14025.0" both read as 14025.0. Bad text
						// throws here, which the outer catch swallows, so the spot is dropped
						// without a status.
						decimal skimmerFrequency = decimal.Parse(freq.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);

						// Validation code sent with the spot: "2" default, "1" CQ, "4" call tagged
						// /B, "3" beacon list, "5" NCDXF list. Later checks overwrite earlier
						// ones, so the last match wins.
						string strIsSpotCorrect = "2";  // it's validated

						// Only the source's own base frequency is added. An unparsable text box
						// leaves TryParse at 0, so the spot keeps its raw offset. Example: raw
						// 25.00 with base 14000 gives 14025.00.
						if (SkimmerSourceNumber == 0 && checkBoxBaseFrequency.Checked) // only change frequency for base skimmer
						{
							Decimal baseFrequency;

							Decimal.TryParse(textBoxBaseFreq.Text.Replace(",", "."), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out baseFrequency);

							skimmerFrequency = skimmerFrequency + baseFrequency;
							freq = skimmerFrequency.ToString ("F2");
							freq = freq.Replace(",", ".");
							// The value is rewritten into columns 16-23. A result wider than 8
							// characters (above 99999.99) is not cut by PadLeft, which pushes
							// every later column right.
							freq = freq.PadLeft(8);
							
							int strLength = strMessageHeader.Length;
							strMessageHeader = strMessageHeader.Substring(0, 16) + freq + strMessageHeader.Substring(24, strLength-24); // frequency now includes 3 trailing digits
						}

						if (SkimmerSourceNumber == 1 && checkBox1UseBaseFreq.Checked) // doesn't change base frequency (for calculation) if frequency is corrected
						{
							Decimal baseFrequency;

							Decimal.TryParse(textBoxSkim1BaseFreq.Text.Replace(",", "."), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out baseFrequency);

							skimmerFrequency = skimmerFrequency + baseFrequency;
							freq = skimmerFrequency.ToString ("F2");
							freq = freq.Replace(",", ".");
							freq = freq.PadLeft(8);
							
							int strLength = strMessageHeader.Length;
							strMessageHeader = strMessageHeader.Substring(0, 16) + freq + strMessageHeader.Substring(24, strLength-24); // frequency now includes 3 trailing digits
						}

						if (SkimmerSourceNumber == 2 && checkBox2UseBaseFreq.Checked) // doesn't change base frequency (for calculation) if frequency is corrected
						{
							Decimal baseFrequency;

							Decimal.TryParse(textBoxSkim2BaseFreq.Text.Replace(",", "."), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out baseFrequency);

							skimmerFrequency = skimmerFrequency + baseFrequency;
							freq = skimmerFrequency.ToString ("F2");
							freq = freq.Replace(",", ".");
							freq = freq.PadLeft(8);
							
							int strLength = strMessageHeader.Length;
							strMessageHeader = strMessageHeader.Substring(0, 16) + freq + strMessageHeader.Substring(24, strLength-24); // frequency now includes 3 trailing digits
						}

						if (SkimmerSourceNumber == 3 && checkBox3UseBaseFreq.Checked) // doesn't change base frequency (for calculation) if frequency is corrected
						{
							Decimal baseFrequency;

							Decimal.TryParse(textBoxSkim3BaseFreq.Text.Replace(",", "."), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out baseFrequency);

							skimmerFrequency = skimmerFrequency + baseFrequency;
							freq = skimmerFrequency.ToString ("F2");
							freq = freq.Replace(",", ".");
							freq = freq.PadLeft(8);
							
							int strLength = strMessageHeader.Length;
							strMessageHeader = strMessageHeader.Substring(0, 16) + freq + strMessageHeader.Substring(24, strLength-24); // frequency now includes 3 trailing digits
						}

						if (SkimmerSourceNumber == 4 && checkBox4UseBaseFreq.Checked) // doesn't change base frequency (for calculation) if frequency is corrected
						{
							Decimal baseFrequency;

							Decimal.TryParse(textBoxSkim4BaseFreq.Text.Replace(",", "."), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out baseFrequency);

							skimmerFrequency = skimmerFrequency + baseFrequency;
							freq = skimmerFrequency.ToString ("F2");
							freq = freq.Replace(",", ".");
							freq = freq.PadLeft(8);
							
							int strLength = strMessageHeader.Length;
							strMessageHeader = strMessageHeader.Substring(0, 16) + freq + strMessageHeader.Substring(24, strLength-24); // frequency now includes 3 trailing digits
						}

						if (SkimmerSourceNumber == 5 && checkBox5UseBaseFreq.Checked) // doesn't change base frequency (for calculation) if frequency is corrected
						{
							Decimal baseFrequency;

							Decimal.TryParse(textBoxSkim5BaseFreq.Text.Replace(",", "."), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out baseFrequency);

							skimmerFrequency = skimmerFrequency + baseFrequency;
							freq = skimmerFrequency.ToString ("F2");
							freq = freq.Replace(",", ".");
							freq = freq.PadLeft(8);
							
							int strLength = strMessageHeader.Length;
							strMessageHeader = strMessageHeader.Substring(0, 16) + freq + strMessageHeader.Substring(24, strLength-24); // frequency now includes 3 trailing digits
						}

						if (SkimmerSourceNumber == 6 && checkBox6UseBaseFreq.Checked) // doesn't change base frequency (for calculation) if frequency is corrected
						{
							Decimal baseFrequency;

							Decimal.TryParse(textBoxSkim6BaseFreq.Text.Replace(",", "."), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out baseFrequency);

							skimmerFrequency = skimmerFrequency + baseFrequency;
							freq = skimmerFrequency.ToString ("F2");
							freq = freq.Replace(",", ".");
							freq = freq.PadLeft(8);
							
							int strLength = strMessageHeader.Length;
							strMessageHeader = strMessageHeader.Substring(0, 16) + freq + strMessageHeader.Substring(24, strLength-24); // frequency now includes 3 trailing digits
						}

						if (SkimmerSourceNumber == 7 && checkBox7UseBaseFreq.Checked) // doesn't change base frequency (for calculation) if frequency is corrected
						{
							Decimal baseFrequency;

							Decimal.TryParse(textBoxSkim7BaseFreq.Text.Replace(",", "."), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out baseFrequency);

							skimmerFrequency = skimmerFrequency + baseFrequency;
							freq = skimmerFrequency.ToString ("F2");
							freq = freq.Replace(",", ".");
							freq = freq.PadLeft(8);
							
							int strLength = strMessageHeader.Length;
							strMessageHeader = strMessageHeader.Substring(0, 16) + freq + strMessageHeader.Substring(24, strLength-24); // frequency now includes 3 trailing digits
						}

						if (SkimmerSourceNumber == 8 && checkBox8UseBaseFreq.Checked) // doesn't change base frequency (for calculation) if frequency is corrected
						{
							Decimal baseFrequency;

							Decimal.TryParse(textBoxSkim8BaseFreq.Text.Replace(",", "."), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out baseFrequency);

							skimmerFrequency = skimmerFrequency + baseFrequency;
							freq = skimmerFrequency.ToString ("F2");
							freq = freq.Replace(",", ".");
							freq = freq.PadLeft(8);
							
							int strLength = strMessageHeader.Length;
							strMessageHeader = strMessageHeader.Substring(0, 16) + freq + strMessageHeader.Substring(24, strLength-24); // frequency now includes 3 trailing digits
						}

						// The status string collects flags in fixed order; an "N" prefix marks a
						// flag that is off. It is appended to the traffic list and log line so a
						// maintainer can see why a spot passed or failed.
						strStatusMessage = " " + freq.PadLeft(8);

						if (strType.Equals("CQ",StringComparison.Ordinal))
						{
							spotIsCQ = true;  
							strIsSpotCorrect = "1";  // set to "1" if validating spots CQ CW, but we're ignoring this type of spot
							strStatusMessage += "  CQ";
						}
						else
						{
							spotIsCQ = false;
							strStatusMessage += " NCQ";
						}

						// 49999 kHz is the VHF cut-off; 50000.0 and above count as VHF.
						if (skimmerFrequency > 49999)
						{
							spotIsVHF = true;
							strStatusMessage += "  VHF";
						}
						else
						{
							spotIsVHF = false;
							strStatusMessage += " NVHF";
						}

						spotIsZeroDb = false;
						// SNR is compared as text after sign recovery, so only exactly "0" or "1"
						// count as zero-dB. "-0" or "01" would not match.
						if ((strSNR.CompareTo("0") == 0) | (strSNR.CompareTo ("1") == 0))
						{
							spotIsZeroDb = true;
						}

						spotIsGrid = false;

						// Catches decoders that put a 4- or 6-character Maidenhead locator (e.g.
						// "FN31" or "FN31pr" in upper case) in the call column in place of a call.
						if ((Regex.IsMatch(strDEcall, "^[A-R]{2}\\d{2}[A-X]{2}$") | Regex.IsMatch(strDEcall, "^[A-R]{2}\\d{2}$")))
						{
							spotIsGrid = true;
						}


						notchedFreq = false;
						// notchedFreqsValues holds low/high pairs in order. Stepping by 2 with
						// Count-1 as the bound drops an unpaired trailing value without an
						// out-of-range read.
						for (int n = 0; n < notchedFreqsValues.Count-1; n=n+2)
						{
							if ((skimmerFrequency >= Convert.ToDecimal (notchedFreqsValues[n])) & (skimmerFrequency <= Convert.ToDecimal(notchedFreqsValues[n+1])))
							{
								notchedFreq = true;
							}
						}
						if (notchedFreq)
						{
							strStatusMessage += "  Notc";
						}
						else
						{
							strStatusMessage += " NNotc";
						}

						// Allcall key is call plus whole kHz. freq is always at least 8 characters
						// with two decimals, and cutting the last 6 keeps the digits above the
						// tens of kHz, so for freq "14025.00" the key is "K1ABC" + "140".
						String dxCall = strDEcall + freq.Substring(0, freq.Length-6).Trim();  // key for hashtables in allcall db
						String testAppendedChar;
						// A call shorter than 2 characters throws here, which the outer catch
						// swallows, so the spot is silently lost.
						testAppendedChar = strDEcall.Substring(strDEcall.Length-2,2);

						spotIsBeacon = false;
						if ((String.Compare(testAppendedChar, "/b") == 0) | (String.Compare(testAppendedChar, "/B") == 0)) // callsign has been tagged as a beacon (likely a CT beacon program)
						{
							spotIsBeacon = true;
							strIsSpotCorrect = "4";   // beacon spot is automatically validated
						}

						// Beacon match needs both the key and a frequency within 5 kHz of the
						// listed one. The NCDXF check runs after it and overrides the code to "5".
						if (beaconHashTableIsGood && beaconHashtable.ContainsKey (dxCall) && (Math.Abs(skimmerFrequency - Convert.ToDecimal(beaconHashtable[dxCall])) < 5)) // true if dxcall in dict AND frequency matches hash freq
						{
							spotIsBeacon = true;
							strIsSpotCorrect = "3"; // set to "3" if validating by beacon list
						}
	

						if (nCDXFBeaconHashtable.ContainsKey (dxCall) && (Math.Abs(skimmerFrequency - Convert.ToDecimal(nCDXFBeaconHashtable[dxCall])) < 5)) // true if dxcall in dict AND frequency matches hash freq
						{
							spotIsBeacon = true;
							strIsSpotCorrect = "5";
						}

						if (spotIsBeacon)
						{
							strStatusMessage += "  Bcn";
						}
						else
						{
							strStatusMessage += " NBcn";
						}

						bool spotFitsInWindow = false;
						bool allowSendOfSpotToDisplay = true;
						for (int i = 0; i < spotWindowsLowFreq.Count; i++) 
						{
							// The first window that matches on frequency, spot type and mode lets
							// the spot through. Later rules can only turn it off, never back on.
							if ((skimmerFrequency >= spotWindowsLowFreq[i]) && (skimmerFrequency <= spotWindowsHighFreq[i]))
							{
								if ((spotIsCQ && (spotWindowsCQ[i])) || ((spotIsBeacon && spotWindowsBCN[i])) || spotWindowsDE[i])
								{
									if (spotWindowsModes[i].Contains("ALL") || spotWindowsModes[i].Contains(strMode))
									{
										spotFitsInWindow = true;
										break;
									}
								}
							}	
						}
						
						if (notchedFreq & checkBoxNotNotchedFreqs.Checked)
						{
							spotFitsInWindow = false; // this prevents spot from going to database
						}

						bool dxStationInSCP = false;
						if (checkBoxOnlyInSCP.Checked && masterSCPIsGood) // choice to only send spots for stations in SCP (master sub file)
						{
							// BinarySearch is correct only while goodCallsList stays sorted with
							// the same comparer the search uses. If SCP filtering is on but the
							// list failed to load, dxStationInSCP stays false and only beacons
							// pass.
							index = Array.BinarySearch (goodCallsList, strDEcall); // goodCallsList was sorted after loading SCP file into it

							// BinarySearch returns a negative number if the target isn't found.
							if (index < 0) 
							{
								dxStationInSCP = false;
								strStatusMessage += " NMast";
							}
							else
							{
								dxStationInSCP = true;
								strStatusMessage += "  Mast";
							}
						}
						if (checkBoxOnlyInSCP.Checked & !dxStationInSCP && !spotIsBeacon) // want this spot in database if from a beacon
						{
							spotFitsInWindow = false; // this prevents spot from going to database
						}

						bool dxStationInBadCalls;
						dxStationInBadCalls = badcalls.Contains(strDEcall); 
						if (dxStationInBadCalls)
						{
							strStatusMessage += "  BCall";
						}
						else
						{
							strStatusMessage += " NBCall";
						}

						if (checkBoxNotBadCalls.Checked & dxStationInBadCalls) // check if setting has been made not to send bad calls
						{
							spotFitsInWindow = false;
						}

						// Grid-looking calls are dropped only above 28145 kHz.
						if (checkBoxNoSpotsForGridSquares.Checked & ((skimmerFrequency > 28145) & spotIsGrid))
						{
							spotFitsInWindow = false;
						}

						if (spotIsGrid)
						{
							strStatusMessage += "  Gd";
						}
						else
						{
							strStatusMessage += " NGd";
						}

						// FT8 is exempt because those decoders can legitimately report 0 dB on
						// VHF.
						if (checkBoxNoVHFSpotsFor0Db.Checked & spotIsVHF & spotIsZeroDb & !strMode.Equals("FT8")) // FT8 VHF spots can be 0db
						{
							spotFitsInWindow = false;
						}

						if (spotIsZeroDb)
						{
							strStatusMessage += "  0Db";
						}
						else
						{
							strStatusMessage += " N0Db";
						}

						strStatusMessage = strStatusMessage + " " + strMode;

						if (checkBoxDontSendSpots.Checked || cantgetIDMessageToServer) // setting to not send any spots, or not successful in receiving IDMessageToServer response
						{
							spotFitsInWindow = false;
						}

						// When the radio button is off, every parsed spot goes to the display and
						// local users, even ones blocked from the server. This allows testing.
						if (radioButtonShowSpotsSentToRBN.Checked)
						{
							allowSendOfSpotToDisplay = spotFitsInWindow;
						}
										
						if (allowSendOfSpotToDisplay) // instead of checking spotFitsInWindow, this allows a test to see all Skimmer spots
						{
							// These cuts use fixed columns (6 characters at 63, then 2 at 37), so
							// they assume the standard spot length and layout after any frequency
							// rewrite.
							string strMsgReducedSKS = strMessageHeader.Remove(63,6); // strip stuff at end of spot (removed to save bandwidth)
							String strMsgReducedSKS2 = strMsgReducedSKS.Remove(37,2);  // strip SKS prefix
							sendStringToSpotDisplay(strMsgReducedSKS2);  // goes to database
							
							MessageReceived(strMessageHeader); // also sends to other local users that are connected
							AccesslistSpotsForLocalUserHistory ("Add", strMessageHeader, 0);
						}

						if (spotFitsInWindow && serverWantsSpots)
						{
							strStatusMessage = " +" + strStatusMessage;
							String[] sortedSpot = new String [8]; //sorted spot is a string array for linear steppers db
             
							// sort spot for linear steppers data base: lochash, dehash, wordscount, isbeacon, ismaster, usesbf, radiomode, timeinspot

							string usesBf;
							// The usesBf flag reflects only the base skimmer's checkbox, even for
							// spots from sources 1-8.
							if (checkBoxBaseFrequency.Checked) {usesBf = "1";} else {usesBf = "0";}

							string modeString;
							// These numbers are database mode codes and must match what the server
							// stores. The list is kept in step with the copy used for the
							// secondary server below. Unlisted modes map to 18.
							switch (strMode.ToUpper())
							{
								case "CW":  modeString = "1";  // hard coded to be consistent with old enumerated mode choices in VB historical database.  0 for mode none is no longer used
									break;
								case "PSK31": modeString = "10";  
									break;
								case "RTTY":  modeString = "11";  
									break;
								case "BPSK":  modeString = "12";  
									break;
								case "PSK63": modeString = "30";  
									break;
								case "PSK125":  modeString = "31";  
									break;
								case "GMSK":  modeString = "13";   // new CAT control software modes follow
									break;
								case "FSK":  modeString = "14";   
									break;
								case "MFSK":  modeString = "16";  
									break;
								case "QPSK":  modeString = "17";  
									break;
								case "RTTYM":  modeString = "25";  
									break;
								case "FT8":  modeString = "34";  
									break;
								case "SIM31":  modeString = "35";  
									break;
								case "PSK32":  modeString = "36";  
									break;
								case "ROS":  modeString = "37";  
									break;
								case "MSK144":  modeString = "38";  
									break;
								case "FSK441":  modeString = "39";  
									break;
								case "PSK":  modeString = "40";  
									break;
								case "QPSK31":  modeString = "41";  
									break;
								case "PHONE":  modeString = "2";  
									break;
								case "JT65":  modeString = "21";  
									break;
								case "JT9":  modeString = "32";  
									break;
								case "SSTV":  modeString = "15";  
									break;
								case "OPERA":  modeString = "33";  
									break;
								case "HELL":  modeString = "22";  
									break;
								case "DOMINOEX":  modeString = "23";  
									break;
								case "MT63":  modeString = "24";  
									break;
								case "THOR":  modeString = "26";  
									break;
								case "THROB":  modeString = "27";  
									break;
								case "OLIVIA":  modeString = "28";  
									break;
								case "CONTESTI":  modeString = "29";  
									break;
								case "T10":  modeString = "42";  
									break;
								case "SIM63":  modeString = "43";  
									break;
								default:  modeString = "18";   // since I don't know their definitions, use value 18 for "all" for everything else
									break;
							}

							// Rebuilds the frequency from its last two decimals, e.g. "14025.00"
							// gives "14025.00". The Trim removes the padding added by PadLeft.
							sortedSpot[0] = (freq.Substring(0, freq.Length-3) + "." + freq.Substring(freq.Length-2, 2)).Trim();
							sortedSpot[1] = strDEcall;
							sortedSpot[2] = strIsSpotCorrect;
							sortedSpot[3] = strSNR;
							sortedSpot[4] = strSpeed;
							sortedSpot[5] = usesBf;
							sortedSpot[6] = modeString;
							sortedSpot[7] = strTimeInSpot;
							// A clone goes into the queue so the entry doesn't share the array
							// instance. When not batching, sendSpots runs at once; otherwise the
							// calls pile up in batchCamelCall for a later send.
							rbnData.Spots.Add(sortedSpot.Clone());
							// End of block to sort data to send to linear steppers using sendSpots

							if (batchSpots == false)
							{
								// The call is written with its first letter kept and the rest
								// lower-cased, e.g. "K1ABC" becomes "K1abc".
								batchCamelCall = strDEcall.Substring(0,1) + strDEcall.Substring(1).ToLower();
								sendSpots(); // use mySQL routines to send spot
							}
							else
							{
								batchCamelCall = batchCamelCall + strDEcall.Substring(0,1) + strDEcall.Substring(1).ToLower();
							}
						}
						else
						{
							strStatusMessage = " -" + strStatusMessage;
						}


						if (sendingToSecondaryServer) // test to see if this spot will go to secondary server
						{
							bool spotFitsInSecondaryWindow = false;
							
							// The loop is bounded by the primary window count, so the secondary
							// window lists must be at least that long.
							for (int i = 0; i < spotWindowsLowFreq.Count; i++) 
							{
								if ((skimmerFrequency >= secondarySpotWindowsLowFreq[i]) && (skimmerFrequency <= secondarySpotWindowsHighFreq[i]))
								{
									if ((spotIsCQ && (secondarySpotWindowsCQ[i])) || ((spotIsBeacon && secondarySpotWindowsBCN[i])) || secondarySpotWindowsDE[i])
									{
										if (secondarySpotWindowsModes[i].Contains("ALL") || secondarySpotWindowsModes[i].Contains(strMode))
										{
											spotFitsInSecondaryWindow = true;
											break;
										}
									}
								}	
							}

							if (spotFitsInSecondaryWindow)
							{
								String[] sortedSpot = new String [8]; //sorted spot is a string array for linear steppers db
             
								// sort spot for linear steppers data base: lochash, dehash, wordscount, isbeacon, ismaster, usesbf, radiomode, timeinspot

								string usesBf;
								if (checkBoxBaseFrequency.Checked) {usesBf = "1";} else {usesBf = "0";}

								// This overwrites strMode itself with its code. Any later use of
								// strMode in this method sees the number, not the mode name.
								switch (strMode.ToUpper())
								{
									case "CW":  strMode = "1";  // hard coded to be consistent with old enumerated mode choices in VB historical database.  0 for mode none is no longer used
										break;
									case "PSK31":  strMode = "10";  
										break;
									case "RTTY":  strMode = "11";  
										break;
									case "BPSK":  strMode = "12";  
										break;
									case "PSK63": strMode = "30";  
										break;
									case "PSK125":  strMode = "31";  
										break;
									case "GMSK":  strMode = "13";   // new CAT control software modes follow
										break;
									case "FSK":  strMode = "14";   
										break;
									case "MFSK":  strMode = "16";  
										break;
									case "QPSK":  strMode = "17";  
										break;
									case "RTTYM":  strMode = "25";  
										break;
									case "FT8":  strMode = "34";  
										break;
									case "SIM31":  strMode = "35";  
										break;
									case "PSK32":  strMode = "36";  
										break;
									case "ROS":  strMode = "37";  
										break;
									case "MSK144":  strMode = "38";  
										break;
									case "FSK441":  strMode = "39";  
										break;
									case "PSK":  strMode = "40";  
										break;
									case "QPSK31":  strMode = "41";  
										break;
									case "PHONE":  strMode = "2";  
										break;
									case "JT65":  strMode = "21";  
										break;
									case "JT9":  strMode = "32";  
										break;
									case "SSTV":  strMode = "15";  
										break;
									case "OPERA":  strMode = "33";  
										break;
									case "HELL":  strMode = "22";  
										break;
									case "DOMINOEX":  strMode = "23";  
										break;
									case "MT63":  strMode = "24";  
										break;
									case "THOR":  strMode = "26";  
										break;
									case "THROB":  strMode = "27";  
										break;
									case "OLIVIA":  strMode = "28";  
										break;
									case "CONTESTI":  strMode = "29";  
										break;
									case "T10":  strMode = "42";  
										break;
									case "SIM63":  strMode = "43";  
										break;
									default:  strMode = "18";   // since I don't know their definitions, use value 18 for "all" for everything else
										break;
								}

								sortedSpot[0] = (freq.Substring(0, freq.Length-3) + "." + freq.Substring(freq.Length-2, 2)).Trim();
								sortedSpot[1] = strDEcall;
								sortedSpot[2] = strIsSpotCorrect;
								sortedSpot[3] = strSNR;
								sortedSpot[4] = strSpeed;
								sortedSpot[5] = usesBf;
								sortedSpot[6] = strMode;
								sortedSpot[7] = strTimeInSpot;
								// End of block to sort data to send to linear steppers using sendSpots

								AccessSecondaryServerDataDotS("Add", sortedSpot);

								this.batchCamelCallSecondaryServer = this.batchCamelCallSecondaryServer + strDEcall.Substring(0,1) + strDEcall.Substring(1).ToLower();

							} // if spotFitsInSecondaryWindow
						} // if sendingToSecondaryServer

					} // must be long enough to be a valid DX de spot
				} // DX de spot

				if (strMessageHeader.StartsWith("SETT: ")) // Skimmer Server response to get setting command (verbose mode)
				{
					if (checkBoxSendSETTToLocalUsers.Checked)
					{
						MessageReceived(strMessageHeader); // MessageReceived also sends to other local users
					}


					switch (SkimmerSourceNumber)
					{
						case 0:
						{
							// was "SETT: -v 3 -o 0 -f CW 489.8 594.0,2858.0 3146.0 5345.0,6379.2-6390.0, SCP(0) FCCDB(0) Country(0)"
							settResponseForINI = strMessageHeader; 

							try
							{
								// Saves the latest base SETT reply to the INI file. A write
								// failure is ignored so that login still goes ahead.
								WritePrivateProfileString("Skimmer Messages", "Last SETT Response", settResponseForINI, iniFile);
							}
							catch
							{
							}

							int wordStartIndex = 10;

							String justCQ;
							// Any "CQ" found past the first character marks CQ-only mode. Its
							// three characters (the word and a space) are cut so the rest keeps
							// the same token layout.
							int cqPosition = strMessageHeader.IndexOf("CQ");
							justCQ = "0";
							string stringToProcess = strMessageHeader;

							if (cqPosition > 0) // base frequency is in CQ mode
							{
								justCQ = "1";
								stringToProcess = strMessageHeader.Remove(cqPosition,3);
							}

							int indexOfSeparator = stringToProcess.IndexOf(" ",wordStartIndex);
							String skimmerValLevel;
							// The validation level is the token that runs from column 8 to the
							// first space at or after column 10.
							skimmerValLevel = stringToProcess.Substring(8,indexOfSeparator-8);

							String masterFilter = "0";
							if (checkBoxOnlyInSCP.Checked) {masterFilter = "1";}

							// take the bandlimits out of SETT response, strip the single quotes around it, and base Skimmer frequency
							String bandlimits;
							bandlimits = stringToProcess.Substring(indexOfSeparator+1,stringToProcess.Length-indexOfSeparator-1);
							
							// following modification is needed when there is no alternate frequency.  A hyphen was at the start of the bandlimits, that a range of 0-0"
							if (String.Compare(bandlimits.Substring(0,1),"-") == 0)
							{
								bandlimits = "0-0";
							}
							char [] theSeparators = {'-', ','};
							String [] freqValues;
							freqValues = bandlimits.Split(theSeparators);

							if (checkBoxBaseFrequency.Checked)
							{
								for (int i = 0; i < freqValues.Length; i++)
								{
									// This uses Parse, not TryParse, so a bad base frequency text
									// throws. The outer catch then skips the whole SETT handling,
									// including the login.
									Decimal adjustedFreqValue = decimal.Parse(freqValues[i].Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
									adjustedFreqValue = adjustedFreqValue + decimal.Parse(textBoxBaseFreq.Text.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
									freqValues[i] = adjustedFreqValue.ToString ("F1");
									freqValues[i] = freqValues[i].Replace(",", ".");
								}

								bandlimits = "";
								// This assumes freqValues has an even count; an odd count overruns
								// by one and throws into the outer catch.
								for (int i = 0; i < freqValues.Length; i = i + 2)
								{
									bandlimits = bandlimits + freqValues[i] + "-" + freqValues[i + 1] + ",";
								}
								bandlimits = bandlimits.Substring(0, bandlimits.Length-1);
							}

							labelSkimmerFreqBands.Text = "Skimmer frequency band(s): " + bandlimits.Replace(",", ", ");

							for (int i = 1; i < 9; i++) // get freq bands for secondary skimmers
							{
								if (secondarySkimmerConnected[i] && !secSkimmerFreqs[i].Equals(""))
								{
									bandlimits = bandlimits + "," + secSkimmerFreqs[i];
								}
							}

							// Each enabled FT8 source adds a range from its dial frequency up to
							// dial + 3 kHz. The double is formatted with the current culture, so a
							// comma-decimal system can yield "14074,0" and break the '-' and ','
							// split below.
							if (checkBoxFT811Use.Checked && labelFT811DialFrequency.Text.Length > 0)
							{
								try
								{
									double dialFreq;

									dialFreq = System.Convert.ToDouble(labelFT811DialFrequency.Text); // interpret label as Double value
									double bandHigh;
									bandHigh = dialFreq + 3;
									bandlimits = bandlimits + "," + dialFreq + "-" + bandHigh;
								}
								catch {}
							}

							if (checkBoxFT812Use.Checked && labelFT812DialFrequency.Text.Length > 0)
							{
								try
								{
									double dialFreq;

									dialFreq = System.Convert.ToDouble(labelFT812DialFrequency.Text); // interpret label as Double value
									double bandHigh;
									bandHigh = dialFreq + 3;
									bandlimits = bandlimits + "," + dialFreq + "-" + bandHigh;
								}
								catch {}

							}

							if (checkBoxFT813Use.Checked && labelFT813DialFrequency.Text.Length > 0)
							{
								try
								{
									double dialFreq;

									dialFreq = System.Convert.ToDouble(labelFT813DialFrequency.Text); // interpret label as Double value
									double bandHigh;
									bandHigh = dialFreq + 3;
									bandlimits = bandlimits + "," + dialFreq + "-" + bandHigh;
								}
								catch {}

							}

							if (checkBoxFT814Use.Checked && labelFT814DialFrequency.Text.Length > 0)
							{
								try
								{
									double dialFreq;

									dialFreq = System.Convert.ToDouble(labelFT814DialFrequency.Text); // interpret label as Double value
									double bandHigh;
									bandHigh = dialFreq + 3;
									bandlimits = bandlimits + "," + dialFreq + "-" + bandHigh;
								}
								catch {}

							}

							if (checkBoxFT815Use.Checked && labelFT815DialFrequency.Text.Length > 0)
							{
								try
								{
									double dialFreq;

									dialFreq = System.Convert.ToDouble(labelFT815DialFrequency.Text); // interpret label as Double value
									double bandHigh;
									bandHigh = dialFreq + 3;
									bandlimits = bandlimits + "," + dialFreq + "-" + bandHigh;
								}
								catch {}

							}

							if (checkBoxFT816Use.Checked && labelFT816DialFrequency.Text.Length > 0)
							{
								try
								{
									double dialFreq;

									dialFreq = System.Convert.ToDouble(labelFT816DialFrequency.Text); // interpret label as Double value
									double bandHigh;
									bandHigh = dialFreq + 3;
									bandlimits = bandlimits + "," + dialFreq + "-" + bandHigh;
								}
								catch {}

							}

							if (checkBoxFT817Use.Checked && labelFT817DialFrequency.Text.Length > 0)
							{
								try
								{
									double dialFreq;

									dialFreq = System.Convert.ToDouble(labelFT817DialFrequency.Text); // interpret label as Double value
									double bandHigh;
									bandHigh = dialFreq + 3;
									bandlimits = bandlimits + "," + dialFreq + "-" + bandHigh;
								}
								catch {}

							}

							if (checkBoxFT818Use.Checked && labelFT818DialFrequency.Text.Length > 0)
							{
								try
								{
									double dialFreq;

									dialFreq = System.Convert.ToDouble(labelFT818DialFrequency.Text); // interpret label as Double value
									double bandHigh;
									bandHigh = dialFreq + 3;
									bandlimits = bandlimits + "," + dialFreq + "-" + bandHigh;
								}
								catch {}

							}

							if (checkBoxFT819Use.Checked && labelFT819DialFrequency.Text.Length > 0)
							{
								try
								{
									double dialFreq;

									dialFreq = System.Convert.ToDouble(labelFT819DialFrequency.Text); // interpret label as Double value
									double bandHigh;
									bandHigh = dialFreq + 3;
									bandlimits = bandlimits + "," + dialFreq + "-" + bandHigh;
								}
								catch {}

							}

							if (checkBoxFT820Use.Checked && labelFT820DialFrequency.Text.Length > 0)
							{
								try
								{
									double dialFreq;

									dialFreq = System.Convert.ToDouble(labelFT820DialFrequency.Text); // interpret label as Double value
									double bandHigh;
									bandHigh = dialFreq + 3;
									bandlimits = bandlimits + "," + dialFreq + "-" + bandHigh;
								}
								catch {}

							}

							if (checkBoxFT821Use.Checked && labelFT821DialFrequency.Text.Length > 0)
							{
								try
								{
									double dialFreq;

									dialFreq = System.Convert.ToDouble(labelFT821DialFrequency.Text); // interpret label as Double value
									double bandHigh;
									bandHigh = dialFreq + 3;
									bandlimits = bandlimits + "," + dialFreq + "-" + bandHigh;
								}
								catch {}

							}

							// Settings string sent at login: validation level, SCP filter flag,
							// CQ-only flag and band list. It is built before the bands are cleaned
							// up, so the raw list is used here.
							settstring = "&stv=" + skimmerValLevel + "&agf=" + masterFilter + "&stq=" + justCQ  + "&stf=" + bandlimits;
							short idMsgBSR = 1;
							if (checkBoxDontShowIPAddress.Checked) {idMsgBSR = 0;}

							// The following prevents a shorter list of frequency bands (non VHF) from being sent and replacing the long list of bands of concern to the skimmer
							String[] allBands = bandlimits.Split(theSeparators);
							Int32 allBandsLength = allBands.Length;
							string newBandlimits = "";
							for (int i = 0; i <= allBandsLength-1; i=i+2)
							{
								// A pair whose low text contains its high text (e.g. "0-0") is
								// skipped as empty. The 1800.0-148000.0 range is also skipped
								// because it means all bands.
								if (!(allBands[i].Contains(allBands[i+1])))
								{
									if (!(allBands[i].Contains("1800.0") && allBands[i+1].Contains("148000.0"))) // this bandlimit has no function, so don't send it
									{
										newBandlimits = newBandlimits + allBands[i] + "-" + allBands[i+1] + ",";
									}
								}
							}
							if (newBandlimits.Length > 1) {newBandlimits = newBandlimits.Substring(0, newBandlimits.Length-1);} // remove extra comma at end of list
							bandlimits = newBandlimits;
							idMsgData.showIP = Convert.ToString(idMsgBSR);
							idMsgData.skimValLevel = skimmerValLevel;
							idMsgData.masterSCPFilter = masterFilter;
							idMsgData.justCQ = justCQ;
							idMsgData.bandLimits = bandlimits;


							labelSkimmerValidationLevel.Text = "Skimmer validation level is " + skimmerValLevel + ". Recommend Normal for CW, Aggressive for RTTY.";
							labelStatusSkimmerFreqBands.Text = labelSkimmerFreqBands.Text;
							labelStatusSkimmerValidationLevel.Text = labelSkimmerValidationLevel.Text;

							// Login runs only after idMsgData has its new values, so the server
							// gets the current settings.
							LogInToRBN();

							break;
						}
						case 1:
						{
							HandleSecSkimmerSETT(1, labelSecSkim1Sett, strMessageHeader, checkBox1UseBaseFreq.Checked, textBoxSkim1BaseFreq);
							break;
						}
						case 2:
						{
							HandleSecSkimmerSETT(2, labelSecSkim2Sett, strMessageHeader, checkBox2UseBaseFreq.Checked, textBoxSkim2BaseFreq);
							break;
						}
						case 3:
						{
							HandleSecSkimmerSETT(3, labelSecSkim3Sett, strMessageHeader, checkBox3UseBaseFreq.Checked, textBoxSkim3BaseFreq);
							break;
						}
						case 4:
						{
							HandleSecSkimmerSETT(4, labelSecSkim4Sett, strMessageHeader, checkBox4UseBaseFreq.Checked, textBoxSkim4BaseFreq);
							break;
						}
						case 5:
						{
							HandleSecSkimmerSETT(5, labelSecSkim5Sett, strMessageHeader, checkBox5UseBaseFreq.Checked, textBoxSkim5BaseFreq);
							break;
						}
						case 6:
						{
							HandleSecSkimmerSETT(6, labelSecSkim6Sett, strMessageHeader, checkBox6UseBaseFreq.Checked, textBoxSkim6BaseFreq);
							break;
						}
						case 7:
						{
							HandleSecSkimmerSETT(7, labelSecSkim7Sett, strMessageHeader, checkBox7UseBaseFreq.Checked, textBoxSkim7BaseFreq);
							break;
						}
						case 8:
						{
							HandleSecSkimmerSETT(8, labelSecSkim8Sett, strMessageHeader, checkBox8UseBaseFreq.Checked, textBoxSkim8BaseFreq);
							break;
						}
					}
				}
			}
			catch
			{
			};

			// These banners set, per source, whether the spotting program is RCKskimmer. The
			// checks run outside the try block, so they apply even when spot parsing failed.
			if (strMessageHeader.StartsWith("RCKskimmer Server"))
			{
				spotSourceIsRCKSkimmer[SkimmerSourceNumber] = true;
			}

			if (strMessageHeader.StartsWith("CW Skimmer"))
			{
				spotSourceIsRCKSkimmer[SkimmerSourceNumber] = false;
			}

			if (strMessageHeader.StartsWith("Skimmer Server"))
			{
				spotSourceIsRCKSkimmer[SkimmerSourceNumber] = false;
			}

			if (strMessageHeader.StartsWith("Rttyskimserv"))
			{
				spotSourceIsRCKSkimmer[SkimmerSourceNumber] = false;
			}

			if (!(strMessageHeader == null))
			{
				if (!this.checkBoxSkimmerTrafficDisplayFreeze.Checked)
					this.sendStringToSkimmerTrafficListBox(strMessage + strStatusMessage);

				// each record in this text file is formatted Raw Message, Comma, Status, Comma, Time (format MM/dd/yyy HH:mm:ss.fff), Comma, ticks count
				if (this.recordLogFile) 
				{
					// Trimming keeps the last (count - numberLinesToDropLogFileTo) lines. The
					// count is unsigned, so if numberLinesToDropLogFileTo is larger than
					// numberLinesInLogFile the subtraction wraps. The file is read in full, then
					// deleted and rewritten in append mode. If any step fails after the writer
					// was closed, the catch opens the log again to append, untrimmed.
					if (numberLinesInLogFile >= maxNumberLinesInLogFile)
					{
						try
						{
							UInt32 numberLinesLeftInLogFile = numberLinesInLogFile - numberLinesToDropLogFileTo;

							swForLogFile.Close();
							swForLogFile.Dispose();
							fsForLogFile.Close();
							fsForLogFile.Dispose();

							fsForLogFile = new FileStream("AggregatorLog.txt", FileMode.OpenOrCreate, FileAccess.ReadWrite);
							srForLogFile = new StreamReader( fsForLogFile );

							ArrayList linesToKeep = new ArrayList();
							for (UInt32 i = 1; i <= numberLinesInLogFile; i++)
							{
								string lineRead = srForLogFile.ReadLine();
								if (i > numberLinesLeftInLogFile)
								{
									linesToKeep.Add(lineRead);
								}
							}
							numberLinesInLogFile = numberLinesInLogFile - numberLinesLeftInLogFile;
							srForLogFile.Close ();
							srForLogFile.Dispose ();
							fsForLogFile.Close();
							fsForLogFile.Dispose();

							System.IO.File.Delete("AggregatorLog.txt");

							fsForLogFile = new FileStream("AggregatorLog.txt", FileMode.Append, FileAccess.Write);
							swForLogFile = new StreamWriter(fsForLogFile);
							for (int i = 0; i < linesToKeep.Count; i++)
							{
								swForLogFile.WriteLine(linesToKeep[i]);
							}
							swForLogFile.Flush();

						}
						catch
						{
							if (swForLogFile.BaseStream == null)
							{
								fsForLogFile.Close();
								fsForLogFile = new FileStream("AggregatorLog.txt", FileMode.Append, FileAccess.Write);
								swForLogFile = new StreamWriter(fsForLogFile);
							}
						}
					}
					timeNow = DateTime.UtcNow;
					if (strStatusMessage.Equals(""))
					{
						// A line with no status (not a parsed spot) is logged without the status
						// field, so log records have either three or four comma-separated fields.
						swForLogFile.WriteLine(strMessageWithSourceNumber + "," + timeNow.ToString("MM/dd/yyy HH:mm:ss.fff") + "," + timeNow.Ticks);
					}
					else
					{
						swForLogFile.WriteLine(strMessageWithSourceNumber + "," + strStatusMessage + "," + timeNow.ToString("MM/dd/yyy HH:mm:ss.fff") + "," + timeNow.Ticks);
					}
										
					numberLinesInLogFile++;
				}
			}

		}  // procedure ProcessSkimmerSpots

    }
}
