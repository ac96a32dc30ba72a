/*
 * Ties one ADCP connection or recorded file to a DataSession and raises events for the UI. Bytes
 * arriving on the assigned Port pass through OnDataReceived to the CB decoder, whose baud rates
 * surface as ReopenPort. When MonitorEnsemble is set, they also go to the binary decoder, whose
 * ensembles are stored in DataSession and reported through AddEnsemble and GotEnsemble.
 * ReadPD0File and Export run on two BackgroundWorkers that read the file named by FileName. A load
 * clears DataSession, decodes a sampled or full pass of the file through a playback decoder and
 * then raises Pd0Completed; an export decodes every ensemble, writes it through BaseExport and
 * reports percent progress.
 */
using System;
using BELTAVEL.Data.PDDriver;
using BELTAVEL.Data;
using System.IO;
using BELTAVEL.Communications;
using System.ComponentModel;
using BELTAVEL.Data.SystemModels;
using BELTAVEL.Data.DataTypes;
using System.Threading;

namespace BELTAVEL.AdvancedControls.Business
{
    public class Session : BaseSession
    {
        CBCommandDecoder _cbDecoder;
        PDBinaryDecoder _pdDecoder;
        /// <summary>
        /// Replaced on each load; its handler is removed from the old instance first, so a decoder
        /// from an earlier file no longer adds ensembles to this session.
        /// </summary>
        PD0Decoder _playbackDecoder;
        private BasePort _port = null;
        /// <summary>
        /// Read by both background workers and by ExportAndProcess, so it must name the loaded file
        /// before a load or export starts; ReadPD0File sets it, Export does not.
        /// </summary>
        public string FileName;
        public string ExportFileName;
        /// <summary>
        /// Separate workers let an export run while a load is in progress; each worker runs only
        /// one job at a time.
        /// </summary>
        readonly BackgroundWorker _openPd0 = new BackgroundWorker();
        readonly BackgroundWorker _exportPd0 = new BackgroundWorker();
        Deployment _deployment = null;

        public void SetSelectedSample(DateTime dt)
        {
            if (DataSession.ensembles.Count > 0)
            {
                // The default half-window is 5,000,000 ticks, which is half a second at DateTime's
                // 100 ns tick. With two or more ensembles it becomes half the spacing of the first
                // two, so ensembles 2 s apart give 1 s.
                long halfDelta = 5000000;
                if (DataSession.ensembles.Count > 1)
                {
                    halfDelta = (long)(0.5 * (DataSession.ensembles[1].VariableLeader.Timestamp - DataSession.ensembles[0].VariableLeader.Timestamp));
                }

                // trying to find exact ensemble matching selected time
                long longTicks = dt.Ticks;
                long lowLong = longTicks - halfDelta;
                long highLong = longTicks + halfDelta;
                // Find returns the first match in list order within the half-open window [t - h, t
                // + h). With ensembles at 0 s and 2 s and h = 1 s, a time of 1 s gives [0 s, 2 s)
                // and picks the one at 0 s.
                ProcPD0Ensemble ens = DataSession.ensembles.Find(x => { return (lowLong <= x.VariableLeader.Timestamp && x.VariableLeader.Timestamp < highLong); });

                // trying to find the first ensemble at or after the selected time
                if (ens == null)
                    ens = DataSession.ensembles.Find(x => { return (longTicks <= x.VariableLeader.Timestamp); });

                // Listeners receive null when no ensemble lies in the window or at or after the
                // chosen time.
                OnSelectedSampleChanged(ens);
            }
            else
                OnSelectedSampleChanged(null);
        }

