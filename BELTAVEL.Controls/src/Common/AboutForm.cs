namespace BELTAVEL.Controls.Common
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;

    using BELTAVEL.CommonStrings;
    using BELTAVEL.Images;

    public class AboutForm : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        private LinkLabel linkLabel;
        private PictureBox pictureBox;
        private Label Fax;
        private Label Phone;
        private Label CompanyAddress;
        private Label Copyright;
        private Label Version;
        private Label AppTitle;
        /// <summary>
        /// Its DialogResult is OK, so clicking it closes the dialog when it is shown modally.
        /// </summary>
        private HighlightButton buttonOK;
        private Panel panel1;

        public AboutForm(string appName, Assembly assembly)
        {
            this.InitializeComponent();
            this.LocalizeControl();

            // Load specifics
            this.AppTitle.Text = appName;
            this.Common(assembly);
        }

        /// <summary>
        /// Joins the four version parts with dots, for example 1.2.3.4. The "0" format prints each
        /// part as a plain integer.
        /// </summary>
        public static string GetVersion(Assembly assembly)
        {
            Version ver = assembly.GetName().Version;
            return ver.Major.ToString() + "." + ver.Minor.ToString("0") + "." + ver.Build.ToString("0") + "." + ver.Revision.ToString("0");
        }

        private void Common(Assembly assembly)
        {
            // Version
            this.Version.Text = CommonStrings.Version + " " + GetVersion(assembly);

            // Copyright - Extract year
            string year = "2017";
            AssemblyCopyrightAttribute[] copyRight = (AssemblyCopyrightAttribute[])assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
            if (copyRight.Length > 0)
            {
                year = copyRight[0].Copyright.Remove(0, 36);
            }

            this.Copyright.Text = CommonStrings.Copyright + " (C) Sample Ocean Devices " + year;

            // Web site
            this.linkLabel.Links[0].LinkData = "https://www.oceandevices.example/products";
        }

        /// <summary>
        /// Opens the link data set in Common with the shell's default handler. Any failure to start
        /// is ignored, so the dialog stays open.
        /// </summary>
        private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (e.Link.LinkData is string link)
            {
                try
                {
                    Process.Start(link);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Runs after InitializeComponent, so these texts replace the layout's placeholders. The
        /// contact numbers are appended to the localized captions.
        /// </summary>
        private void LocalizeControl()
        {
            this.buttonOK.Text = CommonStrings.OK;
            this.Phone.Text = CommonStrings.Phone + " +1-555-010-0100";
            this.Fax.Text = CommonStrings.Fax + " +1-555-010-0101";
            this.Text = CommonStrings.About;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            // Resources
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AboutForm));

            // Controls
            this.linkLabel = new LinkLabel();
            this.pictureBox = new PictureBox();
            this.Fax = new Label();
            this.Phone = new Label();
            this.CompanyAddress = new Label();
            this.Copyright = new Label();
            this.Version = new Label();
            this.AppTitle = new Label();
            this.panel1 = new Panel();
            this.buttonOK = new HighlightButton();

            ((ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            //
            // linkLabel
            //
            this.linkLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.linkLabel.AutoSize = true;
            this.linkLabel.ImeMode = ImeMode.NoControl;
            this.linkLabel.Location = new Point(273, 109);
            this.linkLabel.Name = "linkLabel";
            this.linkLabel.Size = new Size(217, 13);
            this.linkLabel.TabIndex = 18;
            this.linkLabel.TabStop = true;
            this.linkLabel.Text = "https://www.oceandevices.example";
            this.linkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            //
            // pictureBox
            //
            this.pictureBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.pictureBox.BackgroundImage = BELTAVEL.Images.Properties.Resources.zenritro_marine;
            this.pictureBox.BackgroundImageLayout = ImageLayout.Zoom;
            this.pictureBox.ErrorImage = BELTAVEL.Images.Properties.Resources.zenritro_marine;
            this.pictureBox.ImeMode = ImeMode.NoControl;
            this.pictureBox.InitialImage = null;
            this.pictureBox.Location = new Point(276, 11);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new Size(224, 57);
            this.pictureBox.TabIndex = 17;
            this.pictureBox.TabStop = false;
            //
            // Fax
            //
            this.Fax.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.Fax.AutoSize = true;
            this.Fax.ImeMode = ImeMode.NoControl;
            this.Fax.Location = new Point(273, 96);
            this.Fax.Name = "Fax";
            this.Fax.Size = new Size(111, 13);
            this.Fax.TabIndex = 16;
            this.Fax.Text = "Fax: +1-555-010-0101";
            //
            // Phone
            //
            this.Phone.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.Phone.AutoSize = true;
            this.Phone.ImeMode = ImeMode.NoControl;
            this.Phone.Location = new Point(273, 83);
            this.Phone.Name = "Phone";
            this.Phone.Size = new Size(125, 13);
            this.Phone.TabIndex = 15;
            this.Phone.Text = "Phone: +1-555-010-0100";
            //
            // CompanyAddress
            //
            this.CompanyAddress.BackColor = Color.White;
            this.CompanyAddress.Location = new Point(15, 83);
            this.CompanyAddress.Name = "CompanyAddress";
            this.CompanyAddress.Size = new Size(211, 50);
            this.CompanyAddress.TabIndex = 0;
            this.CompanyAddress.Text = "Sample Ocean Devices\r\n100 Example Street\r\nSample City, ST 00000\r\n";
            //
            // Copyright
            //
            this.Copyright.AutoSize = true;
            this.Copyright.ImeMode = ImeMode.NoControl;
            this.Copyright.Location = new Point(12, 45);
            this.Copyright.Name = "Copyright";
            this.Copyright.Size = new Size(174, 13);
            this.Copyright.TabIndex = 13;
            this.Copyright.Text = "Copyright Sample Ocean Devices";
            //
            // Version
            //
            this.Version.AutoSize = true;
            this.Version.ImeMode = ImeMode.NoControl;
            this.Version.Location = new Point(12, 28);
            this.Version.Name = "Version";
            this.Version.Size = new Size(42, 13);
            this.Version.TabIndex = 12;
            this.Version.Text = "Version";
            //
            // AppTitle
            //
            this.AppTitle.AutoSize = true;
            this.AppTitle.ImeMode = ImeMode.NoControl;
            this.AppTitle.Location = new Point(12, 11);
            this.AppTitle.Name = "AppTitle";
            this.AppTitle.Size = new Size(46, 13);
            this.AppTitle.TabIndex = 11;
            this.AppTitle.Text = "AppTitle";
            //
            // panel1
            //
            this.panel1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.panel1.BackColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(118)))), ((int)(((byte)(192)))));
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(510, 3);
            this.panel1.TabIndex = 22;
            //
            // buttonOK
            //
            this.buttonOK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.buttonOK.BackColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(118)))), ((int)(((byte)(192)))));
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.DisabledTextColor = Color.LightGray;
            this.buttonOK.FlatStyle = FlatStyle.Flat;
            this.buttonOK.Font = new Font("Segoe UI", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.buttonOK.ForeColor = Color.White;
            this.buttonOK.HighlightColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.buttonOK.HighlightTextColor = Color.White;
            this.buttonOK.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonOK.Location = new Point(396, 138);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(102, 31);
            this.buttonOK.TabIndex = 21;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = false;
            //
            // AboutForm
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(510, 181);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.linkLabel);
            this.Controls.Add(this.pictureBox);
            this.Controls.Add(this.Fax);
            this.Controls.Add(this.Phone);
            this.Controls.Add(this.CompanyAddress);
            this.Controls.Add(this.Copyright);
            this.Controls.Add(this.Version);
            this.Controls.Add(this.AppTitle);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "About";
            ((ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Windows Form Designer generated code
    }
}
