/*
 * Shows the working folder path in a read-only box and lets the user change it with a button.
 * After a successful pick, the new path goes to the optional settings object to be kept and is
 * written back into the box.
 */
using System;
using System.Windows.Forms;
using BELTAVEL.AdvancedControls.Business;

namespace BELTAVEL.AdvancedControls.Controls
{
    public partial class WorkingFolderControl : UserControl
    {
        private IWorkingFolderSettings _workingFolderSettings;
        private WorkingFolder _workingFolder;

        public WorkingFolderControl()
        {
            InitializeComponent();
        }

        public WorkingFolder WorkingFolder
        {
            get { return this._workingFolder; }
            set
            {
                // Assigning null keeps the old text in the box, so the displayed path can differ
                // from the stored object.
                this._workingFolder = value;
                
                if (this._workingFolder != null)
                {
                    this.textBoxWorkingFolder.Text = this._workingFolder.Path;
                }
            }
        }

        public IWorkingFolderSettings WorkingFolderSettings
        {
            get { return this._workingFolderSettings; }
            set { this._workingFolderSettings = value; }
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            // Relies on WorkingFolder having been assigned first. Settings and text are updated
            // only when SelectFolder returns true.
            if (WorkingFolder.SelectFolder())
            {
                // Update the settings to persist the new working folder
                if (this.WorkingFolderSettings != null)
                {
                    // Settings are optional; without them the new path is shown but not stored.
                    this.WorkingFolderSettings.SetWorkingFolder(this.WorkingFolder.Path);
                }

                this.textBoxWorkingFolder.Text = this.WorkingFolder.Path;
            }
        }
    }
}
