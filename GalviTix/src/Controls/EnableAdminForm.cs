/*
 * Password prompt for admin mode. With the right password, OK stores the chosen state (enabled or
 * not) through AdminHelper before the dialog returns OK; a wrong password keeps the dialog open
 * and changes nothing.
 */
using System;
using System.Windows.Forms;
using BELTAVEL.CommonStrings;

namespace GalviTix.Controls
{
    public partial class EnableAdminForm : Form
    {
        public EnableAdminForm()
        {
            InitializeComponent();
            buttonOK.Text = CommonStrings.OK;
            buttonCancel.Text = CommonStrings.Cancel;
            checkBoxEnable.Checked = !AdminHelper.IsAdminEnabled();
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            if (textBoxPassword.Text != AdminHelper.Password)
            {
                labelError.Visible = true;
                textBoxPassword.SelectAll();
                textBoxPassword.Focus();
                return;
            }
            AdminHelper.Enable(checkBoxEnable.Checked, textBoxPassword.Text);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
