/*
 * Displays the connected instrument's details and refreshes them whenever DataChanged is called.
 * DataChanged may be called from any thread: it re-queues itself onto the UI thread, reads
 * SettingsManager.Adcp and writes the picture and the value labels. The firmware-update row shows
 * either a clickable link or an info label, depending on the value given to UpdateLink.
 * FirmwareUpdateVisible toggles the caption and the info label, and Cleanup clears SettingsManager
 * so that later refreshes do nothing.
 */
#region Namespaces

using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel;
using BELTAVEL.Controls.Custom;
using BELTAVEL.Data.DataTypes;
using BELTAVEL.CommonStrings;

#endregion

namespace BELTAVEL.AdvancedControls.Controls
{
    /// <summary>
    /// Provides System Information control.
    /// </summary>
    public partial class SystemInformationControl : BaseSettingsManagerControl
    {
        #region Delegates

        /// <summary>
        /// Lets DataChanged pass itself to BeginInvoke when it is called off the UI thread.
        /// </summary>
        private delegate void UpdateCallback();

        #endregion

        #region Constructor and destructor

        public SystemInformationControl()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the localized captions replace the designer's
            // default texts.
            LocalizeControl();
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Shows or hides only the instrument picture; the getter reads its current visibility.
        /// </summary>
        [Category("Custom")]
        public bool ImageVisible
        {
            get { return pictureBoxAdcp.Visible; }
            set { pictureBoxAdcp.Visible = value; }
        }

        [Category("Custom")]
        public bool BeamsVisible
        {
            get { return labelNumberOfBeams.Visible; }
            set { labelNumberOfBeams.Visible = value; }
        }

        private bool hasFirmwareLink;
        private bool firmwareUpdateHidden;

        /// <summary>
        /// Gets or sets if firmware control is visible.
        /// </summary>
        [Category("Custom")]
        public bool FirmwareUpdateVisible
        {
            get { return labelDescFirmUpdate.Visible; }
            // The setter also changes the info label or the link label, but the getter reads only
            // the caption, and UpdateLink still decides which of link or info label appears.
            set
            {
                firmwareUpdateHidden = !value;
                labelDescFirmUpdate.Visible = value;
                labelInfo.Visible = value && !hasFirmwareLink;
                linkLabel.Visible = value && hasFirmwareLink;
            }
        }
        #endregion

        #region Public methods

        public void Cleanup()
        {
            // Once this is null, DataChanged skips all updates and the labels keep their last
            // values.
            this.SettingsManager = null;
        }

        /// <summary>
        /// Sets the firmware link.
        /// </summary>
        public string UpdateLink
        {
            set
            {
                // A null or empty link hides the link and shows the info label instead, unless
                // FirmwareUpdateVisible was set to false.
                if (string.IsNullOrEmpty(value))
                {
                    hasFirmwareLink = false;
                    labelInfo.Visible = !firmwareUpdateHidden;
                    linkLabel.Visible = false;
                }
                else
                {
                    hasFirmwareLink = true;
                    linkLabel.Visible = !firmwareUpdateHidden;
                    linkLabel.Text = value;
                    // Text is set first so the label has a link to index; the address is stored in
                    // LinkData, which the click handler reads back.
                    linkLabel.Links[0].LinkData = value;
                    labelInfo.Visible = false;
                }
            }
        }

        /// <summary>
        /// Updates the control data.
        /// </summary>
        public override void DataChanged()
        {
            if (InvokeRequired)
            {
                // BeginInvoke returns at once, so the caller never waits; the refresh runs later
                // on the UI thread and reads whatever data is current at that time.
                BeginInvoke(new UpdateCallback(DataChanged));
            }
            else
            {
                if (SettingsManager != null)
                {
                    // Force thread culture to use localized resource strings.
                    CultureInfo currentCulture = Thread.CurrentThread.CurrentCulture;
                    // Copies the formatting culture into the UI culture before the unit and
                    // caption strings are read, so both follow the same culture.
                    Thread.CurrentThread.CurrentUICulture = currentCulture;

                    // The picture is found in the resource manager by ImageName; a missing entry
                    // or a non-bitmap object gives null, which clears the picture box.
                    Adcp adcp = SettingsManager.Adcp;

                    // Load the image.
                    pictureBoxAdcp.Image = BELTAVEL.Images.Properties.Resources.ResourceManager.GetObject(adcp.ImageName) as Bitmap;
                    
                    // Each value is joined to its unit with one space, for example a beam angle of
                    // 20 becomes "20" followed by the degrees abbreviation.
                    labelBeamAngle.Text = string.Format("{0} {1}",adcp.BeamAngle.ToString(), CommonStrings.CommonStrings.UnitDegreesAbbr);
                    labelFirmwareVersion.Text = adcp.FirmwareVersion.ToString();

                    // A model name containing the literal text shown (a case-sensitive match) gets
                    // the fixed value 45 in place of ExactFrequency.
                    string frequency = adcp.Name.Contains("Pinnacle") ? "45" :
                        adcp.ExactFrequency.ToString();
                    labelFrequency.Text =  string.Format("{0} {1}",frequency, CommonStrings.CommonStrings.UnitKiloHetzAbbr);
                    labelNumberOfBeams.Text = string.Format("{0} {1}",adcp.BeamCount.ToString(), CommonStrings.CommonStrings.Beams );
                    labelSerialNumber.Text = adcp.SerialNumber.ToString();
                    labelSystemType.Text = adcp.Name;
                }
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Localizes controls.
        /// </summary>
        private void LocalizeControl()
        {
            labelDescSerialNumber.Text = CommonStrings.CommonStrings.SerialNumber;
            labelDescFrequency.Text = CommonStrings.CommonStrings.Frequency;
            labelDescBeamAngle.Text = CommonStrings.CommonStrings.BeamAngle;
            labelDescFirmVersion.Text = CommonStrings.CommonStrings.FirmwareVersion;
            labelDescFirmUpdate.Text = CommonStrings.CommonStrings.FirmwareUpdate;
            labelInfo.Text = CommonStrings.CommonStrings.TurnOnWireless;
        }

        /// <summary>
        /// Starts a process from the link label .
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">Event arguments.</param>
        private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = e.Link.LinkData as string;
            try
            {
                if (!string.IsNullOrEmpty(url))
                {
                    // Opens the address through the system shell; any failure is swallowed, so a
                    // bad link simply does nothing.
                    Process.Start(url);
                }
            }
            catch (Exception)
            {
                // Do nothing
            }
        }

        #endregion
    }
}