        public Session()
            : base()
        {
            DataLogger = new DataLogger();
            Script = new Script();

            Options = new Options();
            Processing = new Processing();
            SystemModel = new SystemModel();
            // Whenever the list reaches 1000 entries, DataSession.AddEnsemble keeps only every
            // second stored ensemble, leaving 500, before it appends the new one, so long
            // recordings stay thinned in memory.
            DataSession = new DataSession() { MaxEnsembles = 1000 };
            
            ActivityLog = new ActivityLog();

            AdcpRecorder = new AdcpRecorder();

            // everything on settings should be consistent with Options and Processing defaults
            // to reduce opportunity of having deployment settings different from defaults
            _deployment = new Deployment()
            {
                Adcp = Options.GetAdcpById(Adcp.SystemId.Workhorse_600),
                ApplicationInfo = Options.GetApplicationByType(ApplicationType.none)
            };
            // SystemModel must refer to the same Deployment object as this session; the Deployment
            // setter keeps the two in step afterwards.
            SystemModel.Deployment = _deployment;

            // The real-time decoder is constructed with null and gets its bytes from
            // OnDataReceived through VerifyData.
            _pdDecoder = new PDBinaryDecoder(null);
            _pdDecoder.MaxUnsucccessReads = 0;
            _pdDecoder.OnGotEnsemble += OnGotEnsemble;
            _cbDecoder = new CBCommandDecoder();
            _cbDecoder.OnGotCB += OnGotCB;

            // The completed handlers still run when DoWork catches and swallows an exception, so
            // listeners hear that a failed load or export has ended.
            _openPd0.DoWork += OpenPd0Thread;
            _openPd0.RunWorkerCompleted += OpenPd0Completed;

            _exportPd0.DoWork += ExportPd0Thread;
            _exportPd0.RunWorkerCompleted += ExportPd0Completed;

            _playbackDecoder = null;

            Exporting = false;

            LastActivity = DateTime.Now;

            // By default only baud-change commands are watched; real-time ensembles reach
            // DataSession only after a caller sets MonitorEnsemble.
            MonitorCBCommand = true;
            MonitorEnsemble = false;
        }

        public void ResetRealTime()
        {
            _pdDecoder.Reset();
        }

        /// <summary>
        /// Releases DataSession's contents and removes each handler this object added, so ports,
        /// decoders and workers no longer call back into it.
        /// </summary>
        public override void Cleanup()
        {
            // DataSession.Cleanup sets its ensemble list, average and parameter objects to null,
            // so nothing that reads DataSession data should run after this.
            DataSession.Cleanup();
            
            AdcpRecorder.DataReceived -= OnDataReceived;

            if (_port != null)
            {
                _port.StatusChanged -= OnPortStatusChanged;
                _port.DataReceived -= OnDataReceived;
            }

            // A download still running on the recorder is cancelled before the decoders are
            // detached.
            if (AdcpRecorder.AdcpCommunicator != null && AdcpRecorder.IsDownloading)
            {
                AdcpRecorder.CancelDownload();
            }
            
            if (_pdDecoder != null)
            {
                _pdDecoder.OnGotEnsemble -= OnGotEnsemble;
                _pdDecoder = null;
            }

            _cbDecoder.OnGotCB -= OnGotCB;

            _openPd0.DoWork -= OpenPd0Thread;
            _openPd0.RunWorkerCompleted -= OpenPd0Completed;

            _exportPd0.DoWork -= ExportPd0Thread;
            _exportPd0.RunWorkerCompleted -= ExportPd0Completed;

            if (_playbackDecoder != null)
            {
                _playbackDecoder.OnGotEnsemble -= OnGotPlaybackEnsemble;
                _playbackDecoder = null;
            }
        }

        ~Session()
        {
            Cleanup();
        }

        public event PortStatusChangeHandler PortStatusChanged;
        public event GotEnsembleHandler GotEnsemble;
        public event ReopenPortHandler ReopenPort;
        public event AddEnsembleHandler AddEnsemble;
        public event Pd0CompletedHandler Pd0Completed;
        public event SelectedSampleChangedHandler SelectedSampleChanged;
        public event ExportStatusHandler ExportStatusStatusChanged;
        public event ExportCompletedHandler ExportCompleted;

