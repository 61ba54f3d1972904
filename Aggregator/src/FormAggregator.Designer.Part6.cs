namespace Aggregator
{
    partial class FormAggregator
    {
        private void InitializeComponentPart6()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAggregator));
            this.backgroundWorkerStartSecSkim6Connection.RunWorkerCompleted +=
                new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerStartSecSkim6Connection_RunWorkerCompleted);
            this.backgroundWorkerStartSecSkim7Connection.WorkerSupportsCancellation = true;
            this.backgroundWorkerStartSecSkim7Connection.DoWork +=
                new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerStartSecSkim7Connection_DoWork);
            this.backgroundWorkerStartSecSkim7Connection.RunWorkerCompleted +=
                new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerStartSecSkim7Connection_RunWorkerCompleted);
            this.backgroundWorkerStartSecSkim8Connection.WorkerSupportsCancellation = true;
            this.backgroundWorkerStartSecSkim8Connection.DoWork +=
                new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerStartSecSkim8Connection_DoWork);
            this.backgroundWorkerStartSecSkim8Connection.RunWorkerCompleted +=
                new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerStartSecSkim8Connection_RunWorkerCompleted);
            this.backgroundWorkerStartSecSkim1Connection.WorkerSupportsCancellation = true;
            this.backgroundWorkerStartSecSkim1Connection.DoWork +=
                new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerStartSecSkim1Connection_DoWork);
            this.backgroundWorkerStartSecSkim1Connection.RunWorkerCompleted +=
                new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerStartSecSkim1Connection_RunWorkerCompleted);
            this.timerForStatusUDPMessage.Tick += new System.EventHandler(this.timerForStatusUDPMessage_Tick);
            this.timerForStatusFeedbackMessage.Tick += new System.EventHandler(this.timerForStatusFeedbackMessage_Tick);
            this.timerTryRevertingToPRimaryRBNURL.Enabled = true;
            this.timerTryRevertingToPRimaryRBNURL.Interval = 3600000;
            this.timerTryRevertingToPRimaryRBNURL.Tick += new System.EventHandler(this.timerTryRevertingToPRimaryRBNURL_Tick);
            this.timerUseAlternateRBNServerURL.Tick +=
                new System.EventHandler(this.timerUseAlternateRBNServerURL_Tick);
            this.backgroundWorkerConnectToSecondaryServer.WorkerReportsProgress = true;
            this.backgroundWorkerConnectToSecondaryServer.DoWork +=
                new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerConnectToSecondaryServer_DoWork);
            this.backgroundWorkerConnectToSecondaryServer.RunWorkerCompleted +=
                new System.ComponentModel.RunWorkerCompletedEventHandler(
                    this.backgroundWorkerConnectToSecondaryServer_RunWorkerCompleted);
            this.timerSecondaryServerBatchTimer.Tick +=
                new System.EventHandler(this.timerSecondaryServerBatchTimer_Tick);
            this.timerUpdateSunriseSunsetTimes.Interval = 3600000;
            this.timerUpdateSunriseSunsetTimes.Tick +=
                new System.EventHandler(this.timerUpdateSunriseSunsetTimes_Tick);
            this.backgroundWorkerFT811.WorkerReportsProgress = true;
            this.backgroundWorkerFT811.WorkerSupportsCancellation = true;
            this.backgroundWorkerFT811.DoWork +=
                new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerFT811_DoWork);
            this.backgroundWorkerFT811.ProgressChanged +=
                new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerFT811_ProgressChanged);
            this.backgroundWorkerFT811.RunWorkerCompleted +=
                new System.ComponentModel.RunWorkerCompletedEventHandler(
                    this.backgroundWorkerFT811_RunWorkerCompleted);
            this.backgroundWorkerFT812.WorkerReportsProgress = true;
            this.backgroundWorkerFT812.WorkerSupportsCancellation = true;
            this.backgroundWorkerFT812.DoWork +=
                new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerFT812_DoWork);
            this.backgroundWorkerFT812.ProgressChanged +=
                new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerFT812_ProgressChanged);
            this.backgroundWorkerFT812.RunWorkerCompleted +=
                new System.ComponentModel.RunWorkerCompletedEventHandler(
                    this.backgroundWorkerFT812_RunWorkerCompleted);
            this.backgroundWorkerFT813.WorkerReportsProgress = true;
            this.backgroundWorkerFT813.WorkerSupportsCancellation = true;
            this.backgroundWorkerFT813.DoWork +=
                new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerFT813_DoWork);
            this.backgroundWorkerFT813.ProgressChanged +=
                new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerFT813_ProgressChanged);
            this.backgroundWorkerFT813.RunWorkerCompleted +=
                new System.ComponentModel.RunWorkerCompletedEventHandler(
                    this.backgroundWorkerFT813_RunWorkerCompleted);
            this.backgroundWorkerFT814.WorkerReportsProgress = true;
            this.backgroundWorkerFT814.WorkerSupportsCancellation = true;
            this.backgroundWorkerFT814.DoWork +=
                new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerFT814_DoWork);
            this.backgroundWorkerFT814.ProgressChanged +=
                new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerFT814_ProgressChanged);
            this.backgroundWorkerFT814.RunWorkerCompleted +=
                new System.ComponentModel.RunWorkerCompletedEventHandler(
                    this.backgroundWorkerFT814_RunWorkerCompleted);
            this.backgroundWorkerFT815.WorkerReportsProgress = true;
            this.backgroundWorkerFT815.WorkerSupportsCancellation = true;
            this.backgroundWorkerFT815.DoWork +=
                new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerFT815_DoWork);
            this.backgroundWorkerFT815.ProgressChanged +=
                new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerFT815_ProgressChanged);
            this.backgroundWorkerFT815.RunWorkerCompleted +=
                new System.ComponentModel.RunWorkerCompletedEventHandler(
                    this.backgroundWorkerFT815_RunWorkerCompleted);
            this.backgroundWorkerFT816.WorkerReportsProgress = true;
            this.backgroundWorkerFT816.WorkerSupportsCancellation = true;
            this.backgroundWorkerFT816.DoWork +=
                new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerFT816_DoWork);
            this.backgroundWorkerFT816.ProgressChanged +=
                new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerFT816_ProgressChanged);
            this.backgroundWorkerFT816.RunWorkerCompleted +=
                new System.ComponentModel.RunWorkerCompletedEventHandler(
                    this.backgroundWorkerFT816_RunWorkerCompleted);
            this.backgroundWorkerFT817.WorkerReportsProgress = true;
            this.backgroundWorkerFT817.WorkerSupportsCancellation = true;
            this.backgroundWorkerFT817.DoWork +=
                new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerFT817_DoWork);
            this.backgroundWorkerFT817.ProgressChanged +=
                new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerFT817_ProgressChanged);
            this.backgroundWorkerFT817.RunWorkerCompleted +=
                new System.ComponentModel.RunWorkerCompletedEventHandler(
                    this.backgroundWorkerFT817_RunWorkerCompleted);
            this.backgroundWorkerFT818.WorkerReportsProgress = true;
            this.backgroundWorkerFT818.WorkerSupportsCancellation = true;
            this.backgroundWorkerFT818.DoWork +=
                new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerFT818_DoWork);
            this.backgroundWorkerFT818.ProgressChanged +=
                new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerFT818_ProgressChanged);
            this.backgroundWorkerFT818.RunWorkerCompleted +=
                new System.ComponentModel.RunWorkerCompletedEventHandler(
                    this.backgroundWorkerFT818_RunWorkerCompleted);
            this.timerestartFT8BackGroundWorkers.Interval = 5000;
            this.timerestartFT8BackGroundWorkers.Tick +=
                new System.EventHandler(this.timerestartFT8BackGroundWorkers_Tick);
            this.backgroundWorkerFT819.WorkerReportsProgress = true;
            this.backgroundWorkerFT819.WorkerSupportsCancellation = true;
            this.backgroundWorkerFT819.DoWork +=
                new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerFT819_DoWork);
            this.backgroundWorkerFT819.ProgressChanged +=
                new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerFT819_ProgressChanged);
            this.backgroundWorkerFT819.RunWorkerCompleted +=
                new System.ComponentModel.RunWorkerCompletedEventHandler(
                    this.backgroundWorkerFT819_RunWorkerCompleted);
            this.backgroundWorkerFT820.WorkerReportsProgress = true;
            this.backgroundWorkerFT820.WorkerSupportsCancellation = true;
            this.backgroundWorkerFT820.DoWork +=
                new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerFT820_DoWork);
            this.backgroundWorkerFT820.ProgressChanged +=
                new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerFT820_ProgressChanged);
            this.backgroundWorkerFT820.RunWorkerCompleted +=
                new System.ComponentModel.RunWorkerCompletedEventHandler(
                    this.backgroundWorkerFT820_RunWorkerCompleted);
            this.backgroundWorkerFT821.WorkerReportsProgress = true;
            this.backgroundWorkerFT821.WorkerSupportsCancellation = true;
            this.backgroundWorkerFT821.DoWork +=
                new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerFT821_DoWork);
            this.backgroundWorkerFT821.ProgressChanged +=
                new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerFT821_ProgressChanged);
            this.backgroundWorkerFT821.RunWorkerCompleted +=
                new System.ComponentModel.RunWorkerCompletedEventHandler(
                    this.backgroundWorkerFT821_RunWorkerCompleted);
            this.backgroundWorkerShowInstantUpdatePatt3ChFile.DoWork +=
                new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerShowInstantUpdatePatt3ChFile_DoWork);
            this.backgroundWorkerStopStartPrimarySkimmer.DoWork +=
                new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerStopStartPrimarySkimmer_DoWork);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(946, 660);
            this.Controls.Add(this.tabControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FormAggregator";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Aggregator";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormAggregator_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormAggregator_FormClosed);
            this.LocationChanged += new System.EventHandler(this.FormAggregator_LocationChanged);
            this.Resize += new System.EventHandler(this.FormAggregator_Resize);
            this.groupBoxSkimmerConnection.ResumeLayout(false);
            this.groupBoxSkimmerConnection.PerformLayout();
            this.groupBoxSkimmerConnectionStatus.ResumeLayout(false);
            this.groupBoxSkimmerConnectionStatus.PerformLayout();
            this.groupBoxRBN.ResumeLayout(false);
            this.groupBoxRBN.PerformLayout();
            this.groupBoxRBNSkewData.ResumeLayout(false);
            this.groupBoxRBNSkewData.PerformLayout();
            this.groupBoxRBNSkewMessage.ResumeLayout(false);
            this.groupBoxRBNSkewMessage.PerformLayout();
            this.groupBoxRBNConnectionStatus.ResumeLayout(false);
            this.groupBoxRBNConnectionStatus.PerformLayout();
            this.groupBoxLocalUser.ResumeLayout(false);
            this.groupBoxLocalUser.PerformLayout();
            this.groupBoxLocalUserPortNumber.ResumeLayout(false);
            this.groupBoxLocalUserPortNumber.PerformLayout();
            this.groupBoxSpotsDisplayed.ResumeLayout(false);
            this.groupBoxSpotsDisplayed.PerformLayout();
            this.groupBoxSendSpotsToLocalUser.ResumeLayout(false);
            this.groupBoxSendSpotsToLocalUser.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.groupBoxRBNMessages.ResumeLayout(false);
            this.groupBoxRBNMessages.PerformLayout();
            this.groupBoxMasterSCP.ResumeLayout(false);
            this.groupBoxMasterSCP.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPageStatus.ResumeLayout(false);
            this.groupBoxStatusLocalUser.ResumeLayout(false);
            this.groupBoxStatusLocalUser.PerformLayout();
            this.groupBoxStatusRBNSkewData.ResumeLayout(false);
            this.groupBoxStatusRBNSkewData.PerformLayout();
            this.groupBoxSpotDisplay.ResumeLayout(false);
            this.groupBoxSpotFilterStatus.ResumeLayout(false);
            this.groupBoxSpotFilterStatus.PerformLayout();
            this.groupBoxIniStatus.ResumeLayout(false);
            this.groupBoxIniStatus.PerformLayout();
            this.groupBoxStatusRBNConnectionStatus.ResumeLayout(false);
            this.groupBoxStatusRBNConnectionStatus.PerformLayout();
            this.groupBoxStatusSkimmerConnectionStatus.ResumeLayout(false);
            this.groupBoxStatusSkimmerConnectionStatus.PerformLayout();
            this.tabPageSpotFilters.ResumeLayout(false);
            this.tabPageSpotFilters.PerformLayout();
            this.groupBoxNotchList.ResumeLayout(false);
            this.groupBoxNotchList.PerformLayout();
            this.groupBoxChooseFilters.ResumeLayout(false);
            this.groupBoxChooseFilters.PerformLayout();
            this.groupBoxBadCalls.ResumeLayout(false);
            this.groupBoxBadCalls.PerformLayout();
            this.tabPageConnections.ResumeLayout(false);
            this.tabPageSkimRefFiles.ResumeLayout(false);
            this.tabPageSkimRefFiles.PerformLayout();
            this.tabPageIniFiles.ResumeLayout(false);
            this.tabPageIniFiles.PerformLayout();
            this.groupBoxIniFilesForContests.ResumeLayout(false);
            this.groupBoxIniFilesForContests.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIni8Mins)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIni8Hours)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIni7Mins)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIni7Hours)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIni6Mins)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIni6Hours)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIni5Mins)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIni5Hours)).EndInit();
            this.groupBoxIniFilesForNormalOperation.ResumeLayout(false);
            this.groupBoxIniFilesForNormalOperation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIni4Mins)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIni4Hours)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIni3Mins)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIni3Hours)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIni2Mins)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIni2Hours)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIni1Mins)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIni1Hours)).EndInit();
            this.tabPageSkimmerTraffic.ResumeLayout(false);
            this.tabPageSkimmerTraffic.PerformLayout();
            this.tabPageCombineSkimmers.ResumeLayout(false);
            this.tabPageCombineSkimmers.PerformLayout();
            this.groupBoxCombineSkimmersBands.ResumeLayout(false);
            this.groupBoxCombineSkimmersBands.PerformLayout();
            this.tabPageSecondarySkimmers.ResumeLayout(false);
            this.tabPageSecondarySkimmers.PerformLayout();
            this.tabPageRTTYSkimServ.ResumeLayout(false);
            this.tabPageRTTYSkimServ.PerformLayout();
            this.tabPageFT8.ResumeLayout(false);
            this.tabPageFT8.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
