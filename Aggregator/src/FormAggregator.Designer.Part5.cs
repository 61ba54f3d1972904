namespace Aggregator
{
    using global::System.ComponentModel;
    using global::System.Drawing;
    using System.Windows.Forms;

    public partial class FormAggregator
    {
        private void InitializeComponentPart5()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormAggregator));
            this.labelSecSkimsConnect.TextAlign = ContentAlignment.TopCenter;
            this.SecSkimsPort.AutoSize = true;
            this.SecSkimsPort.Location = new Point(343, 159);
            this.SecSkimsPort.Name = "SecSkimsPort";
            this.SecSkimsPort.Size = new Size(44, 26);
            this.SecSkimsPort.TabIndex = 13;
            this.SecSkimsPort.Text = "Port\r\nNumber";
            this.SecSkimsPort.TextAlign = ContentAlignment.TopCenter;
            this.labelSecSkimsIPAddress.AutoSize = true;
            this.labelSecSkimsIPAddress.Location = new Point(235, 172);
            this.labelSecSkimsIPAddress.Name = "labelSecSkimsIPAddress";
            this.labelSecSkimsIPAddress.Size = new Size(58, 13);
            this.labelSecSkimsIPAddress.TabIndex = 12;
            this.labelSecSkimsIPAddress.Text = "IP Address";
            this.labelSecSkimsPassword.AutoSize = true;
            this.labelSecSkimsPassword.Location = new Point(143, 171);
            this.labelSecSkimsPassword.Name = "labelSecSkimsPassword";
            this.labelSecSkimsPassword.Size = new Size(53, 13);
            this.labelSecSkimsPassword.TabIndex = 11;
            this.labelSecSkimsPassword.Text = "Password";
            this.labelSecSkimsCallSign.AutoSize = true;
            this.labelSecSkimsCallSign.Location = new Point(72, 172);
            this.labelSecSkimsCallSign.Name = "labelSecSkimsCallSign";
            this.labelSecSkimsCallSign.Size = new Size(45, 13);
            this.labelSecSkimsCallSign.TabIndex = 10;
            this.labelSecSkimsCallSign.Text = "CallSign";
            this.textBox1IPAddress.Location = new Point(217, 194);
            this.textBox1IPAddress.Name = "textBox1IPAddress";
            this.textBox1IPAddress.Size = new Size(100, 20);
            this.textBox1IPAddress.TabIndex = 9;
            this.textBox1IPAddress.Text = "127.0.0.1";
            this.textBox1IPAddress.TextChanged += new System.EventHandler(this.textBox1IPAddress_TextChanged);
            this.textBoxSkim1BaseFreq.Location = new Point(611, 193);
            this.textBoxSkim1BaseFreq.Name = "textBoxSkim1BaseFreq";
            this.textBoxSkim1BaseFreq.Size = new Size(100, 20);
            this.textBoxSkim1BaseFreq.TabIndex = 8;
            this.textBoxSkim1BaseFreq.TextChanged += new System.EventHandler(this.textBoxSkim1BaseFreq_TextChanged);
            // 
            // checkBox1UseBaseFreq
            // 
            this.checkBox1UseBaseFreq.AutoSize = true;
            this.checkBox1UseBaseFreq.Location = new Point(593, 196);
            this.checkBox1UseBaseFreq.Name = "checkBox1UseBaseFreq";
            this.checkBox1UseBaseFreq.Size = new Size(15, 14);
            this.checkBox1UseBaseFreq.TabIndex = 7;
            this.checkBox1UseBaseFreq.UseVisualStyleBackColor = true;
            this.checkBox1UseBaseFreq.MouseClick += new System.Windows.Forms.MouseEventHandler(this.checkBox1UseBaseFreq_MouseClick);
            // 
            // checkBox1AutoConnect
            // 
            this.checkBox1AutoConnect.AutoSize = true;
            this.checkBox1AutoConnect.Location = new Point(554, 196);
            this.checkBox1AutoConnect.Name = "checkBox1AutoConnect";
            this.checkBox1AutoConnect.Size = new Size(15, 14);
            this.checkBox1AutoConnect.TabIndex = 6;
            this.checkBox1AutoConnect.UseVisualStyleBackColor = true;
            this.checkBox1AutoConnect.MouseClick += new System.Windows.Forms.MouseEventHandler(this.checkBox1AutoConnect_MouseClick);
            // 
            // buttonSkim1Connect
            // 
            this.buttonSkim1Connect.Location = new Point(410, 193);
            this.buttonSkim1Connect.Name = "buttonSkim1Connect";
            this.buttonSkim1Connect.Size = new Size(57, 23);
            this.buttonSkim1Connect.TabIndex = 4;
            this.buttonSkim1Connect.Text = "C";
            this.buttonSkim1Connect.UseVisualStyleBackColor = true;
            this.buttonSkim1Connect.Click += new System.EventHandler(this.buttonSkim1Connect_Click);
            // 
            // textBox1Port
            // 
            this.textBox1Port.Location = new Point(337, 194);
            this.textBox1Port.Name = "textBox1Port";
            this.textBox1Port.Size = new Size(54, 20);
            this.textBox1Port.TabIndex = 3;
            this.textBox1Port.Text = "7300";
            this.textBox1Port.TextChanged += new System.EventHandler(this.textBox1Port_TextChanged);
            this.textBoxSkim1PassWord.Location = new Point(133, 194);
            this.textBoxSkim1PassWord.Name = "textBoxSkim1PassWord";
            this.textBoxSkim1PassWord.Size = new Size(68, 20);
            this.textBoxSkim1PassWord.TabIndex = 2;
            this.textBoxSkim1PassWord.Text = "Password";
            this.textBoxSkim1PassWord.TextChanged += new System.EventHandler(this.textBoxSkim1PassWord_TextChanged);
            this.textBoxSkim1Call.Location = new Point(54, 194);
            this.textBoxSkim1Call.Name = "textBoxSkim1Call";
            this.textBoxSkim1Call.Size = new Size(63, 20);
            this.textBoxSkim1Call.TabIndex = 1;
            this.textBoxSkim1Call.Text = "N1CALL";
            this.textBoxSkim1Call.TextChanged += new System.EventHandler(this.textBoxSkim1Call_TextChanged);
            // 
            // tabPageRTTYSkimServ
            // 
            this.tabPageRTTYSkimServ.BackColor = SystemColors.ControlLight;
            this.tabPageRTTYSkimServ.Controls.Add(this.textBoxForcePrimaryRTTYSkimServStartStopOnRotation);
            this.tabPageRTTYSkimServ.Controls.Add(this.checkBoxForcePrimaryRTTYSkimServStartStopOnRotation);
            this.tabPageRTTYSkimServ.Controls.Add(this.buttonRTTYSkimServEdContestsIni);
            this.tabPageRTTYSkimServ.Controls.Add(this.labelRTTYSkimServContestsiniExplination);
            this.tabPageRTTYSkimServ.Controls.Add(this.labelRTYSkimServExeLocationExample);
            this.tabPageRTTYSkimServ.Controls.Add(this.textBoxRTTYSkimServExeLocation);
            this.tabPageRTTYSkimServ.Controls.Add(this.buttonRTTYSkimServExeBrowse);
            this.tabPageRTTYSkimServ.Controls.Add(this.labelRTTYSkimServExeFileLocation);
            this.tabPageRTTYSkimServ.Controls.Add(this.labelRTYSkimServIniLocationExample);
            this.tabPageRTTYSkimServ.Controls.Add(this.labelRTTYSkimServIniFileLocation);
            this.tabPageRTTYSkimServ.Controls.Add(this.buttonRTTYSkimServIniBrowse);
            this.tabPageRTTYSkimServ.Controls.Add(this.buttonRTTYSkimServEditIniFile);
            this.tabPageRTTYSkimServ.Controls.Add(this.textBoxRTTYSkimServIniLocation);
            this.tabPageRTTYSkimServ.Controls.Add(this.labelRTTYSkimServErrorLookingForContestini);
            this.tabPageRTTYSkimServ.Controls.Add(this.checkBoxRttySkimServRttyFolloCW);
            this.tabPageRTTYSkimServ.Controls.Add(this.textBoxRTTYSkimServIntro);
            this.tabPageRTTYSkimServ.Location = new Point(4, 22);
            this.tabPageRTTYSkimServ.Name = "tabPageRTTYSkimServ";
            this.tabPageRTTYSkimServ.Size = new Size(935, 628);
            this.tabPageRTTYSkimServ.TabIndex = 7;
            this.tabPageRTTYSkimServ.Text = "RTTYSkimServ";
            // 
            // textBoxForcePrimaryRTTYSkimServStartStopOnRotation
            // 
            this.textBoxForcePrimaryRTTYSkimServStartStopOnRotation.BackColor = SystemColors.ControlLight;
            this.textBoxForcePrimaryRTTYSkimServStartStopOnRotation.BorderStyle = BorderStyle.None;
            this.textBoxForcePrimaryRTTYSkimServStartStopOnRotation.Location = new Point(27, 521);
            this.textBoxForcePrimaryRTTYSkimServStartStopOnRotation.Multiline = true;
            this.textBoxForcePrimaryRTTYSkimServStartStopOnRotation.Name = "textBoxForcePrimaryRTTYSkimServStartStopOnRotation";
            this.textBoxForcePrimaryRTTYSkimServStartStopOnRotation.Size = new Size(865, 48);
            this.textBoxForcePrimaryRTTYSkimServStartStopOnRotation.TabIndex = 20;
            this.textBoxForcePrimaryRTTYSkimServStartStopOnRotation.Text = resources.GetString("textBoxForcePrimaryRTTYSkimServStartStopOnRotation.Text");
            // 
            // checkBoxForcePrimaryRTTYSkimServStartStopOnRotation
            // 
            this.checkBoxForcePrimaryRTTYSkimServStartStopOnRotation.AutoSize = true;
            this.checkBoxForcePrimaryRTTYSkimServStartStopOnRotation.CheckAlign = ContentAlignment.MiddleRight;
            this.checkBoxForcePrimaryRTTYSkimServStartStopOnRotation.Location = new Point(115, 575);
            this.checkBoxForcePrimaryRTTYSkimServStartStopOnRotation.Name = "checkBoxForcePrimaryRTTYSkimServStartStopOnRotation";
            this.checkBoxForcePrimaryRTTYSkimServStartStopOnRotation.Size = new Size(560, 17);
            this.checkBoxForcePrimaryRTTYSkimServStartStopOnRotation.TabIndex = 19;
            this.checkBoxForcePrimaryRTTYSkimServStartStopOnRotation.Text = "Check this box if Aggregator should force RTTY Skimmer Server to Stop and Start wh" +
    "en it is the Primary Skimmer.";
            this.checkBoxForcePrimaryRTTYSkimServStartStopOnRotation.UseVisualStyleBackColor = true;
            this.checkBoxForcePrimaryRTTYSkimServStartStopOnRotation.CheckedChanged += new System.EventHandler(this.checkBoxForcePrimaryRTTYSkimServStartStopOnRotation_CheckedChanged);
            this.buttonRTTYSkimServEdContestsIni.Location = new Point(548, 381);
            this.buttonRTTYSkimServEdContestsIni.Name = "buttonRTTYSkimServEdContestsIni";
            this.buttonRTTYSkimServEdContestsIni.Size = new Size(75, 23);
            this.buttonRTTYSkimServEdContestsIni.TabIndex = 18;
            this.buttonRTTYSkimServEdContestsIni.Text = "Edit";
            this.buttonRTTYSkimServEdContestsIni.UseVisualStyleBackColor = true;
            this.buttonRTTYSkimServEdContestsIni.Click += new System.EventHandler(this.buttonRTTYSkimServEdContestsIni_Click);
            this.labelRTTYSkimServContestsiniExplination.AutoSize = true;
            this.labelRTTYSkimServContestsiniExplination.Location = new Point(156, 359);
            this.labelRTTYSkimServContestsiniExplination.Name = "labelRTTYSkimServContestsiniExplination";
            this.labelRTTYSkimServContestsiniExplination.Size = new Size(345, 65);
            this.labelRTTYSkimServContestsiniExplination.TabIndex = 17;
            this.labelRTTYSkimServContestsiniExplination.Text = resources.GetString("labelRTTYSkimServContestsiniExplination.Text");
            this.labelRTYSkimServExeLocationExample.AutoSize = true;
            this.labelRTYSkimServExeLocationExample.Location = new Point(99, 208);
            this.labelRTYSkimServExeLocationExample.Name = "labelRTYSkimServExeLocationExample";
            this.labelRTYSkimServExeLocationExample.Size = new Size(356, 13);
            this.labelRTYSkimServExeLocationExample.TabIndex = 16;
            this.labelRTYSkimServExeLocationExample.Text = "Example: C:\\Program Files (x86)\\Afreet\\RTTYSkimSrv\\RTTYSkimSrv.exe";
            this.textBoxRTTYSkimServExeLocation.Location = new Point(88, 182);
            this.textBoxRTTYSkimServExeLocation.Name = "textBoxRTTYSkimServExeLocation";
            this.textBoxRTTYSkimServExeLocation.Size = new Size(577, 20);
            this.textBoxRTTYSkimServExeLocation.TabIndex = 15;
            this.textBoxRTTYSkimServExeLocation.TextChanged += new System.EventHandler(this.textBoxRTTYSkimServExeLocation_TextChanged);
            this.buttonRTTYSkimServExeBrowse.Location = new Point(685, 182);
            this.buttonRTTYSkimServExeBrowse.Name = "buttonRTTYSkimServExeBrowse";
            this.buttonRTTYSkimServExeBrowse.Size = new Size(75, 23);
            this.buttonRTTYSkimServExeBrowse.TabIndex = 14;
            this.buttonRTTYSkimServExeBrowse.Text = "Browse";
            this.buttonRTTYSkimServExeBrowse.UseVisualStyleBackColor = true;
            this.buttonRTTYSkimServExeBrowse.Click += new System.EventHandler(this.buttonRTTYSkimServExeBrowse_Click);
            this.labelRTTYSkimServExeFileLocation.AutoSize = true;
            this.labelRTTYSkimServExeFileLocation.Location = new Point(213, 166);
            this.labelRTTYSkimServExeFileLocation.Name = "labelRTTYSkimServExeFileLocation";
            this.labelRTTYSkimServExeFileLocation.Size = new Size(220, 13);
            this.labelRTTYSkimServExeFileLocation.TabIndex = 13;
            this.labelRTTYSkimServExeFileLocation.Text = "Set the location for RTTYSkimServ.exe here.";
            this.labelRTYSkimServIniLocationExample.AutoSize = true;
            this.labelRTYSkimServIniLocationExample.Location = new Point(99, 304);
            this.labelRTYSkimServIniLocationExample.Name = "labelRTYSkimServIniLocationExample";
            this.labelRTYSkimServIniLocationExample.Size = new Size(457, 13);
            this.labelRTYSkimServIniLocationExample.TabIndex = 12;
            this.labelRTYSkimServIniLocationExample.Text = "Example: C:\\Users\\UserName\\AppData\\Roaming\\Afreet\\Products\\RttySkimServ\\RttySkimServ.ini";
            this.labelRTTYSkimServIniFileLocation.AutoSize = true;
            this.labelRTTYSkimServIniFileLocation.Location = new Point(213, 265);
            this.labelRTTYSkimServIniFileLocation.Name = "labelRTTYSkimServIniFileLocation";
            this.labelRTTYSkimServIniFileLocation.Size = new Size(213, 13);
            this.labelRTTYSkimServIniFileLocation.TabIndex = 11;
            this.labelRTTYSkimServIniFileLocation.Text = "Set the location for RTTYSkimServ.ini here.";
            this.buttonRTTYSkimServIniBrowse.Location = new Point(685, 281);
            this.buttonRTTYSkimServIniBrowse.Name = "buttonRTTYSkimServIniBrowse";
            this.buttonRTTYSkimServIniBrowse.Size = new Size(75, 23);
            this.buttonRTTYSkimServIniBrowse.TabIndex = 10;
            this.buttonRTTYSkimServIniBrowse.Text = "Browse";
            this.buttonRTTYSkimServIniBrowse.UseVisualStyleBackColor = true;
            this.buttonRTTYSkimServIniBrowse.Click += new System.EventHandler(this.buttonRTTYSkimServBrowse_Click);
            this.buttonRTTYSkimServEditIniFile.Location = new Point(766, 281);
            this.buttonRTTYSkimServEditIniFile.Name = "buttonRTTYSkimServEditIniFile";
            this.buttonRTTYSkimServEditIniFile.Size = new Size(75, 23);
            this.buttonRTTYSkimServEditIniFile.TabIndex = 9;
            this.buttonRTTYSkimServEditIniFile.Text = "Edit";
            this.buttonRTTYSkimServEditIniFile.UseVisualStyleBackColor = true;
            this.buttonRTTYSkimServEditIniFile.Click += new System.EventHandler(this.buttonRTTYSkimServEditIniFile_Click);
            this.textBoxRTTYSkimServIniLocation.Location = new Point(88, 281);
            this.textBoxRTTYSkimServIniLocation.Name = "textBoxRTTYSkimServIniLocation";
            this.textBoxRTTYSkimServIniLocation.Size = new Size(577, 20);
            this.textBoxRTTYSkimServIniLocation.TabIndex = 8;
            this.textBoxRTTYSkimServIniLocation.TextChanged += new System.EventHandler(this.textBoxRTTYSkimServIniLocation_TextChanged);
            this.labelRTTYSkimServErrorLookingForContestini.AutoSize = true;
            this.labelRTTYSkimServErrorLookingForContestini.ForeColor = Color.Red;
            this.labelRTTYSkimServErrorLookingForContestini.Location = new Point(472, 441);
            this.labelRTTYSkimServErrorLookingForContestini.Name = "labelRTTYSkimServErrorLookingForContestini";
            this.labelRTTYSkimServErrorLookingForContestini.Size = new Size(132, 13);
            this.labelRTTYSkimServErrorLookingForContestini.TabIndex = 7;
            this.labelRTTYSkimServErrorLookingForContestini.Text = "Contests.ini Error Message";
            this.checkBoxRttySkimServRttyFolloCW.AutoSize = true;
            this.checkBoxRttySkimServRttyFolloCW.CheckAlign = ContentAlignment.MiddleRight;
            this.checkBoxRttySkimServRttyFolloCW.Location = new Point(132, 125);
            this.checkBoxRttySkimServRttyFolloCW.Name = "checkBoxRttySkimServRttyFolloCW";
            this.checkBoxRttySkimServRttyFolloCW.Size = new Size(472, 17);
            this.checkBoxRttySkimServRttyFolloCW.TabIndex = 3;
            this.checkBoxRttySkimServRttyFolloCW.Text = "Check this box if Aggregator should force RTTY Skimmer Server to follow CW Skimmer" +
    " Server.";
            this.checkBoxRttySkimServRttyFolloCW.UseVisualStyleBackColor = true;
            this.checkBoxRttySkimServRttyFolloCW.CheckedChanged += new System.EventHandler(this.checkBoxRttySkimServRttyFolloCW_CheckedChanged);
            this.textBoxRTTYSkimServIntro.BackColor = SystemColors.ControlLight;
            this.textBoxRTTYSkimServIntro.BorderStyle = BorderStyle.None;
            this.textBoxRTTYSkimServIntro.Location = new Point(11, 12);
            this.textBoxRTTYSkimServIntro.Multiline = true;
            this.textBoxRTTYSkimServIntro.Name = "textBoxRTTYSkimServIntro";
            this.textBoxRTTYSkimServIntro.Size = new Size(869, 114);
            this.textBoxRTTYSkimServIntro.TabIndex = 0;
            this.textBoxRTTYSkimServIntro.Text = resources.GetString("textBoxRTTYSkimServIntro.Text");

            // 
            // tabPageFT8
            // 
            this.tabPageFT8.BackColor = SystemColors.ControlLight;
            this.tabPageFT8.Controls.Add(this.labelFT821Time);
            this.tabPageFT8.Controls.Add(this.labelFT821DialFrequency);
            this.tabPageFT8.Controls.Add(this.textBoxFT821Port);
            this.tabPageFT8.Controls.Add(this.textBoxFT821CalibrationFactor);
            this.tabPageFT8.Controls.Add(this.checkBoxFT821Use);
            this.tabPageFT8.Controls.Add(this.labelFT821InstanceNumber);
            this.tabPageFT8.Controls.Add(this.labelFT820Time);
            this.tabPageFT8.Controls.Add(this.labelFT820DialFrequency);
            this.tabPageFT8.Controls.Add(this.textBoxFT820Port);
            this.tabPageFT8.Controls.Add(this.textBoxFT820CalibrationFactor);
            this.tabPageFT8.Controls.Add(this.checkBoxFT820Use);
            this.tabPageFT8.Controls.Add(this.labelFT820InstanceNumber);
            this.tabPageFT8.Controls.Add(this.labelFT819Time);
            this.tabPageFT8.Controls.Add(this.labelFT819DialFrequency);
            this.tabPageFT8.Controls.Add(this.textBoxFT819Port);
            this.tabPageFT8.Controls.Add(this.textBoxFT819CalibrationFactor);
            this.tabPageFT8.Controls.Add(this.checkBoxFT819Use);
            this.tabPageFT8.Controls.Add(this.labelFT819InstanceNumber);
            this.tabPageFT8.Controls.Add(this.labelFT818Time);
            this.tabPageFT8.Controls.Add(this.labelFT817Time);
            this.tabPageFT8.Controls.Add(this.labelFT816Time);
            this.tabPageFT8.Controls.Add(this.labelFT815Time);
            this.tabPageFT8.Controls.Add(this.labelFT814Time);
            this.tabPageFT8.Controls.Add(this.labelFT813Time);
            this.tabPageFT8.Controls.Add(this.labelFT812Time);
            this.tabPageFT8.Controls.Add(this.labelFT811Time);
            this.tabPageFT8.Controls.Add(this.labelFT8Column6Heading);
            this.tabPageFT8.Controls.Add(this.labelFT8TabTopInstructions9);
            this.tabPageFT8.Controls.Add(this.labelFT8TabTopInstructions8);
            this.tabPageFT8.Controls.Add(this.labelFT8TabTopInstructions7);
            this.tabPageFT8.Controls.Add(this.labelFT8TabTopInstructions6);
            this.tabPageFT8.Controls.Add(this.labelFT8TabTopInstructions5);
            this.tabPageFT8.Controls.Add(this.labelFT8TabTopInstructions4);
            this.tabPageFT8.Controls.Add(this.labelFT8TabTopInstructions3);
            this.tabPageFT8.Controls.Add(this.labelFT8TabTopInstructions2);
            this.tabPageFT8.Controls.Add(this.labelFT8TabTopInstructions1);
            this.tabPageFT8.Controls.Add(this.labelFT8Column1Heading);
            this.tabPageFT8.Controls.Add(this.labelFT8Column5Heading);
            this.tabPageFT8.Controls.Add(this.labelFT8Column4Heading);
            this.tabPageFT8.Controls.Add(this.labelFT8Column3Heading);
            this.tabPageFT8.Controls.Add(this.labelFT8Column2Heading);
            this.tabPageFT8.Controls.Add(this.labelFT818DialFrequency);
            this.tabPageFT8.Controls.Add(this.labelFT817DialFrequency);
            this.tabPageFT8.Controls.Add(this.labelFT816DialFrequency);
            this.tabPageFT8.Controls.Add(this.labelFT815DialFrequency);
            this.tabPageFT8.Controls.Add(this.labelFT814DialFrequency);
            this.tabPageFT8.Controls.Add(this.labelFT813DialFrequency);
            this.tabPageFT8.Controls.Add(this.labelFT812DialFrequency);
            this.tabPageFT8.Controls.Add(this.labelFT811DialFrequency);
            this.tabPageFT8.Controls.Add(this.listBoxFT8CQSpots);
            this.tabPageFT8.Controls.Add(this.buttonApplyFT8Changes);
            this.tabPageFT8.Controls.Add(this.textBoxFT818Port);
            this.tabPageFT8.Controls.Add(this.textBoxFT818CalibrationFactor);
            this.tabPageFT8.Controls.Add(this.checkBoxFT818Use);
            this.tabPageFT8.Controls.Add(this.labelFT818InstanceNumber);
            this.tabPageFT8.Controls.Add(this.textBoxFT817Port);
            this.tabPageFT8.Controls.Add(this.textBoxFT817CalibrationFactor);
            this.tabPageFT8.Controls.Add(this.checkBoxFT817Use);
            this.tabPageFT8.Controls.Add(this.labelFT8172InstanceNumber);
            this.tabPageFT8.Controls.Add(this.textBoxFT816Port);
            this.tabPageFT8.Controls.Add(this.textBoxFT816CalibrationFactor);
            this.tabPageFT8.Controls.Add(this.checkBoxFT816Use);
            this.tabPageFT8.Controls.Add(this.labelFT816InstanceNumber);
            this.tabPageFT8.Controls.Add(this.textBoxFT815Port);
            this.tabPageFT8.Controls.Add(this.textBoxFT815CalibrationFactor);
            this.tabPageFT8.Controls.Add(this.checkBoxFT815Use);
            this.tabPageFT8.Controls.Add(this.labelFT815InstanceNumber);
            this.tabPageFT8.Controls.Add(this.textBoxFT814Port);
            this.tabPageFT8.Controls.Add(this.textBoxFT814CalibrationFactor);
            this.tabPageFT8.Controls.Add(this.checkBoxFT814Use);
            this.tabPageFT8.Controls.Add(this.labelFT814InstanceNumber);
            this.tabPageFT8.Controls.Add(this.textBoxFT813Port);
            this.tabPageFT8.Controls.Add(this.textBoxFT813CalibrationFactor);
            this.tabPageFT8.Controls.Add(this.checkBoxFT813Use);
            this.tabPageFT8.Controls.Add(this.labelFT813InstanceNumber);
            this.tabPageFT8.Controls.Add(this.textBoxFT812Port);
            this.tabPageFT8.Controls.Add(this.textBoxFT812CalibrationFactor);
            this.tabPageFT8.Controls.Add(this.checkBoxFT812Use);
            this.tabPageFT8.Controls.Add(this.labelFT812InstanceNumber);
            this.tabPageFT8.Controls.Add(this.textBoxFT811Port);
            this.tabPageFT8.Controls.Add(this.textBoxFT811CalibrationFactor);
            this.tabPageFT8.Controls.Add(this.checkBoxFT811Use);
            this.tabPageFT8.Controls.Add(this.labelFT811InstanceNumber);
            this.tabPageFT8.Location = new Point(4, 22);
            this.tabPageFT8.Name = "tabPageFT8";
            this.tabPageFT8.Size = new Size(935, 628);
            this.tabPageFT8.TabIndex = 9;
            this.tabPageFT8.Text = "   FT8   ";
            // 
            // labelFT821Time
            // 
            this.labelFT821Time.AutoSize = true;
            this.labelFT821Time.Location = new Point(454, 571);
            this.labelFT821Time.Name = "labelFT821Time";
            this.labelFT821Time.Size = new Size(64, 13);
            this.labelFT821Time.TabIndex = 87;
            this.labelFT821Time.Text = "FT821 Time";
            // 
            // labelFT821DialFrequency
            // 
            this.labelFT821DialFrequency.AutoSize = true;
            this.labelFT821DialFrequency.Location = new Point(368, 572);
            this.labelFT821DialFrequency.Name = "labelFT821DialFrequency";
            this.labelFT821DialFrequency.Size = new Size(62, 13);
            this.labelFT821DialFrequency.TabIndex = 86;
            this.labelFT821DialFrequency.Text = "FT821 Freq";
            // 
            // textBoxFT821Port
            // 
            this.textBoxFT821Port.Location = new Point(121, 569);
            this.textBoxFT821Port.Name = "textBoxFT821Port";
            this.textBoxFT821Port.Size = new Size(100, 20);
            this.textBoxFT821Port.TabIndex = 85;
            this.textBoxFT821Port.Text = "2247";
            // 
            // textBoxFT821CalibrationFactor
            // 
            this.textBoxFT821CalibrationFactor.Location = new Point(255, 569);
            this.textBoxFT821CalibrationFactor.Name = "textBoxFT821CalibrationFactor";
            this.textBoxFT821CalibrationFactor.Size = new Size(77, 20);
            this.textBoxFT821CalibrationFactor.TabIndex = 84;
            this.textBoxFT821CalibrationFactor.Text = "1,000";
            // 
            // checkBoxFT821Use
            // 
            this.checkBoxFT821Use.AutoSize = true;
            this.checkBoxFT821Use.Location = new Point(73, 571);
            this.checkBoxFT821Use.Name = "checkBoxFT821Use";
            this.checkBoxFT821Use.Size = new Size(15, 14);
            this.checkBoxFT821Use.TabIndex = 83;
            this.checkBoxFT821Use.UseVisualStyleBackColor = true;
            // 
            // labelFT821InstanceNumber
            // 
            this.labelFT821InstanceNumber.AutoSize = true;
            this.labelFT821InstanceNumber.Location = new Point(30, 571);
            this.labelFT821InstanceNumber.Name = "labelFT821InstanceNumber";
            this.labelFT821InstanceNumber.Size = new Size(19, 13);
            this.labelFT821InstanceNumber.TabIndex = 82;
            this.labelFT821InstanceNumber.Text = "21";
            // 
            // labelFT820Time
            // 
            this.labelFT820Time.AutoSize = true;
            this.labelFT820Time.Location = new Point(454, 540);
            this.labelFT820Time.Name = "labelFT820Time";
            this.labelFT820Time.Size = new Size(64, 13);
            this.labelFT820Time.TabIndex = 81;
            this.labelFT820Time.Text = "FT820 Time";
            // 
            // labelFT820DialFrequency
            // 
            this.labelFT820DialFrequency.AutoSize = true;
            this.labelFT820DialFrequency.Location = new Point(368, 540);
            this.labelFT820DialFrequency.Name = "labelFT820DialFrequency";
            this.labelFT820DialFrequency.Size = new Size(62, 13);
            this.labelFT820DialFrequency.TabIndex = 80;
            this.labelFT820DialFrequency.Text = "FT820 Freq";
            // 
            // textBoxFT820Port
            // 
            this.textBoxFT820Port.Location = new Point(121, 537);
            this.textBoxFT820Port.Name = "textBoxFT820Port";
            this.textBoxFT820Port.Size = new Size(100, 20);
            this.textBoxFT820Port.TabIndex = 79;
            this.textBoxFT820Port.Text = "2246";
            // 
            // textBoxFT820CalibrationFactor
            // 
            this.textBoxFT820CalibrationFactor.Location = new Point(255, 537);
            this.textBoxFT820CalibrationFactor.Name = "textBoxFT820CalibrationFactor";
            this.textBoxFT820CalibrationFactor.Size = new Size(77, 20);
            this.textBoxFT820CalibrationFactor.TabIndex = 78;
            this.textBoxFT820CalibrationFactor.Text = "1,000";
            // 
            // checkBoxFT820Use
            // 
            this.checkBoxFT820Use.AutoSize = true;
            this.checkBoxFT820Use.Location = new Point(73, 539);
            this.checkBoxFT820Use.Name = "checkBoxFT820Use";
            this.checkBoxFT820Use.Size = new Size(15, 14);
            this.checkBoxFT820Use.TabIndex = 77;
            this.checkBoxFT820Use.UseVisualStyleBackColor = true;
            // 
            // labelFT820InstanceNumber
            // 
            this.labelFT820InstanceNumber.AutoSize = true;
            this.labelFT820InstanceNumber.Location = new Point(30, 539);
            this.labelFT820InstanceNumber.Name = "labelFT820InstanceNumber";
            this.labelFT820InstanceNumber.Size = new Size(19, 13);
            this.labelFT820InstanceNumber.TabIndex = 76;
            this.labelFT820InstanceNumber.Text = "20";
            // 
            // labelFT819Time
            // 
            this.labelFT819Time.AutoSize = true;
            this.labelFT819Time.Location = new Point(454, 508);
            this.labelFT819Time.Name = "labelFT819Time";
            this.labelFT819Time.Size = new Size(64, 13);
            this.labelFT819Time.TabIndex = 75;
            this.labelFT819Time.Text = "FT819 Time";
            // 
            // labelFT819DialFrequency
            // 
            this.labelFT819DialFrequency.AutoSize = true;
            this.labelFT819DialFrequency.Location = new Point(368, 508);
            this.labelFT819DialFrequency.Name = "labelFT819DialFrequency";
            this.labelFT819DialFrequency.Size = new Size(62, 13);
            this.labelFT819DialFrequency.TabIndex = 74;
            this.labelFT819DialFrequency.Text = "FT819 Freq";
            // 
            // textBoxFT819Port
            // 
            this.textBoxFT819Port.Location = new Point(121, 505);
            this.textBoxFT819Port.Name = "textBoxFT819Port";
            this.textBoxFT819Port.Size = new Size(100, 20);
            this.textBoxFT819Port.TabIndex = 73;
            this.textBoxFT819Port.Text = "2245";
            // 
            // textBoxFT819CalibrationFactor
            // 
            this.textBoxFT819CalibrationFactor.Location = new Point(255, 505);
            this.textBoxFT819CalibrationFactor.Name = "textBoxFT819CalibrationFactor";
            this.textBoxFT819CalibrationFactor.Size = new Size(77, 20);
            this.textBoxFT819CalibrationFactor.TabIndex = 72;
            this.textBoxFT819CalibrationFactor.Text = "1,000";
            // 
            // checkBoxFT819Use
            // 
            this.checkBoxFT819Use.AutoSize = true;
            this.checkBoxFT819Use.Location = new Point(73, 507);
            this.checkBoxFT819Use.Name = "checkBoxFT819Use";
            this.checkBoxFT819Use.Size = new Size(15, 14);
            this.checkBoxFT819Use.TabIndex = 71;
            this.checkBoxFT819Use.UseVisualStyleBackColor = true;
            // 
            // labelFT819InstanceNumber
            // 
            this.labelFT819InstanceNumber.AutoSize = true;
            this.labelFT819InstanceNumber.Location = new Point(30, 507);
            this.labelFT819InstanceNumber.Name = "labelFT819InstanceNumber";
            this.labelFT819InstanceNumber.Size = new Size(19, 13);
            this.labelFT819InstanceNumber.TabIndex = 70;
            this.labelFT819InstanceNumber.Text = "19";
            // 
            // labelFT818Time
            // 
            this.labelFT818Time.AutoSize = true;
            this.labelFT818Time.Location = new Point(454, 476);
            this.labelFT818Time.Name = "labelFT818Time";
            this.labelFT818Time.Size = new Size(64, 13);
            this.labelFT818Time.TabIndex = 69;
            this.labelFT818Time.Text = "FT818 Time";
            // 
            // labelFT817Time
            // 
            this.labelFT817Time.AutoSize = true;
            this.labelFT817Time.Location = new Point(454, 444);
            this.labelFT817Time.Name = "labelFT817Time";
            this.labelFT817Time.Size = new Size(64, 13);
            this.labelFT817Time.TabIndex = 68;
            this.labelFT817Time.Text = "FT817 Time";
            // 
            // labelFT816Time
            // 
            this.labelFT816Time.AutoSize = true;
            this.labelFT816Time.Location = new Point(454, 412);
            this.labelFT816Time.Name = "labelFT816Time";
            this.labelFT816Time.Size = new Size(64, 13);
            this.labelFT816Time.TabIndex = 67;
            this.labelFT816Time.Text = "FT816 Time";
            // 
            // labelFT815Time
            // 
            this.labelFT815Time.AutoSize = true;
            this.labelFT815Time.Location = new Point(454, 380);
            this.labelFT815Time.Name = "labelFT815Time";
            this.labelFT815Time.Size = new Size(64, 13);
            this.labelFT815Time.TabIndex = 66;
            this.labelFT815Time.Text = "FT815 Time";
            // 
            // labelFT814Time
            // 
            this.labelFT814Time.AutoSize = true;
            this.labelFT814Time.Location = new Point(454, 348);
            this.labelFT814Time.Name = "labelFT814Time";
            this.labelFT814Time.Size = new Size(64, 13);
            this.labelFT814Time.TabIndex = 65;
            this.labelFT814Time.Text = "FT814 Time";
            // 
            // labelFT813Time
            // 
            this.labelFT813Time.AutoSize = true;
            this.labelFT813Time.Location = new Point(454, 316);
            this.labelFT813Time.Name = "labelFT813Time";
            this.labelFT813Time.Size = new Size(64, 13);
            this.labelFT813Time.TabIndex = 64;
            this.labelFT813Time.Text = "FT813 Time";
            // 
            // labelFT812Time
            // 
            this.labelFT812Time.AutoSize = true;
            this.labelFT812Time.Location = new Point(454, 284);
            this.labelFT812Time.Name = "labelFT812Time";
            this.labelFT812Time.Size = new Size(64, 13);
            this.labelFT812Time.TabIndex = 63;
            this.labelFT812Time.Text = "FT812 Time";
            // 
            // labelFT811Time
            // 
            this.labelFT811Time.AutoSize = true;
            this.labelFT811Time.Location = new Point(454, 250);
            this.labelFT811Time.Name = "labelFT811Time";
            this.labelFT811Time.Size = new Size(64, 13);
            this.labelFT811Time.TabIndex = 62;
            this.labelFT811Time.Text = "FT811 Time";
            // 
            // labelFT8Column6Heading
            // 
            this.labelFT8Column6Heading.AutoSize = true;
            this.labelFT8Column6Heading.Location = new Point(449, 216);
            this.labelFT8Column6Heading.Name = "labelFT8Column6Heading";
            this.labelFT8Column6Heading.Size = new Size(79, 26);
            this.labelFT8Column6Heading.TabIndex = 61;
            this.labelFT8Column6Heading.Text = "Time Last UDP\r\nCQ Message";
            this.labelFT8Column6Heading.TextAlign = ContentAlignment.TopCenter;
            // 
            // labelFT8TabTopInstructions9
            // 
            this.labelFT8TabTopInstructions9.AutoSize = true;
            this.labelFT8TabTopInstructions9.Location = new Point(20, 179);
            this.labelFT8TabTopInstructions9.Name = "labelFT8TabTopInstructions9";
            this.labelFT8TabTopInstructions9.Size = new Size(498, 26);
            this.labelFT8TabTopInstructions9.TabIndex = 60;
            this.labelFT8TabTopInstructions9.Text = "Aggregator treats CQ message received within 10 minutes of the last CQ message fro" +
    "m that call as a dup\r\n     and does not process the message further.";
            // 
            // labelFT8TabTopInstructions8
            // 
            this.labelFT8TabTopInstructions8.AutoSize = true;
            this.labelFT8TabTopInstructions8.Location = new Point(20, 149);
            this.labelFT8TabTopInstructions8.Name = "labelFT8TabTopInstructions8";
            this.labelFT8TabTopInstructions8.Size = new Size(486, 26);
            this.labelFT8TabTopInstructions8.TabIndex = 59;
            this.labelFT8TabTopInstructions8.Text = "Aggregator treats messages that start with \"CQ\" or are in the format \"call call re" +
    "port\" as CQ messages.\r\n     All such messages received are shown in the box on the" +
    " right.";
            // 
            // labelFT8TabTopInstructions7
            // 
            this.labelFT8TabTopInstructions7.AutoSize = true;
            this.labelFT8TabTopInstructions7.Location = new Point(20, 132);
            this.labelFT8TabTopInstructions7.Name = "labelFT8TabTopInstructions7";
            this.labelFT8TabTopInstructions7.Size = new Size(454, 13);
            this.labelFT8TabTopInstructions7.TabIndex = 58;
            this.labelFT8TabTopInstructions7.Text = "Make all the needed changes to all the parameters and then click the \"Apply Change" +
    "s\" button.";
            // 
            // labelFT8TabTopInstructions6
            // 
            this.labelFT8TabTopInstructions6.AutoSize = true;
            this.labelFT8TabTopInstructions6.Location = new Point(20, 102);
            this.labelFT8TabTopInstructions6.Name = "labelFT8TabTopInstructions6";
            this.labelFT8TabTopInstructions6.Size = new Size(430, 26);
            this.labelFT8TabTopInstructions6.TabIndex = 57;
            this.labelFT8TabTopInstructions6.Text = "Aggregator will apply a calibration factor you specify to the dial frequency WSJT" +
    "-X reports.\r\n     Use 1.0 for a well calibrted receiver.";
            // 
            // labelFT8TabTopInstructions5
            // 
            this.labelFT8TabTopInstructions5.AutoSize = true;
            this.labelFT8TabTopInstructions5.Location = new Point(20, 85);
            this.labelFT8TabTopInstructions5.Name = "labelFT8TabTopInstructions5";
            this.labelFT8TabTopInstructions5.Size = new Size(490, 13);
            this.labelFT8TabTopInstructions5.TabIndex = 56;
            this.labelFT8TabTopInstructions5.Text = "Enter the port number that source is using for sending UDP messages.  Each should" +
    " use a unique port.";
            // 
            // labelFT8TabTopInstructions4
            // 
            this.labelFT8TabTopInstructions4.AutoSize = true;
            this.labelFT8TabTopInstructions4.Location = new Point(20, 68);
            this.labelFT8TabTopInstructions4.Name = "labelFT8TabTopInstructions4";
            this.labelFT8TabTopInstructions4.Size = new Size(430, 13);
            this.labelFT8TabTopInstructions4.TabIndex = 55;
            this.labelFT8TabTopInstructions4.Text = "Place a check in the \"Use?\" box if you want Aggregator to accept spots from that " +
    "source.";
            // 
            // labelFT8TabTopInstructions3
            // 
            this.labelFT8TabTopInstructions3.AutoSize = true;
            this.labelFT8TabTopInstructions3.Location = new Point(20, 51);
            this.labelFT8TabTopInstructions3.Name = "labelFT8TabTopInstructions3";
            this.labelFT8TabTopInstructions3.Size = new Size(484, 13);
            this.labelFT8TabTopInstructions3.TabIndex = 54;
            this.labelFT8TabTopInstructions3.Text = "The first column shows the Source Number Aggregor uses to identify the source of " +
    "spots it processes.";
            // 
            // labelFT8TabTopInstructions2
            // 
            this.labelFT8TabTopInstructions2.AutoSize = true;
            this.labelFT8TabTopInstructions2.Location = new Point(20, 34);
            this.labelFT8TabTopInstructions2.Name = "labelFT8TabTopInstructions2";
            this.labelFT8TabTopInstructions2.Size = new Size(404, 13);
            this.labelFT8TabTopInstructions2.TabIndex = 53;
            this.labelFT8TabTopInstructions2.Text = "Each row in the table below sets the parameters to use for one instance or \"source" +
    "\".";
            // 
            // labelFT8TabTopInstructions1
            // 
            this.labelFT8TabTopInstructions1.AutoSize = true;
            this.labelFT8TabTopInstructions1.Location = new Point(20, 17);
            this.labelFT8TabTopInstructions1.Name = "labelFT8TabTopInstructions1";
            this.labelFT8TabTopInstructions1.Size = new Size(505, 13);
            this.labelFT8TabTopInstructions1.TabIndex = 52;
            this.labelFT8TabTopInstructions1.Text = "Aggregator can monitor up to eleven instances of WSJT-X or JTDX for FT8 spots via" +
    " their UDP messages";
            // 
            // labelFT8Column1Heading
            // 
            this.labelFT8Column1Heading.AutoSize = true;
            this.labelFT8Column1Heading.Location = new Point(20, 212);
            this.labelFT8Column1Heading.Name = "labelFT8Column1Heading";
            this.labelFT8Column1Heading.Size = new Size(44, 26);
            this.labelFT8Column1Heading.TabIndex = 51;
            this.labelFT8Column1Heading.Text = "Source\r\nNumber";
            this.labelFT8Column1Heading.TextAlign = ContentAlignment.TopCenter;
            // 
            // labelFT8Column5Heading
            // 
            this.labelFT8Column5Heading.AutoSize = true;
            this.labelFT8Column5Heading.Location = new Point(368, 216);
            this.labelFT8Column5Heading.Name = "labelFT8Column5Heading";
            this.labelFT8Column5Heading.Size = new Size(57, 26);
            this.labelFT8Column5Heading.TabIndex = 50;
            this.labelFT8Column5Heading.Text = "Dial\r\nFrequency";
            this.labelFT8Column5Heading.TextAlign = ContentAlignment.TopCenter;
            // 
            // labelFT8Column4Heading
            // 
            this.labelFT8Column4Heading.AutoSize = true;
            this.labelFT8Column4Heading.Location = new Point(148, 215);
            this.labelFT8Column4Heading.Name = "labelFT8Column4Heading";
            this.labelFT8Column4Heading.Size = new Size(44, 26);
            this.labelFT8Column4Heading.TabIndex = 49;
            this.labelFT8Column4Heading.Text = "Port\r\nNumber";
            this.labelFT8Column4Heading.TextAlign = ContentAlignment.TopCenter;
            // 
            // labelFT8Column3Heading
            // 
            this.labelFT8Column3Heading.AutoSize = true;
            this.labelFT8Column3Heading.Location = new Point(267, 216);
            this.labelFT8Column3Heading.Name = "labelFT8Column3Heading";
            this.labelFT8Column3Heading.Size = new Size(56, 26);
            this.labelFT8Column3Heading.TabIndex = 48;
            this.labelFT8Column3Heading.Text = "Calibration\r\nFactor";
            this.labelFT8Column3Heading.TextAlign = ContentAlignment.TopCenter;
            // 
            // labelFT8Column2Heading
            // 
            this.labelFT8Column2Heading.AutoSize = true;
            this.labelFT8Column2Heading.Location = new Point(70, 212);
            this.labelFT8Column2Heading.Name = "labelFT8Column2Heading";
            this.labelFT8Column2Heading.Size = new Size(32, 13);
            this.labelFT8Column2Heading.TabIndex = 47;
            this.labelFT8Column2Heading.Text = "Use?";
            // 
            // labelFT818DialFrequency
            // 
            this.labelFT818DialFrequency.AutoSize = true;
            this.labelFT818DialFrequency.Location = new Point(368, 476);
            this.labelFT818DialFrequency.Name = "labelFT818DialFrequency";
            this.labelFT818DialFrequency.Size = new Size(62, 13);
            this.labelFT818DialFrequency.TabIndex = 45;
            this.labelFT818DialFrequency.Text = "FT818 Freq";
            // 
            // labelFT817DialFrequency
            // 
            this.labelFT817DialFrequency.AutoSize = true;
            this.labelFT817DialFrequency.Location = new Point(368, 444);
            this.labelFT817DialFrequency.Name = "labelFT817DialFrequency";
            this.labelFT817DialFrequency.Size = new Size(62, 13);
            this.labelFT817DialFrequency.TabIndex = 44;
            this.labelFT817DialFrequency.Text = "FT817 Freq";
            // 
            // labelFT816DialFrequency
            // 
            this.labelFT816DialFrequency.AutoSize = true;
            this.labelFT816DialFrequency.Location = new Point(368, 412);
            this.labelFT816DialFrequency.Name = "labelFT816DialFrequency";
            this.labelFT816DialFrequency.Size = new Size(62, 13);
            this.labelFT816DialFrequency.TabIndex = 43;
            this.labelFT816DialFrequency.Text = "FT816 Freq";
            // 
            // labelFT815DialFrequency
            // 
            this.labelFT815DialFrequency.AutoSize = true;
            this.labelFT815DialFrequency.Location = new Point(368, 380);
            this.labelFT815DialFrequency.Name = "labelFT815DialFrequency";
            this.labelFT815DialFrequency.Size = new Size(62, 13);
            this.labelFT815DialFrequency.TabIndex = 42;
            this.labelFT815DialFrequency.Text = "FT815 Freq";
            // 
            // labelFT814DialFrequency
            // 
            this.labelFT814DialFrequency.AutoSize = true;
            this.labelFT814DialFrequency.Location = new Point(368, 348);
            this.labelFT814DialFrequency.Name = "labelFT814DialFrequency";
            this.labelFT814DialFrequency.Size = new Size(62, 13);
            this.labelFT814DialFrequency.TabIndex = 41;
            this.labelFT814DialFrequency.Text = "FT814 Freq";
            // 
            // labelFT813DialFrequency
            // 
            this.labelFT813DialFrequency.AutoSize = true;
            this.labelFT813DialFrequency.Location = new Point(368, 316);
            this.labelFT813DialFrequency.Name = "labelFT813DialFrequency";
            this.labelFT813DialFrequency.Size = new Size(62, 13);
            this.labelFT813DialFrequency.TabIndex = 40;
            this.labelFT813DialFrequency.Text = "FT813 Freq";
            // 
            // labelFT812DialFrequency
            // 
            this.labelFT812DialFrequency.AutoSize = true;
            this.labelFT812DialFrequency.Location = new Point(368, 284);
            this.labelFT812DialFrequency.Name = "labelFT812DialFrequency";
            this.labelFT812DialFrequency.Size = new Size(62, 13);
            this.labelFT812DialFrequency.TabIndex = 39;
            this.labelFT812DialFrequency.Text = "FT812 Freq";
            // 
            // labelFT811DialFrequency
            // 
            this.labelFT811DialFrequency.AutoSize = true;
            this.labelFT811DialFrequency.Location = new Point(368, 252);
            this.labelFT811DialFrequency.Name = "labelFT811DialFrequency";
            this.labelFT811DialFrequency.Size = new Size(62, 13);
            this.labelFT811DialFrequency.TabIndex = 38;
            this.labelFT811DialFrequency.Text = "FT811 Freq";
            // 
            // listBoxFT8CQSpots
            // 
            this.listBoxFT8CQSpots.Font = new Font("Lucida Console", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.listBoxFT8CQSpots.FormattingEnabled = true;
            this.listBoxFT8CQSpots.ItemHeight = 11;
            this.listBoxFT8CQSpots.Location = new Point(559, 26);
            this.listBoxFT8CQSpots.Name = "listBoxFT8CQSpots";
            this.listBoxFT8CQSpots.Size = new Size(341, 576);
            this.listBoxFT8CQSpots.TabIndex = 37;
            // 
            // buttonApplyFT8Changes
            // 
            this.buttonApplyFT8Changes.Location = new Point(151, 602);
            this.buttonApplyFT8Changes.Name = "buttonApplyFT8Changes";
            this.buttonApplyFT8Changes.Size = new Size(112, 23);
            this.buttonApplyFT8Changes.TabIndex = 36;
            this.buttonApplyFT8Changes.Text = "Apply Changes";
            this.buttonApplyFT8Changes.UseVisualStyleBackColor = true;
            this.buttonApplyFT8Changes.Click += new System.EventHandler(this.buttonApplyFT8Changes_Click);
            // 
            // textBoxFT818Port
            // 
            this.textBoxFT818Port.Location = new Point(121, 473);
            this.textBoxFT818Port.Name = "textBoxFT818Port";
            this.textBoxFT818Port.Size = new Size(100, 20);
            this.textBoxFT818Port.TabIndex = 35;
            this.textBoxFT818Port.Text = "2244";
            // 
            // textBoxFT818CalibrationFactor
            // 
            this.textBoxFT818CalibrationFactor.Location = new Point(255, 473);
            this.textBoxFT818CalibrationFactor.Name = "textBoxFT818CalibrationFactor";
            this.textBoxFT818CalibrationFactor.Size = new Size(77, 20);
            this.textBoxFT818CalibrationFactor.TabIndex = 34;
            this.textBoxFT818CalibrationFactor.Text = "1,000";
            // 
            // checkBoxFT818Use
            // 
            this.checkBoxFT818Use.AutoSize = true;
            this.checkBoxFT818Use.Location = new Point(73, 476);
            this.checkBoxFT818Use.Name = "checkBoxFT818Use";
            this.checkBoxFT818Use.Size = new Size(15, 14);
            this.checkBoxFT818Use.TabIndex = 33;
            this.checkBoxFT818Use.UseVisualStyleBackColor = true;
            // 
            // labelFT818InstanceNumber
            // 
            this.labelFT818InstanceNumber.AutoSize = true;
            this.labelFT818InstanceNumber.Location = new Point(30, 476);
            this.labelFT818InstanceNumber.Name = "labelFT818InstanceNumber";
            this.labelFT818InstanceNumber.Size = new Size(19, 13);
            this.labelFT818InstanceNumber.TabIndex = 32;
            this.labelFT818InstanceNumber.Text = "18";
            // 
            // textBoxFT817Port
            // 
            this.textBoxFT817Port.Location = new Point(121, 441);
            this.textBoxFT817Port.Name = "textBoxFT817Port";
            this.textBoxFT817Port.Size = new Size(100, 20);
            this.textBoxFT817Port.TabIndex = 31;
            this.textBoxFT817Port.Text = "2243";
            // 
            // textBoxFT817CalibrationFactor
            // 
            this.textBoxFT817CalibrationFactor.Location = new Point(255, 441);
            this.textBoxFT817CalibrationFactor.Name = "textBoxFT817CalibrationFactor";
            this.textBoxFT817CalibrationFactor.Size = new Size(77, 20);
            this.textBoxFT817CalibrationFactor.TabIndex = 30;
            this.textBoxFT817CalibrationFactor.Text = "1,000";
            // 
            // checkBoxFT817Use
            // 
            this.checkBoxFT817Use.AutoSize = true;
            this.checkBoxFT817Use.Location = new Point(73, 447);
            this.checkBoxFT817Use.Name = "checkBoxFT817Use";
            this.checkBoxFT817Use.Size = new Size(15, 14);
            this.checkBoxFT817Use.TabIndex = 29;
            this.checkBoxFT817Use.UseVisualStyleBackColor = true;
            // 
            // labelFT8172InstanceNumber
            // 
            this.labelFT8172InstanceNumber.AutoSize = true;
            this.labelFT8172InstanceNumber.Location = new Point(30, 447);
            this.labelFT8172InstanceNumber.Name = "labelFT8172InstanceNumber";
            this.labelFT8172InstanceNumber.Size = new Size(19, 13);
            this.labelFT8172InstanceNumber.TabIndex = 28;
            this.labelFT8172InstanceNumber.Text = "17";
            // 
            // textBoxFT816Port
            // 
            this.textBoxFT816Port.Location = new Point(121, 409);
            this.textBoxFT816Port.Name = "textBoxFT816Port";
            this.textBoxFT816Port.Size = new Size(100, 20);
            this.textBoxFT816Port.TabIndex = 27;
            this.textBoxFT816Port.Text = "2242";
            // 
            // textBoxFT816CalibrationFactor
            // 
            this.textBoxFT816CalibrationFactor.Location = new Point(255, 409);
            this.textBoxFT816CalibrationFactor.Name = "textBoxFT816CalibrationFactor";
            this.textBoxFT816CalibrationFactor.Size = new Size(77, 20);
            this.textBoxFT816CalibrationFactor.TabIndex = 26;
            this.textBoxFT816CalibrationFactor.Text = "1,000";
            // 
            // checkBoxFT816Use
            // 
            this.checkBoxFT816Use.AutoSize = true;
            this.checkBoxFT816Use.Location = new Point(73, 413);
            this.checkBoxFT816Use.Name = "checkBoxFT816Use";
            this.checkBoxFT816Use.Size = new Size(15, 14);
            this.checkBoxFT816Use.TabIndex = 25;
            this.checkBoxFT816Use.UseVisualStyleBackColor = true;
            // 
            // labelFT816InstanceNumber
            // 
            this.labelFT816InstanceNumber.AutoSize = true;
            this.labelFT816InstanceNumber.Location = new Point(30, 414);
            this.labelFT816InstanceNumber.Name = "labelFT816InstanceNumber";
            this.labelFT816InstanceNumber.Size = new Size(19, 13);
            this.labelFT816InstanceNumber.TabIndex = 24;
            this.labelFT816InstanceNumber.Text = "16";
            // 
            // textBoxFT815Port
            // 
            this.textBoxFT815Port.Location = new Point(121, 377);
            this.textBoxFT815Port.Name = "textBoxFT815Port";
            this.textBoxFT815Port.Size = new Size(100, 20);
            this.textBoxFT815Port.TabIndex = 23;
            this.textBoxFT815Port.Text = "2241";
            // 
            // textBoxFT815CalibrationFactor
            // 
            this.textBoxFT815CalibrationFactor.Location = new Point(255, 377);
            this.textBoxFT815CalibrationFactor.Name = "textBoxFT815CalibrationFactor";
            this.textBoxFT815CalibrationFactor.Size = new Size(77, 20);
            this.textBoxFT815CalibrationFactor.TabIndex = 22;
            this.textBoxFT815CalibrationFactor.Text = "1,000";
            // 
            // checkBoxFT815Use
            // 
            this.checkBoxFT815Use.AutoSize = true;
            this.checkBoxFT815Use.Location = new Point(73, 383);
            this.checkBoxFT815Use.Name = "checkBoxFT815Use";
            this.checkBoxFT815Use.Size = new Size(15, 14);
            this.checkBoxFT815Use.TabIndex = 21;
            this.checkBoxFT815Use.UseVisualStyleBackColor = true;
            // 
            // labelFT815InstanceNumber
            // 
            this.labelFT815InstanceNumber.AutoSize = true;
            this.labelFT815InstanceNumber.Location = new Point(30, 383);
            this.labelFT815InstanceNumber.Name = "labelFT815InstanceNumber";
            this.labelFT815InstanceNumber.Size = new Size(19, 13);
            this.labelFT815InstanceNumber.TabIndex = 20;
            this.labelFT815InstanceNumber.Text = "15";
            // 
            // textBoxFT814Port
            // 
            this.textBoxFT814Port.Location = new Point(121, 345);
            this.textBoxFT814Port.Name = "textBoxFT814Port";
            this.textBoxFT814Port.Size = new Size(100, 20);
            this.textBoxFT814Port.TabIndex = 19;
            this.textBoxFT814Port.Text = "2240";
            // 
            // textBoxFT814CalibrationFactor
            // 
            this.textBoxFT814CalibrationFactor.Location = new Point(255, 345);
            this.textBoxFT814CalibrationFactor.Name = "textBoxFT814CalibrationFactor";
            this.textBoxFT814CalibrationFactor.Size = new Size(77, 20);
            this.textBoxFT814CalibrationFactor.TabIndex = 18;
            this.textBoxFT814CalibrationFactor.Text = "1,000";
            // 
            // checkBoxFT814Use
            // 
            this.checkBoxFT814Use.AutoSize = true;
            this.checkBoxFT814Use.Location = new Point(73, 351);
            this.checkBoxFT814Use.Name = "checkBoxFT814Use";
            this.checkBoxFT814Use.Size = new Size(15, 14);
            this.checkBoxFT814Use.TabIndex = 17;
            this.checkBoxFT814Use.UseVisualStyleBackColor = true;
            // 
            // labelFT814InstanceNumber
            // 
            this.labelFT814InstanceNumber.AutoSize = true;
            this.labelFT814InstanceNumber.Location = new Point(30, 348);
            this.labelFT814InstanceNumber.Name = "labelFT814InstanceNumber";
            this.labelFT814InstanceNumber.Size = new Size(19, 13);
            this.labelFT814InstanceNumber.TabIndex = 16;
            this.labelFT814InstanceNumber.Text = "14";
            // 
            // textBoxFT813Port
            // 
            this.textBoxFT813Port.Location = new Point(121, 313);
            this.textBoxFT813Port.Name = "textBoxFT813Port";
            this.textBoxFT813Port.Size = new Size(100, 20);
            this.textBoxFT813Port.TabIndex = 15;
            this.textBoxFT813Port.Text = "2239";
            // 
            // textBoxFT813CalibrationFactor
            // 
            this.textBoxFT813CalibrationFactor.Location = new Point(255, 313);
            this.textBoxFT813CalibrationFactor.Name = "textBoxFT813CalibrationFactor";
            this.textBoxFT813CalibrationFactor.Size = new Size(77, 20);
            this.textBoxFT813CalibrationFactor.TabIndex = 14;
            this.textBoxFT813CalibrationFactor.Text = "1,000";
            // 
            // checkBoxFT813Use
            // 
            this.checkBoxFT813Use.AutoSize = true;
            this.checkBoxFT813Use.Location = new Point(75, 319);
            this.checkBoxFT813Use.Name = "checkBoxFT813Use";
            this.checkBoxFT813Use.Size = new Size(15, 14);
            this.checkBoxFT813Use.TabIndex = 13;
            this.checkBoxFT813Use.UseVisualStyleBackColor = true;
            // 
            // labelFT813InstanceNumber
            // 
            this.labelFT813InstanceNumber.AutoSize = true;
            this.labelFT813InstanceNumber.Location = new Point(30, 319);
            this.labelFT813InstanceNumber.Name = "labelFT813InstanceNumber";
            this.labelFT813InstanceNumber.Size = new Size(19, 13);
            this.labelFT813InstanceNumber.TabIndex = 12;
            this.labelFT813InstanceNumber.Text = "13";
            // 
            // textBoxFT812Port
            // 
            this.textBoxFT812Port.Location = new Point(121, 281);
            this.textBoxFT812Port.Name = "textBoxFT812Port";
            this.textBoxFT812Port.Size = new Size(100, 20);
            this.textBoxFT812Port.TabIndex = 11;
            this.textBoxFT812Port.Text = "2238";
            // 
            // textBoxFT812CalibrationFactor
            // 
            this.textBoxFT812CalibrationFactor.Location = new Point(255, 281);
            this.textBoxFT812CalibrationFactor.Name = "textBoxFT812CalibrationFactor";
            this.textBoxFT812CalibrationFactor.Size = new Size(77, 20);
            this.textBoxFT812CalibrationFactor.TabIndex = 10;
            this.textBoxFT812CalibrationFactor.Text = "1,000";
            // 
            // checkBoxFT812Use
            // 
            this.checkBoxFT812Use.AutoSize = true;
            this.checkBoxFT812Use.Location = new Point(75, 284);
            this.checkBoxFT812Use.Name = "checkBoxFT812Use";
            this.checkBoxFT812Use.Size = new Size(15, 14);
            this.checkBoxFT812Use.TabIndex = 9;
            this.checkBoxFT812Use.UseVisualStyleBackColor = true;
            // 
            // labelFT812InstanceNumber
            // 
            this.labelFT812InstanceNumber.AutoSize = true;
            this.labelFT812InstanceNumber.Location = new Point(30, 284);
            this.labelFT812InstanceNumber.Name = "labelFT812InstanceNumber";
            this.labelFT812InstanceNumber.Size = new Size(19, 13);
            this.labelFT812InstanceNumber.TabIndex = 8;
            this.labelFT812InstanceNumber.Text = "12";
            // 
            // textBoxFT811Port
            // 
            this.textBoxFT811Port.Location = new Point(121, 249);
            this.textBoxFT811Port.Name = "textBoxFT811Port";
            this.textBoxFT811Port.Size = new Size(100, 20);
            this.textBoxFT811Port.TabIndex = 3;
            this.textBoxFT811Port.Text = "2237";
            // 
            // textBoxFT811CalibrationFactor
            // 
            this.textBoxFT811CalibrationFactor.Location = new Point(255, 248);
            this.textBoxFT811CalibrationFactor.Name = "textBoxFT811CalibrationFactor";
            this.textBoxFT811CalibrationFactor.Size = new Size(77, 20);
            this.textBoxFT811CalibrationFactor.TabIndex = 2;
            this.textBoxFT811CalibrationFactor.Text = "1,000";
            // 
            // checkBoxFT811Use
            // 
            this.checkBoxFT811Use.AutoSize = true;
            this.checkBoxFT811Use.Location = new Point(73, 249);
            this.checkBoxFT811Use.Name = "checkBoxFT811Use";
            this.checkBoxFT811Use.Size = new Size(15, 14);
            this.checkBoxFT811Use.TabIndex = 1;
            this.checkBoxFT811Use.UseVisualStyleBackColor = true;
            // 
            // labelFT811InstanceNumber
            // 
            this.labelFT811InstanceNumber.AutoSize = true;
            this.labelFT811InstanceNumber.Location = new Point(30, 250);
            this.labelFT811InstanceNumber.Name = "labelFT811InstanceNumber";
            this.labelFT811InstanceNumber.Size = new Size(19, 13);
            this.labelFT811InstanceNumber.TabIndex = 0;
            this.labelFT811InstanceNumber.Text = "11";

            // 
            // timerForRotation
            // 
            this.timerForRotation.Interval = 60000;
            this.timerForRotation.Tick += new System.EventHandler(this.timerForRotation_Tick);
            //
            // backgroundWorkerConnectToRBN
            //
            this.backgroundWorkerConnectToRBN.DoWork += new DoWorkEventHandler(this.backgroundWorkerConnectToRBN_DoWork);
            this.backgroundWorkerConnectToRBN.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.backgroundWorkerConnectToRBN_RunWorkerCompleted);
            // 
            // backgroundWorkerPopUpMsg
            // 
            this.backgroundWorkerPopUpMsg.DoWork += new DoWorkEventHandler(this.backgroundWorkerPopUpMsg_DoWork);
            // 
            // timerPerformStartUpFunctions
            // 
            this.timerPerformStartUpFunctions.Enabled = true;
            this.timerPerformStartUpFunctions.Interval = 500;
            this.timerPerformStartUpFunctions.Tick += new System.EventHandler(this.timerPerformStartUpFunctions_Tick);
            // 
            // backgroundWorkerStopStartSkimmer
            // 
            this.backgroundWorkerStopStartSkimmer.DoWork += new DoWorkEventHandler(this.backgroundWorkerStopStartSkimmer_DoWork);
            this.backgroundWorkerStopStartSkimmer.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.backgroundWorkerStopStartSkimmer_RunWorkerCompleted);
            // 
            // backgroundWorkerShowCantContacRBNWindow
            // 
            this.backgroundWorkerShowCantContacRBNWindow.DoWork += new DoWorkEventHandler(this.backgroundWorkerShowCantContacRBNWindow_DoWork);
            this.backgroundWorkerShowCantContacRBNWindow.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.backgroundWorkerShowCantContacRBNWindow_RunWorkerCompleted);
            // 
            // timerSpotThrottle
            // 
            this.timerSpotThrottle.Enabled = true;
            this.timerSpotThrottle.Interval = 180000;
            this.timerSpotThrottle.Tick += new System.EventHandler(this.timerSpotThrottle_Tick);

            this.backgroundWorkerShowCantContactSkimmerWindow.DoWork += new DoWorkEventHandler(this.backgroundWorkerShowCantContactSkimmerWindow_DoWork);
            this.backgroundWorkerShowCantContactSkimmerWindow.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.backgroundWorkerShowCantContactSkimmerWindow_RunWorkerCompleted);
            this.backgroundWorkerStartSkimmerConnection.DoWork += new DoWorkEventHandler(this.backgroundWorkerStartSkimmerConnection_DoWork);
            this.backgroundWorkerStartSkimmerConnection.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.backgroundWorkerStartSkimmerConnection_RunWorkerCompleted);
            this.timerTrySecondarySkimmerConnections.Enabled = true;
            this.timerTrySecondarySkimmerConnections.Interval = 5000;
            this.timerTrySecondarySkimmerConnections.Tick += new System.EventHandler(this.timerTrySecondarySkimmerConnections_Tick);

            this.backgroundWorkerStartSecSkim2Connection.WorkerSupportsCancellation = true;
            this.backgroundWorkerStartSecSkim2Connection.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerStartSecSkim2Connection_DoWork);
            this.backgroundWorkerStartSecSkim2Connection.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerStartSecSkim2Connection_RunWorkerCompleted);
            this.backgroundWorkerStartSecSkim3Connection.WorkerSupportsCancellation = true;
            this.backgroundWorkerStartSecSkim3Connection.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerStartSecSkim3Connection_DoWork);
            this.backgroundWorkerStartSecSkim3Connection.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerStartSecSkim3Connection_RunWorkerCompleted);
            this.backgroundWorkerStartSecSkim4Connection.WorkerSupportsCancellation = true;
            this.backgroundWorkerStartSecSkim4Connection.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerStartSecSkim4Connection_DoWork);
            this.backgroundWorkerStartSecSkim4Connection.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerStartSecSkim4Connection_RunWorkerCompleted);
            this.backgroundWorkerStartSecSkim5Connection.WorkerSupportsCancellation = true;
            this.backgroundWorkerStartSecSkim5Connection.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerStartSecSkim5Connection_DoWork);
            this.backgroundWorkerStartSecSkim5Connection.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerStartSecSkim5Connection_RunWorkerCompleted);
            this.backgroundWorkerStartSecSkim6Connection.WorkerSupportsCancellation = true;
            this.backgroundWorkerStartSecSkim6Connection.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerStartSecSkim6Connection_DoWork);
        }
    }
}