        /// <summary>
        /// Formatter used by ExportAndProcess; when it is null, an export writes nothing.
        /// </summary>
        public BaseExport BaseExport { get; set; }
        /// <summary>
        /// ReadDecimatedFile divides by FirstEns.Length to estimate the ensemble count, so it must
        /// be set before a load; otherwise the load's exception is swallowed and nothing is read.
        /// </summary>
        public PD0Ensemble FirstEns { get; set; }
        public DataLogger DataLogger { get; private set; }
        public Script Script { get; private set; }
        public Options Options { get; set; }
        public bool MonitorCBCommand { get; set; }
        public bool MonitorEnsemble { get; set; }
        /// <summary>
        /// Setting it also pushes the value to SystemModel, so both refer to the same object.
        /// </summary>
        public Deployment Deployment
        {
            get
            {
                return _deployment;
            }
            set
            {
                _deployment = value;
                SystemModel.Deployment = _deployment;
            }
        }
        public Processing Processing { get; set; }
        public SystemModel SystemModel { get; set; }
        public BaseModel Model { get; set; }
        public DataSession DataSession { get; set; }
        public ActivityLog ActivityLog { get; set; }
        public AdcpRecorder AdcpRecorder { get; set; }
        public bool Exporting { get; set; }
        /// <summary>
        /// Switching ports moves the StatusChanged and DataReceived handlers from the old port to
        /// the new one and hands the new port to DataLogger and Script. Assigning the current port
        /// again does nothing, which avoids subscribing twice.
        /// </summary>
        public BasePort Port 
        {
            get
            {
                return _port;
            }
            set
            {
                if (value != _port)
                {
                    if (_port != null)
                    {
                        _port.StatusChanged -= OnPortStatusChanged;
                        _port.DataReceived -= OnDataReceived;
                    }
                    _port = value;
                    DataLogger.Port = value;
                    Script.Port = value;
                    if (_port != null)
                    {
                        _port.StatusChanged += OnPortStatusChanged;
                        _port.DataReceived += OnDataReceived;
                    }
                }
            }
        }
        /// <summary>
        /// Updated on every received chunk, so it shows when the port last delivered data.
        /// </summary>
        public DateTime LastActivity { get; set; }

        /// <summary>
        /// Sends a feature code, read from the first line of a file, to the instrument on Port.
        /// Returns false with a message in error if the file can't be read, the code fails its
        /// checks or the reply lacks a success phrase.
        /// </summary>
        public bool ReadAndSendFetureCode(string name, ref string error)
        {
            error = string.Empty;

            var featureCode = string.Empty;
            try
            {
                var codes = File.ReadAllLines(name);
                if (codes.Length > 0) featureCode = codes[0];
            }
            catch(Exception ex)
            {
                error = string.Format("Problem reading file {0}: {1}", name, ex.Message);
                return false;
            }

            // A first line shorter than 26 characters, including an empty file, is rejected; a
            // longer line is cut to its first 26.
            if (featureCode.Length < 26)
            {
                error = string.Format("Feature code {0} is too short", featureCode);
                return false;
            }

            featureCode = featureCode.Substring(0, 26);
            // Char.IsLetterOrDigit accepts any Unicode letter or digit, not only ASCII ones.
            for (int i = 0; i < featureCode.Length; i++)
            {
                if (!Char.IsLetterOrDigit(featureCode[i]))
                {
                    error = string.Format("Feature code {0} contains invalid characters", featureCode);
                    return false;
                }
            }

            var ac = new AdcpCommunicator(Port);
            ac.SendCommand("OI");
            // A 500 ms pause separates the two commands; WaitForPrompt then waits, with a limit of
            // 20000, for the ">" prompt.
            Thread.Sleep(500);
            ac.SendCommand(featureCode);

            var response = ac.WaitForPrompt(20000, ">");
            // Success is judged only by either phrase appearing in the text returned up to the
            // prompt. The break and the OL command are sent only in that case.
            if  (response.Contains("Features installed") || response.Contains("Features Set"))
            {
                ac.SendBreak();
                Thread.Sleep(500);
                ac.SendCommand("OL");
                return true;
            }
            else
            {
                error = "Feature installation failed";
                return false;
            }
        }
        

        #region Real Time Data
        /// <summary>
        /// Closes the port only if it is open; it stays assigned and subscribed.
        /// </summary>
        public void ClosePort()
        {
            if (Port != null)
            {
                if (Port.IsOpen())
                {
                    Port.Close();
                }
            }
        }

        #endregion

        #region Background threads
        /// <summary>
        /// Calling this again while a load is still running makes RunWorkerAsync throw
        /// InvalidOperationException.
        /// </summary>
        public void ReadPD0File(string fileName)
        {
            FileName = fileName;
            _openPd0.RunWorkerAsync();
        }

        /// <summary>
        /// Forwards the baud rate found by the CB decoder so a listener can reopen the port at that
        /// rate.
        /// </summary>
        void OnGotCB(int baud)
        {
            if (ReopenPort != null)
                ReopenPort(baud);
        }

