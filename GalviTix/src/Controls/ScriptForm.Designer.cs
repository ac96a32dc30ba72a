using BELTAVEL.Images.Properties;

namespace GalviTix.Controls
{
    partial class ScriptForm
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
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonOpen = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSplitButtonSend = new System.Windows.Forms.ToolStripSplitButton();
            this.sendToCurrentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendToAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scriptEditorControl = new BELTAVEL.AdvancedControls.Controls.ScriptEditorControl();
            this.toolStripButtonStop = new System.Windows.Forms.ToolStripButton();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(118)))), ((int)(((byte)(192)))));
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonOpen,
            this.toolStripSplitButtonSend,
            this.toolStripButtonSave,
            this.toolStripButtonStop});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(383, 56);
            this.toolStrip.TabIndex = 1;
            this.toolStrip.Text = "toolStrip1";
            // 
            // toolStripButtonOpen
            // 
            this.toolStripButtonOpen.AutoSize = false;
            this.toolStripButtonOpen.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripButtonOpen.ForeColor = System.Drawing.Color.White;
            this.toolStripButtonOpen.Image = Resources.open0;
            this.toolStripButtonOpen.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButtonOpen.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonOpen.Margin = new System.Windows.Forms.Padding(2, 1, 2, 2);
            this.toolStripButtonOpen.Name = "toolStripButtonOpen";
            this.toolStripButtonOpen.Size = new System.Drawing.Size(53, 53);
            this.toolStripButtonOpen.Text = "Open";
            this.toolStripButtonOpen.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonOpen.Click += new System.EventHandler(this.ToolStripButtonOpen_Click);
            // 
            // toolStripButtonSave
            // 
            this.toolStripButtonSave.AutoSize = false;
            this.toolStripButtonSave.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripButtonSave.ForeColor = System.Drawing.Color.White;
            this.toolStripButtonSave.Image = Resources.save0;
            this.toolStripButtonSave.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButtonSave.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSave.Margin = new System.Windows.Forms.Padding(2, 1, 2, 2);
            this.toolStripButtonSave.Name = "toolStripButtonSave";
            this.toolStripButtonSave.Size = new System.Drawing.Size(53, 53);
            this.toolStripButtonSave.Text = "Save";
            this.toolStripButtonSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonSave.Click += new System.EventHandler(this.ToolStripButtonSave_Click);
            // 
            // toolStripSplitButtonSend
            // 
            this.toolStripSplitButtonSend.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSplitButtonSend.AutoSize = false;
            this.toolStripSplitButtonSend.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sendToCurrentToolStripMenuItem,
            this.sendToAllToolStripMenuItem});
            this.toolStripSplitButtonSend.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.toolStripSplitButtonSend.ForeColor = System.Drawing.Color.White;
            this.toolStripSplitButtonSend.Image = Resources.up1;
            this.toolStripSplitButtonSend.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripSplitButtonSend.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripSplitButtonSend.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSplitButtonSend.Name = "toolStripSplitButtonSend";
            this.toolStripSplitButtonSend.Size = new System.Drawing.Size(60, 53);
            this.toolStripSplitButtonSend.Text = "Send";
            this.toolStripSplitButtonSend.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripSplitButtonSend.ToolTipText = "Send (F2)";
            this.toolStripSplitButtonSend.ButtonClick += new System.EventHandler(this.ToolStripSplitButtonSend_ButtonClick);
            // 
            // sendToCurrentToolStripMenuItem
            // 
            this.sendToCurrentToolStripMenuItem.Checked = true;
            this.sendToCurrentToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.sendToCurrentToolStripMenuItem.Name = "sendToCurrentToolStripMenuItem";
            this.sendToCurrentToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.sendToCurrentToolStripMenuItem.Text = "Send to Current";
            this.sendToCurrentToolStripMenuItem.Click += new System.EventHandler(this.SendToCurrentToolStripMenuItem_Click);
            // 
            // sendToAllToolStripMenuItem
            // 
            this.sendToAllToolStripMenuItem.Name = "sendToAllToolStripMenuItem";
            this.sendToAllToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.sendToAllToolStripMenuItem.Text = "Send to All";
            this.sendToAllToolStripMenuItem.Click += new System.EventHandler(this.SendToAllToolStripMenuItem_Click);
            // 
            // scriptEditorControl
            // 
            this.scriptEditorControl.AutoSize = true;
            this.scriptEditorControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.scriptEditorControl.BackColor = System.Drawing.Color.White;
            this.scriptEditorControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scriptEditorControl.Location = new System.Drawing.Point(0, 56);
            this.scriptEditorControl.Margin = new System.Windows.Forms.Padding(2);
            this.scriptEditorControl.Name = "scriptEditorControl";
            this.scriptEditorControl.Size = new System.Drawing.Size(383, 338);
            this.scriptEditorControl.TabIndex = 2;
            // 
            // toolStripButtonStop
            // 
            this.toolStripButtonStop.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonStop.AutoSize = false;
            this.toolStripButtonStop.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripButtonStop.ForeColor = System.Drawing.Color.White;
            this.toolStripButtonStop.Image = Resources.break0;
            this.toolStripButtonStop.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripButtonStop.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonStop.Margin = new System.Windows.Forms.Padding(2, 1, 2, 2);
            this.toolStripButtonStop.Name = "toolStripButtonStop";
            this.toolStripButtonStop.Size = new System.Drawing.Size(53, 53);
            this.toolStripButtonStop.Text = "Stop";
            this.toolStripButtonStop.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonStop.Click += new System.EventHandler(this.toolStripButtonStop_Click);
            // 
            // ScriptForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(383, 394);
            this.Controls.Add(this.scriptEditorControl);
            this.Controls.Add(this.toolStrip);
            this.DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight;
            this.Name = "ScriptForm";
            this.Text = "Script Editor";
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton toolStripButtonOpen;
        private System.Windows.Forms.ToolStripButton toolStripButtonSave;
        private System.Windows.Forms.ToolStripSplitButton toolStripSplitButtonSend;
        private System.Windows.Forms.ToolStripMenuItem sendToCurrentToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sendToAllToolStripMenuItem;
        private BELTAVEL.AdvancedControls.Controls.ScriptEditorControl scriptEditorControl;
        private System.Windows.Forms.ToolStripButton toolStripButtonStop;
    }
}
