using System.Windows.Forms;

namespace BELTAVEL.AdvancedControls.Controls
{
    public class MessageExForm : Form
    {
        #region Component Designer generated code

        #region Private Methods

        private void InitializeComponent()
        {
            labelTitle = new System.Windows.Forms.Label();
            panelImage = new System.Windows.Forms.Panel();
            panelBackground = new System.Windows.Forms.Panel();
            buttonCancel = new BELTAVEL.Controls.Common.HighlightButton();
            buttonOk = new BELTAVEL.Controls.Common.HighlightButton();
            labelDescription = new System.Windows.Forms.Label();
            panelWithBorder = new BELTAVEL.Controls.Common.PanelWithBorder();
            buttonClose = new BELTAVEL.Controls.Common.HighlightButton();
            panelBackground.SuspendLayout();
            SuspendLayout();
            // 
            // labelTitle
            // 
            labelTitle.AutoSize = true;
            labelTitle.BackColor = System.Drawing.Color.White;
            labelTitle.Font = new System.Drawing.Font("Corbel", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            labelTitle.ForeColor = System.Drawing.Color.FromArgb(113, 143, 64);
            labelTitle.Location = new System.Drawing.Point(1, 1);
            labelTitle.Name = "labelTitle";
            labelTitle.Size = new System.Drawing.Size(90, 45);
            labelTitle.TabIndex = 2;
            labelTitle.Text = "Title";
            // 
            // panelImage
            // 
            panelImage.BackColor = System.Drawing.Color.Transparent;
            panelImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            panelImage.Location = new System.Drawing.Point(7, 7);
            panelImage.Name = "panelImage";
            panelImage.Size = new System.Drawing.Size(72, 72);
            panelImage.TabIndex = 1;
            // 
            // panelBackground
            // 
            panelBackground.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            panelBackground.BackColor = System.Drawing.Color.FromArgb(0, 91, 191);
            panelBackground.Controls.Add(buttonCancel);
            panelBackground.Controls.Add(buttonOk);
            panelBackground.Controls.Add(labelDescription);
            panelBackground.Controls.Add(panelImage);
            panelBackground.Location = new System.Drawing.Point(0, 49);
            panelBackground.Name = "panelBackground";
            panelBackground.Size = new System.Drawing.Size(597, 103);
            panelBackground.TabIndex = 3;
            // 
            // buttonCancel
            // 
            buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            buttonCancel.BackColor = System.Drawing.Color.Transparent;
            buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            buttonCancel.DisabledTextColor = System.Drawing.Color.LightGray;
            buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            buttonCancel.Font = new System.Drawing.Font("Segoe UI", 12F);
            buttonCancel.ForeColor = System.Drawing.Color.White;
            buttonCancel.HighlightColor = System.Drawing.Color.FromArgb(0, 64, 0);
            buttonCancel.HighlightTextColor = System.Drawing.Color.White;
            buttonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            buttonCancel.Location = new System.Drawing.Point(373, 61);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new System.Drawing.Size(102, 31);
            buttonCancel.TabIndex = 19;
            buttonCancel.Text = "Cancel";
            buttonCancel.UseVisualStyleBackColor = false;
            // 
            // buttonOk
            // 
            buttonOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            buttonOk.BackColor = System.Drawing.Color.White;
            buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            buttonOk.DisabledTextColor = System.Drawing.Color.LightGray;
            buttonOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            buttonOk.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            buttonOk.ForeColor = System.Drawing.Color.FromArgb(0, 91, 191);
            buttonOk.HighlightColor = System.Drawing.Color.FromArgb(0, 64, 0);
            buttonOk.HighlightTextColor = System.Drawing.Color.White;
            buttonOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            buttonOk.Location = new System.Drawing.Point(481, 61);
            buttonOk.Name = "buttonOk";
            buttonOk.Size = new System.Drawing.Size(102, 31);
            buttonOk.TabIndex = 18;
            buttonOk.Text = "Complete";
            buttonOk.UseVisualStyleBackColor = false;
            // 
            // labelDescription
            // 
            labelDescription.BackColor = System.Drawing.Color.Transparent;
            labelDescription.Font = new System.Drawing.Font("Corbel", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            labelDescription.ForeColor = System.Drawing.Color.White;
            labelDescription.Location = new System.Drawing.Point(93, 3);
            labelDescription.Name = "labelDescription";
            labelDescription.Size = new System.Drawing.Size(482, 65);
            labelDescription.TabIndex = 0;
            labelDescription.Text = "Description";
            // 
            // panelWithBorder
            // 
            panelWithBorder.BackColor = System.Drawing.Color.White;
            panelWithBorder.BorderColor = System.Drawing.Color.FromArgb(0, 91, 191);
            panelWithBorder.BorderWidth = 1;
            panelWithBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            panelWithBorder.Location = new System.Drawing.Point(0, 0);
            panelWithBorder.Name = "panelWithBorder";
            panelWithBorder.Size = new System.Drawing.Size(593, 152);
            panelWithBorder.TabIndex = 22;
            // 
            // buttonClose
            // 
            buttonClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            buttonClose.BackColor = System.Drawing.Color.Red;
            buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            buttonClose.DisabledTextColor = System.Drawing.Color.LightGray;
            buttonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            buttonClose.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            buttonClose.ForeColor = System.Drawing.Color.White;
            buttonClose.HighlightColor = System.Drawing.Color.FromArgb(0, 64, 0);
            buttonClose.HighlightTextColor = System.Drawing.Color.White;
            buttonClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            buttonClose.Location = new System.Drawing.Point(564, 1);
            buttonClose.Name = "buttonClose";
            buttonClose.Size = new System.Drawing.Size(28, 27);
            buttonClose.TabIndex = 23;
            buttonClose.Text = "X";
            buttonClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            buttonClose.UseVisualStyleBackColor = false;
            // 
            // MessageExForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(593, 152);
            Controls.Add(buttonClose);
            Controls.Add(labelTitle);
            Controls.Add(panelBackground);
            Controls.Add(panelWithBorder);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "MessageExForm";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            FormClosing += MessageExForm_FormClosing;
            panelBackground.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();

        }
        #endregion
        #endregion

        #region Component Designer generated fields
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Panel panelImage;
        private System.Windows.Forms.Panel panelBackground;
        private System.Windows.Forms.Label labelDescription;
        private BELTAVEL.Controls.Common.HighlightButton buttonCancel;
        private BELTAVEL.Controls.Common.HighlightButton buttonOk;
        private BELTAVEL.Controls.Common.PanelWithBorder panelWithBorder;
        private BELTAVEL.Controls.Common.HighlightButton buttonClose;
        #endregion

        #region Constructor/Destructor

        public MessageExForm(string title, string description, System.Drawing.Image image, string okText = null, string cancelText = null)
        {
            InitializeComponent();
            labelTitle.Text = title;
            labelDescription.Text = description;
            panelImage.BackgroundImage = image;
            if (!string.IsNullOrEmpty(okText))
                buttonOk.Text = okText;
            if (!string.IsNullOrEmpty(cancelText))
                buttonCancel.Text = cancelText;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion // End Constructor/Destructor

        #region Public Properties

        public bool ShowCancel
        {
            get { return buttonCancel.Visible; }
            set { buttonCancel.Visible = value; }
        }

        #endregion // End Public Properties

        #region Private Methods

        private void MessageExForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (panelImage.BackgroundImage != null)
                panelImage.BackgroundImage.Dispose();
            panelImage.BackgroundImage = null;
        }

        #endregion // End Private Methods
    }
}