        void OnPortStatusChanged()
        {
            if (PortStatusChanged != null)
                PortStatusChanged();
        }

        //called for every chunk of data into the adcp com port
        void OnDataReceived(object sender, PortDataReceivedEventArgs e)
        {
            // The lock makes chunks from concurrent DataReceived calls pass through the decoders
            // one at a time.
            lock (this)
            {
                LastActivity = DateTime.Now;

                // Both decoders get a private copy of the chunk rather than the array held by the
                // event args.
                byte[] dataSkipper = new byte[e.ReceivedData().Length];
                Buffer.BlockCopy(e.ReceivedData(), 0, dataSkipper, 0, e.ReceivedData().Length);

                // to monitor full data input into program and look for ensembles
                if (MonitorEnsemble == true)
                    _pdDecoder.VerifyData(dataSkipper, -1, -1);

                // to monitor input for CB commands and change baud rates
                if (MonitorCBCommand == true)
                    _cbDecoder.VerifyCB(dataSkipper);
            }
        }
        /// <summary>
        /// Handles ensembles decoded from a file. PD0 ones (id 0x7F7F) are rebuilt from their raw
        /// bytes, offered to DataSession, which ignores them while Disabled or StopAdding is set,
        /// and announced through AddEnsemble. Every ensemble, whatever its id, then goes to
        /// GotEnsemble unchanged.
        /// </summary>
        void OnGotPlaybackEnsemble(object sender, GotEnsembleEventArgs e)
        {
            if (e.GotEnsemble != null)
            {
                Ensemble ens = e.GotEnsemble;
                if (ens.Id == 0x7F7F)
                {
                    PD0Ensemble pdEnsemble = new PD0Ensemble(ens.EnsembleDataArray());
                    DataSession.AddEnsemble(pdEnsemble);
                    OnAddEnsemble(pdEnsemble);
                }
                if (GotEnsemble != null)
                    GotEnsemble.Invoke(ens);
            }
        }

        //this is called for every decoded PD0, PD4 or PD5 ensemble
        void OnGotEnsemble(object sender, GotEnsembleEventArgs e)
        {
            // Real-time ensembles are re-created as the class their id selects (0x7F7F PD0, 0x7D
            // PD4, 0x17D PD5), so GotEnsemble listeners receive the typed object. Only PD0 ones
            // are stored in DataSession, and AddEnsemble fires for them even while DataSession is
            // disabled.
            if (e.GotEnsemble != null)
            {
                Ensemble ens = e.GotEnsemble;
                if (ens.Id == 0x7F7F)
                {
                    ens = new PD0Ensemble(ens.EnsembleDataArray());

                    PD0Ensemble pdEnsemble = (PD0Ensemble)ens;
                    if (!DataSession.Disabled)
                    {
                        DataSession.AddEnsemble(pdEnsemble);
                    }
                    OnAddEnsemble(pdEnsemble);
                }
                else if (ens.Id == 0x7D)
                {
                    ens = new PD4Ensemble(ens.EnsembleDataArray());
                }
                else if (ens.Id == 0x17D)
                {
                    ens = new PD5Ensemble(ens.EnsembleDataArray());
                }
                if (GotEnsemble != null)
                    GotEnsemble.Invoke(ens);
            }
        }

