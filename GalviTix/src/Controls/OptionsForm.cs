/*
 * Settings dialog for the options a user changes: large fonts, echo of typed characters and
 * reopening the last port at start-up. OK writes them to the user settings and saves them; the
 * main window passes font and echo changes on to the open terminals as the settings change.
 */
using System;
using System.Windows.Forms;
using BELTAVEL.CommonStrings;
using GalviTix.Properties;

namespace GalviTix.Controls
{
    public partial class OptionsForm : Form
    {
        public OptionsForm()
        {
            InitializeComponent();
            LocalizeForm();

            checkBoxLargeFonts.Checked = Settings.Default.LargeFonts;
            checkBoxEcho.Checked = Settings.Default.EchoTypedChars;
            checkBoxOpenLastPort.Checked = Settings.Default.OpenLastPortOnStartUp;
        }

        private void LocalizeForm()
        {
            Text = CommonStrings.Settings;
            buttonOK.Text = CommonStrings.OK;
            buttonCancel.Text = CommonStrings.Cancel;
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            Settings.Default.LargeFonts = checkBoxLargeFonts.Checked;
            Settings.Default.EchoTypedChars = checkBoxEcho.Checked;
            Settings.Default.OpenLastPortOnStartUp = checkBoxOpenLastPort.Checked;
            Settings.Default.Save();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
