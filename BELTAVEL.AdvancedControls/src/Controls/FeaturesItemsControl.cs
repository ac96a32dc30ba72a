/*
 * Shows which of four measurement features a deployment switches on, as a check mark or dash
 * beside each localized caption. The constructor builds the labels and then sets their captions.
 * Each UpdateUI call reads the deployment's settings and rewrites all four marks and the bottom
 * track caption. The two hide flags change only visibility, which UpdateUI never touches, so they
 * stay in effect across updates.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BELTAVEL.CommonStrings;
using BELTAVEL.Data;
using BELTAVEL.Data.DataTypes;

namespace BELTAVEL.AdvancedControls.Controls
{
    public partial class FeaturesItemsControl : UserControl
    {
        /// <summary>
        /// Public Constructor.
        /// </summary>
        public FeaturesItemsControl()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates the labels whose designer text this
            // overwrites.
            LocalizeControl();
        }

        #region Public Properties

        /// <summary>
        /// Flag that makes the user control hide the vertical beam profile checkbox
        /// </summary>
        [Category("Custom")]
        public bool HideVBProfile
        {
            get { return _hideVBProfile; }
            set
            {
                _hideVBProfile = value;
                // Hiding acts on both the mark and its caption, so the row disappears as a whole.
                labelCheckVB.Visible = !value;
                labelVP.Visible = !value;
            }
        }

        /// <summary>
        /// Flag that makes the user control hide the waves checkbox
        /// </summary>
        [Category("Custom")]
        public bool HideWaves
        {
            get { return _hideWaves; }
            set
            {
                _hideWaves = value;
                labelCheckWaves.Visible = !value;
                labelWaves.Visible = !value;
            }
        }

        #endregion

        #region Public Methods

        public void UpdateUI(Deployment deployment)
        {
            bool bVertProf = false;
            bool bBottomTrack = false;
            bool bWaterProfile = false;
            bool bWavesGauge = false;
            // A null deployment leaves all four flags false, so every mark shows "-".
            if (deployment != null)
            {
                bWaterProfile = Convert.ToBoolean(deployment.GetSettingById(SettingId.Feature_WaterProfileEnabled).Value);
                bVertProf = Convert.ToBoolean(deployment.GetSettingById(SettingId.Feature_VerticalProfileEnabled).Value);
                bBottomTrack = Convert.ToBoolean(deployment.GetSettingById(SettingId.Feature_BottomTrackEnabled).Value);
                bWavesGauge = Convert.ToBoolean(deployment.GetSettingById(SettingId.Feature_WavesEnabled).Value);
            }

            labelCheckWP.Text = bWaterProfile ? "✔" : "-";
            labelCheckVB.Text = bVertProf ? "✔" : "-";
            labelCheckBT.Text = bBottomTrack ? "✔" : "-";
            labelCheckWaves.Text = bWavesGauge ? "✔" : "-";

            // With no deployment, bt_acc is -1, which fails the bt_acc >= 0 test below.
            double bt_acc = deployment != null ? deployment.GetSettingById(SettingId.Feature_BottomTrackType).Value : -1;

            bool isAdvantage = deployment != null && deployment.Adcp != null && deployment.Adcp.Name.Contains("Pinnacle");

            // An accuracy-specific caption is used only when bottom track is on, the accuracy
            // value is not negative and the name has no "Pinnacle"; for example, 1.0 gives the
            // high accuracy caption and 0.0 the base one.
            if (bBottomTrack && (bt_acc >= 0) && (!isAdvantage))
            {
                labelBT.Text = deployment.GetSettingById(SettingId.Feature_BottomTrackType).Value == 1.0 ? CommonStrings.CommonStrings.HighAccuracyBottomTrack : CommonStrings.CommonStrings.BaseAccuracyBottomTrack;
            }
            else
            {
                // Resets a caption that an earlier call may have left set to an accuracy variant.
                labelBT.Text = CommonStrings.CommonStrings.BottomTrack;
            }
        }

        #endregion

        #region Private Methods

        private void LocalizeControl()
        {
            labelWP.Text = CommonStrings.CommonStrings.WaterProfile;
            labelVP.Text = CommonStrings.CommonStrings.VerticalBeamProfile;
            labelBT.Text = CommonStrings.CommonStrings.BottomTrack;
            labelWaves.Text = CommonStrings.CommonStrings.WavesGauge;
        }

        #endregion
    }
}
