using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Compression;
using System.IO.Ports;
using System.Text;
using System.Net.Sockets;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using System.Security.Principal;

using Timer = System.Windows.Forms.Timer;

namespace Aggregator
{
    public partial class FormAggregator : System.Windows.Forms.Form
    {
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAggregator));
            this.labelCombineSkimmersSkimmerVersion.Location = new System.Drawing.Point(71, 342);
            this.labelCombineSkimmersSkimmerVersion.Name = "labelCombineSkimmersSkimmerVersion";
            this.labelCombineSkimmersSkimmerVersion.Size = new System.Drawing.Size(128, 13);
            this.labelCombineSkimmersSkimmerVersion.TabIndex = 20;
            this.labelCombineSkimmersSkimmerVersion.Text = "Skimmer Version Number:";

            this.comboBoxCombineSkimmersValidationLevel.FormattingEnabled = true;
            this.comboBoxCombineSkimmersValidationLevel.Items.AddRange(new object[] {
            "Minimal",
            "Normal",
            "Aggressive",
            "Paranoid"});
            this.comboBoxCombineSkimmersValidationLevel.Location = new System.Drawing.Point(205, 292);
            this.comboBoxCombineSkimmersValidationLevel.Name = "comboBoxCombineSkimmersValidationLevel";
            this.comboBoxCombineSkimmersValidationLevel.Size = new System.Drawing.Size(100, 21);
            this.comboBoxCombineSkimmersValidationLevel.TabIndex = 19;
            this.comboBoxCombineSkimmersValidationLevel.SelectedIndexChanged += new System.EventHandler(this.comboBoxCombineSkimmersValidationLevel_SelectedIndexChanged);
            // 
            // textBoxCombineSkimmersGridSquare
            // 
            this.textBoxCombineSkimmersGridSquare.Location = new System.Drawing.Point(205, 245);
            this.textBoxCombineSkimmersGridSquare.Name = "textBoxCombineSkimmersGridSquare";
            this.textBoxCombineSkimmersGridSquare.Size = new System.Drawing.Size(166, 20);
            this.textBoxCombineSkimmersGridSquare.TabIndex = 18;
            this.textBoxCombineSkimmersGridSquare.TextChanged += new System.EventHandler(this.textBoxCombineSkimmersGridSquare_TextChanged);
            // 
            // textBoxCombineSkimmersQTH
            // 
            this.textBoxCombineSkimmersQTH.Location = new System.Drawing.Point(205, 198);
            this.textBoxCombineSkimmersQTH.Name = "textBoxCombineSkimmersQTH";
            this.textBoxCombineSkimmersQTH.Size = new System.Drawing.Size(166, 20);
            this.textBoxCombineSkimmersQTH.TabIndex = 17;
            this.textBoxCombineSkimmersQTH.TextChanged += new System.EventHandler(this.textBoxCombineSkimmersQTH_TextChanged);
            // 
            // textBoxCombineSkimmersOpName
            // 
            this.textBoxCombineSkimmersOpName.Location = new System.Drawing.Point(205, 151);
            this.textBoxCombineSkimmersOpName.Name = "textBoxCombineSkimmersOpName";
            this.textBoxCombineSkimmersOpName.Size = new System.Drawing.Size(166, 20);
            this.textBoxCombineSkimmersOpName.TabIndex = 16;
            this.textBoxCombineSkimmersOpName.TextChanged += new System.EventHandler(this.textBoxCombineSkimmersOpName_TextChanged);
            // 
            // textBoxCombineSkimmersCallsign
            // 
            this.textBoxCombineSkimmersCallsign.Location = new System.Drawing.Point(205, 104);
            this.textBoxCombineSkimmersCallsign.Name = "textBoxCombineSkimmersCallsign";
            this.textBoxCombineSkimmersCallsign.Size = new System.Drawing.Size(166, 20);
            this.textBoxCombineSkimmersCallsign.TabIndex = 15;
            this.textBoxCombineSkimmersCallsign.TextChanged += new System.EventHandler(this.textBoxCombineSkimmersCallsign_TextChanged);
            // 
            // labelCombineSkimmersOpName
            // 
            this.labelCombineSkimmersOpName.AutoSize = true;
            this.labelCombineSkimmersOpName.Location = new System.Drawing.Point(71, 154);
            this.labelCombineSkimmersOpName.Name = "labelCombineSkimmersOpName";
            this.labelCombineSkimmersOpName.Size = new System.Drawing.Size(125, 13);
            this.labelCombineSkimmersOpName.TabIndex = 11;
            this.labelCombineSkimmersOpName.Text = "Skimmer Operator Name:";
            // 
            // labelCombineSkimmersQTH
            // 
            this.labelCombineSkimmersQTH.AutoSize = true;
            this.labelCombineSkimmersQTH.Location = new System.Drawing.Point(123, 201);
            this.labelCombineSkimmersQTH.Name = "labelCombineSkimmersQTH";
            this.labelCombineSkimmersQTH.Size = new System.Drawing.Size(76, 13);
            this.labelCombineSkimmersQTH.TabIndex = 12;
            this.labelCombineSkimmersQTH.Text = "Skimmer QTH:";
            // 
            // labelCombineSkimmersGridSquare
            // 
            this.labelCombineSkimmersGridSquare.AutoSize = true;
            this.labelCombineSkimmersGridSquare.Location = new System.Drawing.Point(90, 248);
            this.labelCombineSkimmersGridSquare.Name = "labelCombineSkimmersGridSquare";
            this.labelCombineSkimmersGridSquare.Size = new System.Drawing.Size(109, 13);
            this.labelCombineSkimmersGridSquare.TabIndex = 13;
            this.labelCombineSkimmersGridSquare.Text = "Skimmer Grid Square:";
            // 
            // labelCombineSkimmersValidationLevel
            // 
            this.labelCombineSkimmersValidationLevel.AutoSize = true;
            this.labelCombineSkimmersValidationLevel.Location = new System.Drawing.Point(71, 295);
            this.labelCombineSkimmersValidationLevel.Name = "labelCombineSkimmersValidationLevel";
            this.labelCombineSkimmersValidationLevel.Size = new System.Drawing.Size(128, 13);
            this.labelCombineSkimmersValidationLevel.TabIndex = 14;
            this.labelCombineSkimmersValidationLevel.Text = "Skimmer Validation Level:";
            // 
            // labelCombineSkimmersOpCallsign
            // 
            this.labelCombineSkimmersOpCallsign.AutoSize = true;
            this.labelCombineSkimmersOpCallsign.Location = new System.Drawing.Point(66, 107);
            this.labelCombineSkimmersOpCallsign.Name = "labelCombineSkimmersOpCallsign";
            this.labelCombineSkimmersOpCallsign.Size = new System.Drawing.Size(133, 13);
            this.labelCombineSkimmersOpCallsign.TabIndex = 1;
            this.labelCombineSkimmersOpCallsign.Text = "Skimmer Operator Callsign:";

            this.checkBoxUsingCombineSkimmers.AutoSize = true;
            this.checkBoxUsingCombineSkimmers.Location = new System.Drawing.Point(74, 19);
            this.checkBoxUsingCombineSkimmers.Name = "checkBoxUsingCombineSkimmers";
            this.checkBoxUsingCombineSkimmers.Size = new System.Drawing.Size(702, 56);
            this.checkBoxUsingCombineSkimmers.TabIndex = 0;
            this.checkBoxUsingCombineSkimmers.Text = resources.GetString("checkBoxUsingCombineSkimmers.Text");
            this.checkBoxUsingCombineSkimmers.UseVisualStyleBackColor = true;
            this.checkBoxUsingCombineSkimmers.MouseClick += new System.Windows.Forms.MouseEventHandler(this.checkBoxUsingCombineSkimmers_MouseClick);
            // 
            // Skimmers Tab Page
            // 
            this.tabPageSecondarySkimmers.BackColor = System.Drawing.SystemColors.ControlLight;
            this.tabPageSecondarySkimmers.Controls.Add(this.labelUseSkim8ForRttySkimServ);
            this.tabPageSecondarySkimmers.Controls.Add(this.labelSecondarySkimTabTopInstructions7);
            this.tabPageSecondarySkimmers.Controls.Add(this.labelSecondarySkimTabTopInstructions6);
            this.tabPageSecondarySkimmers.Controls.Add(this.labelSecondarySkimTabTopInstructions5);
            this.tabPageSecondarySkimmers.Controls.Add(this.labelSecondarySkimTabTopInstructions4);
            this.tabPageSecondarySkimmers.Controls.Add(this.labelSecondarySkimTabTopInstructions3);
            this.tabPageSecondarySkimmers.Controls.Add(this.labelSecondarySkimTabTopInstructions2);
            this.tabPageSecondarySkimmers.Controls.Add(this.labelSecondarySkimTabTopInstructions1);
            this.tabPageSecondarySkimmers.Controls.Add(this.labelSecSkim8Sett);
            this.tabPageSecondarySkimmers.Controls.Add(this.labelSecSkim7Sett);
            this.tabPageSecondarySkimmers.Controls.Add(this.labelSecSkim6Sett);
            this.tabPageSecondarySkimmers.Controls.Add(this.labelSecSkim5Sett);
            this.tabPageSecondarySkimmers.Controls.Add(this.labelSecSkim4Sett);
            this.tabPageSecondarySkimmers.Controls.Add(this.labelSecSkim3Sett);
            this.tabPageSecondarySkimmers.Controls.Add(this.labelSecSkim2Sett);
            this.tabPageSecondarySkimmers.Controls.Add(this.labelSecSkim1Sett);
            this.tabPageSecondarySkimmers.Controls.Add(this.labelSecSkimNum5);
            this.tabPageSecondarySkimmers.Controls.Add(this.labelSkim5Status);
            this.tabPageSecondarySkimmers.Controls.Add(this.buttonSkim5Disconnect);
            this.tabPageSecondarySkimmers.Controls.Add(this.textBox5IPAddress);
            this.tabPageSecondarySkimmers.Controls.Add(this.textBoxSkim5BaseFreq);
            this.tabPageSecondarySkimmers.Controls.Add(this.checkBox5UseBaseFreq);
            this.tabPageSecondarySkimmers.Controls.Add(this.checkBox5AutoConnect);
            this.tabPageSecondarySkimmers.Controls.Add(this.buttonSkim5Connect);
            this.tabPageSecondarySkimmers.Controls.Add(this.textBox5Port);
            this.tabPageSecondarySkimmers.Controls.Add(this.textBoxSkim5PassWord);
            this.tabPageSecondarySkimmers.Controls.Add(this.textBoxSkim5Call);
            this.tabPageSecondarySkimmers.Controls.Add(this.labelSecSkimNum6);
            this.tabPageSecondarySkimmers.Controls.Add(this.labelSkim6Status);
            this.tabPageSecondarySkimmers.Controls.Add(this.buttonSkim6Disconnect);
            this.tabPageSecondarySkimmers.Controls.Add(this.textBox6IPAddress);
            this.tabPageSecondarySkimmers.Controls.Add(this.textBoxSkim6BaseFreq);
            this.tabPageSecondarySkimmers.Controls.Add(this.checkBox6UseBaseFreq);
            this.tabPageSecondarySkimmers.Controls.Add(this.checkBox6AutoConnect);
            this.tabPageSecondarySkimmers.Controls.Add(this.buttonSkim6Connect);
            this.tabPageSecondarySkimmers.Controls.Add(this.textBox6Port);
            this.tabPageSecondarySkimmers.Controls.Add(this.textBoxSkim6PassWord);
            this.tabPageSecondarySkimmers.Controls.Add(this.textBoxSkim6Call);
            this.tabPageSecondarySkimmers.Controls.Add(this.labelSecSkimNum7);
            this.tabPageSecondarySkimmers.Controls.Add(this.labelSkim7Status);
            this.tabPageSecondarySkimmers.Controls.Add(this.buttonSkim7Disconnect);
            this.tabPageSecondarySkimmers.Controls.Add(this.textBox7IPAddress);
            this.tabPageSecondarySkimmers.Controls.Add(this.textBoxSkim7BaseFreq);
            this.tabPageSecondarySkimmers.Controls.Add(this.checkBox7UseBaseFreq);
            this.tabPageSecondarySkimmers.Controls.Add(this.checkBox7AutoConnect);
            this.tabPageSecondarySkimmers.Controls.Add(this.buttonSkim7Connect);
            this.tabPageSecondarySkimmers.Controls.Add(this.textBox7Port);
            this.tabPageSecondarySkimmers.Controls.Add(this.textBoxSkim7PassWord);
            this.tabPageSecondarySkimmers.Controls.Add(this.textBoxSkim7Call);
            this.tabPageSecondarySkimmers.Controls.Add(this.labelSecSkimNum8);
            this.tabPageSecondarySkimmers.Controls.Add(this.labelSkim8Status);
            this.tabPageSecondarySkimmers.Controls.Add(this.buttonSkim8Disconnect);
            this.tabPageSecondarySkimmers.Controls.Add(this.textBox8IPAddress);
            this.tabPageSecondarySkimmers.Controls.Add(this.textBoxSkim8BaseFreq);
            this.tabPageSecondarySkimmers.Controls.Add(this.checkBox8UseBaseFreq);
            this.tabPageSecondarySkimmers.Controls.Add(this.checkBox8AutoConnect);
            this.tabPageSecondarySkimmers.Controls.Add(this.buttonSkim8Connect);
            this.tabPageSecondarySkimmers.Controls.Add(this.textBox8Port);
            this.tabPageSecondarySkimmers.Controls.Add(this.textBoxSkim8PassWord);
            this.tabPageSecondarySkimmers.Controls.Add(this.textBoxSkim8Call);
            this.tabPageSecondarySkimmers.Controls.Add(this.labelSecSkimNum4);
            this.tabPageSecondarySkimmers.Controls.Add(this.labelSkim4Status);
            this.tabPageSecondarySkimmers.Controls.Add(this.buttonSkim4Disconnect);
            this.tabPageSecondarySkimmers.Controls.Add(this.textBox4IPAddress);
            this.tabPageSecondarySkimmers.Controls.Add(this.textBoxSkim4BaseFreq);
            this.tabPageSecondarySkimmers.Controls.Add(this.checkBox4UseBaseFreq);
            this.tabPageSecondarySkimmers.Controls.Add(this.checkBox4AutoConnect);
            this.tabPageSecondarySkimmers.Controls.Add(this.buttonSkim4Connect);
            this.tabPageSecondarySkimmers.Controls.Add(this.textBox4Port);
            this.tabPageSecondarySkimmers.Controls.Add(this.textBoxSkim4PassWord);
            this.tabPageSecondarySkimmers.Controls.Add(this.textBoxSkim4Call);
            this.tabPageSecondarySkimmers.Controls.Add(this.labelSecSkimNum3);
            this.tabPageSecondarySkimmers.Controls.Add(this.labelSkim3Status);
            this.tabPageSecondarySkimmers.Controls.Add(this.buttonSkim3Disconnect);
            this.tabPageSecondarySkimmers.Controls.Add(this.textBox3IPAddress);
            this.tabPageSecondarySkimmers.Controls.Add(this.textBoxSkim3BaseFreq);
            this.tabPageSecondarySkimmers.Controls.Add(this.checkBox3UseBaseFreq);
            this.tabPageSecondarySkimmers.Controls.Add(this.checkBox3AutoConnect);
            this.tabPageSecondarySkimmers.Controls.Add(this.buttonSkim3Connect);
            this.tabPageSecondarySkimmers.Controls.Add(this.textBox3Port);
            this.tabPageSecondarySkimmers.Controls.Add(this.textBoxSkim3PassWord);
            this.tabPageSecondarySkimmers.Controls.Add(this.textBoxSkim3Call);
            this.tabPageSecondarySkimmers.Controls.Add(this.labelSecSkimNum2);
            this.tabPageSecondarySkimmers.Controls.Add(this.labelSkim2Status);
            this.tabPageSecondarySkimmers.Controls.Add(this.buttonSkim2Disconnect);
            this.tabPageSecondarySkimmers.Controls.Add(this.textBox2IPAddress);
            this.tabPageSecondarySkimmers.Controls.Add(this.textBoxSkim2BaseFreq);
            this.tabPageSecondarySkimmers.Controls.Add(this.checkBox2UseBaseFreq);
            this.tabPageSecondarySkimmers.Controls.Add(this.checkBox2AutoConnect);
            this.tabPageSecondarySkimmers.Controls.Add(this.buttonSkim2Connect);
            this.tabPageSecondarySkimmers.Controls.Add(this.textBox2Port);
            this.tabPageSecondarySkimmers.Controls.Add(this.textBoxSkim2PassWord);
            this.tabPageSecondarySkimmers.Controls.Add(this.textBoxSkim2Call);
            this.tabPageSecondarySkimmers.Controls.Add(this.labelSecSkimNum1);
            this.tabPageSecondarySkimmers.Controls.Add(this.labelSecSkimNumbers);
            this.tabPageSecondarySkimmers.Controls.Add(this.labelSecSkimmsStatus);
            this.tabPageSecondarySkimmers.Controls.Add(this.labelSkim1Status);
            this.tabPageSecondarySkimmers.Controls.Add(this.buttonSkim1Disconnect);
            this.tabPageSecondarySkimmers.Controls.Add(this.labelSecSkimBaseValues);
            this.tabPageSecondarySkimmers.Controls.Add(this.labelSecSkimsBaseFreqValues);
            this.tabPageSecondarySkimmers.Controls.Add(this.labelSecSkimsUseBaseFreq);
            this.tabPageSecondarySkimmers.Controls.Add(this.labelSecSkimsAutoStart);
            this.tabPageSecondarySkimmers.Controls.Add(this.labelSecSkimsDisconnect);
            this.tabPageSecondarySkimmers.Controls.Add(this.labelSecSkimsConnect);
            this.tabPageSecondarySkimmers.Controls.Add(this.SecSkimsPort);
            this.tabPageSecondarySkimmers.Controls.Add(this.labelSecSkimsIPAddress);
            this.tabPageSecondarySkimmers.Controls.Add(this.labelSecSkimsPassword);
            this.tabPageSecondarySkimmers.Controls.Add(this.labelSecSkimsCallSign);
            this.tabPageSecondarySkimmers.Controls.Add(this.textBox1IPAddress);
            this.tabPageSecondarySkimmers.Controls.Add(this.textBoxSkim1BaseFreq);
            this.tabPageSecondarySkimmers.Controls.Add(this.checkBox1UseBaseFreq);
            this.tabPageSecondarySkimmers.Controls.Add(this.checkBox1AutoConnect);
            this.tabPageSecondarySkimmers.Controls.Add(this.buttonSkim1Connect);
            this.tabPageSecondarySkimmers.Controls.Add(this.textBox1Port);
            this.tabPageSecondarySkimmers.Controls.Add(this.textBoxSkim1PassWord);
            this.tabPageSecondarySkimmers.Controls.Add(this.textBoxSkim1Call);
            this.tabPageSecondarySkimmers.Location = new System.Drawing.Point(4, 22);
            this.tabPageSecondarySkimmers.Name = "tabPageSecondarySkimmers";
            this.tabPageSecondarySkimmers.Size = new System.Drawing.Size(935, 628);
            this.tabPageSecondarySkimmers.TabIndex = 6;
            this.tabPageSecondarySkimmers.Text = "Secondary Skimmers";
            // 
            // labelUseSkim8ForRttySkimServ
            // 
            this.labelUseSkim8ForRttySkimServ.AutoSize = true;
            this.labelUseSkim8ForRttySkimServ.Location = new System.Drawing.Point(55, 588);
            this.labelUseSkim8ForRttySkimServ.Name = "labelUseSkim8ForRttySkimServ";
            this.labelUseSkim8ForRttySkimServ.Size = new System.Drawing.Size(281, 13);
            this.labelUseSkim8ForRttySkimServ.TabIndex = 118;
            this.labelUseSkim8ForRttySkimServ.Text = "* Use Skimmer 8 for RTTYSkimServ when rotating ini files.";
            // 
            // labelSecondarySkimTabTopInstructions7
            // 
            this.labelSecondarySkimTabTopInstructions7.AutoSize = true;
            this.labelSecondarySkimTabTopInstructions7.Location = new System.Drawing.Point(38, 131);
            this.labelSecondarySkimTabTopInstructions7.Name = "labelSecondarySkimTabTopInstructions7";
            this.labelSecondarySkimTabTopInstructions7.Size = new System.Drawing.Size(830, 13);
            this.labelSecondarySkimTabTopInstructions7.TabIndex = 117;
            this.labelSecondarySkimTabTopInstructions7.Text = "If you want Aggregator to add a base frequency to all the spots from a Skimmer ch" +
                "eck the \'Use?\' check box and enter the base frequency in Khz in the corresponding" +
                " text box.";
            // 
            // labelSecondarySkimTabTopInstructions6
            // 
            this.labelSecondarySkimTabTopInstructions6.AutoSize = true;
            this.labelSecondarySkimTabTopInstructions6.Location = new System.Drawing.Point(37, 110);
            this.labelSecondarySkimTabTopInstructions6.Name = "labelSecondarySkimTabTopInstructions6";
            this.labelSecondarySkimTabTopInstructions6.Size = new System.Drawing.Size(621, 13);
            this.labelSecondarySkimTabTopInstructions6.TabIndex = 116;
            this.labelSecondarySkimTabTopInstructions6.Text = "Check the \'Auto Start?\' check box if you want Aggregator to connect to that Skimmer" +
                " automatically the next time Aggregator starts.";
            // 
            // labelSecondarySkimTabTopInstructions5
            // 
            this.labelSecondarySkimTabTopInstructions5.AutoSize = true;
            this.labelSecondarySkimTabTopInstructions5.Location = new System.Drawing.Point(38, 89);
            this.labelSecondarySkimTabTopInstructions5.Name = "labelSecondarySkimTabTopInstructions5";
            this.labelSecondarySkimTabTopInstructions5.Size = new System.Drawing.Size(376, 13);
            this.labelSecondarySkimTabTopInstructions5.TabIndex = 115;
            this.labelSecondarySkimTabTopInstructions5.Text = "Click the buttons labeled C and D to connect or disconnect from that Skimmer.";
            // 
            // labelSecondarySkimTabTopInstructions4
            // 
            this.labelSecondarySkimTabTopInstructions4.AutoSize = true;
            this.labelSecondarySkimTabTopInstructions4.Location = new System.Drawing.Point(37, 68);
            this.labelSecondarySkimTabTopInstructions4.Name = "labelSecondarySkimTabTopInstructions4";
            this.labelSecondarySkimTabTopInstructions4.Size = new System.Drawing.Size(846, 13);
            this.labelSecondarySkimTabTopInstructions4.TabIndex = 114;
            this.labelSecondarySkimTabTopInstructions4.Text = "Enter the parameters needed to connect to each Skimmer in the first four text box" +
                "es in each row.  Aggregator must not be connected to the Skimmer when making the" +
                "se changes.";
            // 
            // labelSecondarySkimTabTopInstructions3
            // 
            this.labelSecondarySkimTabTopInstructions3.AutoSize = true;
            this.labelSecondarySkimTabTopInstructions3.Location = new System.Drawing.Point(37, 47);
            this.labelSecondarySkimTabTopInstructions3.Name = "labelSecondarySkimTabTopInstructions3";
            this.labelSecondarySkimTabTopInstructions3.Size = new System.Drawing.Size(632, 13);
            this.labelSecondarySkimTabTopInstructions3.TabIndex = 113;
            this.labelSecondarySkimTabTopInstructions3.Text = "Aggregator will also add the frequency ranges reported by these Skimmers to the f" +
                "requency range(s) reported by the primary Skimmer.";
            // 
            // labelSecondarySkimTabTopInstructions2
            // 
            this.labelSecondarySkimTabTopInstructions2.AutoSize = true;
            this.labelSecondarySkimTabTopInstructions2.Location = new System.Drawing.Point(37, 26);
            this.labelSecondarySkimTabTopInstructions2.Name = "labelSecondarySkimTabTopInstructions2";
            this.labelSecondarySkimTabTopInstructions2.Size = new System.Drawing.Size(454, 13);
            this.labelSecondarySkimTabTopInstructions2.TabIndex = 112;
            this.labelSecondarySkimTabTopInstructions2.Text = "Aggregator will treat spots from these Skimmers just like it treats spots from t" +
                "he primary Skimmer.";
            // 
            // labelSecondarySkimTabTopInstructions1
            // 
            this.labelSecondarySkimTabTopInstructions1.AutoSize = true;
            this.labelSecondarySkimTabTopInstructions1.Location = new System.Drawing.Point(37, 5);
            this.labelSecondarySkimTabTopInstructions1.Name = "labelSecondarySkimTabTopInstructions1";
            this.labelSecondarySkimTabTopInstructions1.Size = new System.Drawing.Size(240, 13);
            this.labelSecondarySkimTabTopInstructions1.TabIndex = 111;
            this.labelSecondarySkimTabTopInstructions1.Text = "You can connect to up to 8 secondary Skimmers.";
            // 
            // labelSecSkim8Sett
            // 
            this.labelSecSkim8Sett.AutoSize = true;
            this.labelSecSkim8Sett.Location = new System.Drawing.Point(51, 567);
            this.labelSecSkim8Sett.Name = "labelSecSkim8Sett";
            this.labelSecSkim8Sett.Size = new System.Drawing.Size(86, 13);
            this.labelSecSkim8Sett.TabIndex = 110;
            this.labelSecSkim8Sett.Text = "SETT Response";
            // 
            // labelSecSkim7Sett
            // 
            this.labelSecSkim7Sett.AutoSize = true;
            this.labelSecSkim7Sett.Location = new System.Drawing.Point(51, 519);
            this.labelSecSkim7Sett.Name = "labelSecSkim7Sett";
            this.labelSecSkim7Sett.Size = new System.Drawing.Size(86, 13);
            this.labelSecSkim7Sett.TabIndex = 109;
            this.labelSecSkim7Sett.Text = "SETT Response";
            // 
            // labelSecSkim6Sett
            // 
            this.labelSecSkim6Sett.AutoSize = true;
            this.labelSecSkim6Sett.Location = new System.Drawing.Point(51, 467);
            this.labelSecSkim6Sett.Name = "labelSecSkim6Sett";
            this.labelSecSkim6Sett.Size = new System.Drawing.Size(86, 13);
            this.labelSecSkim6Sett.TabIndex = 108;
            this.labelSecSkim6Sett.Text = "SETT Response";
            // 
            // labelSecSkim5Sett
            // 
            this.labelSecSkim5Sett.AutoSize = true;
            this.labelSecSkim5Sett.Location = new System.Drawing.Point(51, 419);
            this.labelSecSkim5Sett.Name = "labelSecSkim5Sett";
            this.labelSecSkim5Sett.Size = new System.Drawing.Size(86, 13);
            this.labelSecSkim5Sett.TabIndex = 107;
            this.labelSecSkim5Sett.Text = "SETT Response";
            // 
            // labelSecSkim4Sett
            // 
            this.labelSecSkim4Sett.AutoSize = true;
            this.labelSecSkim4Sett.Location = new System.Drawing.Point(51, 370);
            this.labelSecSkim4Sett.Name = "labelSecSkim4Sett";
            this.labelSecSkim4Sett.Size = new System.Drawing.Size(86, 13);
            this.labelSecSkim4Sett.TabIndex = 106;
            this.labelSecSkim4Sett.Text = "SETT Response";
            // 
            // labelSecSkim3Sett
            // 
            this.labelSecSkim3Sett.AutoSize = true;
            this.labelSecSkim3Sett.Location = new System.Drawing.Point(51, 319);
            this.labelSecSkim3Sett.Name = "labelSecSkim3Sett";
            this.labelSecSkim3Sett.Size = new System.Drawing.Size(86, 13);
            this.labelSecSkim3Sett.TabIndex = 105;
            this.labelSecSkim3Sett.Text = "SETT Response";
            // 
            // labelSecSkim2Sett
            // 
            this.labelSecSkim2Sett.AutoSize = true;
            this.labelSecSkim2Sett.Location = new System.Drawing.Point(51, 267);
            this.labelSecSkim2Sett.Name = "labelSecSkim2Sett";
            this.labelSecSkim2Sett.Size = new System.Drawing.Size(86, 13);
            this.labelSecSkim2Sett.TabIndex = 104;
            this.labelSecSkim2Sett.Text = "SETT Response";
            // 
            // labelSecSkim1Sett
            // 
            this.labelSecSkim1Sett.AutoSize = true;
            this.labelSecSkim1Sett.Location = new System.Drawing.Point(51, 217);
            this.labelSecSkim1Sett.Name = "labelSecSkim1Sett";
            this.labelSecSkim1Sett.Size = new System.Drawing.Size(86, 13);
            this.labelSecSkim1Sett.TabIndex = 103;
            this.labelSecSkim1Sett.Text = "SETT Response";
            // 
            // labelSecSkimNum5
            // 
            this.labelSecSkimNum5.AutoSize = true;
            this.labelSecSkimNum5.Location = new System.Drawing.Point(27, 397);
            this.labelSecSkimNum5.Name = "labelSecSkimNum5";
            this.labelSecSkimNum5.Size = new System.Drawing.Size(13, 13);
            this.labelSecSkimNum5.TabIndex = 102;
            this.labelSecSkimNum5.Text = "5";
            // 
            // labelSkim5Status
            // 
            this.labelSkim5Status.AutoSize = true;
            this.labelSkim5Status.Location = new System.Drawing.Point(735, 399);
            this.labelSkim5Status.Name = "labelSkim5Status";
            this.labelSkim5Status.Size = new System.Drawing.Size(73, 13);
            this.labelSkim5Status.TabIndex = 101;
            this.labelSkim5Status.Text = "Disconnected\r\n";
            // 
            // buttonSkim5Disconnect
            // 
            this.buttonSkim5Disconnect.Location = new System.Drawing.Point(480, 394);
            this.buttonSkim5Disconnect.Name = "buttonSkim5Disconnect";
            this.buttonSkim5Disconnect.Size = new System.Drawing.Size(58, 23);
            this.buttonSkim5Disconnect.TabIndex = 100;
            this.buttonSkim5Disconnect.Text = "D";
            this.buttonSkim5Disconnect.UseVisualStyleBackColor = true;
            this.buttonSkim5Disconnect.Click += new System.EventHandler(this.buttonSkim5Disconnect_Click);
            // 
            // textBox5IPAddress
            // 
            this.textBox5IPAddress.Location = new System.Drawing.Point(220, 394);
            this.textBox5IPAddress.Name = "textBox5IPAddress";
            this.textBox5IPAddress.Size = new System.Drawing.Size(100, 20);
            this.textBox5IPAddress.TabIndex = 99;
            this.textBox5IPAddress.Text = "127.0.0.1";
            this.textBox5IPAddress.TextChanged += new System.EventHandler(this.textBox5IPAddress_TextChanged);
            // 
            // textBoxSkim5BaseFreq
            // 
            this.textBoxSkim5BaseFreq.Location = new System.Drawing.Point(611, 396);
            this.textBoxSkim5BaseFreq.Name = "textBoxSkim5BaseFreq";
            this.textBoxSkim5BaseFreq.Size = new System.Drawing.Size(100, 20);
            this.textBoxSkim5BaseFreq.TabIndex = 98;
            this.textBoxSkim5BaseFreq.TextChanged += new System.EventHandler(this.textBoxSkim5BaseFreq_TextChanged);
            // 
            // checkBox5UseBaseFreq
            // 
            this.checkBox5UseBaseFreq.AutoSize = true;
            this.checkBox5UseBaseFreq.Location = new System.Drawing.Point(593, 399);
            this.checkBox5UseBaseFreq.Name = "checkBox5UseBaseFreq";
            this.checkBox5UseBaseFreq.Size = new System.Drawing.Size(15, 14);
            this.checkBox5UseBaseFreq.TabIndex = 97;
            this.checkBox5UseBaseFreq.UseVisualStyleBackColor = true;
            this.checkBox5UseBaseFreq.MouseClick += new System.Windows.Forms.MouseEventHandler(this.checkBox5UseBaseFreq_MouseClick);
            // 
            // checkBox5AutoConnect
            // 
            this.checkBox5AutoConnect.AutoSize = true;
            this.checkBox5AutoConnect.Location = new System.Drawing.Point(553, 397);
            this.checkBox5AutoConnect.Name = "checkBox5AutoConnect";
            this.checkBox5AutoConnect.Size = new System.Drawing.Size(15, 14);
            this.checkBox5AutoConnect.TabIndex = 96;
            this.checkBox5AutoConnect.UseVisualStyleBackColor = true;
            this.checkBox5AutoConnect.MouseClick += new System.Windows.Forms.MouseEventHandler(this.checkBox5AutoConnect_MouseClick);
            // 
            // buttonSkim5Connect
            // 
            this.buttonSkim5Connect.Location = new System.Drawing.Point(410, 394);
            this.buttonSkim5Connect.Name = "buttonSkim5Connect";
            this.buttonSkim5Connect.Size = new System.Drawing.Size(57, 23);
            this.buttonSkim5Connect.TabIndex = 95;
            this.buttonSkim5Connect.Text = "C";
            this.buttonSkim5Connect.UseVisualStyleBackColor = true;
            this.buttonSkim5Connect.Click += new System.EventHandler(this.buttonSkim5Connect_Click);
            // 
            // textBox5Port
            // 
            this.textBox5Port.Location = new System.Drawing.Point(337, 394);
            this.textBox5Port.Name = "textBox5Port";
            this.textBox5Port.Size = new System.Drawing.Size(54, 20);
            this.textBox5Port.TabIndex = 94;
            this.textBox5Port.Text = "7300";
            this.textBox5Port.TextChanged += new System.EventHandler(this.textBox5Port_TextChanged);
            // 
            // textBoxSkim5PassWord
            // 
            this.textBoxSkim5PassWord.Location = new System.Drawing.Point(133, 394);
            this.textBoxSkim5PassWord.Name = "textBoxSkim5PassWord";
            this.textBoxSkim5PassWord.Size = new System.Drawing.Size(68, 20);
            this.textBoxSkim5PassWord.TabIndex = 93;
            this.textBoxSkim5PassWord.Text = "Password";
            this.textBoxSkim5PassWord.TextChanged += new System.EventHandler(this.textBoxSkim5PassWord_TextChanged);
            // 
            // textBoxSkim5Call
            // 
            this.textBoxSkim5Call.Location = new System.Drawing.Point(54, 394);
            this.textBoxSkim5Call.Name = "textBoxSkim5Call";
            this.textBoxSkim5Call.Size = new System.Drawing.Size(63, 20);
            this.textBoxSkim5Call.TabIndex = 92;
            this.textBoxSkim5Call.Text = "N5CALL";
            this.textBoxSkim5Call.TextChanged += new System.EventHandler(this.textBoxSkim5Call_TextChanged);
            // 
            // labelSecSkimNum6
            // 
            this.labelSecSkimNum6.AutoSize = true;
            this.labelSecSkimNum6.Location = new System.Drawing.Point(27, 447);
            this.labelSecSkimNum6.Name = "labelSecSkimNum6";
            this.labelSecSkimNum6.Size = new System.Drawing.Size(13, 13);
            this.labelSecSkimNum6.TabIndex = 91;
            this.labelSecSkimNum6.Text = "6";
            // 
            // labelSkim6Status
            // 
            this.labelSkim6Status.AutoSize = true;
            this.labelSkim6Status.Location = new System.Drawing.Point(735, 447);
            this.labelSkim6Status.Name = "labelSkim6Status";
            this.labelSkim6Status.Size = new System.Drawing.Size(73, 13);
            this.labelSkim6Status.TabIndex = 90;
            this.labelSkim6Status.Text = "Disconnected\r\n";
            // 
            // buttonSkim6Disconnect
            // 
            this.buttonSkim6Disconnect.Location = new System.Drawing.Point(480, 442);
            this.buttonSkim6Disconnect.Name = "buttonSkim6Disconnect";
            this.buttonSkim6Disconnect.Size = new System.Drawing.Size(58, 23);
            this.buttonSkim6Disconnect.TabIndex = 89;
            this.buttonSkim6Disconnect.Text = "D";
            this.buttonSkim6Disconnect.UseVisualStyleBackColor = true;
            this.buttonSkim6Disconnect.Click += new System.EventHandler(this.buttonSkim6Disconnect_Click);
            // 
            // textBox6IPAddress
            // 
            this.textBox6IPAddress.Location = new System.Drawing.Point(220, 444);
            this.textBox6IPAddress.Name = "textBox6IPAddress";
            this.textBox6IPAddress.Size = new System.Drawing.Size(100, 20);
            this.textBox6IPAddress.TabIndex = 88;
            this.textBox6IPAddress.Text = "127.0.0.1";
            this.textBox6IPAddress.TextChanged += new System.EventHandler(this.textBox6IPAddress_TextChanged);
            // 
            // textBoxSkim6BaseFreq
            // 
            this.textBoxSkim6BaseFreq.Location = new System.Drawing.Point(611, 444);
            this.textBoxSkim6BaseFreq.Name = "textBoxSkim6BaseFreq";
            this.textBoxSkim6BaseFreq.Size = new System.Drawing.Size(100, 20);
            this.textBoxSkim6BaseFreq.TabIndex = 87;
            this.textBoxSkim6BaseFreq.TextChanged += new System.EventHandler(this.textBoxSkim6BaseFreq_TextChanged);
            // 
            // checkBox6UseBaseFreq
            // 
            this.checkBox6UseBaseFreq.AutoSize = true;
            this.checkBox6UseBaseFreq.Location = new System.Drawing.Point(593, 446);
            this.checkBox6UseBaseFreq.Name = "checkBox6UseBaseFreq";
            this.checkBox6UseBaseFreq.Size = new System.Drawing.Size(15, 14);
            this.checkBox6UseBaseFreq.TabIndex = 86;
            this.checkBox6UseBaseFreq.UseVisualStyleBackColor = true;
            this.checkBox6UseBaseFreq.MouseClick += new System.Windows.Forms.MouseEventHandler(this.checkBox6UseBaseFreq_MouseClick);
            // 
            // checkBox6AutoConnect
            // 
            this.checkBox6AutoConnect.AutoSize = true;
            this.checkBox6AutoConnect.Location = new System.Drawing.Point(553, 446);
            this.checkBox6AutoConnect.Name = "checkBox6AutoConnect";
            this.checkBox6AutoConnect.Size = new System.Drawing.Size(15, 14);
            this.checkBox6AutoConnect.TabIndex = 85;
            this.checkBox6AutoConnect.UseVisualStyleBackColor = true;
            this.checkBox6AutoConnect.MouseClick += new System.Windows.Forms.MouseEventHandler(this.checkBox6AutoConnect_MouseClick);
            // 
            // buttonSkim6Connect
            // 
            this.buttonSkim6Connect.Location = new System.Drawing.Point(410, 442);
            this.buttonSkim6Connect.Name = "buttonSkim6Connect";
            this.buttonSkim6Connect.Size = new System.Drawing.Size(57, 23);
            this.buttonSkim6Connect.TabIndex = 84;
            this.buttonSkim6Connect.Text = "C";
            this.buttonSkim6Connect.UseVisualStyleBackColor = true;
            this.buttonSkim6Connect.Click += new System.EventHandler(this.buttonSkim6Connect_Click);
            // 
            // textBox6Port
            // 
            this.textBox6Port.Location = new System.Drawing.Point(337, 444);
            this.textBox6Port.Name = "textBox6Port";
            this.textBox6Port.Size = new System.Drawing.Size(54, 20);
            this.textBox6Port.TabIndex = 83;
            this.textBox6Port.Text = "7300";
            this.textBox6Port.TextChanged += new System.EventHandler(this.textBox6Port_TextChanged);
            // 
            // textBoxSkim6PassWord
            // 
            this.textBoxSkim6PassWord.Location = new System.Drawing.Point(133, 444);
            this.textBoxSkim6PassWord.Name = "textBoxSkim6PassWord";
            this.textBoxSkim6PassWord.Size = new System.Drawing.Size(68, 20);
            this.textBoxSkim6PassWord.TabIndex = 82;
            this.textBoxSkim6PassWord.Text = "Password";
            this.textBoxSkim6PassWord.TextChanged += new System.EventHandler(this.textBoxSkim6PassWord_TextChanged);
            // 
            // textBoxSkim6Call
            // 
            this.textBoxSkim6Call.Location = new System.Drawing.Point(54, 443);
            this.textBoxSkim6Call.Name = "textBoxSkim6Call";
            this.textBoxSkim6Call.Size = new System.Drawing.Size(63, 20);
            this.textBoxSkim6Call.TabIndex = 81;
            this.textBoxSkim6Call.Text = "N6CALL";
            this.textBoxSkim6Call.TextChanged += new System.EventHandler(this.textBoxSkim6Call_TextChanged);
            // 
            // labelSecSkimNum7
            // 
            this.labelSecSkimNum7.AutoSize = true;
            this.labelSecSkimNum7.Location = new System.Drawing.Point(27, 497);
            this.labelSecSkimNum7.Name = "labelSecSkimNum7";
            this.labelSecSkimNum7.Size = new System.Drawing.Size(13, 13);
            this.labelSecSkimNum7.TabIndex = 80;
            this.labelSecSkimNum7.Text = "7";
            // 
            // labelSkim7Status
            // 
            this.labelSkim7Status.AutoSize = true;
            this.labelSkim7Status.Location = new System.Drawing.Point(735, 496);
            this.labelSkim7Status.Name = "labelSkim7Status";
            this.labelSkim7Status.Size = new System.Drawing.Size(73, 13);
            this.labelSkim7Status.TabIndex = 79;
            this.labelSkim7Status.Text = "Disconnected\r\n";
            // 
            // buttonSkim7Disconnect
            // 
            this.buttonSkim7Disconnect.Location = new System.Drawing.Point(480, 492);
            this.buttonSkim7Disconnect.Name = "buttonSkim7Disconnect";
            this.buttonSkim7Disconnect.Size = new System.Drawing.Size(58, 23);
            this.buttonSkim7Disconnect.TabIndex = 78;
            this.buttonSkim7Disconnect.Text = "D";
            this.buttonSkim7Disconnect.UseVisualStyleBackColor = true;
            this.buttonSkim7Disconnect.Click += new System.EventHandler(this.buttonSkim7Disconnect_Click);
            // 
            // textBox7IPAddress
            // 
            this.textBox7IPAddress.Location = new System.Drawing.Point(220, 494);
            this.textBox7IPAddress.Name = "textBox7IPAddress";
            this.textBox7IPAddress.Size = new System.Drawing.Size(100, 20);
            this.textBox7IPAddress.TabIndex = 77;
            this.textBox7IPAddress.Text = "127.0.0.1";
            this.textBox7IPAddress.TextChanged += new System.EventHandler(this.textBox7IPAddress_TextChanged);
            // 
            // textBoxSkim7BaseFreq
            // 
            this.textBoxSkim7BaseFreq.Location = new System.Drawing.Point(611, 493);
            this.textBoxSkim7BaseFreq.Name = "textBoxSkim7BaseFreq";
            this.textBoxSkim7BaseFreq.Size = new System.Drawing.Size(100, 20);
            this.textBoxSkim7BaseFreq.TabIndex = 76;
            this.textBoxSkim7BaseFreq.TextChanged += new System.EventHandler(this.textBoxSkim7BaseFreq_TextChanged);
            // 
            // checkBox7UseBaseFreq
            // 
            this.checkBox7UseBaseFreq.AutoSize = true;
            this.checkBox7UseBaseFreq.Location = new System.Drawing.Point(593, 497);
            this.checkBox7UseBaseFreq.Name = "checkBox7UseBaseFreq";
            this.checkBox7UseBaseFreq.Size = new System.Drawing.Size(15, 14);
            this.checkBox7UseBaseFreq.TabIndex = 75;
            this.checkBox7UseBaseFreq.UseVisualStyleBackColor = true;
            this.checkBox7UseBaseFreq.MouseClick += new System.Windows.Forms.MouseEventHandler(this.checkBox7UseBaseFreq_MouseClick);
            // 
            // checkBox7AutoConnect
            // 
            this.checkBox7AutoConnect.AutoSize = true;
            this.checkBox7AutoConnect.Location = new System.Drawing.Point(553, 496);
            this.checkBox7AutoConnect.Name = "checkBox7AutoConnect";
            this.checkBox7AutoConnect.Size = new System.Drawing.Size(15, 14);
            this.checkBox7AutoConnect.TabIndex = 74;
            this.checkBox7AutoConnect.UseVisualStyleBackColor = true;
            this.checkBox7AutoConnect.MouseClick += new System.Windows.Forms.MouseEventHandler(this.checkBox7AutoConnect_MouseClick);
            // 
            // buttonSkim7Connect
            // 
            this.buttonSkim7Connect.Location = new System.Drawing.Point(410, 492);
            this.buttonSkim7Connect.Name = "buttonSkim7Connect";
            this.buttonSkim7Connect.Size = new System.Drawing.Size(57, 23);
            this.buttonSkim7Connect.TabIndex = 73;
            this.buttonSkim7Connect.Text = "C";
            this.buttonSkim7Connect.UseVisualStyleBackColor = true;
            this.buttonSkim7Connect.Click += new System.EventHandler(this.buttonSkim7Connect_Click);
            // 
            // textBox7Port
            // 
            this.textBox7Port.Location = new System.Drawing.Point(337, 494);
            this.textBox7Port.Name = "textBox7Port";
            this.textBox7Port.Size = new System.Drawing.Size(54, 20);
            this.textBox7Port.TabIndex = 72;
            this.textBox7Port.Text = "7300";
            this.textBox7Port.TextChanged += new System.EventHandler(this.textBox7Port_TextChanged);
            // 
            // textBoxSkim7PassWord
            // 
            this.textBoxSkim7PassWord.Location = new System.Drawing.Point(133, 494);
            this.textBoxSkim7PassWord.Name = "textBoxSkim7PassWord";
            this.textBoxSkim7PassWord.Size = new System.Drawing.Size(68, 20);
            this.textBoxSkim7PassWord.TabIndex = 71;
            this.textBoxSkim7PassWord.Text = "Password";
            this.textBoxSkim7PassWord.TextChanged += new System.EventHandler(this.textBoxSkim7PassWord_TextChanged);
            // 
            // textBoxSkim7Call
            // 
            this.textBoxSkim7Call.Location = new System.Drawing.Point(54, 494);
            this.textBoxSkim7Call.Name = "textBoxSkim7Call";
            this.textBoxSkim7Call.Size = new System.Drawing.Size(63, 20);
            this.textBoxSkim7Call.TabIndex = 70;
            this.textBoxSkim7Call.Text = "N7CALL";
            this.textBoxSkim7Call.TextChanged += new System.EventHandler(this.textBoxSkim7Call_TextChanged);
            // 
            // labelSecSkimNum8
            // 
            this.labelSecSkimNum8.AutoSize = true;
            this.labelSecSkimNum8.Location = new System.Drawing.Point(27, 547);
            this.labelSecSkimNum8.Name = "labelSecSkimNum8";
            this.labelSecSkimNum8.Size = new System.Drawing.Size(17, 13);
            this.labelSecSkimNum8.TabIndex = 69;
            this.labelSecSkimNum8.Text = "8*";
            // 
            // labelSkim8Status
            // 
            this.labelSkim8Status.AutoSize = true;
            this.labelSkim8Status.Location = new System.Drawing.Point(735, 546);
            this.labelSkim8Status.Name = "labelSkim8Status";
            this.labelSkim8Status.Size = new System.Drawing.Size(73, 13);
            this.labelSkim8Status.TabIndex = 68;
            this.labelSkim8Status.Text = "Disconnected\r\n";
            // 
            // buttonSkim8Disconnect
            // 
            this.buttonSkim8Disconnect.Location = new System.Drawing.Point(480, 541);
            this.buttonSkim8Disconnect.Name = "buttonSkim8Disconnect";
            this.buttonSkim8Disconnect.Size = new System.Drawing.Size(58, 23);
            this.buttonSkim8Disconnect.TabIndex = 67;
            this.buttonSkim8Disconnect.Text = "D";
            this.buttonSkim8Disconnect.UseVisualStyleBackColor = true;
            this.buttonSkim8Disconnect.Click += new System.EventHandler(this.buttonSkim8Disconnect_Click);
            // 
            // textBox8IPAddress
            // 
            this.textBox8IPAddress.Location = new System.Drawing.Point(220, 544);
            this.textBox8IPAddress.Name = "textBox8IPAddress";
            this.textBox8IPAddress.Size = new System.Drawing.Size(100, 20);
            this.textBox8IPAddress.TabIndex = 66;
            this.textBox8IPAddress.Text = "127.0.0.1";
            this.textBox8IPAddress.TextChanged += new System.EventHandler(this.textBox8IPAddress_TextChanged);
            // 
            // textBoxSkim8BaseFreq
            // 
            this.textBoxSkim8BaseFreq.Location = new System.Drawing.Point(611, 543);
            this.textBoxSkim8BaseFreq.Name = "textBoxSkim8BaseFreq";
            this.textBoxSkim8BaseFreq.Size = new System.Drawing.Size(100, 20);
            this.textBoxSkim8BaseFreq.TabIndex = 65;
            this.textBoxSkim8BaseFreq.TextChanged += new System.EventHandler(this.textBoxSkim8BaseFreq_TextChanged);
            // 
            // checkBox8UseBaseFreq
            // 
            this.checkBox8UseBaseFreq.AutoSize = true;
            this.checkBox8UseBaseFreq.Location = new System.Drawing.Point(593, 546);
            this.checkBox8UseBaseFreq.Name = "checkBox8UseBaseFreq";
            this.checkBox8UseBaseFreq.Size = new System.Drawing.Size(15, 14);
            this.checkBox8UseBaseFreq.TabIndex = 64;
            this.checkBox8UseBaseFreq.UseVisualStyleBackColor = true;
            this.checkBox8UseBaseFreq.MouseClick += new System.Windows.Forms.MouseEventHandler(this.checkBox8UseBaseFreq_MouseClick);
            // 
            // checkBox8AutoConnect
            // 
            this.checkBox8AutoConnect.AutoSize = true;
            this.checkBox8AutoConnect.Location = new System.Drawing.Point(553, 546);
            this.checkBox8AutoConnect.Name = "checkBox8AutoConnect";
            this.checkBox8AutoConnect.Size = new System.Drawing.Size(15, 14);
            this.checkBox8AutoConnect.TabIndex = 63;
            this.checkBox8AutoConnect.UseVisualStyleBackColor = true;
            this.checkBox8AutoConnect.MouseClick += new System.Windows.Forms.MouseEventHandler(this.checkBox8AutoConnect_MouseClick);
            // 
            // buttonSkim8Connect
            // 
            this.buttonSkim8Connect.Location = new System.Drawing.Point(410, 541);
            this.buttonSkim8Connect.Name = "buttonSkim8Connect";
            this.buttonSkim8Connect.Size = new System.Drawing.Size(57, 23);
            this.buttonSkim8Connect.TabIndex = 62;
            this.buttonSkim8Connect.Text = "C";
            this.buttonSkim8Connect.UseVisualStyleBackColor = true;
            this.buttonSkim8Connect.Click += new System.EventHandler(this.buttonSkim8Connect_Click);
            // 
            // textBox8Port
            // 
            this.textBox8Port.Location = new System.Drawing.Point(337, 544);
            this.textBox8Port.Name = "textBox8Port";
            this.textBox8Port.Size = new System.Drawing.Size(54, 20);
            this.textBox8Port.TabIndex = 61;
            this.textBox8Port.Text = "7300";
            this.textBox8Port.TextChanged += new System.EventHandler(this.textBox8Port_TextChanged);
            // 
            // textBoxSkim8PassWord
            // 
            this.textBoxSkim8PassWord.Location = new System.Drawing.Point(133, 544);
            this.textBoxSkim8PassWord.Name = "textBoxSkim8PassWord";
            this.textBoxSkim8PassWord.Size = new System.Drawing.Size(68, 20);
            this.textBoxSkim8PassWord.TabIndex = 60;
            this.textBoxSkim8PassWord.Text = "Password";
            this.textBoxSkim8PassWord.TextChanged += new System.EventHandler(this.textBoxSkim8PassWord_TextChanged);
            // 
            // textBoxSkim8Call
            // 
            this.textBoxSkim8Call.Location = new System.Drawing.Point(54, 544);
            this.textBoxSkim8Call.Name = "textBoxSkim8Call";
            this.textBoxSkim8Call.Size = new System.Drawing.Size(63, 20);
            this.textBoxSkim8Call.TabIndex = 59;
            this.textBoxSkim8Call.Text = "N8CALL";
            this.textBoxSkim8Call.TextChanged += new System.EventHandler(this.textBoxSkim8Call_TextChanged);
            // 
            // labelSecSkimNum4
            // 
            this.labelSecSkimNum4.AutoSize = true;
            this.labelSecSkimNum4.Location = new System.Drawing.Point(27, 347);
            this.labelSecSkimNum4.Name = "labelSecSkimNum4";
            this.labelSecSkimNum4.Size = new System.Drawing.Size(13, 13);
            this.labelSecSkimNum4.TabIndex = 58;
            this.labelSecSkimNum4.Text = "4";
            // 
            // labelSkim4Status
            // 
            this.labelSkim4Status.AutoSize = true;
            this.labelSkim4Status.Location = new System.Drawing.Point(735, 348);
            this.labelSkim4Status.Name = "labelSkim4Status";
            this.labelSkim4Status.Size = new System.Drawing.Size(73, 13);
            this.labelSkim4Status.TabIndex = 57;
            this.labelSkim4Status.Text = "Disconnected\r\n";
            // 
            // buttonSkim4Disconnect
            // 
            this.buttonSkim4Disconnect.Location = new System.Drawing.Point(480, 342);
            this.buttonSkim4Disconnect.Name = "buttonSkim4Disconnect";
            this.buttonSkim4Disconnect.Size = new System.Drawing.Size(58, 23);
            this.buttonSkim4Disconnect.TabIndex = 56;
            this.buttonSkim4Disconnect.Text = "D";
            this.buttonSkim4Disconnect.UseVisualStyleBackColor = true;
            this.buttonSkim4Disconnect.Click += new System.EventHandler(this.buttonSkim4Disconnect_Click);
            // 
            // textBox4IPAddress
            // 
            this.textBox4IPAddress.Location = new System.Drawing.Point(220, 344);
            this.textBox4IPAddress.Name = "textBox4IPAddress";
            this.textBox4IPAddress.Size = new System.Drawing.Size(100, 20);
            this.textBox4IPAddress.TabIndex = 55;
            this.textBox4IPAddress.Text = "127.0.0.1";
            this.textBox4IPAddress.TextChanged += new System.EventHandler(this.textBox4IPAddress_TextChanged);
            // 
            // textBoxSkim4BaseFreq
            // 
            this.textBoxSkim4BaseFreq.Location = new System.Drawing.Point(611, 344);
            this.textBoxSkim4BaseFreq.Name = "textBoxSkim4BaseFreq";
            this.textBoxSkim4BaseFreq.Size = new System.Drawing.Size(100, 20);
            this.textBoxSkim4BaseFreq.TabIndex = 54;
            this.textBoxSkim4BaseFreq.TextChanged += new System.EventHandler(this.textBoxSkim4BaseFreq_TextChanged);
            // 
            // checkBox4UseBaseFreq
            // 
            this.checkBox4UseBaseFreq.AutoSize = true;
            this.checkBox4UseBaseFreq.Location = new System.Drawing.Point(593, 347);
            this.checkBox4UseBaseFreq.Name = "checkBox4UseBaseFreq";
            this.checkBox4UseBaseFreq.Size = new System.Drawing.Size(15, 14);
            this.checkBox4UseBaseFreq.TabIndex = 53;
            this.checkBox4UseBaseFreq.UseVisualStyleBackColor = true;
            this.checkBox4UseBaseFreq.MouseClick += new System.Windows.Forms.MouseEventHandler(this.checkBox4UseBaseFreq_MouseClick);
            // 
            // checkBox4AutoConnect
            // 
            this.checkBox4AutoConnect.AutoSize = true;
            this.checkBox4AutoConnect.Location = new System.Drawing.Point(554, 346);
            this.checkBox4AutoConnect.Name = "checkBox4AutoConnect";
            this.checkBox4AutoConnect.Size = new System.Drawing.Size(15, 14);
            this.checkBox4AutoConnect.TabIndex = 52;
            this.checkBox4AutoConnect.UseVisualStyleBackColor = true;
            this.checkBox4AutoConnect.MouseClick += new System.Windows.Forms.MouseEventHandler(this.checkBox4AutoConnect_MouseClick);
            // 
            // buttonSkim4Connect
            // 
            this.buttonSkim4Connect.Location = new System.Drawing.Point(410, 342);
            this.buttonSkim4Connect.Name = "buttonSkim4Connect";
            this.buttonSkim4Connect.Size = new System.Drawing.Size(57, 23);
            this.buttonSkim4Connect.TabIndex = 51;
            this.buttonSkim4Connect.Text = "C";
            this.buttonSkim4Connect.UseVisualStyleBackColor = true;
            this.buttonSkim4Connect.Click += new System.EventHandler(this.buttonSkim4Connect_Click);
            // 
            // textBox4Port
            // 
            this.textBox4Port.Location = new System.Drawing.Point(337, 344);
            this.textBox4Port.Name = "textBox4Port";
            this.textBox4Port.Size = new System.Drawing.Size(54, 20);
            this.textBox4Port.TabIndex = 50;
            this.textBox4Port.Text = "7300";
            this.textBox4Port.TextChanged += new System.EventHandler(this.textBox4Port_TextChanged);
            // 
            // textBoxSkim4PassWord
            // 
            this.textBoxSkim4PassWord.Location = new System.Drawing.Point(133, 344);
            this.textBoxSkim4PassWord.Name = "textBoxSkim4PassWord";
            this.textBoxSkim4PassWord.Size = new System.Drawing.Size(68, 20);
            this.textBoxSkim4PassWord.TabIndex = 49;
            this.textBoxSkim4PassWord.Text = "Password";
            this.textBoxSkim4PassWord.TextChanged += new System.EventHandler(this.textBoxSkim4PassWord_TextChanged);
            // 
            // textBoxSkim4Call
            // 
            this.textBoxSkim4Call.Location = new System.Drawing.Point(54, 344);
            this.textBoxSkim4Call.Name = "textBoxSkim4Call";
            this.textBoxSkim4Call.Size = new System.Drawing.Size(63, 20);
            this.textBoxSkim4Call.TabIndex = 48;
            this.textBoxSkim4Call.Text = "N4CALL";
            this.textBoxSkim4Call.TextChanged += new System.EventHandler(this.textBoxSkim4Call_TextChanged);
            // 
            // labelSecSkimNum3
            // 
            this.labelSecSkimNum3.AutoSize = true;
            this.labelSecSkimNum3.Location = new System.Drawing.Point(27, 297);
            this.labelSecSkimNum3.Name = "labelSecSkimNum3";
            this.labelSecSkimNum3.Size = new System.Drawing.Size(13, 13);
            this.labelSecSkimNum3.TabIndex = 47;
            this.labelSecSkimNum3.Text = "3";
            // 
            // labelSkim3Status
            // 
            this.labelSkim3Status.AutoSize = true;
            this.labelSkim3Status.Location = new System.Drawing.Point(735, 297);
            this.labelSkim3Status.Name = "labelSkim3Status";
            this.labelSkim3Status.Size = new System.Drawing.Size(73, 13);
            this.labelSkim3Status.TabIndex = 46;
            this.labelSkim3Status.Text = "Disconnected\r\n";
            // 
            // buttonSkim3Disconnect
            // 
            this.buttonSkim3Disconnect.Location = new System.Drawing.Point(475, 292);
            this.buttonSkim3Disconnect.Name = "buttonSkim3Disconnect";
            this.buttonSkim3Disconnect.Size = new System.Drawing.Size(58, 23);
            this.buttonSkim3Disconnect.TabIndex = 45;
            this.buttonSkim3Disconnect.Text = "D";
            this.buttonSkim3Disconnect.UseVisualStyleBackColor = true;
            this.buttonSkim3Disconnect.Click += new System.EventHandler(this.buttonSkim3Disconnect_Click);
            // 
            // textBox3IPAddress
            // 
            this.textBox3IPAddress.Location = new System.Drawing.Point(220, 294);
            this.textBox3IPAddress.Name = "textBox3IPAddress";
            this.textBox3IPAddress.Size = new System.Drawing.Size(100, 20);
            this.textBox3IPAddress.TabIndex = 44;
            this.textBox3IPAddress.Text = "127.0.0.1";
            this.textBox3IPAddress.TextChanged += new System.EventHandler(this.textBox3IPAddress_TextChanged);
            // 
            // textBoxSkim3BaseFreq
            // 
            this.textBoxSkim3BaseFreq.Location = new System.Drawing.Point(611, 294);
            this.textBoxSkim3BaseFreq.Name = "textBoxSkim3BaseFreq";
            this.textBoxSkim3BaseFreq.Size = new System.Drawing.Size(100, 20);
            this.textBoxSkim3BaseFreq.TabIndex = 43;
            this.textBoxSkim3BaseFreq.TextChanged += new System.EventHandler(this.textBoxSkim3BaseFreq_TextChanged);
            // 
            // checkBox3UseBaseFreq
            // 
            this.checkBox3UseBaseFreq.AutoSize = true;
            this.checkBox3UseBaseFreq.Location = new System.Drawing.Point(593, 297);
            this.checkBox3UseBaseFreq.Name = "checkBox3UseBaseFreq";
            this.checkBox3UseBaseFreq.Size = new System.Drawing.Size(15, 14);
            this.checkBox3UseBaseFreq.TabIndex = 42;
            this.checkBox3UseBaseFreq.UseVisualStyleBackColor = true;
            this.checkBox3UseBaseFreq.MouseClick += new System.Windows.Forms.MouseEventHandler(this.checkBox3UseBaseFreq_MouseClick);
            // 
            // checkBox3AutoConnect
            // 
            this.checkBox3AutoConnect.AutoSize = true;
            this.checkBox3AutoConnect.Location = new System.Drawing.Point(554, 296);
            this.checkBox3AutoConnect.Name = "checkBox3AutoConnect";
            this.checkBox3AutoConnect.Size = new System.Drawing.Size(15, 14);
            this.checkBox3AutoConnect.TabIndex = 41;
            this.checkBox3AutoConnect.UseVisualStyleBackColor = true;
            this.checkBox3AutoConnect.MouseClick += new System.Windows.Forms.MouseEventHandler(this.checkBox3AutoConnect_MouseClick);
            // 
            // buttonSkim3Connect
            // 
            this.buttonSkim3Connect.Location = new System.Drawing.Point(410, 292);
            this.buttonSkim3Connect.Name = "buttonSkim3Connect";
            this.buttonSkim3Connect.Size = new System.Drawing.Size(57, 23);
            this.buttonSkim3Connect.TabIndex = 40;
            this.buttonSkim3Connect.Text = "C";
            this.buttonSkim3Connect.UseVisualStyleBackColor = true;
            this.buttonSkim3Connect.Click += new System.EventHandler(this.buttonSkim3Connect_Click);
            // 
            // textBox3Port
            // 
            this.textBox3Port.Location = new System.Drawing.Point(337, 294);
            this.textBox3Port.Name = "textBox3Port";
            this.textBox3Port.Size = new System.Drawing.Size(54, 20);
            this.textBox3Port.TabIndex = 39;
            this.textBox3Port.Text = "7300";
            this.textBox3Port.TextChanged += new System.EventHandler(this.textBox3Port_TextChanged);
            // 
            // textBoxSkim3PassWord
            // 
            this.textBoxSkim3PassWord.Location = new System.Drawing.Point(133, 294);
            this.textBoxSkim3PassWord.Name = "textBoxSkim3PassWord";
            this.textBoxSkim3PassWord.Size = new System.Drawing.Size(68, 20);
            this.textBoxSkim3PassWord.TabIndex = 38;
            this.textBoxSkim3PassWord.Text = "Password";
            this.textBoxSkim3PassWord.TextChanged += new System.EventHandler(this.textBoxSkim3PassWord_TextChanged);
            // 
            // textBoxSkim3Call
            // 
            this.textBoxSkim3Call.Location = new System.Drawing.Point(54, 294);
            this.textBoxSkim3Call.Name = "textBoxSkim3Call";
            this.textBoxSkim3Call.Size = new System.Drawing.Size(63, 20);
            this.textBoxSkim3Call.TabIndex = 37;
            this.textBoxSkim3Call.Text = "N3CALL";
            this.textBoxSkim3Call.TextChanged += new System.EventHandler(this.textBoxSkim3Call_TextChanged);
            // 
            // labelSecSkimNum2
            // 
            this.labelSecSkimNum2.AutoSize = true;
            this.labelSecSkimNum2.Location = new System.Drawing.Point(27, 247);
            this.labelSecSkimNum2.Name = "labelSecSkimNum2";
            this.labelSecSkimNum2.Size = new System.Drawing.Size(13, 13);
            this.labelSecSkimNum2.TabIndex = 36;
            this.labelSecSkimNum2.Text = "2";
            // 
            // labelSkim2Status
            // 
            this.labelSkim2Status.AutoSize = true;
            this.labelSkim2Status.Location = new System.Drawing.Point(735, 246);
            this.labelSkim2Status.Name = "labelSkim2Status";
            this.labelSkim2Status.Size = new System.Drawing.Size(73, 13);
            this.labelSkim2Status.TabIndex = 35;
            this.labelSkim2Status.Text = "Disconnected\r\n";
            // 
            // buttonSkim2Disconnect
            // 
            this.buttonSkim2Disconnect.Location = new System.Drawing.Point(476, 241);
            this.buttonSkim2Disconnect.Name = "buttonSkim2Disconnect";
            this.buttonSkim2Disconnect.Size = new System.Drawing.Size(58, 23);
            this.buttonSkim2Disconnect.TabIndex = 34;
            this.buttonSkim2Disconnect.Text = "D";
            this.buttonSkim2Disconnect.UseVisualStyleBackColor = true;
            this.buttonSkim2Disconnect.Click += new System.EventHandler(this.buttonSkim2Disconnect_Click);
            // 
            // textBox2IPAddress
            // 
            this.textBox2IPAddress.Location = new System.Drawing.Point(220, 244);
            this.textBox2IPAddress.Name = "textBox2IPAddress";
            this.textBox2IPAddress.Size = new System.Drawing.Size(100, 20);
            this.textBox2IPAddress.TabIndex = 33;
            this.textBox2IPAddress.Text = "127.0.0.1";
            this.textBox2IPAddress.TextChanged += new System.EventHandler(this.textBox2IPAddress_TextChanged);
            // 
            // textBoxSkim2BaseFreq
            // 
            this.textBoxSkim2BaseFreq.Location = new System.Drawing.Point(611, 243);
            this.textBoxSkim2BaseFreq.Name = "textBoxSkim2BaseFreq";
            this.textBoxSkim2BaseFreq.Size = new System.Drawing.Size(100, 20);
            this.textBoxSkim2BaseFreq.TabIndex = 32;
            this.textBoxSkim2BaseFreq.TextChanged += new System.EventHandler(this.textBoxSkim2BaseFreq_TextChanged);
            // 
            // checkBox2UseBaseFreq
            // 
            this.checkBox2UseBaseFreq.AutoSize = true;
            this.checkBox2UseBaseFreq.Location = new System.Drawing.Point(593, 247);
            this.checkBox2UseBaseFreq.Name = "checkBox2UseBaseFreq";
            this.checkBox2UseBaseFreq.Size = new System.Drawing.Size(15, 14);
            this.checkBox2UseBaseFreq.TabIndex = 31;
            this.checkBox2UseBaseFreq.UseVisualStyleBackColor = true;
            this.checkBox2UseBaseFreq.MouseClick += new System.Windows.Forms.MouseEventHandler(this.checkBox2UseBaseFreq_MouseClick);
            // 
            // checkBox2AutoConnect
            // 
            this.checkBox2AutoConnect.AutoSize = true;
            this.checkBox2AutoConnect.Location = new System.Drawing.Point(554, 247);
            this.checkBox2AutoConnect.Name = "checkBox2AutoConnect";
            this.checkBox2AutoConnect.Size = new System.Drawing.Size(15, 14);
            this.checkBox2AutoConnect.TabIndex = 30;
            this.checkBox2AutoConnect.UseVisualStyleBackColor = true;
            this.checkBox2AutoConnect.MouseClick += new System.Windows.Forms.MouseEventHandler(this.checkBox2AutoConnect_MouseClick);
            // 
            // buttonSkim2Connect
            // 
            this.buttonSkim2Connect.Location = new System.Drawing.Point(410, 241);
            this.buttonSkim2Connect.Name = "buttonSkim2Connect";
            this.buttonSkim2Connect.Size = new System.Drawing.Size(57, 23);
            this.buttonSkim2Connect.TabIndex = 29;
            this.buttonSkim2Connect.Text = "C";
            this.buttonSkim2Connect.UseVisualStyleBackColor = true;
            this.buttonSkim2Connect.Click += new System.EventHandler(this.buttonSkim2Connect_Click);
            // 
            // textBox2Port
            // 
            this.textBox2Port.Location = new System.Drawing.Point(337, 244);
            this.textBox2Port.Name = "textBox2Port";
            this.textBox2Port.Size = new System.Drawing.Size(54, 20);
            this.textBox2Port.TabIndex = 28;
            this.textBox2Port.Text = "7300";
            this.textBox2Port.TextChanged += new System.EventHandler(this.textBox2Port_TextChanged);
            // 
            // textBoxSkim2PassWord
            // 
            this.textBoxSkim2PassWord.Location = new System.Drawing.Point(133, 244);
            this.textBoxSkim2PassWord.Name = "textBoxSkim2PassWord";
            this.textBoxSkim2PassWord.Size = new System.Drawing.Size(68, 20);
            this.textBoxSkim2PassWord.TabIndex = 27;
            this.textBoxSkim2PassWord.Text = "Password";
            this.textBoxSkim2PassWord.TextChanged += new System.EventHandler(this.textBoxSkim2PassWord_TextChanged);
            // 
            // textBoxSkim2Call
            // 
            this.textBoxSkim2Call.Location = new System.Drawing.Point(54, 244);
            this.textBoxSkim2Call.Name = "textBoxSkim2Call";
            this.textBoxSkim2Call.Size = new System.Drawing.Size(63, 20);
            this.textBoxSkim2Call.TabIndex = 26;
            this.textBoxSkim2Call.Text = "N2CALL";
            this.textBoxSkim2Call.TextChanged += new System.EventHandler(this.textBoxSkim2Call_TextChanged);
            // 
            // labelSecSkimNum1
            // 
            this.labelSecSkimNum1.AutoSize = true;
            this.labelSecSkimNum1.Location = new System.Drawing.Point(27, 199);
            this.labelSecSkimNum1.Name = "labelSecSkimNum1";
            this.labelSecSkimNum1.Size = new System.Drawing.Size(13, 13);
            this.labelSecSkimNum1.TabIndex = 25;
            this.labelSecSkimNum1.Text = "1";
            // 
            // labelSecSkimNumbers
            // 
            this.labelSecSkimNumbers.AutoSize = true;
            this.labelSecSkimNumbers.Location = new System.Drawing.Point(13, 157);
            this.labelSecSkimNumbers.Name = "labelSecSkimNumbers";
            this.labelSecSkimNumbers.Size = new System.Drawing.Size(47, 26);
            this.labelSecSkimNumbers.TabIndex = 24;
            this.labelSecSkimNumbers.Text = "Skimmer\r\nNumber";
            this.labelSecSkimNumbers.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelSecSkimmsStatus
            // 
            this.labelSecSkimmsStatus.AutoSize = true;
            this.labelSecSkimmsStatus.Location = new System.Drawing.Point(752, 171);
            this.labelSecSkimmsStatus.Name = "labelSecSkimmsStatus";
            this.labelSecSkimmsStatus.Size = new System.Drawing.Size(37, 13);
            this.labelSecSkimmsStatus.TabIndex = 23;
            this.labelSecSkimmsStatus.Text = "Status";
            // 
            // labelSkim1Status
            // 
            this.labelSkim1Status.AutoSize = true;
            this.labelSkim1Status.Location = new System.Drawing.Point(735, 193);
            this.labelSkim1Status.Name = "labelSkim1Status";
            this.labelSkim1Status.Size = new System.Drawing.Size(73, 13);
            this.labelSkim1Status.TabIndex = 22;
            this.labelSkim1Status.Text = "Disconnected\r\n";
            // 
            // buttonSkim1Disconnect
            // 
            this.buttonSkim1Disconnect.Location = new System.Drawing.Point(476, 193);
            this.buttonSkim1Disconnect.Name = "buttonSkim1Disconnect";
            this.buttonSkim1Disconnect.Size = new System.Drawing.Size(57, 23);
            this.buttonSkim1Disconnect.TabIndex = 21;
            this.buttonSkim1Disconnect.Text = "D";
            this.buttonSkim1Disconnect.UseVisualStyleBackColor = true;
            this.buttonSkim1Disconnect.Click += new System.EventHandler(this.buttonSkim1Disconnect_Click);
            // 
            // labelSecSkimBaseValues
            // 
            this.labelSecSkimBaseValues.AutoSize = true;
            this.labelSecSkimBaseValues.Location = new System.Drawing.Point(600, 159);
            this.labelSecSkimBaseValues.Name = "labelSecSkimBaseValues";
            this.labelSecSkimBaseValues.Size = new System.Drawing.Size(84, 13);
            this.labelSecSkimBaseValues.TabIndex = 19;
            this.labelSecSkimBaseValues.Text = "Base Frequency";
            // 
            // labelSecSkimsBaseFreqValues
            // 
            this.labelSecSkimsBaseFreqValues.AutoSize = true;
            this.labelSecSkimsBaseFreqValues.Location = new System.Drawing.Point(622, 172);
            this.labelSecSkimsBaseFreqValues.Name = "labelSecSkimsBaseFreqValues";
            this.labelSecSkimsBaseFreqValues.Size = new System.Drawing.Size(72, 13);
            this.labelSecSkimsBaseFreqValues.TabIndex = 18;
            this.labelSecSkimsBaseFreqValues.Text = "Value (in Khz)";
            // 
            // labelSecSkimsUseBaseFreq
            // 
            this.labelSecSkimsUseBaseFreq.AutoSize = true;
            this.labelSecSkimsUseBaseFreq.Location = new System.Drawing.Point(590, 172);
            this.labelSecSkimsUseBaseFreq.Name = "labelSecSkimsUseBaseFreq";
            this.labelSecSkimsUseBaseFreq.Size = new System.Drawing.Size(32, 13);
            this.labelSecSkimsUseBaseFreq.TabIndex = 17;
            this.labelSecSkimsUseBaseFreq.Text = "Use?";
            // 
            // labelSecSkimsAutoStart
            // 
            this.labelSecSkimsAutoStart.AutoSize = true;
            this.labelSecSkimsAutoStart.Location = new System.Drawing.Point(536, 159);
            this.labelSecSkimsAutoStart.Name = "labelSecSkimsAutoStart";
            this.labelSecSkimsAutoStart.Size = new System.Drawing.Size(53, 26);
            this.labelSecSkimsAutoStart.TabIndex = 16;
            this.labelSecSkimsAutoStart.Text = "Auto\r\nConnect?";
            this.labelSecSkimsAutoStart.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelSecSkimsDisconnect
            // 
            this.labelSecSkimsDisconnect.AutoSize = true;
            this.labelSecSkimsDisconnect.Location = new System.Drawing.Point(473, 159);
            this.labelSecSkimsDisconnect.Name = "labelSecSkimsDisconnect";
            this.labelSecSkimsDisconnect.Size = new System.Drawing.Size(61, 26);
            this.labelSecSkimsDisconnect.TabIndex = 15;
            this.labelSecSkimsDisconnect.Text = "Disconnect\r\nSkimmer";
            this.labelSecSkimsDisconnect.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelSecSkimsConnect
            // 
            this.labelSecSkimsConnect.AutoSize = true;
            this.labelSecSkimsConnect.Location = new System.Drawing.Point(416, 159);
            this.labelSecSkimsConnect.Name = "labelSecSkimsConnect";
            this.labelSecSkimsConnect.Size = new System.Drawing.Size(47, 26);
            this.labelSecSkimsConnect.TabIndex = 14;
            this.labelSecSkimsConnect.Text = "Connect\r\nSkimmer";
        }

        #endregion
    }
}
