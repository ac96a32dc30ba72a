namespace GalviTix.Controls
{
    partial class PythonScriptForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.scriptEditorControl = new BELTAVEL.AdvancedControls.Controls.ScriptEditorControl();
            this.SuspendLayout();
            // 
            // scriptEditorControl
            // 
            this.scriptEditorControl.BackColor = System.Drawing.Color.White;
            this.scriptEditorControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scriptEditorControl.Name = "scriptEditorControl";
            this.scriptEditorControl.TabIndex = 0;
            // 
            // PythonScriptForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(383, 394);
            this.Controls.Add(this.scriptEditorControl);
            this.DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft;
            this.Name = "PythonScriptForm";
            this.Text = "Python Script Editor";
            this.ResumeLayout(false);
        }

        #endregion

        private BELTAVEL.AdvancedControls.Controls.ScriptEditorControl scriptEditorControl;
    }
}
