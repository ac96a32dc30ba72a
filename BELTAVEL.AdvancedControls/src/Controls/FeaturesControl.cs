/*
 * Shows which features the connected instrument has active and lets the user install a new feature
 * code or copy the instrument's feature string. Every exchange with the instrument builds a fresh
 * AdcpCommunicator on Port and wraps it in pausableObject.Pause and Resume. Activation runs
 * ActivateFeatures, which picks a file, then ReadAndSendFetureCode, which validates its first
 * line, then SentOI, which sends it and reads the reply. Afterwards UpdateUI re-queries the
 * instrument so featuresItemsControl shows the new state.
 */
using System;
using System.Linq;
using BELTAVEL.Data.DataTypes;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using BELTAVEL.Communications;
using BELTAVEL.CommonStrings;

namespace BELTAVEL.AdvancedControls.Controls
{
    public partial class FeaturesControl : RealTimePanelControl
    {
        public FeaturesControl()
        {
            InitializeComponent();
            LocalizeControl();
        }

        /// <summary>
        /// Runs after InitializeComponent in the constructor, so these strings replace the
        /// designer's default texts.
        /// </summary>
        private void LocalizeControl()
        {
            labelFeatures.Text = CommonStrings.CommonStrings.Features;
            labelActive.Text = "✔ =" + CommonStrings.CommonStrings.Active;
            buttonActivate.Text = CommonStrings.CommonStrings.Activate;

            linkLabel.Text = CommonStrings.CommonStrings.FeatureString;
        }

        /// <summary>
        /// WorkingFolder sets where the dialog starts only until a feature file has been chosen.
        /// After that LastFeatureFile takes over; it is set on every confirmed choice, even if
        /// installation later fails.
        /// </summary>
        public string WorkingFolder { get; set; }
        public string LastFeatureFile { get; set; }

        #region Properties
        /// <summary>
        /// Forwards straight to featuresItemsControl and keeps no value of its own; HideWaves below
        /// works the same way.
        /// </summary>
        [System.ComponentModel.Category("Custom")]
        public bool HideVBProfile
        {
            get
            {
                return featuresItemsControl.HideVBProfile;
            }
            set
            {
                featuresItemsControl.HideVBProfile = value;
            }
        }

        [System.ComponentModel.Category("Custom")]
        public bool HideWaves
        {
            get
            {
                return featuresItemsControl.HideWaves;
            }
            set
            {
                featuresItemsControl.HideWaves = value;
            }
        }
        #endregion

        #region Update UI
        /// <summary>
        /// Does nothing unless a port is open and Deployment is set. With queryAdcp true the
        /// instrument is asked for its feature settings against Deployment, and the same Deployment
        /// object is then handed to featuresItemsControl. With false the list is only redrawn from
        /// Deployment as it stands.
        /// </summary>
        public void UpdateUI(bool queryAdcp = true)
        {
            if (Port != null && Port.IsOpen() && Deployment != null)
            {
                if (queryAdcp)
                {
                    pausableObject.Pause();
                    AdcpCommunicator adcpCommunicator = new AdcpCommunicator(Port);
                    adcpCommunicator.GetFeaturesSettings(Deployment, AdcpType);
                    pausableObject.Resume();
                }

                featuresItemsControl.UpdateUI(Deployment);
            }
        }
        #endregion

        /// <summary>
        /// Sends OI, waits, then sends the code, and returns true only if the reply text up to the
        /// prompt holds a success phrase; a break is then sent. WINRIVER instruments get a wait of
        /// 20000 and accept only "Features installed", while all others get 2000 and also accept
        /// "Features Set". Every return path resumes pausableObject.
        /// </summary>
        public bool SentOI(BELTAVEL.Data.DataTypes.AdcpType adcpType, string code)
        {
            pausableObject.Pause();
            AdcpCommunicator adcpCommunicator = new AdcpCommunicator(Port);

            adcpCommunicator.SendCommand("OI");
            Thread.Sleep(500);
            adcpCommunicator.SendCommand(code);

            if (adcpType == BELTAVEL.Data.DataTypes.AdcpType.WINRIVER)
            {
                var s = adcpCommunicator.WaitForPrompt(20000, ">");
                if (s.Contains("Features installed"))
                {
                    adcpCommunicator.SendBreak();
                    Thread.Sleep(500);
                    pausableObject.Resume();
                    return true;
                }
            }
            else
            {
                string st = adcpCommunicator.WaitForPrompt(2000, ">");
                if (st.Contains("Features installed") || st.Contains("Features Set"))
                {
                    adcpCommunicator.SendBreak();
                    Thread.Sleep(500);
                    pausableObject.Resume();
                    return true;
                }
            }

            pausableObject.Resume();
            return false;
        }

