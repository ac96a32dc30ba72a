namespace GalviTix
{
  partial class Main
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
      this.dockPanel = new WeifenLuo.WinFormsUI.Docking.DockPanel();
      this.toolStripButtonHelp = new System.Windows.Forms.ToolStripButton();
      this.toolStripButtonNew = new System.Windows.Forms.ToolStripDropDownButton();
      this.serialToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.newSerialConnectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparatorSerial = new System.Windows.Forms.ToolStripSeparator();
      this.ethernetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.newEthernetConnectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparatorEthernet = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripButtonAbout = new System.Windows.Forms.ToolStripButton();
      this.toolStripButtonOptions = new System.Windows.Forms.ToolStripButton();
      this.toolStripButtonTools = new System.Windows.Forms.ToolStripDropDownButton();
      this.scriptEditorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.sendScriptFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.sendBinaryFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.pCTimeToADCPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.recoverRecorderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.planToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.compassCalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.pythonScriptEditorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.findADCPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.activateFeatureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.aDCPFileBrowserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.firmwareUpgradeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripButtonLayout = new System.Windows.Forms.ToolStripDropDownButton();
      this.showEnsembleDisplayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.showTerminalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripButtonTest = new System.Windows.Forms.ToolStripButton();
      this.toolStrip = new System.Windows.Forms.ToolStrip();
      this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
      this.labelAdmin = new System.Windows.Forms.Label();
      this.startupControl = new GalviTix.Controls.StartupControl();
      this.clearAllWindowsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStrip.SuspendLayout();
      this.SuspendLayout();
      // 
      // dockPanel
      // 
      this.dockPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.dockPanel.BackColor = System.Drawing.Color.White;
      this.dockPanel.DockBackColor = System.Drawing.Color.White;
      this.dockPanel.Location = new System.Drawing.Point(0, 56);
      this.dockPanel.Margin = new System.Windows.Forms.Padding(0);
      this.dockPanel.Name = "dockPanel";
      this.dockPanel.ShowDocumentIcon = true;
      this.dockPanel.Size = new System.Drawing.Size(997, 605);
      this.dockPanel.TabIndex = 1;
      this.dockPanel.ActivePaneChanged += new System.EventHandler(this.DockPanel_ActivePaneChanged);
      // 
      // toolStripButtonHelp
      // 
      this.toolStripButtonHelp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.toolStripButtonHelp.AutoSize = false;
      this.toolStripButtonHelp.ForeColor = System.Drawing.Color.White;
      this.toolStripButtonHelp.Image = BELTAVEL.Images.Properties.Resources.help0;
      this.toolStripButtonHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonHelp.Margin = new System.Windows.Forms.Padding(2, 1, 2, 2);
      this.toolStripButtonHelp.Name = "toolStripButtonHelp";
      this.toolStripButtonHelp.Size = new System.Drawing.Size(53, 53);
      this.toolStripButtonHelp.Text = "Help";
      this.toolStripButtonHelp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      this.toolStripButtonHelp.Click += new System.EventHandler(this.ToolStripButtonHelp_Click);
      // 
      // toolStripButtonNew
      // 
      this.toolStripButtonNew.AutoSize = false;
      this.toolStripButtonNew.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.serialToolStripMenuItem,
            this.ethernetToolStripMenuItem});
      this.toolStripButtonNew.ForeColor = System.Drawing.Color.White;
      this.toolStripButtonNew.Image = BELTAVEL.Images.Properties.Resources.new0;
      this.toolStripButtonNew.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonNew.Name = "toolStripButtonNew";
      this.toolStripButtonNew.Size = new System.Drawing.Size(60, 53);
      this.toolStripButtonNew.Text = "New";
      this.toolStripButtonNew.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      this.toolStripButtonNew.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripButton_MouseDown);
      // 
      // serialToolStripMenuItem
      // 
      this.serialToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newSerialConnectionToolStripMenuItem,
            this.toolStripSeparatorSerial});
      this.serialToolStripMenuItem.Image = BELTAVEL.Images.Properties.Resources.serial0;
      this.serialToolStripMenuItem.Name = "serialToolStripMenuItem";
      this.serialToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
      this.serialToolStripMenuItem.Text = "Serial";
      this.serialToolStripMenuItem.DropDownOpened += new System.EventHandler(this.SerialToolStripMenuItem_DropDownOpened);
      // 
      // newSerialConnectionToolStripMenuItem
      // 
      this.newSerialConnectionToolStripMenuItem.Name = "newSerialConnectionToolStripMenuItem";
      this.newSerialConnectionToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
      this.newSerialConnectionToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
      this.newSerialConnectionToolStripMenuItem.Text = "New Connection";
      this.newSerialConnectionToolStripMenuItem.Click += new System.EventHandler(this.NewSerialConnectionToolStripMenuItem_Click);
      // 
      // toolStripSeparatorSerial
      // 
      this.toolStripSeparatorSerial.Name = "toolStripSeparatorSerial";
      this.toolStripSeparatorSerial.Size = new System.Drawing.Size(200, 6);
      // 
      // ethernetToolStripMenuItem
      // 
      this.ethernetToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newEthernetConnectionToolStripMenuItem,
            this.toolStripSeparatorEthernet});
      this.ethernetToolStripMenuItem.Image = BELTAVEL.Images.Properties.Resources.ethernet0;
      this.ethernetToolStripMenuItem.Name = "ethernetToolStripMenuItem";
      this.ethernetToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
      this.ethernetToolStripMenuItem.Text = "Ethernet";
      this.ethernetToolStripMenuItem.DropDownOpened += new System.EventHandler(this.EthernetToolStripMenuItem_DropDownOpened);
      // 
      // newEthernetConnectionToolStripMenuItem
      // 
      this.newEthernetConnectionToolStripMenuItem.Name = "newEthernetConnectionToolStripMenuItem";
      this.newEthernetConnectionToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E)));
      this.newEthernetConnectionToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
      this.newEthernetConnectionToolStripMenuItem.Text = "New Connection";
      this.newEthernetConnectionToolStripMenuItem.Click += new System.EventHandler(this.NewEthernetConnectionToolStripMenuItem_Click);
      // 
      // toolStripSeparatorEthernet
      // 
      this.toolStripSeparatorEthernet.Name = "toolStripSeparatorEthernet";
      this.toolStripSeparatorEthernet.Size = new System.Drawing.Size(200, 6);
      // 
      // toolStripButtonAbout
      // 
      this.toolStripButtonAbout.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.toolStripButtonAbout.AutoSize = false;
      this.toolStripButtonAbout.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripButtonAbout.ForeColor = System.Drawing.Color.White;
      this.toolStripButtonAbout.Image = BELTAVEL.Images.Properties.Resources.about0;
      this.toolStripButtonAbout.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonAbout.Margin = new System.Windows.Forms.Padding(2, 1, 2, 2);
      this.toolStripButtonAbout.Name = "toolStripButtonAbout";
      this.toolStripButtonAbout.Size = new System.Drawing.Size(53, 53);
      this.toolStripButtonAbout.Text = "About";
      this.toolStripButtonAbout.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      this.toolStripButtonAbout.Click += new System.EventHandler(this.ToolStripButtonAbout_Click);
      // 
      // toolStripButtonOptions
      // 
      this.toolStripButtonOptions.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.toolStripButtonOptions.AutoSize = false;
      this.toolStripButtonOptions.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripButtonOptions.ForeColor = System.Drawing.Color.White;
      this.toolStripButtonOptions.Image = BELTAVEL.Images.Properties.Resources.settings0;
      this.toolStripButtonOptions.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonOptions.Margin = new System.Windows.Forms.Padding(2, 1, 2, 2);
      this.toolStripButtonOptions.Name = "toolStripButtonOptions";
      this.toolStripButtonOptions.Size = new System.Drawing.Size(58, 53);
      this.toolStripButtonOptions.Text = "Settings";
      this.toolStripButtonOptions.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      this.toolStripButtonOptions.Click += new System.EventHandler(this.ToolStripButtonOptions_Click);
      // 
      // toolStripButtonTools
      // 
      this.toolStripButtonTools.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.toolStripButtonTools.AutoSize = false;
      this.toolStripButtonTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.scriptEditorToolStripMenuItem,
            this.sendScriptFileToolStripMenuItem,
            this.sendBinaryFileToolStripMenuItem,
            this.pCTimeToADCPToolStripMenuItem,
            this.recoverRecorderToolStripMenuItem,
            this.clearAllWindowsToolStripMenuItem,
            this.planToolStripMenuItem,
            this.compassCalToolStripMenuItem,
            this.pythonScriptEditorToolStripMenuItem,
            this.findADCPToolStripMenuItem,
            this.activateFeatureToolStripMenuItem,
            this.aDCPFileBrowserToolStripMenuItem,
            this.firmwareUpgradeToolStripMenuItem});
      this.toolStripButtonTools.ForeColor = System.Drawing.Color.White;
      this.toolStripButtonTools.Image = BELTAVEL.Images.Properties.Resources.tools0;
      this.toolStripButtonTools.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonTools.Name = "toolStripButtonTools";
      this.toolStripButtonTools.Size = new System.Drawing.Size(60, 53);
      this.toolStripButtonTools.Text = "Tools";
      this.toolStripButtonTools.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      this.toolStripButtonTools.DropDownOpened += new System.EventHandler(this.ToolStripButtonTools_DropDownOpened);
      this.toolStripButtonTools.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripButton_MouseDown);
      // 
      // scriptEditorToolStripMenuItem
      // 
      this.scriptEditorToolStripMenuItem.Image = BELTAVEL.Images.Properties.Resources.doc0;
      this.scriptEditorToolStripMenuItem.Name = "scriptEditorToolStripMenuItem";
      this.scriptEditorToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T)));
      this.scriptEditorToolStripMenuItem.Size = new System.Drawing.Size(200, 38);
      this.scriptEditorToolStripMenuItem.Text = "Script Editor";
      this.scriptEditorToolStripMenuItem.Click += new System.EventHandler(this.ScriptEditorToolStripMenuItem_Click);
      // 
      // sendScriptFileToolStripMenuItem
      // 
      this.sendScriptFileToolStripMenuItem.Image = BELTAVEL.Images.Properties.Resources.up0;
      this.sendScriptFileToolStripMenuItem.Name = "sendScriptFileToolStripMenuItem";
      this.sendScriptFileToolStripMenuItem.Size = new System.Drawing.Size(200, 38);
      this.sendScriptFileToolStripMenuItem.Text = "Send Script File";
      this.sendScriptFileToolStripMenuItem.Click += new System.EventHandler(this.SendScriptFileToolStripMenuItem_Click);
      // 
      // sendBinaryFileToolStripMenuItem
      // 
      this.sendBinaryFileToolStripMenuItem.Image = BELTAVEL.Images.Properties.Resources.up0;
      this.sendBinaryFileToolStripMenuItem.Name = "sendBinaryFileToolStripMenuItem";
      this.sendBinaryFileToolStripMenuItem.Size = new System.Drawing.Size(200, 38);
      this.sendBinaryFileToolStripMenuItem.Text = "Send Binary File";
      this.sendBinaryFileToolStripMenuItem.Click += new System.EventHandler(this.SendBinaryFileToolStripMenuItem_Click);
      // 
      // pCTimeToADCPToolStripMenuItem
      // 
      this.pCTimeToADCPToolStripMenuItem.BackColor = System.Drawing.SystemColors.Control;
      this.pCTimeToADCPToolStripMenuItem.Image = BELTAVEL.Images.Properties.Resources.clock0;
      this.pCTimeToADCPToolStripMenuItem.Name = "pCTimeToADCPToolStripMenuItem";
      this.pCTimeToADCPToolStripMenuItem.Size = new System.Drawing.Size(200, 38);
      this.pCTimeToADCPToolStripMenuItem.Text = "PC Time to ADCP";
      this.pCTimeToADCPToolStripMenuItem.Click += new System.EventHandler(this.PCTimeToADCPToolStripMenuItem_Click);
      // 
      // recoverRecorderToolStripMenuItem
      // 
      this.recoverRecorderToolStripMenuItem.Image = BELTAVEL.Images.Properties.Resources.down0;
      this.recoverRecorderToolStripMenuItem.Name = "recoverRecorderToolStripMenuItem";
      this.recoverRecorderToolStripMenuItem.Size = new System.Drawing.Size(200, 38);
      this.recoverRecorderToolStripMenuItem.Text = "Download Data";
      this.recoverRecorderToolStripMenuItem.Click += new System.EventHandler(this.RecoverRecorderToolStripMenuItem_Click);
      // 
      // planToolStripMenuItem
      // 
      this.planToolStripMenuItem.Image = BELTAVEL.Images.Properties.Resources.calendar0;
      this.planToolStripMenuItem.Name = "planToolStripMenuItem";
      this.planToolStripMenuItem.Size = new System.Drawing.Size(200, 38);
      this.planToolStripMenuItem.Text = "Plan";
      this.planToolStripMenuItem.Visible = false;
      this.planToolStripMenuItem.Click += new System.EventHandler(this.PlanToolStripMenuItem_Click);
      // 
      // compassCalToolStripMenuItem
      // 
      this.compassCalToolStripMenuItem.Image = BELTAVEL.Images.Properties.Resources.compass0;
      this.compassCalToolStripMenuItem.Name = "compassCalToolStripMenuItem";
      this.compassCalToolStripMenuItem.Size = new System.Drawing.Size(200, 38);
      this.compassCalToolStripMenuItem.Text = "Compass Calibration";
      this.compassCalToolStripMenuItem.Visible = false;
      this.compassCalToolStripMenuItem.Click += new System.EventHandler(this.CompassCalToolStripMenuItem_Click);
      // 
      // pythonScriptEditorToolStripMenuItem
      // 
      this.pythonScriptEditorToolStripMenuItem.Image = BELTAVEL.Images.Properties.Resources.python0;
      this.pythonScriptEditorToolStripMenuItem.Name = "pythonScriptEditorToolStripMenuItem";
      this.pythonScriptEditorToolStripMenuItem.Size = new System.Drawing.Size(200, 38);
      this.pythonScriptEditorToolStripMenuItem.Text = "Python Script Editor";
      this.pythonScriptEditorToolStripMenuItem.Visible = false;
      this.pythonScriptEditorToolStripMenuItem.Click += new System.EventHandler(this.PythonScriptEditorToolStripMenuItem_Click);
      // 
      // findADCPToolStripMenuItem
      // 
      this.findADCPToolStripMenuItem.Image = BELTAVEL.Images.Properties.Resources.adcp0;
      this.findADCPToolStripMenuItem.Name = "findADCPToolStripMenuItem";
      this.findADCPToolStripMenuItem.Size = new System.Drawing.Size(200, 38);
      this.findADCPToolStripMenuItem.Text = "Find ADCP";
      this.findADCPToolStripMenuItem.Click += new System.EventHandler(this.FindADCPToolStripMenuItem_Click);
      // 
      // activateFeatureToolStripMenuItem
      // 
      this.activateFeatureToolStripMenuItem.Image = BELTAVEL.Images.Properties.Resources.features0;
      this.activateFeatureToolStripMenuItem.Name = "activateFeatureToolStripMenuItem";
      this.activateFeatureToolStripMenuItem.Size = new System.Drawing.Size(200, 38);
      this.activateFeatureToolStripMenuItem.Text = "Activate Features";
      this.activateFeatureToolStripMenuItem.Click += new System.EventHandler(this.ActivateFeatureToolStripMenuItem_Click);
      // 
      // aDCPFileBrowserToolStripMenuItem
      // 
      this.aDCPFileBrowserToolStripMenuItem.Name = "aDCPFileBrowserToolStripMenuItem";
      this.aDCPFileBrowserToolStripMenuItem.Size = new System.Drawing.Size(200, 38);
      this.aDCPFileBrowserToolStripMenuItem.Text = "ADCP File Browser";
      this.aDCPFileBrowserToolStripMenuItem.Visible = false;
      this.aDCPFileBrowserToolStripMenuItem.Click += new System.EventHandler(this.ADCPFileBrowserToolStripMenuItem_Click);
      // 
      // firmwareUpgradeToolStripMenuItem
      // 
      this.firmwareUpgradeToolStripMenuItem.Image = BELTAVEL.Images.Properties.Resources.up0;
      this.firmwareUpgradeToolStripMenuItem.Name = "firmwareUpgradeToolStripMenuItem";
      this.firmwareUpgradeToolStripMenuItem.Size = new System.Drawing.Size(200, 38);
      this.firmwareUpgradeToolStripMenuItem.Text = "Firmware Update";
      this.firmwareUpgradeToolStripMenuItem.Click += new System.EventHandler(this.FirmwareUpgradeToolStripMenuItem_Click);
      // 
      // toolStripButtonLayout
      // 
      this.toolStripButtonLayout.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.toolStripButtonLayout.AutoSize = false;
      this.toolStripButtonLayout.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showEnsembleDisplayToolStripMenuItem,
            this.showTerminalToolStripMenuItem});
      this.toolStripButtonLayout.ForeColor = System.Drawing.Color.White;
      this.toolStripButtonLayout.Image = BELTAVEL.Images.Properties.Resources.view0;
      this.toolStripButtonLayout.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonLayout.Name = "toolStripButtonLayout";
      this.toolStripButtonLayout.Size = new System.Drawing.Size(60, 53);
      this.toolStripButtonLayout.Text = "Layout";
      this.toolStripButtonLayout.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      this.toolStripButtonLayout.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripButton_MouseDown);
      // 
      // showEnsembleDisplayToolStripMenuItem
      // 
      this.showEnsembleDisplayToolStripMenuItem.Name = "showEnsembleDisplayToolStripMenuItem";
      this.showEnsembleDisplayToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
      this.showEnsembleDisplayToolStripMenuItem.Text = "Show Ensemble Display";
      this.showEnsembleDisplayToolStripMenuItem.Click += new System.EventHandler(this.ShowEnsembleDisplayToolStripMenuItem_Click);
      // 
      // showTerminalToolStripMenuItem
      // 
      this.showTerminalToolStripMenuItem.Name = "showTerminalToolStripMenuItem";
      this.showTerminalToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
      this.showTerminalToolStripMenuItem.Text = "Show Terminal";
      this.showTerminalToolStripMenuItem.Click += new System.EventHandler(this.ShowTerminalToolStripMenuItem_Click);
      // 
      // toolStripButtonTest
      // 
      this.toolStripButtonTest.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.toolStripButtonTest.AutoSize = false;
      this.toolStripButtonTest.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.toolStripButtonTest.ForeColor = System.Drawing.Color.White;
      this.toolStripButtonTest.Image = BELTAVEL.Images.Properties.Resources.settings0;
      this.toolStripButtonTest.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonTest.Margin = new System.Windows.Forms.Padding(2, 1, 2, 2);
      this.toolStripButtonTest.Name = "toolStripButtonTest";
      this.toolStripButtonTest.Size = new System.Drawing.Size(58, 53);
      this.toolStripButtonTest.Text = "Test";
      this.toolStripButtonTest.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      this.toolStripButtonTest.Visible = false;
      this.toolStripButtonTest.Click += new System.EventHandler(this.ToolStripButtonTest_Click);
      // 
      // toolStrip
      // 
      this.toolStrip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.toolStrip.AutoSize = false;
      this.toolStrip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(118)))), ((int)(((byte)(192)))));
      this.toolStrip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
      this.toolStrip.Dock = System.Windows.Forms.DockStyle.None;
      this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.toolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
      this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonNew,
            this.toolStripButtonHelp,
            this.toolStripButtonAbout,
            this.toolStripButtonOptions,
            this.toolStripButtonTools,
            this.toolStripButtonLayout,
            this.toolStripButtonTest});
      this.toolStrip.Location = new System.Drawing.Point(0, 0);
      this.toolStrip.Name = "toolStrip";
      this.toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
      this.toolStrip.Size = new System.Drawing.Size(997, 56);
      this.toolStrip.TabIndex = 1;
      this.toolStrip.Text = "toolStrip1";
      // 
      // backgroundWorker
      // 
      this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorker_DoWork);
      this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorker_RunWorkerCompleted);
      // 
      // labelAdmin
      // 
      this.labelAdmin.AutoSize = true;
      this.labelAdmin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(118)))), ((int)(((byte)(192)))));
      this.labelAdmin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelAdmin.ForeColor = System.Drawing.Color.White;
      this.labelAdmin.Location = new System.Drawing.Point(577, 9);
      this.labelAdmin.Name = "labelAdmin";
      this.labelAdmin.Size = new System.Drawing.Size(41, 13);
      this.labelAdmin.TabIndex = 13;
      this.labelAdmin.Tag = "";
      this.labelAdmin.Text = "Admin";
      // 
      // startupControl
      // 
      this.startupControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.startupControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.startupControl.BackColor = System.Drawing.Color.White;
      this.startupControl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
      this.startupControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.startupControl.Location = new System.Drawing.Point(12, 68);
      this.startupControl.Margin = new System.Windows.Forms.Padding(20);
      this.startupControl.Name = "startupControl";
      this.startupControl.PortManager = null;
      this.startupControl.Size = new System.Drawing.Size(969, 577);
      this.startupControl.TabIndex = 0;
      this.startupControl.Visible = false;
      // 
      // clearAllWindowsToolStripMenuItem
      // 
      this.clearAllWindowsToolStripMenuItem.Image = BELTAVEL.Images.Properties.Resources.close0;
      this.clearAllWindowsToolStripMenuItem.Name = "clearAllWindowsToolStripMenuItem";
      this.clearAllWindowsToolStripMenuItem.Size = new System.Drawing.Size(200, 38);
      this.clearAllWindowsToolStripMenuItem.Text = "Clear All Windows";
      this.clearAllWindowsToolStripMenuItem.Click += new System.EventHandler(this.ClearWindowsToolStripMenuItem_Click);
      // 
      // Main
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(997, 661);
      this.Controls.Add(this.labelAdmin);
      this.Controls.Add(this.startupControl);
      this.Controls.Add(this.dockPanel);
      this.Controls.Add(this.toolStrip);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.IsMdiContainer = true;
      this.Name = "Main";
      this.Text = "BELTAVEL Toolz";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Main_FormClosing);
      this.MdiChildActivate += new System.EventHandler(this.Main_MdiChildActivate);
      this.toolStrip.ResumeLayout(false);
      this.toolStrip.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel;
    private GalviTix.Controls.StartupControl startupControl;
    private System.Windows.Forms.ToolStripButton toolStripButtonHelp;
    private System.Windows.Forms.ToolStripDropDownButton toolStripButtonNew;
    private System.Windows.Forms.ToolStripMenuItem serialToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem newSerialConnectionToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparatorSerial;
    private System.Windows.Forms.ToolStripMenuItem ethernetToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem newEthernetConnectionToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparatorEthernet;
    private System.Windows.Forms.ToolStripButton toolStripButtonAbout;
    private System.Windows.Forms.ToolStripButton toolStripButtonOptions;
    private System.Windows.Forms.ToolStripDropDownButton toolStripButtonTools;
    private System.Windows.Forms.ToolStripMenuItem scriptEditorToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem sendScriptFileToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem pCTimeToADCPToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem recoverRecorderToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem planToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem compassCalToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem pythonScriptEditorToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem findADCPToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem activateFeatureToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem aDCPFileBrowserToolStripMenuItem;
    private System.Windows.Forms.ToolStripDropDownButton toolStripButtonLayout;
    private System.Windows.Forms.ToolStripMenuItem showEnsembleDisplayToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem showTerminalToolStripMenuItem;
    private System.Windows.Forms.ToolStripButton toolStripButtonTest;
    private System.Windows.Forms.ToolStrip toolStrip;
    private System.Windows.Forms.ToolStripMenuItem sendBinaryFileToolStripMenuItem;
    private System.ComponentModel.BackgroundWorker backgroundWorker;
    private System.Windows.Forms.ToolStripMenuItem firmwareUpgradeToolStripMenuItem;
    private System.Windows.Forms.Label labelAdmin;
    private System.Windows.Forms.ToolStripMenuItem clearAllWindowsToolStripMenuItem;
  }
}
