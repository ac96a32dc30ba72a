/*
 * One test for each job of the program that its main window completes, run as a user runs it:
 * Main built as Program builds it, on the UI thread under Xvfb, talking to the instrument stand-in
 * over TCP, UDP or its serial pseudo-terminal, with the program's dialogs answered as they open.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BELTAVEL.Communications;
using GalviTix.Controls;
using GalviTix.PNIPrimeCompass;
using GalviTix.PNIPrimeCompass.Controls;
using GalviTix.Tests.Support;
using Xunit;
using static GalviTix.Tests.Program.MainWindow;

// Every window test shares the one UI thread and answers dialogs found among its open forms, so no
// two tests may run at the same time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GalviTix.Tests.Program
{
    /// <summary>
    /// All window tests share one UI thread and answer dialogs found among its open forms, so the
    /// assembly disables parallel runs. xUnit creates a new instance for each test, so every test
    /// gets its own folder.
    /// </summary>
    [Collection("Program")]
    public class ProgramTests : IDisposable
    {
        /// <summary>
        /// A GUID in the folder name keeps each test's logs, scripts and packages apart.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "galvitix-" + Guid.NewGuid().ToString("N"));

        public ProgramTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            // Deletes the folder and everything the test wrote into it.
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void TcpSessionFromTheStartPageShowsTheReplyToATypedCommand()
        {
            using (var instrument = new InstrumentSimulator())
            using (var window = new MainWindow())
            {
                // Field reads the private start page by reflection; on a new window the start page
                // must be visible.
                var startPage = Field<StartupControl>(window.Main, "startupControl");
                Assert.True(UiThread.Run(() => startPage.Visible));

                // OpenEthernet connects to the simulator's TCP port and returns the active session
                // form.
                SessionForm session = window.OpenEthernet(instrument.Port);

                // Once connected, the port is open and the start page is hidden, and the TS? reply
                // shows "Time Set" in the terminal.
                Assert.True(UiThread.Run(() => session.Session.Port.IsOpen()));
                Assert.False(UiThread.Run(() => startPage.Visible));
                Assert.True(Send(session, "TS?", "Time Set"));

                // Find next selects a match that starts right after the one selected.
                Assert.True(Send(session, "zqzq", "zqzq"));
                // FindText is called twice through reflection on the UI thread, and the selection
                // start is read after each call.
                var found = UiThread.Run(() =>
                {
                    var text = Field<RichTextBox>(session.terminalControl, "textBoxReceived");
                    Call(session.terminalControl, "FindText", "zq");
                    int first = text.SelectionStart;
                    Call(session.terminalControl, "FindText", "zq");
                    return Tuple.Create(first, text.SelectionStart);
                });
                // In "zqzq" the matches start 2 apart. For example, the first at 40 and the next
                // at 42, straight after the 2-character match selected first.
                Assert.Equal(found.Item1 + 2, found.Item2);
            }
        }

        [Fact]
        public void SerialSessionOpensOnThePseudoTerminal()
        {
            using (var instrument = new InstrumentSimulator(SimulatorLink.Serial))
            using (var window = new MainWindow())
            {
                // The menu click shows the serial connection control.
                window.Click("newSerialConnectionToolStripMenuItem");
                UiThread.Run(() =>
                {
                    var serial = Field<Control>(window.Main, "serialConnectionControl");
                    var ports = Field<ComboBox>(serial, "comboBoxComPort");
                    // First throws when the pseudo-terminal path is not offered, which fails the
                    // test there.
                    ports.SelectedItem = ports.Items.Cast<object>().First(p => p.ToString() == instrument.PortPath);
                    var bauds = Field<ComboBox>(serial, "comboBoxBaudRate");
                    bauds.SelectedItem = bauds.Items.Cast<object>().First(b => b.ToString() == "9600");
                    // The button is held as a Control, so its OnClick is invoked through
                    // reflection.
                    Call(Field<Control>(serial, "buttonConnect"), "OnClick", EventArgs.Empty);
                });

                // The session that was just connected becomes the active form.
                SessionForm session = window.Active;
                Assert.True(UiThread.Run(() => session.Session.Port.IsOpen()));
                // The PS0 reply must show "Serial Number" in the terminal.
                Assert.True(Send(session, "PS0", "Serial Number"));
            }
        }

        [Fact]
        public void ToolsActOnTheSessionWhoseTabIsShown()
        {
            using (var first = new InstrumentSimulator())
            using (var second = new InstrumentSimulator())
            using (var window = new MainWindow())
            {
                // Two sessions to two separate simulators; the second one is opened last.
                SessionForm one = window.OpenEthernet(first.Port);
                SessionForm two = window.OpenEthernet(second.Port);
                // The Ethernet connection control is shared between tabs; its port box follows the
                // active session.
                var port = Field<ComboBox>(Field<Control>(window.Main, "ethernetConnectionControl"), "comboBoxPort");

                // Activate shows the form's tab, as a click on the tab does.
                UiThread.Run(() => one.Activate());
                // Activating each session shows that session's port number in the shared box.
                Assert.Equal(first.Port.ToString(), UiThread.Run(() => port.Text));
                UiThread.Run(() => two.Activate());
                Assert.Equal(second.Port.ToString(), UiThread.Run(() => port.Text));

                // Later queues the click with BeginInvoke, so a dialog the tool opens cannot block
                // the test thread.
                window.Later(() => Field<ToolStripItem>(window.Main, "pCTimeToADCPToolStripMenuItem").PerformClick());
                // Only the simulator behind the shown tab logs the clock being set.
                Assert.True(second.WaitForLog("clock set", 10000));
                Assert.DoesNotContain("clock set", first.Log);
            }
        }

        [Fact]
        public void SerialCaptionFollowsThePortAfterAnotherTab()
        {
            using (var serialInstrument = new InstrumentSimulator(SimulatorLink.Serial))
            using (var instrument = new InstrumentSimulator())
            using (var window = new MainWindow())
            {
                window.Click("newSerialConnectionToolStripMenuItem");
                // This only reads the field; the combo boxes are used on the UI thread below.
                var serial = Field<Control>(window.Main, "serialConnectionControl");
                UiThread.Run(() =>
                {
                    var ports = Field<ComboBox>(serial, "comboBoxComPort");
                    ports.SelectedItem = ports.Items.Cast<object>().First(p => p.ToString() == serialInstrument.PortPath);
                    Call(Field<Control>(serial, "buttonConnect"), "OnClick", EventArgs.Empty);
                });
                SessionForm serialSession = window.Active;
                // The Ethernet session opened after the serial one becomes the active tab.
                window.OpenEthernet(instrument.Port);

                // The serial tab is brought back to the front.
                UiThread.Run(() => serialSession.Activate());

                Assert.True(UiThread.Run(() => serialSession.Session.Port.IsOpen()));
                // After the switch back, the serial control's button shows Disconnect for the open
                // port.
                Assert.Equal(BELTAVEL.CommonStrings.CommonStrings.Disconnect, UiThread.Run(() => Field<Control>(serial, "buttonConnect").Text));
            }
        }

        [Fact]
        public void PortThatOpenedIsReopenedFromTheStartPage()
        {
            using (var instrument = new InstrumentSimulator())
            using (var window = new MainWindow())
            {
                // The session is opened and closed again, which leaves its port in the start
                // page's recent list.
                UiThread.Run(() => window.OpenEthernet(instrument.Port).Close());
                var recent = Field<ListBox>(Field<StartupControl>(window.Main, "startupControl"), "listBoxRecent");
                int index = UiThread.Run(() => recent.Items.Cast<object>().ToList().FindIndex(p => p.ToString() == "127.0.0.1 : " + instrument.Port));
                Assert.True(index >= 0);

                // A left click 5 pixels in and 2 pixels below the top of the entry, delivered
                // through OnMouseClick.
                UiThread.Run(() => Call(recent, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 5, recent.GetItemRectangle(index).Top + 2, 0)));

                SessionForm session = window.Active;
                Assert.True(UiThread.Run(() => session.Session.Port.IsOpen()));
                // The reopened session answers TS? like a new one.
                Assert.True(Send(session, "TS?", "Time Set"));
            }
        }

        [Fact]
        public void LastPortOpensAtStartAndLogsToTheFileTheArgumentNames()
        {
            // The log file is named in the LOG: argument of the second window.
            string log = Path.Combine(_folder, "start.log");
            using (var instrument = new InstrumentSimulator())
            {
                // The first window connects once and turns on opening the last port at start;
                // disposing the window closes it.
                using (var window = new MainWindow())
                {
                    window.OpenEthernet(instrument.Port);
                    SetOption(window, "checkBoxOpenLastPort", true);
                }
                // The second window is given no port, so its active session must come from the
                // saved option. Its logger must be open on the file named in the argument.
                using (var window = new MainWindow("LOG:" + log))
                {
                    SessionForm session = window.Active;
                    Assert.True(UiThread.Run(() => session.Session.Port.IsOpen() && session.Session.DataLogger.IsOpen));
                    Assert.True(Send(session, "TS?", "Time Set"));
                    // The option is switched off again, so later windows do not open a port at
                    // start.
                    SetOption(window, "checkBoxOpenLastPort", false);
                }
                // The log is read after the window has closed.
                Assert.Contains("Time Set", File.ReadAllText(log));
            }
        }

        [Fact]
        public void LargeFontsChosenInSettingsReachTheOpenTerminal()
        {
            using (var instrument = new InstrumentSimulator())
            using (var window = new MainWindow())
            {
                SessionForm session = window.OpenEthernet(instrument.Port);
                var text = Field<RichTextBox>(session.terminalControl, "textBoxReceived");

                // The font size is read while large fonts are on. The option is switched off
                // before the assertion, so a failure does not leave it set.
                SetOption(window, "checkBoxLargeFonts", true);
                float large = UiThread.Run(() => text.Font.Size);
                SetOption(window, "checkBoxLargeFonts", false);

                Assert.True(large > UiThread.Run(() => text.Font.Size));
            }
        }

        [Fact]
        public void EnsembleDisplayShowsTheEnsemblesTheInstrumentStreams()
        {
            // A Workhorse simulator; the value 200 is passed as it stands.
            using (var instrument = new InstrumentSimulator(SimulatorLink.Tcp, "Workhorse", 200))
            using (var window = new MainWindow())
            {
                SessionForm session = window.OpenEthernet(instrument.Port);
                window.Click("showEnsembleDisplayToolStripMenuItem");
                // With a null reply, Send returns without waiting for text.
                Send(session, "CS", null);

                var display = Field<EnsembleDisplayControl>(session, "ensembleDisplayControl");
                // Reads an item's Value through reflection; an item shows "-" until data arrives.
                Func<string, string> value = name => UiThread.Run(() => (string)Call(Field<Control>(display, name), "get_Value"));
                // The "-" check comes first, and && skips int.Parse while the count is still "-".
                Assert.True(UiThread.WaitFor(() => value("itemCount") != "-" && int.Parse(value("itemCount")) >= 3, 10000));
                Assert.Equal("PD0", value("itemType"));
                Assert.NotEqual("-", value("itemHeading"));
                // The ensemble display and the terminal are both visible.
                Assert.True(UiThread.Run(() => display.Visible && session.terminalControl.Visible));
            }
        }

        [Fact]
        public void RenameFromTheTabMenuSetsTheTitleAndAnEmptyNameRestoresIt()
        {
            using (var instrument = new InstrumentSimulator())
            using (var window = new MainWindow())
            {
                SessionForm session = window.OpenEthernet(instrument.Port);
                // The port-based title is kept to compare with after the rename is undone.
                string portTitle = UiThread.Run(() => session.Text);
                var rename = Field<RenameControl>(session, "renameControl");

                // Clicks "Rename Window" in the tab menu, types the name and confirms. Single
                // fails unless exactly one item has that text.
                Action<string> renameTo = name => UiThread.Run(() =>
                {
                    session.TabPageContextMenu.MenuItems.Cast<MenuItem>().Single(i => i.Text == "Rename Window").PerformClick();
                    Field<TextBox>(rename, "textBoxName").Text = name;
                    Field<Button>(rename, "buttonOK").PerformClick();
                });

                renameTo("Mooring 3");
                Assert.Equal("Mooring 3", UiThread.Run(() => session.Text));
                // An empty name brings back the port-based title.
                renameTo("");
                Assert.Equal(portTitle, UiThread.Run(() => session.Text));
            }
        }

        [Fact]
        public void ClearAllWindowsEmptiesEverySessionTerminal()
        {
            using (var first = new InstrumentSimulator())
            using (var second = new InstrumentSimulator())
            using (var window = new MainWindow())
            {
                SessionForm one = window.OpenEthernet(first.Port);
                // Each terminal holds text before clearing, so empty text afterwards shows the
                // clear took effect.
                Assert.True(Send(one, "TS?", "Time Set"));
                SessionForm two = window.OpenEthernet(second.Port);
                Assert.True(Send(two, "TS?", "Time Set"));

                window.Click("clearAllWindowsToolStripMenuItem");

                Assert.Equal("", Terminal(one));
                Assert.Equal("", Terminal(two));
            }
        }

        [Fact]
        public void BinaryFileWhosePathHoldsABraceReachesTheInstrument()
        {
            // The file name contains braces; the file holds CK followed by a carriage return.
            string file = Path.Combine(_folder, "run{1}.bin");
            File.WriteAllText(file, "CK\r");
            using (var instrument = new InstrumentSimulator())
            using (var window = new MainWindow())
            {
                window.OpenEthernet(instrument.Port);
                // The click is queued so the file dialog can open while the test answers it.
                window.Later(() => Field<ToolStripItem>(window.Main, "sendBinaryFileToolStripMenuItem").PerformClick());
                AnswerFileDialog(file);
                // The simulator logging CK shows the file's bytes reached the instrument.
                Assert.True(instrument.WaitForLog("command: CK", 10000));
            }
        }

        [Fact]
        public void ScriptFileSentWhileAnotherRunsTakesItsPlace()
        {
            // The first script waits 30 s. The second waits 0.5 s and then sends TS?.
            string waiting = Path.Combine(_folder, "wait.txt");
            string next = Path.Combine(_folder, "next.txt");
            File.WriteAllLines(waiting, new[] { "$D30" });
            File.WriteAllLines(next, new[] { "$D0.5", "TS?" });
            using (var instrument = new InstrumentSimulator())
            using (var window = new MainWindow())
            {
                window.OpenEthernet(instrument.Port);
                foreach (string script in new[] { waiting, next })
                {
                    // Each script is started from the menu and its file dialog answered in turn.
                    window.Later(() => Field<ToolStripItem>(window.Main, "sendScriptFileToolStripMenuItem").PerformClick());
                    AnswerFileDialog(script);
                }
                // TS? must arrive within 10 s, well before the first script's 30 s wait ends. The
                // second script therefore replaced the first rather than waiting behind it.
                Assert.True(instrument.WaitForLog("command: TS?", 10000), instrument.Log);
            }
        }

        [Fact]
        public void PcTimeToAdcpSetsTheInstrumentClock()
        {
            using (var instrument = new InstrumentSimulator())
            using (var window = new MainWindow())
            {
                window.OpenEthernet(instrument.Port);
                window.Later(() => Field<ToolStripItem>(window.Main, "pCTimeToADCPToolStripMenuItem").PerformClick());
                // The simulator logs the date set in yyyy-MM-dd form, which must be today's date.
                Assert.True(instrument.WaitForLog("clock set to " + DateTime.Now.ToString("yyyy-MM-dd"), 10000));
            }
        }

        [Fact]
        public void FindAdcpRunsTheBaudSearchAndKeepsABaud()
        {
            using (var instrument = new InstrumentSimulator(SimulatorLink.Serial))
            using (var window = new MainWindow())
            {
                window.Click("newSerialConnectionToolStripMenuItem");
                UiThread.Run(() =>
                {
                    var ports = Field<ComboBox>(Field<Control>(window.Main, "serialConnectionControl"), "comboBoxComPort");
                    ports.SelectedItem = ports.Items.Cast<object>().First(p => p.ToString() == instrument.PortPath);
                    // Here the click handler is called directly, with a null sender.
                    Call(Field<Control>(window.Main, "serialConnectionControl"), "buttonConnect_Click", null, EventArgs.Empty);
                });
                SessionForm session = window.Active;

                window.Click("findADCPToolStripMenuItem");

                // During the search the simulator logs a break within 5 s.
                Assert.True(instrument.WaitForLog("break", 5000));
                // After the search the terminal shows 9600, the port is still open and no message
                // box is left open.
                Assert.Contains("9600", Terminal(session));
                Assert.True(UiThread.Run(() => session.Session.Port.IsOpen()));
                Assert.Null(Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageExForm"));
            }
        }

        [Fact]
        public void ActivateFeaturesSendsTheFileCodeAndRefusesABadFile()
        {
            string good = Path.Combine(_folder, "good.features");
            string bad = Path.Combine(_folder, "bad.features");
            // The good file holds a 26-letter code and the bad file a 3-letter one; the bad file
            // is tried first.
            File.WriteAllText(good, "ABCDEFGHIJKLMNOPQRSTUVWXYZ\n");
            File.WriteAllText(bad, "ABC\n");
            using (var instrument = new InstrumentSimulator())
            using (var window = new MainWindow())
            {
                window.OpenEthernet(instrument.Port);

                window.Later(() => Field<ToolStripItem>(window.Main, "activateFeatureToolStripMenuItem").PerformClick());
                AnswerFileDialog(bad);
                // AnswerMessage returns the box's label text and closes the box.
                Assert.Contains("too short", AnswerMessage());

                window.Later(() => Field<ToolStripItem>(window.Main, "activateFeatureToolStripMenuItem").PerformClick());
                AnswerFileDialog(good);
                // The second message is given up to 30 s to appear.
                Assert.Contains("installed", AnswerMessage(30000));
                Assert.True(instrument.WaitForLog("feature installed", 1000));
            }
        }

        [Fact]
        public void FirmwareUpdateTransfersThePackage()
        {
            string package = Path.Combine(_folder, "firmware.m0");
            // 2000 bytes of i × 7, truncated to a byte each.
            File.WriteAllBytes(package, Enumerable.Range(0, 2000).Select(i => (byte)(i * 7)).ToArray());
            using (var instrument = new InstrumentSimulator())
            using (var window = new MainWindow())
            {
                SessionForm session = window.OpenEthernet(instrument.Port);

                window.Later(() => Field<ToolStripItem>(window.Main, "firmwareUpgradeToolStripMenuItem").PerformClick());
                AnswerFileDialog(package);

                // The firmware update is given up to 60 s to finish.
                Assert.True(UiThread.WaitFor(() => Terminal(session).Contains("after firmware update"), 60000));
                // The simulator logs the binary bytes it received.
                Assert.True(instrument.WaitForLog("binary bytes received", 1000));
            }
        }

        [Fact]
        public void CompassCalibrationRunsToItsResultsAndSavesThemToTheAdcp()
        {
            // The simulator is started as a SentinelV.
            using (var instrument = new InstrumentSimulator(SimulatorLink.Tcp, "SentinelV"))
            using (var window = new MainWindow())
            {
                window.OpenEthernet(instrument.Port);
                // The handler is queued because the calibration form opens as a modal dialog.
                window.Later(() => Call(window.Main, "CompassCalToolStripMenuItem_Click", null, EventArgs.Empty));
                // WaitForForm finds the calibration form among the open forms.
                CompassCalForm form = WaitForForm<CompassCalForm>();
                var wizard = Field<CompassCalibrationWizard>(form, "compassCalibrationWizard");
                var manager = wizard.CompassCalManager;

                UiThread.Run(() => Field<Button>(Field<Control>(wizard, "compassCalibrationStartInstructionsControl1"), "buttonStartCalibration").PerformClick());
                var takeSample = Field<Button>(Field<Control>(wizard, "compassCalibrationNextStepControl1"), "buttonStartCalibration");
                // Twelve samples are taken. Before each click, Step must equal the loop count, so
                // every click moves the calibration on by exactly one step.
                for (int step = 0; step < 12; step++)
                {
                    Assert.Equal(step, manager.Step);
                    UiThread.Run(() => takeSample.PerformClick());
                }

                // After the last sample the wizard shows its results page, index 2.
                Assert.Equal(2, UiThread.Run(() => Field<TabControl>(wizard, "wizardPages1").SelectedIndex));
                Assert.Equal(CalibrationStatus.Passed, manager.CalibrationData.Status);
                UiThread.Run(() => Field<Button>(Field<Control>(wizard, "compassCalibrationResultsControl1"), "buttonSave").PerformClick());
                // Saving sends &AF4, which the simulator logs.
                Assert.True(instrument.WaitForLog("&AF4", 5000));
                // The modal form is closed, which ends its modal loop before the window is
                // disposed.
                UiThread.Run(() => form.Close());
            }
        }

        [Fact]
        public void Pd0FileIsDisplayedAndAFileWithoutEnsemblesIsRefused()
        {
            string pd0 = Path.Combine(_folder, "stream.000");
            string text = Path.Combine(_folder, "notes.txt");
            // 200 lines of text with no ensemble in them.
            File.WriteAllText(text, string.Join("\n", Enumerable.Repeat("no ensembles here", 200)));
            using (var instrument = new InstrumentSimulator(SimulatorLink.Tcp, "Workhorse", 200))
            using (var window = new MainWindow())
            {
                SessionForm session = window.OpenEthernet(instrument.Port);
                // Starts logging the session's stream to the PD0 file; the two flags are passed as
                // they stand.
                UiThread.Run(() => session.LogToFileForScript(pd0, false, true));
                Send(session, "CS", null);
                // Waits until more than 5000 bytes of streamed ensembles are in the file.
                Assert.True(UiThread.WaitFor(() => new FileInfo(pd0).Length > 5000, 10000));
                // The break stops the stream, and the same logging call is made again once
                // "[BREAK" shows.
                Send(session, "===", "[BREAK");
                UiThread.Run(() => session.LogToFileForScript(pd0, false, true));

                // The handler is queued so the file dialog can be answered.
                window.Later(() => Call(window.Main, "ToolStripButtonTest_Click", null, EventArgs.Empty));
                AnswerFileDialog(pd0);
                // The display is opened as a document titled with the file's name.
                Assert.True(UiThread.WaitFor(() => window.Documents.OfType<DataDisplayForm>().Any(f => f.Text == "stream.000"), 10000));
                DataDisplayForm display = window.Documents.OfType<DataDisplayForm>().Single();
                // The status label ends in " ensembles" once the file has been read.
                Assert.True(UiThread.WaitFor(() => Field<Label>(display, "labelStatus").Text.EndsWith(" ensembles"), 10000));

                window.Later(() => Call(window.Main, "ToolStripButtonTest_Click", null, EventArgs.Empty));
                AnswerFileDialog(text);
                // The text file is refused with the invalid PD0 message, and no second display is
                // opened.
                Assert.Contains(BELTAVEL.CommonStrings.CommonStrings.Err_InvalidPD0File, AnswerMessage());
                Assert.Single(window.Documents.OfType<DataDisplayForm>());
            }
        }

        [Fact]
        public void ClosingTheProgramStopsTheLogAndClosesThePort()
        {
            string log = Path.Combine(_folder, "session.out");
            using (var instrument = new InstrumentSimulator())
            {
                // Declared outside the window's using block, so they can be checked after the
                // program has closed.
                BasePort port;
                BELTAVEL.AdvancedControls.Business.Session session;
                using (var window = new MainWindow())
                {
                    SessionForm form = window.OpenEthernet(instrument.Port);
                    // The log button opens a save dialog, so its click is queued.
                    window.Later(() => Field<ToolStripButton>(form.terminalControl, "toolStripButtonLog").PerformClick());
                    AnswerFileDialog(log);
                    Assert.True(UiThread.WaitFor(() => form.Session.DataLogger.IsOpen, 5000));
                    Assert.True(Send(form, "TS?", "Time Set"));
                    session = form.Session;
                    port = session.Port;
                }

                // After the window closes, the logger and the port are both closed, and the log
                // holds the TS? reply.
                Assert.False(session.DataLogger.IsOpen);
                Assert.False(port.IsOpen());
                Assert.Contains("Time Set", File.ReadAllText(log));
            }
        }

        [Fact]
        public void AdminModeNeedsTheRightPassword()
        {
            using (var window = new MainWindow())
            {
                // The label's text before any change, which the last check expects to see again.
                var label = Field<Label>(window.Main, "labelAdmin");
                string before = UiThread.Run(() => label.Text);
                // Sends Alt+A through ProcessCmdKey with an empty Message, queued, then types the
                // password and presses OK.
                Func<string, EnableAdminForm> enter = password =>
                {
                    window.Later(() => Call(window.Main, "ProcessCmdKey", new Message(), Keys.Alt | Keys.A));
                    EnableAdminForm form = WaitForForm<EnableAdminForm>();
                    UiThread.Run(() =>
                    {
                        Field<TextBox>(form, "textBoxPassword").Text = password;
                        Field<Button>(form, "buttonOK").PerformClick();
                    });
                    return form;
                };

                EnableAdminForm wrong = enter("guess");
                // A wrong password leaves the dialog open and the label unchanged.
                Assert.True(UiThread.Run(() => wrong.Visible));
                Assert.Equal(before, UiThread.Run(() => label.Text));
                UiThread.Run(() => wrong.Close());

                // The dialog offers the other state, so the right password switches admin mode.
                // The label follows once the dialog's modal loop has ended.
                enter(AdminHelper.Password);
                // Each right password switches admin mode, so the label alternates between "Admin"
                // and empty.
                string toggled = before == "Admin" ? "" : "Admin";
                Assert.True(UiThread.WaitFor(() => label.Text == toggled, 5000));
                enter(AdminHelper.Password);
                // A second right password switches admin mode back.
                Assert.True(UiThread.WaitFor(() => label.Text == before, 5000));
            }
        }

        /// <summary>
        /// Opens the options dialog through a queued click, sets the checkbox and confirms.
        /// </summary>
        private static void SetOption(MainWindow window, string checkBox, bool value)
        {
            window.Later(() => Field<ToolStripItem>(window.Main, "toolStripButtonOptions").PerformClick());
            OptionsForm options = WaitForForm<OptionsForm>();
            UiThread.Run(() =>
            {
                Field<CheckBox>(options, checkBox).Checked = value;
                Field<Button>(options, "buttonOK").PerformClick();
            });
            // Waits up to 5 s for the dialog to hide before the caller continues.
            UiThread.WaitFor(() => !options.Visible, 5000);
        }
    }
}
