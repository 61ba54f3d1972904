/*
 * Holds the declared state of the main Windows Forms window: Win32 message numbers and log-size
 * limits, the controls on its ten tab pages, fourteen UI timers, twenty-eight background workers,
 * TCP and file handles, and the flags, counters and strings its methods share. Every field other
 * than the constants and the three list-box limits starts at its language default (false, 0, or
 * null), so each must be assigned before it is read. Static fields are shared by every instance of
 * the form and can be reached without one. Kernel32 and user32 imports at the end give INI-file
 * access and window lookup and messaging.
 */
namespace Aggregator
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Security.Cryptography;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;

    public partial class FormAggregator : System.Windows.Forms.Form
    {
        #region FormAggregator members

        #region Constants

        /// <summary>
        /// Matches the Win32 WM_QUIT value 0x12. It is typed int, so it passes straight to
        /// PostMessage's int Msg parameter, while SendMessage takes a uint and needs a cast.
        /// </summary>
        private const int WM_Quit = 18;

        /// <summary>
        /// Matches the Win32 WM_CLOSE value 0x10. When the default window procedure handles it, the
        /// target window is destroyed, but a window that handles the message itself can refuse to
        /// close.
        /// </summary>
        private const int WM_Close = 16;
        /// <summary>
        /// Matches the Win32 WM_SHOWWINDOW value 0x18, which a window receives just before it is
        /// shown or hidden. Its wParam is nonzero for show and zero for hide.
        /// </summary>
        private const int WM_SHOWWINDOW = 24;

        /// <summary>
        /// Declared uint, like numberLinesInLogFile, so the two compare without any
        /// signed-to-unsigned conversion.
        /// </summary>
        private const uint maxNumberLinesInLogFile = 800000;
        /// <summary>
        /// This value is 200000 below the cap. A file cut from 800000 lines to this size can take
        /// 200000 more lines before reaching the cap again. It must stay smaller than the cap, or a
        /// cut would leave the file at or over the limit.
        /// </summary>
        private const uint numberLinesToDropLogFileTo = 600000;
        
        #endregion
        #region Controls

        /// <summary>
        /// Container for nonvisual components created with it, such as timers and tray items, so
        /// that one Dispose call releases them together. It is null until assigned.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Group Boxes
        /// <summary>
        /// A group box only frames and titles its child controls. A child's Location is relative to
        /// the group box, so moving a control to another box changes where it appears even if
        /// Location is unchanged.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxSkimmerConnection;
        private System.Windows.Forms.GroupBox groupBoxRBN;
        private System.Windows.Forms.GroupBox groupBoxLocalUser;
        private System.Windows.Forms.GroupBox groupBoxSpotsDisplayed;
        private System.Windows.Forms.GroupBox groupBoxSendSpotsToLocalUser;
        private System.Windows.Forms.GroupBox groupBoxRBNMessages;
        private System.Windows.Forms.GroupBox groupBoxMasterSCP;
        private System.Windows.Forms.GroupBox groupBoxBadCalls;
        private System.Windows.Forms.GroupBox groupBoxChooseFilters;
        private System.Windows.Forms.GroupBox groupBoxIniFilesForNormalOperation;
        private System.Windows.Forms.GroupBox groupBoxIniFilesForContests;
        private System.Windows.Forms.GroupBox groupBoxSpotDisplay;

        /// <summary>
        /// Like every control here, these status boxes may be read or changed only on the thread
        /// that created the form. Threads such as listenerThread must go through Invoke or
        /// BeginInvoke to update them.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxSpotFilterStatus;
        private System.Windows.Forms.GroupBox groupBoxIniStatus;
        private System.Windows.Forms.GroupBox groupBoxStatusRBNConnectionStatus;
        private System.Windows.Forms.GroupBox groupBoxStatusSkimmerConnectionStatus;
        /// <summary>
        /// This is a separate field from groupBoxStatusSkimmerConnectionStatus. The two names
        /// differ only in where the word Status falls, so check which one an edit targets.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxSkimmerConnectionStatus;
        /// <summary>
        /// This is a separate field from groupBoxStatusRBNConnectionStatus; the names differ only
        /// in where Status falls.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxRBNConnectionStatus;
        private System.Windows.Forms.GroupBox groupBoxNotchList;
        private System.Windows.Forms.GroupBox groupBoxLocalUserPortNumber;
        private System.Windows.Forms.GroupBox groupBoxRBNSkewMessage;
        private System.Windows.Forms.GroupBox groupBoxStatusRBNSkewData;
        /// <summary>
        /// groupBoxStatusLocalUser and groupBoxLocalUserStatus are two distinct group boxes; use
        /// each by its exact name.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxStatusLocalUser;
        private System.Windows.Forms.GroupBox groupBoxLocalUserStatus;
        /// <summary>
        /// This is a separate field from groupBoxStatusRBNSkewData declared above.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxRBNSkewData;
        private System.Windows.Forms.GroupBox groupBoxCombineSkimmersBands;
        #endregion

        #region Buttons
        /// <summary>
        /// Click handlers run on the UI thread, so any blocking network call made directly in a
        /// handler for these buttons freezes the whole window until the call returns.
        /// </summary>
        private System.Windows.Forms.Button buttonSkimmerDisconnect;
        private System.Windows.Forms.Button buttonSkimmerConnect;
        private System.Windows.Forms.Button buttonDownLoadSCP;
        private System.Windows.Forms.Button buttonLoadBadCallsFile;
        private System.Windows.Forms.Button buttonApplyBadCallsChanges;
        private System.Windows.Forms.Button buttonSkimmerBrowse;
        private System.Windows.Forms.Button buttonStopRotation;
        private System.Windows.Forms.Button buttonStartContestRotation;
        private System.Windows.Forms.Button buttonStartNormalRotation;
        /// <summary>
        /// The eight ini slots follow one pattern. For each n from 1 to 8 there is a Browse button,
        /// a Now button, an Edit button, a location text box, a check box, a combo box and an hours
        /// and a minutes spinner. A change to one slot's controls has seven counterparts.
        /// </summary>
        private System.Windows.Forms.Button buttonIni8Browse;
        private System.Windows.Forms.Button buttonNowIni8;
        private System.Windows.Forms.Button buttonIni7Browse;
        private System.Windows.Forms.Button buttonNowIni7;
        private System.Windows.Forms.Button buttonIni6Browse;
        private System.Windows.Forms.Button buttonNowIni6;
        private System.Windows.Forms.Button buttonIni5Browse;
        private System.Windows.Forms.Button buttonNowIni5;
        private System.Windows.Forms.Button buttonIni4Browse;
        private System.Windows.Forms.Button buttonNowIni4;
        private System.Windows.Forms.Button buttonIni3Browse;
        private System.Windows.Forms.Button buttonNowIni3;
        private System.Windows.Forms.Button buttonIni2Browse;
        private System.Windows.Forms.Button buttonNowIni2;
        private System.Windows.Forms.Button buttonIni1Browse;
        private System.Windows.Forms.Button buttonNowIni1;
        /// <summary>
        /// Note the lower-case ini in buttonEditini1 through buttonEditini8, unlike
        /// buttonIni1Browse and buttonNowIni1. A search for the exact spelling matters when
        /// renaming or wiring handlers.
        /// </summary>
        private System.Windows.Forms.Button buttonEditini1;
        private System.Windows.Forms.Button buttonEditini8;
        private System.Windows.Forms.Button buttonEditini7;
        private System.Windows.Forms.Button buttonEditini6;
        private System.Windows.Forms.Button buttonEditini5;
        private System.Windows.Forms.Button buttonEditini4;
        private System.Windows.Forms.Button buttonEditini3;
        private System.Windows.Forms.Button buttonEditini2;
        /// <summary>
        /// The bad-calls list and the notched-frequency list each have their own set of load, edit
        /// and apply buttons.
        /// </summary>
        private System.Windows.Forms.Button buttonEditBadCalls;
        private System.Windows.Forms.Button buttonLoadNotchedFreq;
        private System.Windows.Forms.Button buttonEditNotchedFreq;
        private System.Windows.Forms.Button buttonApplyNotchedFreqList;
        /// <summary>
        /// Copying to the clipboard through the Clipboard class requires a single-threaded
        /// apartment thread. This holds for the UI thread of a normal Windows Forms program, but
        /// not for thread-pool or background threads.
        /// </summary>
        private System.Windows.Forms.Button buttonCopyToClipboard;
        /// <summary>
        /// Secondary skimmers numbered 1 to 8 each get a Connect and Disconnect pair. Each number
        /// also has an IP address, port, password, call and base-frequency text box, a status
        /// label, two check boxes and a backgroundWorkerStartSecSkim connection worker.
        /// </summary>
        private System.Windows.Forms.Button buttonSkim1Connect;
        private System.Windows.Forms.Button buttonSkim1Disconnect;
        private System.Windows.Forms.Button buttonSkim2Connect;
        private System.Windows.Forms.Button buttonSkim2Disconnect;
        private System.Windows.Forms.Button buttonSkim3Connect;
        private System.Windows.Forms.Button buttonSkim3Disconnect;
        private System.Windows.Forms.Button buttonSkim4Connect;
        private System.Windows.Forms.Button buttonSkim4Disconnect;
        private System.Windows.Forms.Button buttonSkim5Connect;
        private System.Windows.Forms.Button buttonSkim5Disconnect;
        private System.Windows.Forms.Button buttonSkim6Connect;
        private System.Windows.Forms.Button buttonSkim6Disconnect;
        private System.Windows.Forms.Button buttonSkim7Connect;
        private System.Windows.Forms.Button buttonSkim7Disconnect;
        private System.Windows.Forms.Button buttonSkim8Connect;
        private System.Windows.Forms.Button buttonSkim8Disconnect;
        /// <summary>
        /// These four buttons belong to the RTTYSkimServ tab and sit with its location text boxes
        /// and labels declared further down.
        /// </summary>
        private System.Windows.Forms.Button buttonRTTYSkimServIniBrowse;
        private System.Windows.Forms.Button buttonRTTYSkimServEditIniFile;
        private System.Windows.Forms.Button buttonRTTYSkimServExeBrowse;
        private System.Windows.Forms.Button buttonRTTYSkimServEdContestsIni;
        private System.Windows.Forms.Button buttonSkimmerReferenceFilesFolderBrowse;
        /// <summary>
        /// The two Patt3ch buttons sit beside labelPatt3chFile and
        /// labelrestartSkimmerToUseNewPatt3CHFile, and have a matching background worker,
        /// backgroundWorkerShowInstantUpdatePatt3ChFile.
        /// </summary>
        private System.Windows.Forms.Button buttonDownloadPatt3ch;
        private System.Windows.Forms.Button buttonCheckForNewPatt3Ch;
        /// <summary>
        /// A single apply button serves every FT8 row, unlike the secondary skimmers, which have
        /// one connect button per row.
        /// </summary>
        private System.Windows.Forms.Button buttonApplyFT8Changes;
        
        #endregion

        #region Labels
        /// <summary>
        /// Labels show text the user cannot edit. Their Text can be changed freely from code on the
        /// UI thread.
        /// </summary>
        private System.Windows.Forms.Label labelSkimmerChangeSettings;
        private System.Windows.Forms.Label labelPort;
        private System.Windows.Forms.Label labelIPAddress;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.Label labelCall;
        /// <summary>
        /// labelFileReadMsg and labelLoclaUser1 keep their spellings as declared; refer to them
        /// exactly.
        /// </summary>
        private System.Windows.Forms.Label labelFileReadMsg;
        private System.Windows.Forms.Label labelLoclaUser1;
        private System.Windows.Forms.Label labelRBNMessages;
        private System.Windows.Forms.Label labelSCPFile;
        private System.Windows.Forms.Label labelStatusSkmUserMsg;
        private System.Windows.Forms.Label labelBadCallsError;
        private System.Windows.Forms.Label labelBadCallsDescribeOption1;
        private System.Windows.Forms.Label labelBadCallListDescrbeOption2;
        private System.Windows.Forms.Label labelSkimmerExample;
        private System.Windows.Forms.Label labelSkimmerFileToRun;
        private System.Windows.Forms.Label labelRotationStatus2;
        private System.Windows.Forms.Label labelRotationStatus1;
        private System.Windows.Forms.Label labelIniExample2;

        private System.Windows.Forms.Label labelIniFiles2;
        private System.Windows.Forms.Label labelIniMinutes2;
        private System.Windows.Forms.Label labelIniHours2;
        private System.Windows.Forms.Label labelIniActive2;
        private System.Windows.Forms.Label labelIniStartTime2;
        private System.Windows.Forms.Label labelIniExample1;
        private System.Windows.Forms.Label labelIniFiles1;
        private System.Windows.Forms.Label labelIniMinutes1;
        private System.Windows.Forms.Label labelIniHours1;
        private System.Windows.Forms.Label labelIniActive1;
        private System.Windows.Forms.Label labelStatusRotationStatus2;
        private System.Windows.Forms.Label labelStatusRotationStatus1;
        private System.Windows.Forms.Label labelStatusBadCallsFilter;
        private System.Windows.Forms.Label labelStatusMasterSCPFilter;
        private System.Windows.Forms.Label labelSkimmerFreqBands;
        private System.Windows.Forms.Label labelSkmUserMsg;
        private System.Windows.Forms.Label labelFilterRecommendations;
        private System.Windows.Forms.Label labelStatusNotchedFreqs;
        private System.Windows.Forms.Label labelNotchedFreqsError;
        private System.Windows.Forms.Label labelNotchedFreqsDescbOptionExamples;
        private System.Windows.Forms.Label labelNotchedFreqsDescbOption2;
        private System.Windows.Forms.Label labelNotchedFreqsDescbOption1;
        private System.Windows.Forms.Label labelLocalUserPortNumberInstruction;
        private System.Windows.Forms.Label labelSkimmerValidationLevel;
        private System.Windows.Forms.Label labelRestartToUseNewLocalPort;
        private System.Windows.Forms.Label labelStatusSkimmerValidationLevel;
        private System.Windows.Forms.Label labelStatusGridSquaresFilter;
        private System.Windows.Forms.Label labelStatus0Db;
        private System.Windows.Forms.Label labelStatusRBNSkewData;
        private System.Windows.Forms.Label labelLocalUserMessage;
        private System.Windows.Forms.Label labelRBNSkewData;
        /// <summary>
        /// Eleven labels, numbered 1 to 11, make up the RBNSkew display. They are declared here in
        /// descending order; the order of declaration does not set their order on screen.
        /// </summary>
        private System.Windows.Forms.Label label11RBNSkew;
        private System.Windows.Forms.Label label10RBNSkew;
        private System.Windows.Forms.Label label9RBNSkew;
        private System.Windows.Forms.Label label8RBNSkew;
        private System.Windows.Forms.Label label7RBNSkew;
        private System.Windows.Forms.Label label6RBNSkew;
        private System.Windows.Forms.Label label5RBNSkew;
        private System.Windows.Forms.Label label4RBNSkew;
        private System.Windows.Forms.Label label3RBNSkew;
        private System.Windows.Forms.Label label2RBNSkew;
        private System.Windows.Forms.Label label1RBNSkew;
        private System.Windows.Forms.Label labelSelectBadCallFilter;
        private System.Windows.Forms.Label labelClickApplyButton;
        private System.Windows.Forms.Label labelSecSkimBaseValues;
        private System.Windows.Forms.Label labelSecSkimsBaseFreqValues;
        private System.Windows.Forms.Label labelSecSkimsUseBaseFreq;
        private System.Windows.Forms.Label labelSecSkimsAutoStart;
        private System.Windows.Forms.Label labelSecSkimsDisconnect;
        private System.Windows.Forms.Label labelSecSkimsConnect;
        /// <summary>
        /// SecSkimsPort is a Label even though it lacks the label prefix. It only shows text; the
        /// port values are entered in the textBoxnPort boxes.
        /// </summary>
        private System.Windows.Forms.Label SecSkimsPort;
        private System.Windows.Forms.Label labelSecSkimsIPAddress;
        private System.Windows.Forms.Label labelSecSkimsPassword;
        private System.Windows.Forms.Label labelSecSkimsCallSign;
        private System.Windows.Forms.Label labelSecSkimmsStatus;
        /// <summary>
        /// Status labels for secondary skimmers 1 to 8 are declared out of numeric order (1, 5, 6,
        /// 7, 8, 4, 3, 2), each next to its labelSecSkimNum label.
        /// </summary>
        private System.Windows.Forms.Label labelSkim1Status;
        private System.Windows.Forms.Label labelSecSkimNum5;
        private System.Windows.Forms.Label labelSkim5Status;
        private System.Windows.Forms.Label labelSecSkimNum6;
        private System.Windows.Forms.Label labelSkim6Status;
        private System.Windows.Forms.Label labelSecSkimNum7;
        private System.Windows.Forms.Label labelSkim7Status;
        private System.Windows.Forms.Label labelSecSkimNum8;
        private System.Windows.Forms.Label labelSkim8Status;
        private System.Windows.Forms.Label labelSecSkimNum4;
        private System.Windows.Forms.Label labelSkim4Status;
        private System.Windows.Forms.Label labelSecSkimNum3;
        private System.Windows.Forms.Label labelSkim3Status;
        private System.Windows.Forms.Label labelSecSkimNum2;
        private System.Windows.Forms.Label labelSkim2Status;
        private System.Windows.Forms.Label labelSecSkimNum1;
        private System.Windows.Forms.Label labelSecSkimNumbers;
        private System.Windows.Forms.Label labelSecSkimsStatus;
        /// <summary>
        /// The eight labelSecSkimnSett labels run from 8 down to 1 in declaration.
        /// </summary>
        private System.Windows.Forms.Label labelSecSkim8Sett;
        private System.Windows.Forms.Label labelSecSkim7Sett;
        private System.Windows.Forms.Label labelSecSkim6Sett;
        private System.Windows.Forms.Label labelSecSkim5Sett;
        private System.Windows.Forms.Label labelSecSkim4Sett;
        private System.Windows.Forms.Label labelSecSkim3Sett;
        private System.Windows.Forms.Label labelSecSkim2Sett;
        private System.Windows.Forms.Label labelSecSkim1Sett;
        private System.Windows.Forms.Label labelSecSkimsValidationLevels;
        /// <summary>
        /// The seven instruction labels for the secondary-skimmer tab are declared from 7 down to
        /// 1.
        /// </summary>
        private System.Windows.Forms.Label labelSecondarySkimTabTopInstructions7;
        private System.Windows.Forms.Label labelSecondarySkimTabTopInstructions6;
        private System.Windows.Forms.Label labelSecondarySkimTabTopInstructions5;
        private System.Windows.Forms.Label labelSecondarySkimTabTopInstructions4;
        private System.Windows.Forms.Label labelSecondarySkimTabTopInstructions3;
        private System.Windows.Forms.Label labelSecondarySkimTabTopInstructions2;
        private System.Windows.Forms.Label labelSecondarySkimTabTopInstructions1;
        private System.Windows.Forms.Label labelRTTYSkimServErrorLookingForContestini;
        private System.Windows.Forms.Label labelRTTYSkimServIniFileLocation;
        private System.Windows.Forms.Label labelRTYSkimServIniLocationExample;
        private System.Windows.Forms.Label labelRTTYSkimServExeFileLocation;
        private System.Windows.Forms.Label labelRTYSkimServExeLocationExample;
        private System.Windows.Forms.Label labelUseSkim8ForRttySkimServ;
        private System.Windows.Forms.Label labelRTTYSkimServContestsiniExplination;
        /// <summary>
        /// abelIniUse1 and labelIniUse1 are two separate Label fields; each must be referenced by
        /// its exact name.
        /// </summary>
        private System.Windows.Forms.Label abelIniUse1;
        private System.Windows.Forms.Label labelIniUse1;
        private System.Windows.Forms.Label labelIniStartTime1;
        private System.Windows.Forms.Label labelIniExplainTimes2;
        private System.Windows.Forms.Label labelIniExplainTimes1;
        private System.Windows.Forms.Label labelIniCalculatedSunRiseSunSetTimes;
        private System.Windows.Forms.Label labelSkimmerTraffic;
        private System.Windows.Forms.Label labelSkimmerReferenceFilesFolderExample;
        private System.Windows.Forms.Label labelPatt3chFile;
        private System.Windows.Forms.Label labelPatt3ChExplination;
        private System.Windows.Forms.Label labelrestartSkimmerToUseNewPatt3CHFile;
        /// <summary>
        /// FT8 rows are numbered 811 through 821, eleven in all. Each row has an instance-number
        /// label, a dial-frequency label, a time label, a Use check box, port and
        /// calibration-factor text boxes, and a backgroundWorkerFT8 with the same number.
        /// </summary>
        private System.Windows.Forms.Label labelFT811InstanceNumber;
        private System.Windows.Forms.Label labelFT812InstanceNumber;
        private System.Windows.Forms.Label labelFT818InstanceNumber;
        /// <summary>
        /// labelFT8172InstanceNumber stands where the 817 instance-number label would be in the row
        /// pattern, so a search for an 817 label name will not find it.
        /// </summary>
        private System.Windows.Forms.Label labelFT8172InstanceNumber;
        private System.Windows.Forms.Label labelFT816InstanceNumber;
        private System.Windows.Forms.Label labelFT815InstanceNumber;
        private System.Windows.Forms.Label labelFT814InstanceNumber;
        private System.Windows.Forms.Label labelFT813InstanceNumber;
        private System.Windows.Forms.Label labelFT811DialFrequency;
        private System.Windows.Forms.Label labelFT818DialFrequency;
        private System.Windows.Forms.Label labelFT817DialFrequency;
        private System.Windows.Forms.Label labelFT816DialFrequency;
        private System.Windows.Forms.Label labelFT815DialFrequency;
        private System.Windows.Forms.Label labelFT814DialFrequency;
        private System.Windows.Forms.Label labelFT813DialFrequency;
        private System.Windows.Forms.Label labelFT812DialFrequency;
        /// <summary>
        /// The six column-heading labels are declared from 5 down to 1, with 6 declared later among
        /// the 819 to 821 row labels.
        /// </summary>
        private System.Windows.Forms.Label labelFT8Column5Heading;
        private System.Windows.Forms.Label labelFT8Column4Heading;
        private System.Windows.Forms.Label labelFT8Column3Heading;
        private System.Windows.Forms.Label labelFT8Column2Heading;
        private System.Windows.Forms.Label labelFT8Column1Heading;
        /// <summary>
        /// The nine instruction labels for the FT8 tab run from 9 down to 1 in declaration.
        /// </summary>
        private System.Windows.Forms.Label labelFT8TabTopInstructions9;
        private System.Windows.Forms.Label labelFT8TabTopInstructions8;
        private System.Windows.Forms.Label labelFT8TabTopInstructions7;
        private System.Windows.Forms.Label labelFT8TabTopInstructions6;
        private System.Windows.Forms.Label labelFT8TabTopInstructions5;
        private System.Windows.Forms.Label labelFT8TabTopInstructions4;
        private System.Windows.Forms.Label labelFT8TabTopInstructions3;
        private System.Windows.Forms.Label labelFT8TabTopInstructions2;
        private System.Windows.Forms.Label labelFT8TabTopInstructions1;
        private System.Windows.Forms.Label labelFT818Time;
        private System.Windows.Forms.Label labelFT817Time;
        private System.Windows.Forms.Label labelFT816Time;
        private System.Windows.Forms.Label labelFT815Time;
        private System.Windows.Forms.Label labelFT814Time;
        private System.Windows.Forms.Label labelFT813Time;
        private System.Windows.Forms.Label labelFT812Time;
        private System.Windows.Forms.Label labelFT811Time;
        private System.Windows.Forms.Label labelFT8Column6Heading;
        private System.Windows.Forms.Label labelFT821Time;
        private System.Windows.Forms.Label labelFT821DialFrequency;
        private System.Windows.Forms.Label labelFT821InstanceNumber;
        private System.Windows.Forms.Label labelFT820Time;
        private System.Windows.Forms.Label labelFT820DialFrequency;
        private System.Windows.Forms.Label labelFT820InstanceNumber;
        private System.Windows.Forms.Label labelFT819Time;
        private System.Windows.Forms.Label labelFT819DialFrequency;
        private System.Windows.Forms.Label labelFT819InstanceNumber;
        /// <summary>
        /// These labels caption the CombineSkimmers text boxes and the two combo boxes declared
        /// below.
        /// </summary>
        private System.Windows.Forms.Label labelCombineSkimmersOpName;
        private System.Windows.Forms.Label labelCombineSkimmersQTH;
        private System.Windows.Forms.Label labelCombineSkimmersGridSquare;
        private System.Windows.Forms.Label labelCombineSkimmersValidationLevel;
        private System.Windows.Forms.Label labelCombineSkimmersOpCallsign;
        private System.Windows.Forms.Label labelCombineSkimmersSkimmerVersion;
        private System.Windows.Forms.Label labelCombineSkimmersSendingCQOnly;
        #endregion
        #region Text Boxes
        /// <summary>
        /// Text is a string. int.Parse throws FormatException on non-digits, and TcpClient or
        /// TcpListener reject ports outside 0 to 65535 with ArgumentOutOfRangeException. For
        /// example, 70000 parses as an int but still fails when used as a port.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxPort;
        /// <summary>
        /// IPAddress.Parse throws FormatException for text that is not a numeric IPv4 or IPv6
        /// address; a host name has to be resolved through Dns instead.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxIP;
        /// <summary>
        /// A TextBox shows its contents in plain text unless PasswordChar or UseSystemPasswordChar
        /// is set on it.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.TextBox textBoxCall;
        private System.Windows.Forms.TextBox textBoxBaseFreq;
        private System.Windows.Forms.TextBox textBoxStatusRBNUserMsg;
        /// <summary>
        /// Lines returns the contents split at line breaks, with one element per line. Blank lines
        /// come back as empty elements, so a parse over the list has to skip them.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxBadCalls;
        private System.Windows.Forms.TextBox textBoxSkimmerLocation;
        private System.Windows.Forms.TextBox textBoxIni8Location;
        private System.Windows.Forms.TextBox textBoxIni7Location;
        private System.Windows.Forms.TextBox textBoxIni6Location;
        private System.Windows.Forms.TextBox textBoxIni5Location;
        private System.Windows.Forms.TextBox textBoxIni4Location;
        private System.Windows.Forms.TextBox textBoxIni3Location;
        private System.Windows.Forms.TextBox textBoxIni2Location;
        private System.Windows.Forms.TextBox textBoxIni1Location;
        private System.Windows.Forms.TextBox textBoxRBNUserMsg;
        /// <summary>
        /// labelStatusSkimmerFreqBands is a TextBox, despite its name. It exposes TextBox members
        /// such as ReadOnly and Lines, and the user can type into it unless ReadOnly is set.
        /// </summary>
        private System.Windows.Forms.TextBox labelStatusSkimmerFreqBands;
        private System.Windows.Forms.TextBox textBoxNotchedFreq;
        /// <summary>
        /// The same port range of 0 to 65535 applies here. A TcpListener already started keeps its
        /// old port even after this text changes.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxLocalUserPortNumber;
        private System.Windows.Forms.TextBox textBoxRTTYSkimServIntro;
        private System.Windows.Forms.TextBox textBoxRTTYSkimServIniLocation;
        private System.Windows.Forms.TextBox textBoxRTTYSkimServExeLocation;
        /// <summary>
        /// The IP address and port boxes for secondary skimmers are named textBoxnIPAddress and
        /// textBoxnPort, without the Skim word that the base-frequency, password and call boxes
        /// carry.
        /// </summary>
        private System.Windows.Forms.TextBox textBox1IPAddress;
        private System.Windows.Forms.TextBox textBoxSkim1BaseFreq;
        private System.Windows.Forms.TextBox textBox1Port;
        private System.Windows.Forms.TextBox textBoxSkim1PassWord;
        private System.Windows.Forms.TextBox textBoxSkim1Call;
        private System.Windows.Forms.TextBox textBox5IPAddress;
        private System.Windows.Forms.TextBox textBoxSkim5BaseFreq;
        private System.Windows.Forms.TextBox textBox5Port;
        private System.Windows.Forms.TextBox textBoxSkim5PassWord;
        private System.Windows.Forms.TextBox textBoxSkim5Call;
        private System.Windows.Forms.TextBox textBox6IPAddress;
        private System.Windows.Forms.TextBox textBoxSkim6BaseFreq;
        private System.Windows.Forms.TextBox textBox6Port;
        private System.Windows.Forms.TextBox textBoxSkim6PassWord;
        private System.Windows.Forms.TextBox textBoxSkim6Call;
        private System.Windows.Forms.TextBox textBox7IPAddress;
        private System.Windows.Forms.TextBox textBoxSkim7BaseFreq;
        private System.Windows.Forms.TextBox textBox7Port;
        private System.Windows.Forms.TextBox textBoxSkim7PassWord;
        private System.Windows.Forms.TextBox textBoxSkim7Call;
        private System.Windows.Forms.TextBox textBox8IPAddress;
        private System.Windows.Forms.TextBox textBoxSkim8BaseFreq;
        private System.Windows.Forms.TextBox textBox8Port;
        private System.Windows.Forms.TextBox textBoxSkim8PassWord;
        private System.Windows.Forms.TextBox textBoxSkim8Call;
        private System.Windows.Forms.TextBox textBox4IPAddress;
        private System.Windows.Forms.TextBox textBoxSkim4BaseFreq;
        private System.Windows.Forms.TextBox textBox4Port;
        private System.Windows.Forms.TextBox textBoxSkim4PassWord;
        private System.Windows.Forms.TextBox textBoxSkim4Call;
        private System.Windows.Forms.TextBox textBox3IPAddress;
        private System.Windows.Forms.TextBox textBoxSkim3BaseFreq;
        private System.Windows.Forms.TextBox textBox3Port;
        private System.Windows.Forms.TextBox textBoxSkim3PassWord;
        private System.Windows.Forms.TextBox textBoxSkim3Call;
        private System.Windows.Forms.TextBox textBox2IPAddress;
        private System.Windows.Forms.TextBox textBoxSkim2BaseFreq;
        private System.Windows.Forms.TextBox textBox2Port;
        private System.Windows.Forms.TextBox textBoxSkim2PassWord;
        private System.Windows.Forms.TextBox textBoxSkim2Call;
        /// <summary>
        /// This TextBox shares its name with checkBoxForcePrimaryRTTYSkimServStartStopOnRotation,
        /// declared among the check boxes; the two are separate controls.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxForcePrimaryRTTYSkimServStartStopOnRotation;
        private System.Windows.Forms.TextBox textBoxFT811Port;
        /// <summary>
        /// double.Parse uses the current culture by default. So 1.5 parses as one and a half under
        /// a culture with a point decimal separator, but fails or misreads under one that uses a
        /// comma; CultureInfo.InvariantCulture removes that dependence.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxFT811CalibrationFactor;
        private System.Windows.Forms.TextBox textBoxFT812Port;
        private System.Windows.Forms.TextBox textBoxFT812CalibrationFactor;
        private System.Windows.Forms.TextBox textBoxFT818Port;
        private System.Windows.Forms.TextBox textBoxFT818CalibrationFactor;
        private System.Windows.Forms.TextBox textBoxFT817Port;
        private System.Windows.Forms.TextBox textBoxFT817CalibrationFactor;
        private System.Windows.Forms.TextBox textBoxFT816Port;
        private System.Windows.Forms.TextBox textBoxFT816CalibrationFactor;
        private System.Windows.Forms.TextBox textBoxFT815Port;
        private System.Windows.Forms.TextBox textBoxFT815CalibrationFactor;
        private System.Windows.Forms.TextBox textBoxFT814Port;
        private System.Windows.Forms.TextBox textBoxFT814CalibrationFactor;
        private System.Windows.Forms.TextBox textBoxFT813Port;
        private System.Windows.Forms.TextBox textBoxFT813CalibrationFactor;
        private System.Windows.Forms.TextBox textBoxFT821Port;
        private System.Windows.Forms.TextBox textBoxFT821CalibrationFactor;
        private System.Windows.Forms.TextBox textBoxFT820Port;
        private System.Windows.Forms.TextBox textBoxFT820CalibrationFactor;
        private System.Windows.Forms.TextBox textBoxFT819Port;
        private System.Windows.Forms.TextBox textBoxFT819CalibrationFactor;
        /// <summary>
        /// This folder path text goes with folderBrowserDialogFindSkimmerReferenceFilesFolder and
        /// labelSkimmerReferenceFilesFolderExample.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxFolderForSkimmerReferenceFiles;
        private System.Windows.Forms.TextBox textBoxCombineSkimmersGridSquare;
        private System.Windows.Forms.TextBox textBoxCombineSkimmersQTH;
        private System.Windows.Forms.TextBox textBoxCombineSkimmersOpName;
        private System.Windows.Forms.TextBox textBoxCombineSkimmersCallsign;
        /// <summary>
        /// The skimmer version number is held as free text, so any numeric comparison first needs a
        /// parse that can fail.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxCombineSkimmersSkimmerVersionNumber;
        /// <summary>
        /// These two are ComboBoxes even though they are declared in the Text Boxes region; the
        /// region does not affect type. SelectedIndex is -1 while nothing is chosen, and
        /// SelectedItem is then null.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxCombineSkimmersValidationLevel;
        private System.Windows.Forms.ComboBox comboBoxCombineSkimmersSkimmersSendingOnlyCQSpots;

        #endregion
        #region Combo Boxes
        /// <summary>
        /// One combo box for each ini slot 1 to 8. Reading SelectedItem before the user picks
        /// anything yields null.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxIni1;
        private System.Windows.Forms.ComboBox comboBoxIni2;
        private System.Windows.Forms.ComboBox comboBoxIni3;
        private System.Windows.Forms.ComboBox comboBoxIni4;
        private System.Windows.Forms.ComboBox comboBoxIni5;
        private System.Windows.Forms.ComboBox comboBoxIni6;
        private System.Windows.Forms.ComboBox comboBoxIni7;
        private System.Windows.Forms.ComboBox comboBoxIni8;
        #endregion
        #region Numeric Up Downs
        /// <summary>
        /// Value is a decimal kept between Minimum and Maximum. Setting it from code outside that
        /// range throws ArgumentOutOfRangeException instead of clamping, so values loaded from a
        /// file need checking first.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDownIni1Mins;
        private System.Windows.Forms.NumericUpDown numericUpDownIni1Hours;
        private System.Windows.Forms.NumericUpDown numericUpDownIni2Mins;
        private System.Windows.Forms.NumericUpDown numericUpDownIni2Hours;
        private System.Windows.Forms.NumericUpDown numericUpDownIni3Mins;
        private System.Windows.Forms.NumericUpDown numericUpDownIni3Hours;
        private System.Windows.Forms.NumericUpDown numericUpDownIni4Mins;
        private System.Windows.Forms.NumericUpDown numericUpDownIni4Hours;
        private System.Windows.Forms.NumericUpDown numericUpDownIni5Mins;
        private System.Windows.Forms.NumericUpDown numericUpDownIni5Hours;
        private System.Windows.Forms.NumericUpDown numericUpDownIni6Mins;
        private System.Windows.Forms.NumericUpDown numericUpDownIni6Hours;
        private System.Windows.Forms.NumericUpDown numericUpDownIni7Mins;
        private System.Windows.Forms.NumericUpDown numericUpDownIni7Hours;
        private System.Windows.Forms.NumericUpDown numericUpDownIni8Mins;
        private System.Windows.Forms.NumericUpDown numericUpDownIni8Hours;
        #endregion
        #region Check Boxes
        /// <summary>
        /// Checked is false until set by code or by the user. Handlers on CheckedChanged also fire
        /// when code sets Checked, including while settings are being loaded.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxAutoSkimmerConnect;
        private System.Windows.Forms.CheckBox checkBoxBaseFrequency;
        private System.Windows.Forms.CheckBox checkBoxDontSendSpots;
        private System.Windows.Forms.CheckBox checkBoxDontShowIPAddress;
        private System.Windows.Forms.CheckBox checkBoxStartRotationNextTime;
        private System.Windows.Forms.CheckBox checkBoxIni8;
        private System.Windows.Forms.CheckBox checkBoxIni7;
        private System.Windows.Forms.CheckBox checkBoxIni6;
        private System.Windows.Forms.CheckBox checkBoxIni5;
        private System.Windows.Forms.CheckBox checkBoxIni4;
        private System.Windows.Forms.CheckBox checkBoxIni3;
        private System.Windows.Forms.CheckBox checkBoxIni2;
        private System.Windows.Forms.CheckBox checkBoxIni1;
        /// <summary>
        /// These two spot-filter check boxes sit with checkBoxNotNotchedFreqs,
        /// checkBoxNoVHFSpotsFor0Db and checkBoxNoSpotsForGridSquares. Each has a matching status
        /// label on the status tab.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxNotBadCalls;
        private System.Windows.Forms.CheckBox checkBoxOnlyInSCP;
        private System.Windows.Forms.CheckBox checkBoxLocalUserLogIn;
        private System.Windows.Forms.CheckBox checkBoxSendSETTToLocalUsers;
        private System.Windows.Forms.CheckBox checkBoxSkimmerTrafficDisplayFreeze;
        private System.Windows.Forms.CheckBox checkBoxNotNotchedFreqs;
        private System.Windows.Forms.CheckBox checkBoxNoVHFSpotsFor0Db;
        private System.Windows.Forms.CheckBox checkBoxNoSpotsForGridSquares;
        private System.Windows.Forms.CheckBox checkBoxRttySkimServRttyFolloCW;
        /// <summary>
        /// Use-base-frequency and auto-connect check boxes for secondary skimmers 1 to 8 are
        /// declared in the order 1, 5, 6, 7, 8, 4, 3, 2.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBox1UseBaseFreq;
        private System.Windows.Forms.CheckBox checkBox1AutoConnect;
        private System.Windows.Forms.CheckBox checkBox5UseBaseFreq;
        private System.Windows.Forms.CheckBox checkBox5AutoConnect;
        private System.Windows.Forms.CheckBox checkBox6UseBaseFreq;
        private System.Windows.Forms.CheckBox checkBox6AutoConnect;
        private System.Windows.Forms.CheckBox checkBox7UseBaseFreq;
        private System.Windows.Forms.CheckBox checkBox7AutoConnect;
        private System.Windows.Forms.CheckBox checkBox8UseBaseFreq;
        private System.Windows.Forms.CheckBox checkBox8AutoConnect;
        private System.Windows.Forms.CheckBox checkBox4UseBaseFreq;
        private System.Windows.Forms.CheckBox checkBox4AutoConnect;
        private System.Windows.Forms.CheckBox checkBox3UseBaseFreq;
        private System.Windows.Forms.CheckBox checkBox3AutoConnect;
        private System.Windows.Forms.CheckBox checkBox2UseBaseFreq;
        private System.Windows.Forms.CheckBox checkBox2AutoConnect;
        private System.Windows.Forms.CheckBox checkBoxForcePrimaryRTTYSkimServStartStopOnRotation;
        /// <summary>
        /// One Use check box per FT8 row 811 to 821, declared out of numeric order.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxFT811Use;
        private System.Windows.Forms.CheckBox checkBoxFT812Use;
        private System.Windows.Forms.CheckBox checkBoxFT818Use;
        private System.Windows.Forms.CheckBox checkBoxFT817Use;
        private System.Windows.Forms.CheckBox checkBoxFT816Use;
        private System.Windows.Forms.CheckBox checkBoxFT815Use;
        private System.Windows.Forms.CheckBox checkBoxFT814Use;
        private System.Windows.Forms.CheckBox checkBoxFT813Use;
        private System.Windows.Forms.CheckBox checkBoxFT821Use;
        private System.Windows.Forms.CheckBox checkBoxFT820Use;
        private System.Windows.Forms.CheckBox checkBoxFT819Use;
        private System.Windows.Forms.CheckBox checkBoxUsingCombineSkimmers;
        /// <summary>
        /// Twelve band check boxes for CombineSkimmers, declared as 60, 2, 6, 10, 12, 15, 17, 20,
        /// 30, 40, 80, 160. That order is neither ascending nor descending, so walk them by name,
        /// not by position.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxCombineSkimmers60;
        private System.Windows.Forms.CheckBox checkBoxCombineSkimmers2;
        private System.Windows.Forms.CheckBox checkBoxCombineSkimmers6;
        private System.Windows.Forms.CheckBox checkBoxCombineSkimmers10;
        private System.Windows.Forms.CheckBox checkBoxCombineSkimmers12;
        private System.Windows.Forms.CheckBox checkBoxCombineSkimmers15;
        private System.Windows.Forms.CheckBox checkBoxCombineSkimmers17;
        private System.Windows.Forms.CheckBox checkBoxCombineSkimmers20;
        private System.Windows.Forms.CheckBox checkBoxCombineSkimmers30;
        private System.Windows.Forms.CheckBox checkBoxCombineSkimmers40;
        private System.Windows.Forms.CheckBox checkBoxCombineSkimmers80;
        private System.Windows.Forms.CheckBox checkBoxCombineSkimmers160;
        /// <summary>
        /// This check box and the recordLogFile field are separate values. Toggling the box does
        /// not change the field unless code copies the value across.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxRecordLogFile;
        #endregion
        #region Radio Buttons
        /// <summary>
        /// RadioButtons that share a parent container are mutually exclusive when AutoCheck is on.
        /// Checking one unchecks the others in that same container, but not those in other
        /// containers.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButtonShowSpotsSentToRBN;
        private System.Windows.Forms.RadioButton radioButtonShowAllSpots;
        private System.Windows.Forms.RadioButton radioButtonShowNoSpots;
        private System.Windows.Forms.RadioButton radioButtonShowSpots;
        #endregion
        #region Timers
        /// <summary>
        /// Windows Forms timers raise Tick on the UI thread through the message loop, so Tick
        /// handlers may touch controls directly. A slow handler delays every other UI event, and
        /// Interval must be greater than zero.
        /// </summary>
        private System.Windows.Forms.Timer timerTrySkimConnection;
        private System.Windows.Forms.Timer timerRBNKeepAlive;
        private System.Windows.Forms.Timer timerBatchSpotTimer;
        private System.Windows.Forms.Timer timerForRotation;
        private System.Windows.Forms.Timer timerPerformStartUpFunctions;
        /// <summary>
        /// Timers stay stopped until Start is called or Enabled is set to true. Setting Enabled to
        /// false halts ticks but does not cancel a Tick handler already running.
        /// </summary>
        private System.Windows.Forms.Timer timerSpotThrottle;
        private System.Windows.Forms.Timer timerTrySecondarySkimmerConnections;
        private System.Windows.Forms.Timer timerForStatusUDPMessage;
        private System.Windows.Forms.Timer timerForStatusFeedbackMessage;
        private System.Windows.Forms.Timer timerTryRevertingToPRimaryRBNURL;
        private System.Windows.Forms.Timer timerUseAlternateRBNServerURL;
        private System.Windows.Forms.Timer timerSecondaryServerBatchTimer;
        private System.Windows.Forms.Timer timerUpdateSunriseSunsetTimes;
        /// <summary>
        /// The field name begins timerestart, with one letter t between timer and estart; reference
        /// it exactly as declared.
        /// </summary>
        private System.Windows.Forms.Timer timerestartFT8BackGroundWorkers;
        #endregion
        #region Mouse Controls
        /// <summary>
        /// contextMenuStrip1, toolStripMenuItem1 and toolStripMenuItem2 carry generic names. The
        /// two items are told apart only by their Text and their handlers.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        /// <summary>
        /// A NotifyIcon shows in the notification area only while Visible is true and an Icon is
        /// set. A visible icon that is never disposed can linger there after the process ends,
        /// until the pointer passes over it.
        /// </summary>
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        #endregion
        #region Tabs
        /// <summary>
        /// The ten tab pages below all belong to this control. SelectedTab or SelectedIndex chooses
        /// which page is visible, and controls on hidden pages still exist and can be updated.
        /// </summary>
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageStatus;
        private System.Windows.Forms.TabPage tabPageSpotFilters;
        private System.Windows.Forms.TabPage tabPageConnections;
        private System.Windows.Forms.TabPage tabPageIniFiles;
        private System.Windows.Forms.TabPage tabPageSkimmerTraffic;
        private System.Windows.Forms.TabPage tabPageSecondarySkimmers;
        private System.Windows.Forms.TabPage tabPageRTTYSkimServ;
        private System.Windows.Forms.TabPage tabPageSkimRefFiles;
        private System.Windows.Forms.TabPage tabPageFT8;
        private System.Windows.Forms.TabPage tabPageCombineSkimmers;
        #endregion
        #region List Boxes
        /// <summary>
        /// ListBox has no built-in item limit. The maxLinesInListBox fields declared below each
        /// hold 1000 as the cap for one of these three lists.
        /// </summary>
        private System.Windows.Forms.ListBox listBoxSpotDisplay;
        private System.Windows.Forms.ListBox listBoxSkimmerTraffic;
        private System.Windows.Forms.ListBox listBoxFT8CQSpots;

        #endregion
        #region Back Ground Works
        /// <summary>
        /// DoWork runs on a thread-pool thread. ProgressChanged and RunWorkerCompleted return to
        /// the UI thread when the worker is started from it. Calling RunWorkerAsync while IsBusy is
        /// true throws InvalidOperationException.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorkerConnectToRBN;
        private System.ComponentModel.BackgroundWorker backgroundWorkerPopUpMsg;
        private System.ComponentModel.BackgroundWorker backgroundWorkerStopStartSkimmer;
        /// <summary>
        /// The name reads ShowCantContacRBNWindow, with no t after Contac; its skimmer counterpart
        /// on the next line keeps the full spelling.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorkerShowCantContacRBNWindow;
        private System.ComponentModel.BackgroundWorker backgroundWorkerShowCantContactSkimmerWindow;
        private System.ComponentModel.BackgroundWorker backgroundWorkerStartSkimmerConnection;
        /// <summary>
        /// Connection workers for secondary skimmers 2 to 8 are declared before the one for skimmer
        /// 1.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorkerStartSecSkim2Connection;
        private System.ComponentModel.BackgroundWorker backgroundWorkerStartSecSkim3Connection;
        private System.ComponentModel.BackgroundWorker backgroundWorkerStartSecSkim4Connection;
        private System.ComponentModel.BackgroundWorker backgroundWorkerStartSecSkim5Connection;
        private System.ComponentModel.BackgroundWorker backgroundWorkerStartSecSkim6Connection;
        private System.ComponentModel.BackgroundWorker backgroundWorkerStartSecSkim7Connection;
        private System.ComponentModel.BackgroundWorker backgroundWorkerStartSecSkim8Connection;
        private System.ComponentModel.BackgroundWorker backgroundWorkerStartSecSkim1Connection;
        /// <summary>
        /// Eleven FT8 workers, 811 to 821, one per FT8 row. Cancellation through CancelAsync works
        /// only if WorkerSupportsCancellation is true, and DoWork must poll CancellationPending
        /// itself.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorkerFT811;
        private System.ComponentModel.BackgroundWorker backgroundWorkerFT812;
        private System.ComponentModel.BackgroundWorker backgroundWorkerFT813;
        private System.ComponentModel.BackgroundWorker backgroundWorkerFT814;
        private System.ComponentModel.BackgroundWorker backgroundWorkerFT815;
        private System.ComponentModel.BackgroundWorker backgroundWorkerFT816;
        private System.ComponentModel.BackgroundWorker backgroundWorkerFT817;
        private System.ComponentModel.BackgroundWorker backgroundWorkerFT818;
        private System.ComponentModel.BackgroundWorker backgroundWorkerFT819;
        private System.ComponentModel.BackgroundWorker backgroundWorkerFT820;
        private System.ComponentModel.BackgroundWorker backgroundWorkerFT821;
        private System.ComponentModel.BackgroundWorker backgroundWorkerShowInstantUpdatePatt3ChFile;
        private System.ComponentModel.BackgroundWorker backgroundWorkerStopStartPrimarySkimmer;
        private System.ComponentModel.BackgroundWorker backgroundWorkerConnectToSecondaryServer;
        #endregion
        #region Misc controls
        /// <summary>
        /// ShowDialog returns DialogResult.OK only when the user confirms. SelectedPath should be
        /// read only in that case.
        /// </summary>
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialogFindSkimmerReferenceFilesFolder;
        #endregion

        #endregion
        #region Realtimewaterfall changes
        /// <summary>
        /// Public and static, so any class can read or write it without a form instance. It is null
        /// until assigned.
        /// </summary>
        public static string skimmerIPAddressToUse;
        
        #endregion
        #region Local user code

        /// <summary>
        /// This is a plain int, so nothing here enforces a valid range. TcpListener accepts 0 to
        /// 65535 and throws ArgumentOutOfRangeException for other values.
        /// </summary>
        private int serverPort;

        /// <summary>
        /// A new Thread is a foreground thread unless IsBackground is set. A foreground thread
        /// blocked on a listen call keeps the process alive after the form closes.
        /// </summary>
        private Thread listenerThread;
        /// <summary>
        /// Starts at 0, which matches none of the ini slot numbers 1 to 8 used by the ini controls.
        /// </summary>
        private int iniInUse;
        private string rotationStatus;
        /// <summary>
        /// Also starts at 0, which is outside the slot numbers 1 to 8.
        /// </summary>
        private int iniToUse2;
        public bool instantUpdatePatt3ChforWRTC;
        public bool logSpotProcessing;
        /// <summary>
        /// The two alternate URL strings are public and null until set. The id string is held apart
        /// from the main one, and the same split applies to the secondary server pair below.
        /// </summary>
        public string rbnServerURLAlternate;
        public string rbnidServerURLAlternate;
        public string secondaryServerURL;
        public string secondaryidServerURL;
        /// <summary>
        /// Declared int; its unit is not fixed by anything here. If it is ever assigned to a
        /// Timer's Interval, the value must be above zero.
        /// </summary>
        private int secondaryServerInterval;
        private bool sendingToSecondaryServer;
        /// <summary>
        /// switchToPrimaryRBNURL and usingAlternateRBNURL are independent bools. Nothing in the
        /// declarations stops both from being true at once.
        /// </summary>
        public bool switchToPrimaryRBNURL;
        public bool usingAlternateRBNURL;

        /// <summary>
        /// Start must be called before AcceptTcpClient. Calling Stop while another thread waits in
        /// AcceptTcpClient makes that wait end with a SocketException.
        /// </summary>
        TcpListener socketListener;

        // Collection containing all the clients
        private ArrayList chatClients;

        /// <summary>
        /// StreamWriter buffers its output. Unless AutoFlush is true or Flush is called, written
        /// lines can sit in memory and never reach the socket.
        /// </summary>
        private StreamWriter swSkimmerSender;
        /// <summary>
        /// ReadLine returns null once the remote side closes the connection, so a read loop must
        /// treat null as the end rather than as an empty line.
        /// </summary>
        private StreamReader srSkimmerReceiver;
        /// <summary>
        /// Closing a TcpClient also closes its network stream. Any reader or writer built on that
        /// stream stops working afterwards.
        /// </summary>
        private TcpClient tcpSkimmerServer;
        private Thread thrSkimmerMessaging;
        private IPAddress ipSkimmerAddr;
        /// <summary>
        /// This flag is separate from skimmConnectionOK, declared further down. The two can hold
        /// different values, so code that tests one does not see changes made to the other.
        /// </summary>
        private bool SkimmerConnected;
        /// <summary>
        /// Static and null until assigned. Every instance shares one array, so replacing the
        /// reference swaps the list for all of them at once.
        /// </summary>
        public static string[] goodCallsList;
        public string digest;
        public string signInPostString;
        public string spotPostString;
        /// <summary>
        /// digest, hash and shortHash are plain public strings with no link between them in the
        /// declarations, so changing one does not update the others.
        /// </summary>
        public string hash;
        public string shortHash;
        public string SkimSignIn;
        public string SkimVersion;
        public string SkimName;
        public string SkimQTH;
        private int index;
        private string logInpostData;
        /// <summary>
        /// Static, so the value is shared across instances and readable from other classes; it is
        /// null until assigned.
        /// </summary>
        public static string skimCall;
        private string sCPURL;
        private bool localUserConnected;
        /// <summary>
        /// These filter bools all start false. A spot filter that reads them before any settings
        /// are loaded sees every option as off.
        /// </summary>
        private bool onlyHFCQ;
        private bool vHFPlus;
        private bool vHFAll;
        private bool vHFCQ;
        private bool spotBeacons;
        private bool excludeFreqs;
        private bool batchSpots;
        private bool serverWantsSpots;
        /// <summary>
        /// The spotIs flags and the excludedFreq and notchedFreq flags are single instance fields,
        /// not per-spot storage. If two threads process spots at once, each can overwrite the
        /// other's values.
        /// </summary>
        private bool excludedFreq;
        private bool spotIsBeacon;
        private bool spotIsVHF;
        private bool spotIsCQ;
        private bool spotIsGrid;
        private bool spotIsZeroDb;
        private bool notchedFreq;
        /// <summary>
        /// Public double, 0.0 until assigned.
        /// </summary>
        public double timeDiff;

        #endregion
        #region C# Added

        public string answer;
        private string lastiniFileDirectory;
        /// <summary>
        /// Defaults to false, so unless it is set, closing the form takes the path that does not
        /// skip saving.
        /// </summary>
        private bool closeFormWithoutSavingini;
        /// <summary>
        /// These window-open flags start false. Each is a single bool, so only one open window per
        /// kind can be tracked.
        /// </summary>
        private bool rBNConnectFailureWindowOpen;
        /// <summary>
        /// Two separate failure counters start at 0. As ints, they would need more than 2147483647
        /// increments to overflow.
        /// </summary>
        private int numUnsucssConnectsToRBNForSwitchToBackUp;
        private int numUnsucssConnectsToRBNForContactRBNWindow;
        private bool sKimmerConnectFailureWindowOpen;
        /// <summary>
        /// uint arithmetic is unchecked by default in C#. Incrementing past 4294967295 wraps to 0,
        /// and decrementing from 0 wraps to 4294967295.
        /// </summary>
        private uint numSpotsInThreeMinutes;
        private bool skimmConnectionOK;
        /// <summary>
        /// These are instance fields, not constants, so each of the three caps can be changed at
        /// run time; all start at 1000.
        /// </summary>
        private int maxLinesInListBoxSpotDisplay = 1000;
        private int maxLinesInListBoxSkimmerTraffic = 1000;
        private int maxLinesInListBoxFT8CQSpots = 1000;
        private bool masterSCPIsGood;
        private bool beaconHashTableIsGood;
        private bool recordLogFile;
        /// <summary>
        /// A DateTime field starts as default(DateTime), which equals DateTime.MinValue, until it
        /// is assigned.
        /// </summary>
        private System.DateTime timeNow;
        /// <summary>
        /// All three log-file handles are static and shared by every instance. Disposing a
        /// StreamWriter or StreamReader closes its underlying stream by default, so closing one of
        /// them can end use of the FileStream for the other.
        /// </summary>
        private static System.IO.FileStream fsForLogFile;
        private static System.IO.StreamWriter swForLogFile;
        private static System.IO.StreamReader srForLogFile;
        /// <summary>
        /// uint, like the two log constants, so comparisons against them need no conversion; it is
        /// 0 until counted.
        /// </summary>
        private uint numberLinesInLogFile;
        private bool closedFromToolStrip;
        private bool readingINIfile;
        /// <summary>
        /// Both uint counters wrap to 0 after 4294967295 increments, under C#'s default unchecked
        /// arithmetic.
        /// </summary>
        private uint numberMissedSpots;
        private uint numberSpotsForStatusUDP;
        /// <summary>
        /// A separate Thread field from thrSecondarySkimmerMessaging. Each must be started only
        /// once, because calling Start again on the same Thread object throws ThreadStateException.
        /// </summary>
        private Thread thrSendSpotsToProcessSpots;
        private bool sendFullInfoStatusMessage;
        private Thread thrSecondarySkimmerMessaging;
        private bool verifySpotsGetToDB;
        private string aggsNodeId;
        /// <summary>
        /// Ticks are 100-nanosecond units, so one second is 10,000,000 ticks. Five minutes is
        /// 3,000,000,000 ticks, which already exceeds int.MaxValue of 2147483647; a long is needed
        /// to hold such spans.
        /// </summary>
        private long timeLastCheckedSpotsGotToDBTicks;
        private string statusServer;
        private string uDPStatusServer;
        /// <summary>
        /// Declared int. UdpClient and IPEndPoint accept only 0 to 65535 and throw
        /// ArgumentOutOfRangeException for other values.
        /// </summary>
        private int uDPStatusPort;
        private string contestForRTTYSkimServ;
        private string secondarySkimmerForRTTYSkimServ;
        /// <summary>
        /// Sunrise and sunset are each held as separate hour and minute doubles. All four are 0.0
        /// until set, and sunRiseSunSetCalculationGood starts false beside them.
        /// </summary>
        private double sunriseHours;
        private double sunriseMins;
        private double sunsetHours;
        private double sunsetMins;
        private bool sunRiseSunSetCalculationGood;
        /// <summary>
        /// A double; it is 0.0 until assigned.
        /// </summary>
        private double completeNTPEpochTime;
        /// <summary>
        /// Counts successive failures from 0. It sits beside cantgetIDMessageToServer, which is a
        /// separate flag that starts false.
        /// </summary>
        private int numberSuccessiveFailedIDAttempts;
        private bool cantgetIDMessageToServer;
        /// <summary>
        /// A plain bool, separate from BackgroundWorker.CancelAsync and CancellationPending.
        /// Setting it does not signal the FT8 workers on its own.
        /// </summary>
        private bool cancelFT8BackGroundWorkers;
        /// <summary>
        /// A double, 0.0 until assigned, like the other double fields here.
        /// </summary>
        private double durationAlternateURL;
        private string skimGridForSunriseSunset;
        #endregion
        #region Windows Win32 API

        /// <summary>
        /// Writes one key in the given section of an INI file. It returns nonzero on success, and
        /// SetLastError allows Marshal.GetLastWin32Error to report why it failed. A null value
        /// removes the key, and a null key removes the whole section. With no CharSet given,
        /// strings are marshaled as ANSI.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "WritePrivateProfileString", SetLastError = true)]
        private static extern int WritePrivateProfileString(string section, string key, string value, string fileName);

        /// <summary>
        /// Copies the value of a key into result, up to size characters including the terminating
        /// null, and returns the number copied. If the key is missing, it copies defaultValue. If
        /// size exceeds result's capacity, the copy can overrun the buffer, so the two must match.
        /// For example, size 255 returns at most 254 characters.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(string section, string key, string defaultValue, StringBuilder result, int size, string fileName);

        /// <summary>
        /// Returns IntPtr.Zero when no match is found. A zero hwndParent searches the desktop's
        /// children, and a zero hwndChildAfter starts from the first child. A null class or window
        /// name matches any.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "FindWindowEx")]
        public static extern System.IntPtr FindWindowEx(System.IntPtr hwndParent, System.IntPtr hwndChildAfter, string lpszClass, string lpszWindow);

        /// <summary>
        /// Fills the out rectangle with client-area coordinates, so its left and top are zero. For
        /// example, a 400 by 300 client area gives a right of 400 and a bottom of 300. The method
        /// returns false on failure.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetClientRect")]
        public static extern bool GetClientRect(System.IntPtr hWnd, out RECT lpRect);

        /// <summary>
        /// SendMessage blocks until the target window's procedure has handled the message, unlike
        /// PostMessage, which queues it and returns at once. wParam and lParam are declared int
        /// here, so values wider than 32 bits cannot be passed.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern System.IntPtr SendMessage(System.IntPtr hWnd, uint msg, int wParam, int lParam);

        /// <summary>The find window.</summary>
        /// <param name="lpClassName">The _ class name.</param>
        /// <param name="lpWindowName">The _ window name.</param>
        /// <returns>The System.Int32.</returns>
        [DllImport("user32.dll", EntryPoint = "FindWindow")]
        private static extern int FindWindow(string lpClassName, string lpWindowName);

        /// <summary>The post message.</summary>
        /// <param name="hWnd">The _ h wnd.</param>
        /// <param name="Msg">The msg.</param>
        /// <param name="wParam">The w param.</param>
        /// <param name="lParam">The l param.</param>
        /// <returns>The System.Boolean.</returns>
        [DllImport("user32.dll", EntryPoint = "PostMessage")]
        public static extern bool PostMessage(int hWnd, int Msg, int wParam, int lParam);

        #endregion
        #endregion
    }
}
