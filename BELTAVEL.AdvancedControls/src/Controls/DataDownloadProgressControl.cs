/*
 * Lists the files on a data recorder as rows of checkboxes and downloads the checked ones one at a
 * time with YModem, with an overall progress bar and a bar for each file. Setting Port queries the
 * recorder through AdcpCommunicator, rebuilds the rows and selects them all, and every checkbox
 * change recomputes _totalBytesToDownload. Download asks the instrument to send a file, then runs
 * a new YModem instance on its own thread. Its status events are marshalled back to the UI thread,
 * where a finished file adds to the running total and starts the next one. _selectedIndex,
 * _selectedFileList and the two byte totals are the state shared along that chain.
 */
using System.Collections.Generic;
using BELTAVEL.Communications;
using System.Linq;
using System.Threading;
using BELTAVEL.Controls;
using BELTAVEL.Data.DataTypes;

namespace BELTAVEL.AdvancedControls.Controls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Download control
    /// </summary>
    public partial class DataDownloadProgressControl : UserControl
    {
        /// <summary>
        /// A worker process to run the YModem protocol
        /// </summary>
        private Thread _worker;
        /// <summary>
        /// YModem class
        /// </summary>
        private BELTAVEL.Communications.YModem _ymodem;
        /// <summary>
        /// The default download path
        /// </summary>
        private string _downloadsPath;
        /// <summary>
        /// True if recovery completed without error
        /// </summary>
        private bool _recoveryComplete;
        /// <summary>
        /// The local file list of recorded files
        /// </summary>
        private List<RecorderFileInfo> _fileList;

        /// <summary>
        /// The list of selected files to download.
        /// </summary>
        private List<RecorderFileControl> _selectedFileList = null;
        /// <summary>
        /// The total size of all the files downloaded so far.
        /// </summary>
        private ulong _totalBytesOfFilesDownloaded = 0;
        /// <summary>
        /// The total bytes to download of the selected files
        /// </summary>
        private UInt64 _totalBytesToDownload = 0;
        /// <summary>
        /// The bytes used by the recorder from the Get Info command
        /// </summary>
        private UInt64 _bytesUsed = 0;
        /// <summary>
        /// Indicates if the user selected all files to be downloaded in a batch
        /// </summary>
        private bool _allFiles;
        /// <summary>
        /// The ADCP type
        /// </summary>
        private BELTAVEL.Data.DataTypes.AdcpType _instType;
        /// <summary>
        /// The ADCP communicator
        /// </summary>
        private AdcpCommunicator _adcp;
        /// <summary>
        /// The current serial, and Ethernet port
        /// </summary>
        private BasePort _port;
        /// <summary>
        /// The selected index to download
        /// </summary>
        private int _selectedIndex = -1;
        /// <summary>
        /// Preconfigured UI display of the recovery tool
        /// </summary>
        public DataDownloadProgressControl()
        {
            this.InitializeComponent();
            this.LocalizeControl();

            // The designer disables this text box, so it only shows the folder. StartFileDownload
            // and DownloadNextFile call GetUserDownloadsPath again rather than reading
            // _downloadsPath.
            _downloadsPath = ControlsHelper.GetUserDownloadsPath();
            this.textBox_downloadFolder.Text = _downloadsPath;
            _recoveryComplete = false;
            _fileList = new List<RecorderFileInfo>();
        }
        /// <summary>
        /// Get the recorder information and the files present on the recorder
        /// </summary>
        private void UpdateRecorderInfoAndFiles()
        {
            if (this.Port != null)
            {
                _instType = AdcpType.Unknown;
                // _adcp is created only here. The Port setter always runs this method, so a
                // non-null Port means _adcp was built on that port and the download methods can
                // use it.
                _adcp = new AdcpCommunicator(this.Port);

                UInt64 bytesFree = 0;
                // GetRecorderInformation reports the instrument type, the used and free byte
                // counts and the file list. bytesFree is not kept after this call.
                _adcp.GetRecorderInformation(ref _instType, ref _bytesUsed, ref bytesFree, _fileList);
                // Until rows are checked, the whole used space is the download total. When files
                // are listed, the select-all done by the Port setter replaces it with the sum of
                // the checked file sizes.
                _totalBytesToDownload = _bytesUsed;

                // With no files listed, no rows are built, and StartFileDownload asks for every
                // file in a single transfer instead.
                if (_fileList.Count != 0)
                {
                    this.UpdateRecorderFiles();
                }
            }
        }
        /// <summary>
        /// True if the recovery was completed without error
        /// </summary>
        public bool RecoveryComplete
        {
            get
            {
                return _recoveryComplete;
            }
        }
        /// <summary>
        /// True if the user canceled the progress of the recovery. 
        /// </summary>
        public bool UserCanceled
        {
            get
            {
                // Before any download has started there is no YModem object, and this reports
                // true.
                if (_ymodem == null)
                {
                    return true;
                }

                // The cancel button passes true to UserQuit; here false is passed and its result
                // is returned.
                return _ymodem.UserQuit(false);
            }
        }
        /// <summary>
        /// The port containing either an Ethernet or serial port connection.
        /// </summary>
        public BasePort Port
        {
            get
            {
                return _port;
            }
            set
            {
                _port = value;
                
                UpdateRecorderInfoAndFiles();
                // Freshly built rows are all unchecked, so the select-all toggle, which takes the
                // inverse of the first row, checks every row. Each change raises SelectionChanged
                // and updates the total. With no rows it does nothing, and the total stays at the
                // used byte count.
                buttonSelectAll_Click(this, null);
            }
        }
        /// <summary>
        /// If the individual file checkboxes are visible. 
        /// </summary>
        public Boolean SelectIndividualFiles
        {
            get
            {
                return panelSelectFiles.Visible;
            }
            set
            {
                // Hiding this panel hides the rows, the select-all button and the size labels. The
                // download-location and progress panels stay visible.
                panelSelectFiles.Visible = value;
            }
        }
        /// <summary>
        /// Start the download of the files
        /// </summary>
        private void StartFileDownload()
        {
            //reset the total bytes downloaded
            _totalBytesOfFilesDownloaded = 0;

            //No files selected. Exit
            if (_totalBytesToDownload == 0)
            {
                // _totalBytesToDownload is zero when no row is checked, or when no files are
                // listed and the recorder reported no used bytes.
                MessageBoxEx.Error(CommonStrings.CommonStrings.Err_DataDownload_NoDataToDownload, null);
                return;
            }

            //The port is set
            if (this.Port != null)
            {
                // _bytesUsed is the expected size only when the whole recorder comes in one
                // transfer; the selected-file branch replaces it.
                UInt64 fileSizeInBytes = _bytesUsed;
                
                //The file list is empty, so get all files
                if(_fileList.Count == 0)
                {
                    _allFiles = true;
                    // -1 requests every file in one YModem session. _selectedFileList is not set
                    // here, so while it is still null the finished event ends the run in
                    // DownloadNext.
                    _adcp.StartDownLoad(_instType, -1);     //Download all files
                }
                else      //The file list is populated with the recorded files. 
                {
                    _allFiles = false;
                    // Rows come back in table order, which is the order the recorder listed them.
                    // That order fixes the download order.
                    _selectedFileList = this.GetSelectedFileList();

                    if (_selectedFileList.Count == 0) //no files selected
                    {
                        //User did not select a file
                        MessageBoxEx.Error(CommonStrings.CommonStrings.Err_DataDownload_SelectAtLeastOneFile, null);
                        return;
                    }

                    // _selectedIndex marks the entry of _selectedFileList being transferred.
                    // DownloadNext advances it after each finished file.
                    _selectedIndex = 0;     //Start with the first selected file

                    //Set the size of the selected file
                    fileSizeInBytes = _selectedFileList[0].FileSize;
                    // Index is the 1-based position given in UpdateRecorderFiles; for example, the
                    // third listed file is requested as 3.
                    _adcp.StartDownLoad(_instType, _selectedFileList[0].Index);
                }

                // With selection disabled, _selectedFileList and the totals cannot change while
                // transfers run. The Cancel button stays enabled.
                this.DisableUI(); //Download engaged, cannot select files. 

                string sAppData = ControlsHelper.GetUserDownloadsPath();
                
                // The previous YModem instance is unhooked before it is replaced, so it can no
                // longer push status into this control.
                if (_ymodem != null)
                {
                    _ymodem.DownloadStatusChanged -= this.DownloadStatus;
                }

                //Setup YModem to receive the files
                _ymodem = new YModem(this.Port, sAppData, fileSizeInBytes, "");
                _ymodem.DownloadStatusChanged += new YModem.DownloadStatusHandler(DownloadStatus);
                // Run executes on a separate thread so the form keeps responding. Its status
                // events therefore arrive off the UI thread, and DownloadStatus marshals them
                // back.
                _worker = new Thread(_ymodem.Run);
                _worker.Name = "YModem Thread";
                _worker.Start();
            }
        }
        /// <summary>
        /// Disable the UI while files are being downloaded, Cannot select files or press download button
        /// </summary>
        private void DisableUI()
        {
            this.buttonDownload.Enabled = false;
            buttonSelectAll.Enabled = false;
            buttonGetInfo.Enabled = false;
            //use the linq language to find controls
            var recorderControls = tableLayoutPanel.Controls.OfType<RecorderFileControl>();
            foreach (var recorderFileControl in recorderControls)
            {
                recorderFileControl.checkBox.Enabled = false;
            }
        }
        /// <summary>
        /// Download the next file from the list of selected files to be downloaded
        /// </summary>
        private void DownloadNextFile()
        {
            // DownloadNext has already advanced _selectedIndex and checked it against the list;
            // this check repeats that bound.
            if (this.Port != null && (_selectedIndex < _selectedFileList.Count))
            {
                int index = _selectedIndex;
                UInt64 fileSizeInBytes = _bytesUsed;
                fileSizeInBytes = _selectedFileList[index].FileSize;
                // The setup matches StartFileDownload, but for the file at _selectedIndex. The
                // instrument is told which file to send before the receiver starts.
                _adcp.StartDownLoad(_instType, _selectedFileList[index].Index);

                string sAppData = ControlsHelper.GetUserDownloadsPath();

                if (_ymodem != null)
                {
                    _ymodem.DownloadStatusChanged -= this.DownloadStatus;
                }

                _ymodem = new YModem(this.Port, sAppData, fileSizeInBytes, "");
                _ymodem.DownloadStatusChanged += new YModem.DownloadStatusHandler(DownloadStatus);
                _worker = new Thread(_ymodem.Run);
                _worker.Name = "YModem Thread";
                _worker.Start();
            }
        }
        /// <summary>
        /// User has started he download files process. 
        /// </summary>
        /// <param name="arg">The YModem status argument</param>
        private void DownloadStatus(DownloadStatusArg arg)
        {
            // BeginInvoke queues the call on the UI thread without making the worker wait. When
            // the queued call runs there, it takes the else branch.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new DownloadStatusCallback(this.DownloadStatus), new object[] { arg });
            } 
            else 
            {
                this.UpdateFileDownloadUI(arg);
            }          
        }

        /// <summary>
        /// This method is for thread safe GUI access
        /// </summary>
        /// <param name="arg">TheDownload status</param>
        public delegate void DownloadStatusCallback(DownloadStatusArg arg);
        /// <summary>
        /// Update the progress control 
        /// </summary>
        /// <param name="arg">The YModem argument</param>
        private void UpdateFileDownloadUI(DownloadStatusArg arg)
        {
            //Nothing to download
            if (_totalBytesToDownload == 0)
            {
                // This guard keeps the percentage below from dividing by zero.
                return;
            }
            
            //All downloaded bytes already downloaded + current file bytes
            ulong bytesDownloaded = _totalBytesOfFilesDownloaded + arg.FileBytesDownloaded;

            //Overall Progress % downloaded
            double percent = ((100.0 * bytesDownloaded) / _totalBytesToDownload);
            // Overall progress counts the bytes of finished files plus the current file's bytes.
            // Example: a total of 2,000,000, 500,000 finished and 260,000 current gives 760,000,
            // which is 38.0 % and shows "38 %". Math.Round goes to the nearest whole number and
            // sends halves to even, so 2.5 shows as 2.
            int roundedUpPercentage = (int)Math.Round(percent);

            if (percent < 1) //show a decimal point
            {
                // Below one percent the raw value is shown with two decimals; for example, 15,000
                // of 2,000,000 bytes shows 0.75 %, so early progress is visible.
                labelPerc.Text = percent.ToString("N2") + " %";              
            }
            else   //Just provide the rounded up percentage
            {
                labelPerc.Text = roundedUpPercentage.ToString() + " %";
            }

            //Update the overall progress bar
            if (roundedUpPercentage >= 0 && roundedUpPercentage <= 100)
            {
                // ProgressBar.Value throws outside its 0 to 100 range, which a byte count above
                // the expected total would produce. Such values leave the bar unchanged.
                progressBarOverall.Value = roundedUpPercentage;
            }
            
            //Update the individual file progress bar
            RecorderFileControl rfc = this.GetRecorderFileControlByName(arg.FileName);
            // arg.FileName must match a row's FileName exactly. When no row matches, as in the
            // all-files transfer where no rows were built, only the overall progress moves.
            if (rfc != null)
            {                    
                rfc.FileProgress = arg.FileBytesDownloaded;
                rfc.Focus();
            }

            //User Canceled, Stop engine and exit, nothing more to do
            if (arg.Status == -1)
            {
                MessageBoxEx.Error(CommonStrings.CommonStrings.Err_DataDownload_DownloadCanceled, null);
                // RecoveryComplete becomes true on cancel as well, so it marks the end of the run
                // rather than a full transfer.
                _recoveryComplete = true;

                return;
            }

            //File complete, move onto the next file
            if (arg.Status == 1)
            {
                // The finished file's bytes join the completed total before the next file starts
                // again from zero. This keeps the overall percentage rising without a jump back.
                _totalBytesOfFilesDownloaded += arg.FileBytesDownloaded;
                this.DownloadNext();
            }
        }
        /// <summary>
        /// Download the next file
        /// </summary>
        private void DownloadNext()
        {
            // Example: with three files selected, the index goes 0, 1, 2 over three transfers. The
            // third completion makes it 3, which ends the run.
            _selectedIndex++;

            //No File or no files to download
            if (_selectedFileList == null || (_selectedIndex >= _selectedFileList.Count))
            {
                // A null list means the all-files transfer, which ends after its single finished
                // event.
                MessageBoxEx.Info(CommonStrings.CommonStrings.Inf_DataDownload_DownloadSuccessful, CommonStrings.CommonStrings.Successful);
                _recoveryComplete = true;

                return;
            }

            this.DownloadNextFile();
        }
        /// <summary>
        /// Cancel or cleanly shut down the download
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">Event arguments</param>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            //The thread worker aborts the process. 
            if (_worker != null && _worker.IsAlive && _ymodem != null)
            {
                // Only the running YModem instance is told to quit. RecoveryComplete is left to
                // the status path.
                _ymodem.UserQuit(true);
            }
            else
            {
                // With no transfer running, Cancel only marks the run finished, so
                // RecoveryComplete reads true.
                _recoveryComplete = true;
            }
        }
        /// <summary>
        /// Retrieve the information about the recorder and it's recorded files
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">Event arguments</param>
        private void buttonGetInfo_Click(object sender, EventArgs e)
        {
            this.UpdateRecorderInfoAndFiles();
        }
        /// <summary>
        /// Clear the controls in the table layout panel
        /// </summary>
        private void ClearRecorderControls()
        {
            //unsubscribe the recorder file controls in the table layout panel
            var recorderControls = tableLayoutPanel.Controls.OfType<RecorderFileControl>().ToList();
            foreach (var recorderFileControl in recorderControls)
            {
                // Handlers are removed before the rows are discarded, so the old controls can no
                // longer call back into the selection total.
                recorderFileControl.SelectionChanged -= recorderFileControl_SelectionChanged;
            }

            // Controls.Clear removes the rows from the table, and they are then disposed.
            tableLayoutPanel.Controls.Clear();
            foreach (var recorderFileControl in recorderControls)
            {
                recorderFileControl.Dispose();
            }
        }
        /// <summary>
        /// Update the file selection and total file size
        /// </summary>
        private void recorderFileControl_SelectionChanged()
        {
            // Every row is recounted rather than adjusting by one, so the result is right however
            // many checkboxes changed. Example: rows of 1,000, 0 and 2,500 bytes with the first
            // and last checked give 3,500.
            UInt64 bytes = 0;
            var recorderControls = this.tableLayoutPanel.Controls.OfType<RecorderFileControl>();
            foreach (var recorderFileControl in recorderControls)
            {
                if (recorderFileControl.Selected)
                {
                    bytes += recorderFileControl.FileSize;
                }
            }

            // StartFileDownload checks this total for zero, and the overall percentage divides by
            // it.
            _totalBytesToDownload = bytes;
            labelTotalFileSizeInBytes.Text = _totalBytesToDownload.ToString();
        }
        /// <summary>
        /// Update the recorded files with a linq list of controls added into the table layout panel. 
        /// </summary>
        private void UpdateRecorderFiles()
        {
            //no files, nothing to add
            if (_fileList.Count == 0)
            {
                buttonSelectAll.Enabled = false;
            }

            //update files layout panel with recorder controls
            this.tableLayoutPanel.SuspendLayout();
            // Layout is suspended so the table arranges itself once at ResumeLayout, not after
            // every added row.
            this.ClearRecorderControls();

            int index = 0;
            //add the recorded files to the table layout panel.
            foreach (RecorderFileInfo rfi in _fileList)
            {
                // After the clear, the control count is the next free row, so rows fill 0, 1, 2 in
                // list order.
                int controlIndex = tableLayoutPanel.Controls.Count;

                RecorderFileControl rfc = new RecorderFileControl();
                // The FileName setter two lines below overwrites this checkbox text with the file
                // name.
                rfc.checkBox.Text = "Text: " + controlIndex;
                rfc.Dock = DockStyle.Fill;
                rfc.FileName = rfi.FileName;
                rfc.FileSize = rfi.FileSize;

                if (rfi.FileSize == 0) //unselectable file if there are no bytes
                {
                    rfc.Selected = false;
                }

                index++;
                // index is incremented first, so Index is 1-based and the first file gets 1.
                rfc.Index = index;
                // Odd rows are WhiteSmoke and even rows are White.
                rfc.BackColor = (controlIndex % 2 > 0) ? Color.WhiteSmoke : Color.White;
                // The handler is attached after the properties are set, so building the row does
                // not trigger a recount.
                rfc.SelectionChanged += new RecorderFileControl.SelectionChangedHandler(recorderFileControl_SelectionChanged);

                tableLayoutPanel.Controls.Add(rfc, 0, controlIndex);
            }

            this.tableLayoutPanel.ResumeLayout();
        }
        /// <summary>
        /// Update the file progress of the individual file
        /// </summary>
        /// <param name="fileName">The file to be updated</param>
        /// <param name="progressInBytes">The number of bytes successfully downloaded</param>
        private void UpdateFileDownloadProgress(string fileName, UInt32 progressInBytes)
        {
            RecorderFileControl rfc = this.GetRecorderFileControlByName(fileName);
            if (rfc != null)
            {
                rfc.FileProgress = progressInBytes;
            }
        }
        /// <summary>
        /// Get the recorder file control, A user control found in the scroll box with the file name and individual progress bar. 
        /// </summary>
        /// <param name="fileName">The name of the file. </param>
        /// <returns>The user control sought by file name.</returns>
        private RecorderFileControl GetRecorderFileControlByName(string fileName)
        {
            var recorderControls = tableLayoutPanel.Controls.OfType<RecorderFileControl>();
            foreach (var recorderFileControl in recorderControls)
            {
                // The comparison is exact and case-sensitive. With duplicate names, the first row
                // in table order wins.
                if (recorderFileControl.FileName == fileName)
                {
                    return recorderFileControl;
                }
            }

            return null;
        }
        /// <summary>
        /// Get the list of files selected for download via LIN Q controls 
        /// </summary>
        /// <returns>The file list</returns>
        private List<RecorderFileControl> GetSelectedFileList()
        {
            // Only checked rows are returned, in table order. That order decides which file each
            // value of _selectedIndex means.
            List<RecorderFileControl> list = new List<RecorderFileControl>();

            UInt64 fileSize = 0;
            var recorderControls = tableLayoutPanel.Controls.OfType<RecorderFileControl>();
            foreach (var recorderFileControl in recorderControls)
            {  
                if (recorderFileControl.Selected)
                {
                    list.Add(recorderFileControl);
                    fileSize = fileSize + recorderFileControl.FileSize;
                }
            }

            return list;
        }
        /// <summary>
        /// Select all/none of the file
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">Event arguments</param>
        private void buttonSelectAll_Click(object sender, EventArgs e)
        {
            tableLayoutPanel.SuspendLayout();
            // The first row decides the direction: if it is unchecked, every row is checked;
            // otherwise every row is cleared, whatever the others were. Each row whose state
            // changes raises SelectionChanged and so recounts the total. With no rows nothing
            // happens.
            bool first = true;
            bool isChecked = false;
            
            var recorderControls = tableLayoutPanel.Controls.OfType<RecorderFileControl>();
            foreach (var recorderFileControl in recorderControls)
            {
                if (first)
                {
                    isChecked = !recorderFileControl.Selected;
                    first = false;
                }
                
                recorderFileControl.Selected = isChecked;
            }

            tableLayoutPanel.ResumeLayout();
        }
        /// <summary>
        /// Start the download process
        /// </summary>
        /// <param name="sender">The Sender of the event</param>
        /// <param name="e">Event arguments</param>
        private void buttonDownload_Click(object sender, EventArgs e)
        {
            this.StartFileDownload();
        }
        /// <summary>
        /// Apply localized labels
        /// </summary>
        private void LocalizeControl()
        {
            // The texts come from shared string resources, and a trailing colon is added to the
            // download-location label.
            this.labelTitle.Text = CommonStrings.CommonStrings.Label_SelectFilesToDownload;
            this.buttonGetInfo.Text = CommonStrings.CommonStrings.Label_GetInfo;
            this.buttonSelectAll.Text = CommonStrings.CommonStrings.Label_SelectAllNone;
            this.labelTotalSize.Text = CommonStrings.CommonStrings.Label_TotalSize;
            this.labelBytes.Text = CommonStrings.CommonStrings.UnitBytes;
            this.labelDownloadLocation.Text = CommonStrings.CommonStrings.Label_DownloadLocation + ":";
            this.buttonDownload.Text = CommonStrings.CommonStrings.Label_Download;
            this.labelOverallProgress.Text = CommonStrings.CommonStrings.Label_OverallProgress;
            this.buttonCancel.Text = CommonStrings.CommonStrings.Cancel;
        }
    }
}
