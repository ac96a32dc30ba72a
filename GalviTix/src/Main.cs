/*
 * Hosts the main window: a docking MDI container where each instrument connection becomes a
 * session form and each tool menu item acts on the active session. New sessions come from the
 * startup control, the Serial and Ethernet menus and their recent-port lists, or the last-used
 * port and command-line arguments at startup. All of these end in CreateSession, which asks the
 * shared PortManager for a port, registers a Session and shows its form. Whenever the active
 * document or pane changes, UpdateUiFromMdiChild re-reads the active session to pick the matching
 * connection control and to mark tool items through their Tag. Binary files are streamed by the
 * background worker, which shares _lastBinaryFile and the _continueBackground stop flag with the
 * UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BELTAVEL.AdvancedControls;
using BELTAVEL.AdvancedControls.Business;
using BELTAVEL.AdvancedControls.Controls;
using BELTAVEL.CommonStrings;
using BELTAVEL.Communications;
using BELTAVEL.Controls;
using BELTAVEL.Controls.Common;
using BELTAVEL.Controls.Custom;
using BELTAVEL.Data.DataTypes;
using BELTAVEL.Data.PDDriver;
using BELTAVEL.Images;
using GalviTix.Controls;
using GalviTix.PNIPrimeCompass.Controls;
using WeifenLuo.WinFormsUI.Docking;

namespace GalviTix
{
  public partial class Main : Form
  {
    /// <summary>
    /// One port manager is shared by the startup control, both tool-strip connection controls and
    /// this form, so port creation and recent-port updates all go through the same instance. It is
    /// built in the constructor after appSettings.Initialize because it is created from
    /// appSettings.
    /// </summary>
    private readonly PortManager PortManager;
    /// <summary>
    /// Hosted in the tool strip and shown only while the active session has an BELTAVELEthernetPort;
    /// at most one of the two connection controls is visible at a time.
    /// </summary>
    private readonly EthernetConnectionControl ethernetConnectionControl = new EthernetConnectionControl();
    /// <summary>
    /// Serial counterpart of the Ethernet control, shown only while the active session has an
    /// BELTAVELSerialPort.
    /// </summary>
    private readonly SerialConnectionControl serialConnectionControl = new SerialConnectionControl();
    private readonly AppSettings appSettings = new AppSettings();
    /// <summary>
    /// Built once from the saved CommandHistory setting and handed to every session form, so all
    /// terminal sessions share one command history.
    /// </summary>
    private readonly CommandManager CommandManager;
    private readonly Properties.Settings settings;
    /// <summary>
    /// Pre-fills the script file dialog; it is updated only after the chosen file's lines were read
    /// without an exception.
    /// </summary>
    private string _lastScriptFile = string.Empty;
    /// <summary>
    /// The path the background worker reopens and streams; it is set on the UI thread before
    /// RunWorkerAsync is called.
    /// </summary>
    private string _lastBinaryFile = string.Empty;
    private Font _textDisplayFont;
    public Font TextDisplayFont
    {
      get { return _textDisplayFont; }
      private set { _textDisplayFont = value; }
    }

    /// <summary>
    /// Written by the worker thread (true when it starts sending) and by the UI thread (false to
    /// stop); the send loop ends after the current byte once it reads false.
    /// </summary>
    private bool _continueBackground;

    private bool _largeFont;

    /// <summary>
    /// Setting this rebuilds TextDisplayFont as Courier New: true gives 16.5 pt, false gives 8.25
    /// pt, and every set creates a new Font object even if the value is unchanged.
    /// </summary>
    public bool LargeFont
    {
      get { return _largeFont; }
      set
      {
        _largeFont = value;
        float size = _largeFont ? 16.50f : 8.25f;
        TextDisplayFont = new Font(("Courier New"), size, FontStyle.Regular, GraphicsUnit.Point,
                                   ((byte) (0)));
      }
    }

    /// <summary>
    /// Refreshed from AdminHelper at startup and after the Alt+A dialog returns OK; the same value
    /// drives the "Admin" text on labelAdmin.
    /// </summary>
    public bool AdminEnabled { get; set; }

    /// <summary>
    /// The dock panel keeps its documents as docked windows, not as MDI children, so the document
    /// its document pane shows (else its active document) and its document list stand in for the
    /// active MDI child and the MDI children.
    /// </summary>
    private new Form ActiveMdiChild => (dockPanel.ActiveDocumentPane?.ActiveContent ?? dockPanel.ActiveDocument) as Form;
    private new Form[] MdiChildren => dockPanel.Documents.OfType<Form>().ToArray();

    //*****************************************************************************************************
    public Main(string[] args)
    {
      GlobalizeApp();

      // InitializeComponent must run before LocalizeForm, because it creates the tool strip items
      // whose Text LocalizeForm replaces.
      InitializeComponent();
      
      LocalizeForm();

      // appSettings must be initialized before the PortManager below is created from it.
      appSettings.Initialize();

      PortManager = new PortManager(appSettings);
      // The startup control needs the port manager before it can raise NewConnection, which is
      // routed into CreateSession.
      startupControl.PortManager = PortManager;
      startupControl.NewConnection += StartupControl_NewConnection;

      // Get reference to the application-wide user settings.
      settings = Properties.Settings.Default;

      // Create the command manager.
      CommandManager = new CommandManager(settings.CommandHistory);

      // Set the docking colors.
      ThemeBase theme = new VS2013BlueTheme();
      dockPanel.Theme = theme;
      toolStrip.Renderer = new BELTAVELRenderer();

      // Called after PortManager is assigned, because the connection controls receive it here.
      AddToolStripCustomControls();
      
      // Pushes LargeFonts and EchoTypedChars changes to terminals that are already open; new
      // sessions are not touched by this handler.
      settings.SettingChanging += SettingChanging;

      // Format window title.
      string adapterName = AboutForm.GetVersion(Assembly.GetExecutingAssembly());
      // Window title is the product name followed by the version string read from the executing
      // assembly.
      Text = "BELTAVEL Toolz " + adapterName;

      // Only the first recent port is reopened, and only when the user setting asks for it;
      // command-line arguments are ignored otherwise.
      // The session opened here posts work to this window, so the window must exist first.
      CreateHandle();
      if (settings.OpenLastPortOnStartUp)
        OpenLastPort(args);

      // Called directly with a null EventArgs to bring the tool strip and startup control in line
      // with whatever OpenLastPort may have opened.
      DockPanel_ActivePaneChanged(this, null);
      AdminEnabled = AdminHelper.IsAdminEnabled();
      labelAdmin.Text = AdminEnabled ? "Admin" : string.Empty;

      // Subscribed last and, unlike the pane handler, passes focus=true, so switching documents
      // also moves keyboard focus into the session.
      dockPanel.ActiveDocumentChanged += DockPanel_ActiveDocumentChanged;
      dockPanel.ContentRemoved += Main_MdiChildActivate;
      // A document's form is shown when its tab is clicked, even where no activation follows.
      dockPanel.ContentAdded += (s, e) => e.Content.DockHandler.Form.VisibleChanged += Main_MdiChildActivate;
      
    }

    private void DockPanel_ActiveDocumentChanged(object sender, EventArgs e)
    {
      UpdateUiFromMdiChild(true);
    }


    /// <summary>
    /// With no recent ports nothing is opened, even when arguments were passed.
    /// </summary>
    private void OpenLastPort(string[] args)
    {
      int count = settings.MostRecentlyUsedPorts.Count;
      if (count > 0)
      {
        string portName = settings.MostRecentlyUsedPorts[0];

        // Get Script and Log Names
        string scriptName = string.Empty;
        string logName = string.Empty;
        // A first argument containing "LOG:" becomes a log file name taken from the text after
        // that marker; for example "LOG:run1.txt" gives index 0 and logName "run1.txt". Any other
        // first argument is taken as a script name. The count variable is reused here for the
        // marker index.
        if (args.Length >= 1)
        {
          count = args[0].IndexOf("LOG:");
          if (count >= 0)
            logName = args[0].Substring(count + 4);
          else
            scriptName = args[0];

        }

        // Use alternate startup port
        if (args.Length >= 2)
          portName = args[1];

        // Passes BELTAVEL_None with the recent-port string, the same form the recent-port menu
        // uses, plus the optional script and log names.
        CreateSession(PortType.BELTAVEL_None, portName, scriptName, logName);      // Create the port


      }
    }

    /// <summary>
    /// Both controls are inserted at index 1, right after the New button at index 0; the second
    /// insert pushes the Ethernet control to index 2, so the serial control ends up first. Both
    /// start hidden until a session of that port type becomes active.
    /// </summary>
    private void AddToolStripCustomControls()
    {
      toolStrip.SuspendLayout();
      ToolStripControlHost addEthernetControl = new ToolStripControlHost(ethernetConnectionControl);
      ethernetConnectionControl.PortManager = PortManager;
      ethernetConnectionControl.PortOpened += PortOpened;


      ToolStripControlHost addSerialControl = new ToolStripControlHost(serialConnectionControl);
      serialConnectionControl.PortManager = PortManager;
      serialConnectionControl.PortOpened += PortOpened;

      toolStrip.Items.Insert(1, addEthernetControl);
      toolStrip.Items.Insert(1, addSerialControl);

      // The hosts follow their controls' visibility, so a hidden control leaves no gap in the strip.
      serialConnectionControl.VisibleChanged += (s, e) => addSerialControl.Visible = serialConnectionControl.Visible;
      ethernetConnectionControl.VisibleChanged += (s, e) => addEthernetControl.Visible = ethernetConnectionControl.Visible;
      serialConnectionControl.Hide();
      ethernetConnectionControl.Hide();

      toolStrip.ResumeLayout();
    }

    //---------------------------------------------------------------------
    //  Send Script File
    //---------------------------------------------------------------------
    public void OnSendScript(bool toAll, string[] commands)
    {
      // Raised from ScriptForm.SendScript; toAll sends the same command lines to every session
      // form, otherwise only to the active one.
      if (toAll)
        SendScriptToAll(commands);
      else
        SendScriptToCurrent(commands);
    }

    //---------------------------------------------------------------------
    //  Clear All Terminal Windows
    //---------------------------------------------------------------------
    public void OnClearAll()
    {
      // GetType() is compared for equality, so only forms of exactly SessionForm type are cleared;
      // data display forms and any derived form are skipped.
      foreach (var sessionForm in MdiChildren)
      {
        if (sessionForm.GetType() == typeof(SessionForm))
        {
          ((SessionForm) sessionForm).terminalControl.ClearWindow();
        }
      }
    }

    //---------------------------------------------------------------------
    //  SendScriptToAll
    //---------------------------------------------------------------------
    private void SendScriptToAll(string[] commands)
    {
      // Each session runs the commands through its own Script object, in MdiChildren order.
      foreach (var sessionForm in MdiChildren)
      {
        if (sessionForm.GetType() == typeof(SessionForm))
        {
          ((SessionForm)sessionForm).Session.Script.RunScript(commands);
        } 
      }
    }

    //---------------------------------------------------------------------
    //  SendScriptToCurrent
    //---------------------------------------------------------------------
    private void SendScriptToCurrent(string[] commands)
    {
      // Nothing is sent when the active child is missing or is not a session form.
      if (!IsActiveMDiChildASessionForm()) return;
      ((SessionForm) ActiveMdiChild).Session.Script.RunScript(commands);
    }

    //---------------------------------------------------------------------
    //  StartupControl_NewConnection
    //---------------------------------------------------------------------
    private void StartupControl_NewConnection(PortType type, string serializedPort = "")
    {
      // The startup control may pass a serialized port; with the default empty string the port
      // manager is asked for a new port of the given type.
      CreateSession(type, serializedPort);
    }

    //-----------------------------------------------------------------------------
    //  Event handler for when the port is opened.
    //-----------------------------------------------------------------------------
    private void PortOpened(BasePort port)
    {
      // Update MRU
      if (port.IsOpen())
        PortManager.AddPortToMRU(port);
      // Only a port that really opened is added to the recent list; the UI is refreshed with focus
      // either way.
      UpdateUiFromMdiChild(true);
    }

    private static void SetCulture()
    {
      // Globalization: setting the UI culture after form constructor is called gives us a window that conforms to global language settings
      var culture = Thread.CurrentThread.CurrentCulture;
      // Copies the thread's formatting culture into the UI culture so resource lookups follow the
      // user's regional settings.
      Thread.CurrentThread.CurrentUICulture = culture;
    }

    private static void GlobalizeApp()
    {
    }

    private void LocalizeForm()
    {
      // Replaces the designer's fixed captions with texts from the CommonStrings resources.
      toolStripButtonAbout.Text = CommonStrings.About;
      toolStripButtonHelp.Text = CommonStrings.Help;
      toolStripButtonOptions.Text = CommonStrings.Settings;
      toolStripButtonTools.Text = CommonStrings.Tools;
      toolStripButtonLayout.Text = CommonStrings.Layout;
      toolStripButtonNew.Text = CommonStrings.New;

      serialToolStripMenuItem.Text = CommonStrings.Serial;
      ethernetToolStripMenuItem.Text = CommonStrings.Ethernet;
    }

    //-----------------------------------------------------------------------------
    //  Event handler for when the settings change.
    //-----------------------------------------------------------------------------
    private void SettingChanging(object sender, SettingChangingEventArgs e)
    {
      // SettingChanging fires before the new value is stored, so the value is taken from
      // e.NewValue rather than from the settings object; both settings handled here are cast to
      // bool.
      if (e.SettingName == "LargeFonts")
      {
        bool value = (bool)e.NewValue;
        foreach (var frm in MdiChildren)
        {
          if (frm.GetType() == typeof(SessionForm))
          {
            ((SessionForm)frm).terminalControl.ShowLargeFonts(value);
          }
        }
      }
      else if (e.SettingName == "EchoTypedChars")
      {
        bool value = (bool)e.NewValue;
        foreach (var frm in MdiChildren)
        {
          if (frm.GetType() == typeof(SessionForm))
          {
            ((SessionForm)frm).terminalControl.EchoChars = value;
          }
        }
      }
    }

    //-----------------------------------------------------------------------------
    //  About button.
    //-----------------------------------------------------------------------------
    private void ToolStripButtonAbout_Click(object sender, EventArgs e)
    {
      var assembly = Assembly.GetExecutingAssembly();
      var aboutForm = new AboutForm("BELTAVEL Toolz", assembly);
      aboutForm.ShowDialog();
    }

    //-----------------------------------------------------------------------------
    //  Event handler for when a pane changed.
    //-----------------------------------------------------------------------------
    private void DockPanel_ActivePaneChanged(object sender, EventArgs e)
    {
      UpdateUiFromMdiChild();
    }

    //-----------------------------------------------------------------------------
    //  item enabled.
    //-----------------------------------------------------------------------------
    private bool IsItemEnabled()
    {
      // The shown document is preferred; when it is not a session form, the active MDI child is
      // used instead. The result is true only for a session form whose port is open and is not an
      // Ethernet UDP port. Example: an open TCP Ethernet session gives true, an open UDP one gives
      // false, a closed serial one gives false.
      Form frm = ActiveMdiChild;
      if (frm != null && frm.GetType() != typeof(SessionForm))
      {
        frm = ActiveMdiChild;
      }

      if (frm != null && frm.GetType() == typeof(SessionForm))
      {
        var form = (SessionForm)frm;
        // The cast to BELTAVELEthernetPort is reached only after PortType was confirmed as
        // Ethernet, because && stops at the first false term.
        if (form.Session != null && form.Session.Port.PortType == PortType.BELTAVEL_Ethernet && ((BELTAVELEthernetPort)(form.Session.Port)).ProtocolType == ProtocolType.Udp)
        {
          // Plan and Compass Cal are disabled for UDP sessions
          return false;
        }

        if (form.Session != null && form.Session.Port != null && form.Session.Port.IsOpen())
        {
          return true;
        }
      }
      return false;
    }
    //-----------------------------------------------------------------------------
    //  Update the buttons to match current active window.
    //-----------------------------------------------------------------------------
    private void UpdateUiFromMdiChild(bool focus = false)
    {
      // Resolves the active form the same way as IsItemEnabled, then syncs layout checkmarks,
      // connection controls, item tags, the binary-send caption and the startup control.
      bool udp = false;
      Form frm = ActiveMdiChild;
      if (frm != null && frm.GetType() != typeof(SessionForm))
      {
        frm = ActiveMdiChild;
      }

      var isOpen = false;

      if (frm != null && frm.GetType() == typeof(SessionForm))
      {
        var form = (SessionForm)frm;
        UpdateUIFromSessionForm(form);
        UpdateUIFromSession(form.Session);
        if (form.Session != null)
        {
          PortType pt = form.Session.Port.PortType;
        }

        if (form.Session != null && form.Session.Port.PortType == PortType.BELTAVEL_Ethernet && ((BELTAVELEthernetPort)(form.Session.Port)).ProtocolType == ProtocolType.Udp)
        {
          // Plan and Compass Cal are disabled for UDP sessions
          udp = true;
        }

        if (form.Session != null && form.Session.Port != null && form.Session.Port.IsOpen())
        {
          isOpen = true;
        }
        if(focus)
          form.SetMainFocus();
      }
      else
      {
        // With no session form active, both connection controls are hidden.
        UpdateUIFromSession(null);
      }

      // itemState is true for any active child, even a data display form, while recEnable also
      // needs an open, non-UDP session. Items are marked by Tag "Disabled" rather than by Enabled,
      // and each click handler checks IsItemEnabled again itself.
      bool itemState = ActiveMdiChild != null;
      object tagVal;
      bool  recEnable = itemState && (udp == false) && (isOpen == true);
      tagVal = recEnable ? null : "Disabled";

      pCTimeToADCPToolStripMenuItem.Tag = tagVal;
      compassCalToolStripMenuItem.Tag = tagVal;
      activateFeatureToolStripMenuItem.Tag = tagVal;
      recoverRecorderToolStripMenuItem.Tag = tagVal;
      findADCPToolStripMenuItem.Tag = tagVal;
      sendScriptFileToolStripMenuItem.Tag = tagVal;
      sendBinaryFileToolStripMenuItem.Tag = tagVal;

      firmwareUpgradeToolStripMenuItem.Visible = true;
      firmwareUpgradeToolStripMenuItem.Tag = tagVal;

      // The caption follows the worker state, so reopening the menu during a transfer shows the
      // stop wording.
      sendBinaryFileToolStripMenuItem.Text = backgroundWorker.IsBusy ? "Stop Sending Binary" : "Send Binary File";

      // The startup control is shown only when no MDI child is active.
      startupControl.Visible = !itemState;
      if (startupControl.Visible)
      {
        // The width leaves room for a ScriptForm when it is the first docked content. Example:
        // dock panel 997 wide, left 12, no script form: 997 - 24 - 0 - 6 = 967; with a 300-wide
        // script form first it is 667. Only the content at index 0 is examined.
        int scriptWidth = 0;
        int screenPadding = 6;
        if (dockPanel.Contents.Count > 0)
        {
          int index = 0;
          var content = dockPanel.Contents[index];
          scriptWidth = 0;
          if (content.GetType() == typeof(ScriptForm))
          {
            scriptWidth = ((ScriptForm)content).Size.Width;
          }
        }
        int left = startupControl.Location.X;
        startupControl.Width = dockPanel.Width - 2 * left - scriptWidth - screenPadding;
        startupControl.Show();
      }
    }

    //-----------------------------------------------------------------------------
    //  Update UI From Session Form.
    //-----------------------------------------------------------------------------
    private void UpdateUIFromSessionForm(SessionForm form)
    {
      showEnsembleDisplayToolStripMenuItem.Checked = form.ShowEnsembleDisplay;
      showTerminalToolStripMenuItem.Checked = form.ShowTerminal;
    }

    //-----------------------------------------------------------------------------
    //  Update UI From Session.
    //-----------------------------------------------------------------------------
    private void UpdateUIFromSession(Session session, bool focus = false)
    {
      toolStrip.SuspendLayout();
      // Exact type comparison, so only an BELTAVELEthernetPort shows the Ethernet control.
      if (session != null && session.Port != null && session.Port.GetType() == typeof(BELTAVELEthernetPort))
      {
        ethernetConnectionControl.ActivePort = session.Port;
        ethernetConnectionControl.Show();

        if (focus)
        {
          // BeginInvoke defers focusing until the current message has been handled, after the tool
          // strip layout has resumed.
          this.BeginInvoke((Action) (() => { ethernetConnectionControl.FocusUI(); }));
        }
      }
      else
      {
        ethernetConnectionControl.ActivePort = null;
        ethernetConnectionControl.Hide();
      }

      if (session != null && session.Port != null && session.Port.GetType() == typeof(BELTAVELSerialPort))
      {
        serialConnectionControl.ActivePort = session.Port;
        serialConnectionControl.Show();
        if (focus)
        {
          this.BeginInvoke((Action)(() => { serialConnectionControl.FocusUI(); }));
        }
      }
      else
      {
        serialConnectionControl.ActivePort = null;
        serialConnectionControl.Hide();
      }

      toolStrip.ResumeLayout();
    }

    private bool IsActiveMDiChildASessionForm()
    {
      var activeMdiChild = ActiveMdiChild;
      return (activeMdiChild != null && activeMdiChild.GetType() == typeof(SessionForm));
    }

    //-----------------------------------------------------------------------------
    //  Ensemble Display drop down item clicked.
    //-----------------------------------------------------------------------------
    private void ShowEnsembleDisplayToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // Toggles the ensemble display; turning it off forces the terminal on, so at least one of
      // the two views is always shown. The menu checks are then re-read from the form.
      if (!IsActiveMDiChildASessionForm()) return;
      var sessionForm = (SessionForm)ActiveMdiChild;
      sessionForm.ShowEnsembleDisplay = !sessionForm.ShowEnsembleDisplay;
      if (!sessionForm.ShowEnsembleDisplay)
        sessionForm.ShowTerminal = true;
      UpdateUIFromSessionForm(sessionForm);
    }

    //-----------------------------------------------------------------------------
    //  Terminal drop down item element clicked.
    //-----------------------------------------------------------------------------
    private void ShowTerminalToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // Mirror of the ensemble toggle: hiding the terminal forces the ensemble display on.
      if (!IsActiveMDiChildASessionForm()) return;
      var sessionForm = (SessionForm)ActiveMdiChild;
      sessionForm.ShowTerminal = !sessionForm.ShowTerminal;
      if (!sessionForm.ShowTerminal)
        sessionForm.ShowEnsembleDisplay = true;
      UpdateUIFromSessionForm(sessionForm);
    }

    //-----------------------------------------------------------------------------
    //  RecoverRecorderToolStripMenuItem_Click
    //-----------------------------------------------------------------------------
    private void RecoverRecorderToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // Both checks are needed: IsItemEnabled looks at the active document, while the cast below
      // uses ActiveMdiChild.
      if (!IsItemEnabled()) return;

      if (!IsActiveMDiChildASessionForm()) return;
      BasePort port = ((SessionForm)ActiveMdiChild).Session.Port;
      // Starts as true and may be cleared through the ref argument by CheckForRecorder; the
      // download form then gets the inverse as broadBandOnly. The dialog opens only when
      // CheckForRecorder returns true.
      bool hasWorkhorseRecorder = true;
      if (DataDownloadForm.CheckForRecorder(port, ref hasWorkhorseRecorder))
      {
        bool broadBandOnly = !hasWorkhorseRecorder;
        var downloadForm = new DataDownloadForm(port, broadBandOnly);
        downloadForm.ShowDialog();
      }
    }

    //-----------------------------------------------------------------------------
    //  Open the PDF Help file.
    //-----------------------------------------------------------------------------
    private void ShowHelp()
    {
      // The help PDF is expected in a Documents folder under the application base directory.
      string fullFilePath = AppDomain.CurrentDomain.BaseDirectory + @"\Documents\BELTAVEL Toolz Help.pdf";

      // Process.Start opens the file with its associated viewer. On any failure the message says
      // whether the file is missing or no viewer could open it.
      try
      {
        System.Diagnostics.Process.Start(fullFilePath);
        return;
      }
      catch (Exception)
      {
        var errMsg = CommonStrings.Err_PlanV_NoAcrobat;
        if (!File.Exists(fullFilePath))
        {
          errMsg = string.Format(CommonStrings.Err_FileDoesNotExist, fullFilePath);
        }
        MessageBoxEx.Error(string.Format(errMsg));
      }
    }

    //-----------------------------------------------------------------------------
    //  Set ADCP time from PC clock.
    //-----------------------------------------------------------------------------
    private void SetTime() 
    {
      // Sets the instrument clock on the active session's port; nothing happens when that port is
      // closed.
      if (!IsActiveMDiChildASessionForm()) return;
      Session session = ((SessionForm)ActiveMdiChild).Session;

      if (session != null && session.Port.IsOpen())
      {
        AdcpCommunicator openPort = new AdcpCommunicator(session.Port);

        string errMsg = string.Empty;

        // The communicator fills errMsg when it returns false, and that text is shown unchanged.
        bool ok = openPort.SetAdcpTimeFromPc(false, ref errMsg);

        if (!ok)
        {
          MessageBoxEx.Error(errMsg);
        }
      }
    }

    //-----------------------------------------------------------------------------
    //  Show Help.
    //-----------------------------------------------------------------------------
    private void ToolStripButtonHelp_Click(object sender, EventArgs e)
    {
      ShowHelp();
    }

    //-----------------------------------------------------------------------------
    //  PCTimeToADCPToolStripMenuItem_Click
    //-----------------------------------------------------------------------------
    private void PCTimeToADCPToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // The time is sent only when the active session has an open, non-UDP port.
      if (!IsItemEnabled()) return;
      SetTime();
    }

    //-----------------------------------------------------------------------------
    //  New Serial Connection.
    //-----------------------------------------------------------------------------
    private void NewSerialConnectionToolStripMenuItem_Click(object sender, EventArgs e)
    {
      ConnectSerial();
    }

    //-----------------------------------------------------------------------------
    //  New Ethernet Connection.
    //-----------------------------------------------------------------------------
    private void NewEthernetConnectionToolStripMenuItem_Click(object sender, EventArgs e)
    {
      ConnectEthernet();
    }

    //-----------------------------------------------------------------------------
    //  Update the most recently used Serial connection list.
    //-----------------------------------------------------------------------------
    private void SerialToolStripMenuItem_DropDownOpened(object sender, EventArgs e)
    {
      // Rebuilt each time the submenu opens, so recent ports added since the last opening appear.
      UpdatePortDropDownMenu(serialToolStripMenuItem, PortType.BELTAVEL_Serial);
    }

    //-----------------------------------------------------------------------------
    //  Update the most recently used Ethernet connection list.
    //-----------------------------------------------------------------------------
    private void EthernetToolStripMenuItem_DropDownOpened(object sender, EventArgs e)
    {
      UpdatePortDropDownMenu(ethernetToolStripMenuItem, PortType.BELTAVEL_Ethernet);
    }

    //-----------------------------------------------------------------------------
    //  Update drop down menu.
    //-----------------------------------------------------------------------------
    private void UpdatePortDropDownMenu(ToolStripMenuItem menuItem, PortType portType)
    {
      
      // Clear current items.
      while (menuItem.DropDownItems.Count > 2)
        menuItem.DropDownItems.RemoveAt(2);

      // Add recent items.
      List<string> u = PortManager.GetRecentPortCollectionFromMRU(portType);
      int portCount = 0;
      // The removal loop above keeps the first two drop-down items, New Connection and its
      // separator, and the recent ports are added after them. Each stored string is decoded into
      // pieces, and pieces 1 and 2 form the caption, so a decoded entry needs at least three
      // pieces.
      foreach (string s in u)
      {
        // Deserialize the port name and description and add to list.

        List<string> portPieces = new List<string>(); ;
        PortSettingsSerializer.Decode(s, ref portPieces);
        menuItem.DropDownItems.Add(portPieces[1] + " : " + portPieces[2]);

        // Create a click event handler for thie item and stick the serialized port in the tag.
        var mi = menuItem.DropDownItems[menuItem.DropDownItems.Count - 1];
        // The raw serialized string is kept in Tag and handed back to CreateSession when the item
        // is clicked.
        mi.Tag = s;
        mi.Click += OnRecentPortClicked;

        portCount++;
      }

    }
    //-----------------------------------------------------------------------------
    //  MRU port click event handler.
    //-----------------------------------------------------------------------------
    private void OnRecentPortClicked(object sender, EventArgs e)
    {
      // Only ToolStripMenuItem senders are expected, since this handler is attached only to the
      // recent-port items built above.
      ToolStripMenuItem item = (ToolStripMenuItem)sender;

      // Create the port.
      CreateSession(PortType.BELTAVEL_None, item.Tag.ToString());
    }

    //-----------------------------------------------------------------------------
    //  Ethernet connection button.
    //-----------------------------------------------------------------------------
    private void ConnectEthernet()
    {
      // No serialized port is given, so the port manager creates a fresh Ethernet port.
      CreateSession(PortType.BELTAVEL_Ethernet);
    }

    //-----------------------------------------------------------------------------
    //  Serial connection button.
    //-----------------------------------------------------------------------------
    private void ConnectSerial()
    {
      // No serialized port is given, so the port manager creates a fresh serial port.
      CreateSession(PortType.BELTAVEL_Serial);
    }

    //-----------------------------------------------------------------------------
    //  Create session and all associate objects and show windows.
    //-----------------------------------------------------------------------------
    private void CreateSession(PortType type, string serializedPort = "", string scriptName = "", string logName = "")
    {
      // Check we are not at maximum.
      if (SessionManager.Sessions.Count >= 10)
      {
        // The cap is 10 entries in SessionManager.Sessions. Data display sessions are added to the
        // same manager, so they also count toward it.
        MessageBoxEx.Error(CommonStrings.CreateSessionMax);
        return;
      }

      // Create the port.
      BasePort port = PortManager.CreatePort(type, serializedPort);
      // When no port comes back, no session or form is created.
      if (port == null)
        return;

      Session session = new Session();
      // Terminal sessions start with their data session disabled.
      session.DataSession.Disabled = true;
      // The session is registered before its port is assigned and before any form exists.
      SessionManager.AddSession(session);
      session.Port = port;

      // Create session form for terminal control
      SessionForm form = new SessionForm();

      // Show with docking system
      form.Show(dockPanel);

      // Add session and command manager 
      form.Session = session;
      // The shared CommandManager is set after the session, once the form is docked.
      form.SetCommandManager(CommandManager);

      // Context menu
      ContextMenu rMenu = new ContextMenu();
      // The tab's context menu offers only a rename command, handled by the form's ShowRename.
      var renameItem = new MenuItem("Rename Window", form.ShowRename);
      rMenu.MenuItems.Add(renameItem);
      form.TabPageContextMenu = rMenu;

      // Update the UI
      session.Port.OnStatusChanged();
      // Raising the port status first lets listeners reflect the new port; then the matching
      // connection control is shown and focused.
      UpdateUIFromSession(form.Session, true);

      // Log to File
      if (!string.IsNullOrEmpty(logName))
        form.LogToFileForScript(logName, false, false);

      // Run script
      if (!String.IsNullOrEmpty(scriptName))
        session.Script.Run(scriptName);

      // Set focus
      if (session.Port != null && session.Port.IsOpen())
      {
        // Focus moves into the session only when the port actually opened.
        form.SetMainFocus();
      }

    }

    //-----------------------------------------------------------------------------
    //  Options item clicked.
    //-----------------------------------------------------------------------------
    private void ToolStripButtonOptions_Click(object sender, EventArgs e)
    {
      // Shown modally; changes to LargeFonts and EchoTypedChars reach open terminals through
      // SettingChanging.
      var optionsForm = new OptionsForm();
      optionsForm.ShowDialog();
    }

    //-----------------------------------------------------------------------------
    //  Closes the applicaiton including save the of settings.
    //-----------------------------------------------------------------------------
    private bool CloseApp()
    {
      // Saves all user settings, including the recent-port list, and always returns true, so
      // closing the main form is never cancelled here.
      Properties.Settings.Default.Save();
      return true;
    }

    //-----------------------------------------------------------------------------
    //  Main form closing.
    //-----------------------------------------------------------------------------
    private void Main_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Docked documents get no closing event of their own when the main window closes.
      foreach (Form document in MdiChildren)
        document.Close();
      // A false result would cancel closing the form.
      if (!CloseApp())
        e.Cancel = true;
    }

    //-----------------------------------------------------------------------------
    //  Main window child page activated.
    //-----------------------------------------------------------------------------
    private void Main_MdiChildActivate(object sender, EventArgs e)
    {
      // Sessions are pruned on every child activation, before the UI is refreshed for the newly
      // active child.
      SessionManager.RemoveClosedSessions();
      DockPanel_ActivePaneChanged(this, null);
    }

    //-----------------------------------------------------------------------------
    //  Create a new Script Editor window.
    //-----------------------------------------------------------------------------
    private void ScriptEditorToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // The script editor docks on the right, which is why the startup control width leaves room
      // for a ScriptForm.
      ScriptForm scriptFrm = new ScriptForm();
      scriptFrm.SendScript += OnSendScript;

      // Show with docking system
      scriptFrm.Show(dockPanel, DockState.DockRight);
    }

    //-----------------------------------------------------------------------------
    //  Create a new Python Script Editor window.
    //-----------------------------------------------------------------------------
    private void PythonScriptEditorToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // The Python editor docks on the left and is not connected to any session here.
      var form = new PythonScriptForm();

      // Show with docking system
      form.Show(dockPanel, DockState.DockLeft);
    }

    //-----------------------------------------------------------------------------
    //  Send the open script (F2 hotkey).
    //-----------------------------------------------------------------------------
    private void SendScript()
    {
      // F2 runs every open script editor, not only the focused one.
      foreach (var w in dockPanel.Contents)
      {
        if (w.GetType() == typeof(ScriptForm))
        {
          ((ScriptForm)w).RunScript();
        }
      }
    }

    //-----------------------------------------------------------------------------
    //  Lists for hotkeys.
    //-----------------------------------------------------------------------------
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
      // Returning true marks Ctrl+F4 as handled, so the usual close-child shortcut does nothing.
      if (keyData == (Keys.F4 | Keys.Control))
        return true;

      // F2 sends scripts but is still passed to the base handler afterwards.
      if (keyData == Keys.F2)
        SendScript();

      // Alt+A opens the admin dialog; when it is not confirmed with OK, the key falls through to
      // the base handler.
      if (keyData == (Keys.A | Keys.Alt))
      {
        var enableAdminForm = new EnableAdminForm();
        if (enableAdminForm.ShowDialog() == DialogResult.OK)
        {
          AdminEnabled = AdminHelper.IsAdminEnabled();
          labelAdmin.Text = AdminEnabled ? "Admin" : string.Empty;
          return true;
        }
      }

      return base.ProcessCmdKey(ref msg, keyData);
    }


    //-----------------------------------------------------------------------------
    //  Find ADCP
    //-----------------------------------------------------------------------------
    private bool FindAdcp(SessionForm sForm)
    {
      // Searches for the instrument on a serial port by trying baud rates in turn. It returns true
      // with the port left open at the working rate, or false with it closed.
      BasePort port = sForm.Session.Port;
      
      // Create a search table starting with current baud rate on zero entry and going down the list
      int[] searchBaudRate = { 0, 9600, 115200, 57600, 38400, 19200,  4800,  2400, 1200};

      // Non-serial ports return false at once, before any probing.
      if (port.PortType != PortType.BELTAVEL_Serial) return false;
      BELTAVELSerialPort sPort = (BELTAVELSerialPort)port;

      string portName = sPort.Port.PortName;
      int okBaudRate = 0;
      // When the port is already open, its current rate replaces the placeholder in slot 0, so it
      // is tried first. Example: open at 19200 gives the order 19200, 9600, 115200, 57600, 38400,
      // 4800, 2400, 1200, because the later 19200 is skipped. With a closed port, slot 0 stays 0
      // and is skipped, so the search starts at 9600.
      if (port.IsOpen())
      {
        okBaudRate = sPort.Port.BaudRate;
        searchBaudRate[0] = okBaudRate;
      }

      // Create an ADCP communicator
      AdcpCommunicator adcp = new AdcpCommunicator(port);

      // Traverse the baud rates until the ADCP is found
      for (int i = 0; i < searchBaudRate.Length; i++)
      {
        int baudRate = searchBaudRate[i];
        if (baudRate != 0)
        {
          // The rate already tried in slot 0 is not retried later in the list.
          if (i > 0 && baudRate == okBaudRate) continue;

          string message = CommonStrings.CheckingBaudRate + ": " + baudRate.ToString() + Environment.NewLine;
          sForm.Terminal.AppendText(message, Color.DarkViolet);

          // The first try on an already open port reuses it as is. After a failed try the port is
          // closed, so every later rate gets a new SerialPortEx opened at that rate.
          if (!port.IsOpen())
          {
            sPort.Port = new SerialPortEx();
            sPort.Port.Initialize(portName, baudRate);
          }
          if (sPort.Open())
          {
            // A break is sent and the reply is awaited for up to 2000 ms until the ">" prompt. The
            // rate is accepted when the reply contains the banner text or "BREAK", and it is then
            // recorded in the recent-port list.
            sPort.SendBreak();
            string response = adcp.WaitForPrompt(2000, ">");

            // Process the result and set the serial controls accordingly
            if (response.Contains("RD Instruments") || response.Contains("BREAK"))
            {
              PortManager.AddPortToMRU(sPort);
              return true;
            }
          }
          // Each failed rate closes the port and pauses 100 ms before the next one is tried.
          sPort.Close();
          Thread.Sleep(100);
        }
      }
      return false;
    }
    //-----------------------------------------------------------------------------
    //  Find ADCP item clicked.
    //-----------------------------------------------------------------------------
    private void FindADCPToolStripMenuItem_Click(object sender, EventArgs e)
    {
      if (!IsItemEnabled()) return;
      if (!IsActiveMDiChildASessionForm()) return;
      SessionForm sForm = (SessionForm)ActiveMdiChild;

      // A failed search shows one error message; the rates that were tried stay visible in the
      // terminal.
      if (!FindAdcp(sForm))
      {
        MessageBoxEx.Error(CommonStrings.Err_FailedFindADCPSettings);
      }
    }

    //-----------------------------------------------------------------------------
    //  Show something on right click
    //-----------------------------------------------------------------------------
    private void ToolStripButton_MouseDown(object sender, MouseEventArgs e)
    {
      // A right-click opens the drop-down just like a left-click.
      var item = (ToolStripDropDownButton)sender;
      if (e.Button == MouseButtons.Right)
      {
        item.ShowDropDown();
      }
    }

    //-----------------------------------------------------------------------------
    //  File select and send to instrument
    //-----------------------------------------------------------------------------
    private void ActivateFeature()
    {
      // Sends a feature activation file to the active session's instrument; nothing happens when
      // the port is closed or the dialog is cancelled.
      if (!IsActiveMDiChildASessionForm()) return;
      Session session = ((SessionForm)ActiveMdiChild).Session;

      if (session != null && session.Port.IsOpen())
      {
        var openFileDialog = new OpenFileDialog
                               {
                                 Filter = CommonStrings.FeaturesFiles + " (*.features)|*.features",
                                 Title = CommonStrings.SelectFeatureFile
                               };
        
        if (openFileDialog.ShowDialog() == DialogResult.OK)
        {
          // Read and send the feature code to the ADCP
          string filePath = openFileDialog.FileName;
          string errMsg = string.Empty;

          // The session reads the chosen file and sends the code to the instrument; on failure
          // errMsg carries the reason that is shown.
          bool ok = session.ReadAndSendFetureCode(filePath, ref errMsg);

          if (ok)
          {
            MessageBoxEx.Info(CommonStrings.FeaturesInstalled);
          }
          else
          {
            MessageBoxEx.Error(errMsg);
          }
        }
      }
    }
    //-----------------------------------------------------------------------------
    //  Activate Features item clicked.
    //-----------------------------------------------------------------------------
    private void ActivateFeatureToolStripMenuItem_Click(object sender, EventArgs e)
    {
      if (!IsItemEnabled()) return;
      ActivateFeature();
    }
    //-----------------------------------------------------------------------------
    //  Compass Cal item clicked.
    //-----------------------------------------------------------------------------
    private void CompassCal()
    {
      // Asks the instrument for its family first, and opens the calibration form only for
      // Sentinel_V_PNI; every other family gets an error message.
      if (!IsActiveMDiChildASessionForm()) return;
      Session session = ((SessionForm)ActiveMdiChild).Session;

      if (session != null && session.Port.IsOpen())
      {
        AdcpType iType = new AdcpCommunicator(session.Port).QueryInstrumentFamily(false);
        if (iType == AdcpType.SentinelV)
        {
          var calForm = new CompassCalForm(session.Port);
          calForm.ShowDialog();
        }
        else
        {
          MessageBoxEx.Error(CommonStrings.Err_CompassCalPNI);
        }
      }
    }
    //-----------------------------------------------------------------------------
    //  Compass Cal item clicked.
    //-----------------------------------------------------------------------------
    private void CompassCalToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // Wired to compassCalToolStripMenuItem; it runs only for an open, non-UDP session.
      if (!IsItemEnabled()) return;
      CompassCal();
    }
    //-----------------------------------------------------------------------------
    //  Update deployment from ADCP.
    //-----------------------------------------------------------------------------
    private bool GetDeploymentFromAdcp(Session session)
    {
      // Fills the session's Deployment and Options from the instrument and returns the
      // communicator's result.
      AdcpCommunicator openPort = new AdcpCommunicator(session.Port);

      return openPort.GetDeploymentFromAdcp(session.Deployment, session.Options);
    }

    //-----------------------------------------------------------------------------
    //  Plan drop down item clicked.
    //-----------------------------------------------------------------------------
    private void PlanToolStripMenuItem_Click(object sender, EventArgs e)
    {
      return;
    }

    //-----------------------------------------------------------------------------
    //  Test Button
    //-----------------------------------------------------------------------------
    private void ToolStripButtonTest_Click(object sender, EventArgs e)
    {
      // An empty path makes OpenFile ask the user for a file.
      OpenFile(string.Empty);
      return;
    }

    //-----------------------------------------------------------------------------
    //  Launch File browser
    //-----------------------------------------------------------------------------
    private void ADCPFileBrowserToolStripMenuItem_Click(object sender, EventArgs e)
    {
      try
      {
        // Any exception from creating or showing the browser is caught and shown as an error
        // message.
        var fileBrowserForm = new AdcpFileBrowser();
        fileBrowserForm.ShowDialog(this);
      }
      catch (Exception ex)
      {
        MessageBoxEx.Error(ex.Message);
      }
    }

    //-----------------------------------------------------------------------------
    //  Open a data PD0 file
    //-----------------------------------------------------------------------------
    private void OpenFile(string fullFilePath)
    {
      // With an empty path the user picks the PD0 file in a dialog, and a display session is built
      // from it.
      if (fullFilePath.Length <= 0)
      {
        var openFileDialog = new OpenFileDialog
                               {
                                 Filter = CommonStrings.PD0File + "(*.*)|*.*",
                                 Title = CommonStrings.SelectPD0File,
                                 RestoreDirectory = true
                               };

        if (openFileDialog.ShowDialog() == DialogResult.OK)
        {
          CreateDataDisplaySession(openFileDialog.FileName);
        }
      }
    }

    // --------------------------------------------------------------------------------
    //  CreateDataDisplaySession 
    // --------------------------------------------------------------------------------
    // Description: 
    //  Create a data display session by reading PD0 encode from a file.
    //
    // Parameters:
    //  [string] fileName: full file path from the open file dialog.
    // 
    // Return Value: 
    //  [bool] True: success, False: failure.
    // 
    // --------------------------------------------------------------------------------

    private bool CreateDataDisplaySession(string fileName)
    {
      // Decodes only the first ensemble, two middle ones and the last ensemble to check the file
      // and to build session settings. Success needs both first and last to decode. The session
      // itself is created later on the UI message loop.
      PD0Ensemble ensFirst = null, ensLast, ensMiddle1 = null, ensMiddle2 = null;

      // Read the PD0 file and decode only the first and the last ensembles
      try
      {
        ensFirst = null; ensMiddle1 = null; ensMiddle2 = null; ensLast = null;
        // FileShare.ReadWrite allows opening a file that another process is still writing.
        using (FileStream r = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) 
        {
          PD0Decoder pd0 = new PD0Decoder(r);
          
          // Get the first ensemble
          ensFirst = pd0.First();
          if (ensFirst != null)
          {
            // Get the middle ensembles
            ensMiddle1 = pd0.Middle();
            // ensMiddle2 is whatever Next returns right after Middle; both middle ensembles may be
            // null without stopping the load.
            ensMiddle2 = pd0.Next();
            
            // Get the last ensemble
            ensLast = pd0.Last();

            if (ensLast != null)
            {
              // The session and form are built in a BeginInvoke callback that runs after this
              // method has returned and the stream has been closed. It captures the decoded
              // ensembles and the file name, and ReadPD0File reopens the file by name.
              this.BeginInvoke((EventHandler)delegate
              {
                // Succesful decoding of an PD0 encoded file
                // Create a new ADCP session
                Session session = new Session();
                SessionManager.AddSession(session);

                // Create deployment options from the first ensemble
                PD0ToAdcpConverter.PD0ToAdcp(ensFirst, session.Deployment, session.Options);

                // Create the deployment from the first, last, and middle ensembles
                PD0ToDeploymentConverter.PD0ToDeployment(ensFirst, ensLast, ensMiddle1, ensMiddle2, session.Deployment);

                // Create the processing from the first, middle and last ensembles
                PD0ToProcessingConverter.PD0ToProcessing(ensFirst, ensLast, ensMiddle1, session.Processing);

                // Create data display session form
                DataDisplayForm form = new DataDisplayForm();

                // Show with docking system
                form.Show(dockPanel);

                // Set title of the form as file name
                form.Text = Path.GetFileName(fileName);

                // Add session to the form
                form.Session = session;


                // Setup the menu items.
                UpdateUIFromSession(form.Session);

                // The first ensemble is stored on the session before the full file is read into
                // the display.
                session.FirstEns = ensFirst;

                // Read and decode the PD0 file and display on the data form
                session.ReadPD0File(fileName);
              });

              // true means only that the first and last ensembles decoded; the display session is
              // created afterwards.
              return true;
            }
          }
        } 

      }
      catch (Exception)
      {
      }

      // Loading the PD0 file failed
      MessageBoxEx.Error(CommonStrings.Err_InvalidPD0File);

      // Reached when the first or last ensemble is null or when any exception was thrown, for
      // example a missing or unreadable file.
      return false;
    }
    //-----------------------------------------------------------------------------
    //  SendScriptFile
    //-----------------------------------------------------------------------------
    private void SendScriptFile()
    {
      // Sends a text file line by line as a script to the active session; each line becomes one
      // command.
      if (!IsActiveMDiChildASessionForm()) return;
      Session session = ((SessionForm)ActiveMdiChild).Session;

      if (session != null && session.Port.IsOpen())
      {
        // Opens with the last script file pre-selected; the filter offers .txt and .rds, or all
        // files.
        var openFileDialog = new OpenFileDialog { Filter = "Script Files (*.txt;*.rds)|*.txt;*.rds|All Files (*.*)|*.*", Title = CommonStrings.SelectScriptPlanFile, RestoreDirectory = true, FileName = _lastScriptFile };

        if (openFileDialog.ShowDialog() == DialogResult.OK)
        {
          try
          {
            // Read the file and fill the list.
            var commands = File.ReadAllLines(openFileDialog.FileName);
            // Remembered only after ReadAllLines succeeded, so a file that failed to read does not
            // become the default.
            _lastScriptFile = openFileDialog.FileName;
            // Sent only to the active session, even when several sessions are open.
            SendScriptToCurrent(commands);
          }
          catch (Exception ex)
          {
            MessageBoxEx.Error(CommonStrings.Err_ErrorOpeningReadingFile + " - " + openFileDialog.FileName + " (" + ex.Message + ")");
            return;
          }
        }
      }
    }

    //-----------------------------------------------------------------------------
    //  SCRIPT FILE drop down menu item clicked.
    //-----------------------------------------------------------------------------
    private void SendScriptFileToolStripMenuItem_Click(object sender, EventArgs e)
    {
      if (!IsItemEnabled()) return;
      SendScriptFile();
    }

    //-----------------------------------------------------------------------------
    //  Launch File browser
    //-----------------------------------------------------------------------------
    private void ToolStripMenuItem11_Click(object sender, EventArgs e)
    {
      try
      {
        var fileBrowserForm = new AdcpFileBrowser();
        fileBrowserForm.ShowDialog(this);
      }
      catch (Exception ex)
      {
        MessageBoxEx.Error(ex.Message);
      }
    }


    //-----------------------------------------------------------------------------
    //  Select a binary file and send it to the instrument.
    //-----------------------------------------------------------------------------
    private void SendBinaryFile()
    {
      // Refuses to start while the worker is still busy, so only one binary transfer runs at a
      // time.
      if (!IsActiveMDiChildASessionForm()) return;
      if (backgroundWorker.IsBusy) return;
      SessionForm sForm = (SessionForm)ActiveMdiChild;
      Session session = sForm.Session;

      if (session != null && session.Port.IsOpen())
      {
        var openFileDialog = new OpenFileDialog
                               {
                                 Filter = CommonStrings.File + " (*.*)|*.*",
                                 Title = "Select Binary Data File",
                                 RestoreDirectory = true,
                                 FileName = File.Exists(_lastBinaryFile) ? _lastBinaryFile : string.Empty
                               };

        // A cancelled dialog leaves _lastBinaryFile unchanged.
        if (openFileDialog.ShowDialog() != DialogResult.OK)
          return;

        try
        {
          // Open the stream.
          using (var mStream = new FileStream(openFileDialog.FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
          {
            // The stream is opened only to prove the file can be read; the worker reopens it by
            // path.
            _lastBinaryFile = openFileDialog.FileName;
            mStream.Close();
          }

          // Send the file
          string msg = "[Sending binary file " + _lastBinaryFile + "]";
          if (sForm.Terminal != null)
          {
            // The notice is appended through BeginInvoke on the terminal control.
            sForm.Terminal.BeginInvoke((EventHandler)delegate
              {
                sForm.Terminal.AppendText(msg, Color.DarkBlue);
              });
          }
          sendBinaryFileToolStripMenuItem.Text = "Stop Sending File";
          // The transfer runs on the worker thread; this handler returns at once.
          backgroundWorker.RunWorkerAsync(session);
        }
        catch (Exception ex)
        {
          MessageBoxEx.Error(CommonStrings.Err_ErrorOpeningReadingFile + " - " + openFileDialog.FileName + " (" + ex.Message + ")");
        }
      }
    }

    //-----------------------------------------------------------------------------
    //  Binary file drop down menu item clicked.
    //-----------------------------------------------------------------------------
    private void SendBinaryFileToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // A click during a transfer clears the flag and waits 500 ms, long enough for the 5
      // ms-per-byte loop to notice it. SendBinaryFile then returns at once if the worker is still
      // busy, so the click acts only as stop unless the worker has already finished.
      if (!IsItemEnabled()) return;
      if (_continueBackground)
      {
        _continueBackground = false;
        Thread.Sleep(500);
      }
      SendBinaryFile();
    }

    //-----------------------------------------------------------------------------
    //  Backgroundworker. Let's do this work in the background
    //-----------------------------------------------------------------------------
    private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
    {
      try
      {
        // Sends to the session passed in when the worker was started; any exception in the
        // transfer ends it and is reported when the worker completes.
        Session session = e.Argument as Session;

        if (session != null && session.Port.IsOpen())
        {
          // Set only once the port is known to be open, so a later stop click takes effect.
          _continueBackground = true;

          using (FileStream r = new FileStream(_lastBinaryFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
          {
            // One byte is read and written at a time, with a 5 ms pause after each, which caps the
            // rate at about 200 bytes per second. A 10,000-byte file takes at least 50 s.
            int bufferSize = 1;
            byte[] buffer = new byte[bufferSize];
            int bytesRead = 0;
            do
            {
              bytesRead = r.Read(buffer, 0, bufferSize); // Blocking call
              // The loop stops as soon as the port is found closed, even if bytes remain.
              if (!session.Port.IsOpen())
              {
                break;
              }

              if (bytesRead > 0)
              {
                // The loop ends at end of file, when Read returns 0, or when _continueBackground
                // was cleared.
                session.Port.Write(buffer, 0, bytesRead);
                Thread.Sleep(5); // Only comm in background 5 ms
              }
            }
            while ((bytesRead > 0) && _continueBackground);
          }
        }
      }
      catch (Exception)
      {
        throw;
      }
    }

    //-----------------------------------------------------------------------------
    //  Worker completed
    //-----------------------------------------------------------------------------
    private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      // BackgroundWorker raises this on the UI thread, so the caption can be reset directly,
      // whether the transfer finished or was stopped.
      sendBinaryFileToolStripMenuItem.Text = "Send Binary File";
      if (e.Error != null)
        MessageBoxEx.Error(CommonStrings.Err_ErrorOpeningReadingFile + " - " + _lastBinaryFile + " (" + e.Error.Message + ")");
    }

    //-----------------------------------------------------------------------------
    //  SetSilent - quiet the terminal
    //-----------------------------------------------------------------------------
    public void SetSilent(bool silent)
    {
      // Can be called from another thread; it is handed to FirmwareUpdateForm as a callback. In
      // that case it re-posts itself to this form's thread with BeginInvoke and sets
      // Silent there. It always acts on the active MDI child.
      if (InvokeRequired)
      {
        BeginInvoke(new Action<bool>(SetSilent), new object[]{silent});
        return;
      }
      SessionForm sForm = (SessionForm)ActiveMdiChild;
      if (sForm.terminalControl.InvokeRequired)
      {
        sForm.terminalControl.BeginInvoke(new Action<bool>(SetSilent), new object[]{silent});
        return;
      }

      sForm.terminalControl.Silent = silent;
    }

    //-----------------------------------------------------------------------------
    //  Firmware Upgrade item clicked.
    //-----------------------------------------------------------------------------
    private void UpgradeFirmware()
    {
      // Firmware updates need an open, non-UDP active session and no running binary transfer.
      if (!IsItemEnabled()) return;
      if (!IsActiveMDiChildASessionForm()) return;
      if (backgroundWorker.IsBusy) return;

      SessionForm sForm = (SessionForm)ActiveMdiChild;
      Session session = sForm.Session;

      if (session != null && session.Port.IsOpen())
      {
        string responseCode = string.Empty;
        // An unknown type means the instrument did not answer, and the update stops before any
        // file is chosen.
        AdcpType iType = new AdcpCommunicator(session.Port).GetAdcpType(2, ref responseCode, false);
        if (iType == AdcpType.Unknown)
        {
          MessageBoxEx.Error("Firmware update failed - cannot connect");
          return;
        }

        string response = session.Port.Response.ToUpper();
        // isAbs selects .abs packages, and all other types use .m0. Example: Aquadopp sets both
        // flags, AquadoppTradeShow sets only isAquadopp and uses .m0, and AwacOld sets only isAbs.
        bool isAquadopp = (iType == AdcpType.Aquadopp || iType == AdcpType.AquadoppTradeShow);
        bool isAbs = (iType == AdcpType.AwacOld || iType == AdcpType.Aquadopp);

        List<AdcpType> upgradableTypes = new List<AdcpType>
        { 
          AdcpType.Workhorse
          , AdcpType.HADCP
          , AdcpType.Broadband
          , AdcpType.DSP
          , AdcpType.StreamPro
          , AdcpType.Explorer_HADCP
          , AdcpType.Explorer_LADCP
          , AdcpType.AwacOld
          , AdcpType.Wavesmon
          , AdcpType.Aquadopp
          , AdcpType.AquadoppTradeShow
        };
        // Only the families listed above may be updated; any other detected type is refused.
        if (false == upgradableTypes.Contains(iType))
        {
          MessageBoxEx.Error("Firmware update not supported for this instrument");
          return;
        }

        string firmwareType = (isAbs) ? @" (*.abs)|*.abs" : @" (*.m0)|*.m0";

        var openFileDialog = new OpenFileDialog
                               {
                                 Filter = CommonStrings.FWPackage + firmwareType,
                                 Title = CommonStrings.FWSelectPackage
                               };

        if (openFileDialog.ShowDialog() != DialogResult.OK)
          return;

        string packageFile = openFileDialog.FileName;

        // Turned off for the length of the modal update dialog and turned back on afterwards,
        // whatever the outcome.
        session.MonitorCBCommand = false;
        var fwUpgradeForm = new FirmwareUpdateForm(packageFile, session.Port, SetSilent, isAbs, isAquadopp);
        fwUpgradeForm.ShowDialog();
        session.MonitorCBCommand = true;
        if (fwUpgradeForm.IsSuccessful)
        {
          // After a successful update the terminal gets a note recommending CR1 and CK, and a
          // newline is written to the port.
          sForm.Terminal.AppendText("[It is recommended to send CR1 and CK commands after firmware update]", Color.Blue);
          session.Port.Write("\n");
        }
      }
    }
    //-----------------------------------------------------------------------------
    //  Firmware Upgrade menu item clicked.
    //-----------------------------------------------------------------------------
    private void FirmwareUpgradeToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // All checks happen inside UpgradeFirmware, so this handler only delegates.
      UpgradeFirmware();
    }

    //-----------------------------------------------------------------------------
    //  Tools menu dropped down.
    //-----------------------------------------------------------------------------
    private void ToolStripButtonTools_DropDownOpened(object sender, EventArgs e)
    {
      // Refreshes item tags and captions each time the Tools menu opens, without moving focus.
      UpdateUiFromMdiChild(false);
    }

    #region " Clear "

    //-----------------------------------------------------------------------------
    //  Clear Terminal window.
    //-----------------------------------------------------------------------------
    private void ClearWindowsToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // Clears the terminal of every session form.
      OnClearAll();
    }

    #endregion
  }
}
