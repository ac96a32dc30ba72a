namespace BELTAVEL.AdvancedControls.Controls
{
    partial class ScriptEditorControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.textBoxEditor = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // textBoxEditor
            // 
            this.textBoxEditor.BackColor = System.Drawing.Color.White;
            this.textBoxEditor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxEditor.DetectUrls = false;
            this.textBoxEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxEditor.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxEditor.Location = new System.Drawing.Point(0, 0);
            this.textBoxEditor.MaxLength = 10000;
            this.textBoxEditor.Name = "textBoxEditor";
            this.textBoxEditor.Size = new System.Drawing.Size(447, 385);
            this.textBoxEditor.TabIndex = 8;
            this.textBoxEditor.Text = "";
            this.textBoxEditor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxEditor_KeyDown);
            // 
            // ScriptEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.textBoxEditor);
            this.Name = "ScriptEditorControl";
            this.Size = new System.Drawing.Size(447, 385);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.RichTextBox textBoxEditor;
    }
}