        /// <summary>
        /// Error is cleared first and, on false, carries a message for the user. Only the first
        /// line of the file counts: it must have at least 26 characters, only the first 26 are
        /// sent, and each must pass char.IsLetterOrDigit. For example, a 30-character line sends
        /// its first 26 characters, a 25-character line or an empty file fails as too short, and a
        /// dash anywhere in the first 26 fails as an invalid character.
        /// </summary>
        public bool ReadAndSendFetureCode(string name, ref string error)
        {
            error = string.Empty;
            string sL = string.Empty;
            try
            {
                string[] sAll = File.ReadAllLines(name);
                if (sAll.Length != 0)
                    sL = sAll[0];
            }
            catch (Exception ex)
            {
                error = string.Format(CommonStrings.CommonStrings.Err_ProblemReadingFile, name, ex.Message);
                return false;
            }

            if (sL.Length < 26)
            {
                error = string.Format(CommonStrings.CommonStrings.Err_FeatureCodeTooShort, sL);
                return false;
            }

            sL = sL.Substring(0, 26);

            foreach (char c in sL)
            {
                if (!char.IsLetterOrDigit(c))
                {
                    error = string.Format(CommonStrings.CommonStrings.Err_FeatureCodeInvalidChar, sL);
                    return false;
                }
            }

            if (SentOI(AdcpType, sL))
            {
                return true;
            }
            else
            {
                error = CommonStrings.CommonStrings.Err_FeatureInstallationFailed;
                return false;
            }
        }

        private void ActivateFeatures()
        {
            if (Port != null && Port.IsOpen())
            {
                OpenFileDialog openFileDialog1 = new OpenFileDialog();
                if (String.IsNullOrEmpty(LastFeatureFile))
                {
                    openFileDialog1.RestoreDirectory = false;
                    openFileDialog1.InitialDirectory = WorkingFolder;
                }
                else
                {
                    openFileDialog1.RestoreDirectory = true;
                    openFileDialog1.InitialDirectory = LastFeatureFile;
                    openFileDialog1.FileName = LastFeatureFile;
                }

                openFileDialog1.Filter = CommonStrings.CommonStrings.FeaturesFiles + " (*.features)|*.features";
                openFileDialog1.Title = CommonStrings.CommonStrings.SelectFeatureFile;

                if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    string fileName = openFileDialog1.FileName;
                    LastFeatureFile = fileName;
                    string error = string.Empty;

                    // Other controls stay disabled while the code is sent and, on success, while
                    // UpdateUI re-queries the instrument. Both paths enable them again before
                    // showing the message.
                    this.EnableOtherControls(false);
                    if (!ReadAndSendFetureCode(fileName, ref error))
                    {
                        this.EnableOtherControls(true);
                        MessageBoxEx.Error(error);
                    }
                    else
                    {
                        UpdateUI();
                        this.EnableOtherControls(true);
                        MessageBoxEx.Info(CommonStrings.CommonStrings.FeaturesInstalled);
                    }
                }
            }
        }

        private void buttonActivate_Click(object sender, EventArgs e)
        {
            ActivateFeatures();            
        }

        private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CopyPS0ToClipboard();
        }

        /// <summary>
        /// Send the PS0 to the instrument, capture the complete response, and copy the response 
        /// to the clipboard.
        /// </summary>
        private void CopyPS0ToClipboard()
        {
            if (Port != null && Port.IsOpen())
            {
                pausableObject.Pause();

                // This can take a long time with the old firmware.
                string response = (new AdcpCommunicator(Port)).SendCommand("PS0", 60000);

                pausableObject.Resume();

                Clipboard.SetText(response);
                MessageBox.Show(CommonStrings.CommonStrings.FeatureStringCopied);
            }
        }

    }
}