        //this is a background thread, so while program is still open the user can select a new file
        //so we open each file in a different thread
        void OpenPd0ChunksThread(object sender, DoWorkEventArgs e)
        {
            byte[] myBytes = new byte[100000];
            try
            {
                using (FileStream fileStream = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    if (_playbackDecoder != null)
                    {
                        _playbackDecoder.OnGotEnsemble -= OnGotPlaybackEnsemble;
                    }

                    _playbackDecoder = new PD0Decoder(fileStream);
                    _playbackDecoder.OnGotEnsemble += OnGotPlaybackEnsemble;

                    //we read it all the way through
                    fileStream.Seek(0, SeekOrigin.Begin);
                    int bytesRead = 0;

                    do
                    {
                        bytesRead = fileStream.Read(myBytes, 0, 100000);

                        if (bytesRead > 0)
                        {
                            _playbackDecoder.VerifyData(myBytes, bytesRead, -1);
                        }
                    } 
                    while (bytesRead > 0);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reads the part of the file starting at percStart percent of its length through a fresh
        /// playback decoder. It reads either every byte or one short block per step, so a large
        /// file is sampled at about numChunks evenly spaced positions instead of being read in
        /// full.
        /// </summary>
        void ReadDecimatedFile(FileStream fileStream, int percStart, int percEnd, int numChunks)
        {
            //use a smaller chunk size when doing a decimated file
            int chunkSize = 10000;
            int totalChunks = numChunks + 1;
            try
            {
                FileInfo fileInfo = new FileInfo(FileName);
                long fileLength = fileInfo.Length;
                long rangeLength = (long)(fileLength * (percEnd - percStart) * 0.01);
                long bytesPerRead = numChunks > 0 ? rangeLength / numChunks : 0;
                // Example from OpenPd0Thread (0, 100, 1000) on a 50,000,000-byte file whose first
                // ensemble is 1,000 bytes: rangeLength is 50,000,000, bytesPerRead is 50,000 and
                // expectedEns is 50,000.
                long expectedEns = rangeLength / FirstEns.Length;

                //if chunking is requested and enough ensembles are expected (1.5 times the number of chunks),
                //only one chunk per step is read; otherwise the whole file is read
                int notMatching = 0;
                // Sampling needs at least (int)(1.5 * 1001) = 1501 expected ensembles in that
                // example. 50,000 passes, while a file holding fewer than 1501 ensembles is read
                // in full.
                if (numChunks != 0 && expectedEns >= (int)(1.5 * totalChunks))
                    notMatching = 0;
                else
                    notMatching = 1;

                long totalBytesRead = 0;
                if (_playbackDecoder != null)
                {
                    _playbackDecoder.OnGotEnsemble -= OnGotPlaybackEnsemble;
                }

                _playbackDecoder = new PD0Decoder(fileStream);
                _playbackDecoder.OnGotEnsemble += OnGotPlaybackEnsemble;

                long seekPos = (long)(percStart * 0.01 * fileLength);
                fileStream.Seek(seekPos, SeekOrigin.Begin);
                int bytesRead = 0;

                // Full mode reads from seekPos to the end of the file in 100,000-byte blocks.
                if (notMatching != 0)//read the whole file in bigger chunks
                {
                    chunkSize *= 10;
                    byte[] tmpBytes = new byte[chunkSize];

                    do
                    {
                        bytesRead = fileStream.Read(tmpBytes, 0, chunkSize);
                        if (bytesRead > 0)
                        {
                            _playbackDecoder.VerifyData(tmpBytes, bytesRead, -1);
                        }
                    } while (bytesRead > 0);
                }
                else
                {
                    byte[] tmpBytes = new byte[chunkSize];
                    do
                    {
                        bytesRead = fileStream.Read(tmpBytes, 0, chunkSize);
                        // Each sample resets the decoder before scanning, so no partial ensemble
                        // carries over from the previous position; only the 10,000 bytes just read
                        // are scanned.
                        if (bytesRead > 0)
                        {
                            // Perform a new scan
                            _playbackDecoder.Reset();
                            
                            _playbackDecoder.VerifyData(tmpBytes, bytesRead, 1);
                            // The next position is totalBytesRead taken as an absolute offset from
                            // the file start. In the example that gives 50,000, 100,000 and so on,
                            // about 1000 samples until it reaches fileLength.
                            totalBytesRead += bytesPerRead;

                            if (totalBytesRead >= fileLength)
                                bytesRead = 0;
                            else
                                fileStream.Seek(totalBytesRead, SeekOrigin.Begin);
                        }
                       
                    } while (bytesRead > 0);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Worker body for ReadPD0File. It empties DataSession, including its average, timestamps
        /// and StopAdding flag, then samples the whole file at up to 1000 positions. Ensembles
        /// reach DataSession through OnGotPlaybackEnsemble, and any exception ends the load
        /// silently.
        /// </summary>
        void OpenPd0Thread(object sender, DoWorkEventArgs e)
        {
            int maxRead = 1000;
            try
            {
                DataSession.Clear();
                //chunking file happens in background: to open
                using (FileStream fileStream = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    this.ReadDecimatedFile(fileStream, 0, 100, maxRead);
                }
            }
            catch (Exception)
            {
            }
        }

        void OnAddEnsemble(PD0Ensemble ens)
        {
            if (AddEnsemble != null)
                AddEnsemble(ens);
        }

        public delegate void AddEnsembleHandler(PD0Ensemble ens);
        public void CheckFileSettings()
        {
            // Hands the latest ensemble timestamp held in DataSession, together with Processing,
            // to PD0ToProcessingConverter.
            PD0ToProcessingConverter.UpdateLastDateTime(DataSession.MaxTimeStamp, Processing, true);
        }

        /// <summary>
        /// Selects the first stored ensemble, if any, before raising Pd0Completed.
        /// RunWorkerCompleted is raised on the thread that started the worker when that thread has
        /// a synchronization context, such as a UI thread.
        /// </summary>
        public void OpenPd0Completed(object sender, RunWorkerCompletedEventArgs e)
        {
            CheckFileSettings();

            if (DataSession.ensembles.Count > 0)
                OnSelectedSampleChanged(DataSession.ensembles[0]);
            if (Pd0Completed != null)
                Pd0Completed();
        }
        public delegate void Pd0CompletedHandler();
        void OnSelectedSampleChanged(PD0Ensemble ens)
        {
            if (SelectedSampleChanged != null)
                SelectedSampleChanged(ens);
        }
        public delegate void SelectedSampleChangedHandler(PD0Ensemble ens);

        //background thread to export and process file - to ascii
        void ExportPd0Thread(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The output path comes from the argument passed by Export. StreamWriter creates
                // or overwrites that file before the input is opened, so a missing BaseExport or
                // unreadable input leaves an empty output file.
                string name = e.Argument as string;
                using (StreamWriter fileStream = new StreamWriter(name))
                {
                    using (FileStream inFile = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        
                        this.ExportFileName = name;
                        this.ExportAndProcess(inFile, fileStream);
                    }
                }
            }
            catch (Exception)
            {
            }
            
        }

        public void ExportPd0Completed(object sender, RunWorkerCompletedEventArgs e)
        {
            // Exporting, which Export sets, is cleared only here, after the worker has finished or
            // failed.
            Exporting = false;
            if (ExportCompleted != null)
                ExportCompleted();
        }

        /// <summary>
        /// Decodes every ensemble of the input from the start and processes each one with the
        /// session's current ProcParams and Transformation, then writes it through BaseExport. The
        /// description is written once, using the first ensemble.
        /// </summary>
        private void ExportAndProcess(FileStream inputFile, StreamWriter outputFile)
        {
            if (this.BaseExport == null)
                return;

            BaseExport.InitializeExportSettings();

            bool firstEnsemble = true;
            PD0Decoder decoder = new PD0Decoder(inputFile);
            PD0Ensemble ens = null;

            FileInfo fileInfo = new FileInfo(FileName);
            long fileLength = fileInfo.Length;
            do
            {
                ens = decoder.Next();
                long position = inputFile.Position;
                if (fileLength > 0)
                {
                    // Progress is the input position as a percent of file length, so 2,500,000 of
                    // 10,000,000 bytes gives 25; the check avoids dividing by zero on an empty
                    // file.
                    int progress = (int)(position * 100 / fileLength);
                    OnExportStatusChanged(progress);
                }
                if (ens != null)
                {
                    ProcPD0Ensemble procEnsemble = new ProcPD0Ensemble(ens.EnsembleDataArray(), DataSession.ProcParams, DataSession.Transformation);
                    if (firstEnsemble)
                    {
                        BaseExport.ExportDescription(procEnsemble, outputFile);
                        firstEnsemble = false;
                    }
                    BaseExport.ExportToASCII(procEnsemble, outputFile);
                }
            } while (ens != null);
            // 100 is reported once the decoder returns null, which also ends the loop.
            OnExportStatusChanged(100);
        }

        /// <summary>
        /// Sets Exporting before starting the worker; FileName must already name the PD0 file to
        /// read.
        /// </summary>
        public void Export(string name)
        {
            Exporting = true;
            _exportPd0.RunWorkerAsync(name);
        }

        void OnExportStatusChanged(int progress)
        {
            if (ExportStatusStatusChanged != null)
                ExportStatusStatusChanged(progress);
        }

        public delegate void PortStatusChangeHandler();
        public delegate void GotEnsembleHandler(Ensemble ens);

        public delegate void ReopenPortHandler(int baud);
        public delegate void ExportStatusHandler(int progress);
        public delegate void ExportCompletedHandler();
        #endregion
    }
}
