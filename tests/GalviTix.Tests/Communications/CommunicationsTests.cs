/*
 * The instrument jobs of the communications library, run through AdcpCommunicator, the ports and
 * the script runner against the instrument stand-in: waking the instrument and telling its family,
 * the ERR reply to a clock setting, cancelling a YModem download, the recent-port list of
 * PortManager, and the $C script command.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using BELTAVEL.AdvancedControls.Business;
using BELTAVEL.AdvancedControls.Controls;
using BELTAVEL.Communications;
using BELTAVEL.Data.DataTypes;
using GalviTix.Tests.Support;
using Xunit;

namespace GalviTix.Tests.Communications
{
    /// <summary>
    /// Each test creates its own InstrumentSimulator in a using block, so every test talks to a
    /// fresh listening port or pseudo-terminal that is disposed when the test ends.
    /// </summary>
    public class CommunicationsTests
    {
        /// <summary>
        /// Keeps PortManager's recent-port list in memory, so the tests can read back what
        /// PortManager stores; UpdateMRUFlag does nothing here.
        /// </summary>
        private class MemorySettings : IPortSettings
        {
            /// <summary>
            /// GetMostRecentlyUsedPorts hands back this same collection, so changes PortManager
            /// makes to it can be checked afterwards through settings.Ports.
            /// </summary>
            public readonly StringCollection Ports = new StringCollection();

            public void UpdateMRUFlag()
            {
            }

            public StringCollection GetMostRecentlyUsedPorts()
            {
                return Ports;
            }
        }

        /// <summary>
        /// Creates a TCP Ethernet port to the simulator on the loopback address, through a
        /// PortManager with empty in-memory settings. It fails the test at once if the port does
        /// not open. The caller owns the returned port and disposes it.
        /// </summary>
        private static BasePort OpenTcp(InstrumentSimulator simulator)
        {
            BasePort port = new PortManager(new MemorySettings()).CreateEthernetPort("127.0.0.1", simulator.Port, ProtocolType.Tcp);
            Assert.True(port.Open());
            return port;
        }

        [Fact]
        public void BreakAfterAnotherReplyTellsTheFamilyFromTheBanner()
        {
            // The simulator is started as a RiverRay, so the family returned below can only come
            // from what the simulator sends.
            using (var simulator = new InstrumentSimulator(SimulatorLink.Tcp, "RiverRay"))
            using (BasePort port = OpenTcp(simulator))
            {
                var adcp = new AdcpCommunicator(port);
                // The stored reply to CK ends in a prompt; the break must not be judged by it.
                Assert.Contains("CK", adcp.SendCommand("CK", 2000));

                // GetAdcpType takes the error text by ref and may write a message into it.
                string error = string.Empty;
                // GetAdcpType runs right after the CK exchange; getting RiverRay back shows that
                // the family was read from the banner the break brings, not from the prompt left
                // by CK.
                Assert.Equal(AdcpType.RiverRay, adcp.GetAdcpType(1, ref error));
            }
        }

        [Fact]
        public void UdpSessionWakesTheInstrument()
        {
            // Over UDP there is no connection to accept, so ConnectToADCP itself must get a reply
            // from the instrument over datagrams. The port is closed by hand here instead of being
            // disposed by a using block.
            using (var simulator = new InstrumentSimulator(SimulatorLink.Udp))
            {
                BasePort port = new PortManager(new MemorySettings()).CreateEthernetPort("127.0.0.1", simulator.Port, ProtocolType.Udp);
                Assert.True(port.Open());
                string error = string.Empty;
                // The error text is passed as the assertion message, so a failed wake shows its
                // reason.
                Assert.True(new AdcpCommunicator(port).ConnectToADCP(1, ref error), error);
                port.Close();
            }
        }

        [Fact]
        public void ClockSettingFailsOnAnErrReply()
        {
            using (var simulator = new InstrumentSimulator())
            using (BasePort port = OpenTcp(simulator))
            {
                var adcp = new AdcpCommunicator(port);
                string error = string.Empty;
                // The simulator answers this clock setting with an ERR reply; SetAdcpTimeManual
                // must then return false and put the reply text into error.
                Assert.False(adcp.SetAdcpTimeManual("25/13/45 10:00:00", ref error));
                Assert.Contains("ERR 003", error);
            }
        }

        [Fact]
        public void YModemDownloadStopsWhenTheUserQuits()
        {
            using (var simulator = new InstrumentSimulator())
            using (BasePort port = OpenTcp(simulator))
            {
                var adcp = new AdcpCommunicator(port);
                // A folder name built from a new GUID, so repeated runs never share download
                // files; it is deleted at the end of the test.
                string folder = Path.Combine(Path.GetTempPath(), "comms_ymodem_" + Guid.NewGuid().ToString("N"));
                // The receiver reads from the same port that adcp used to start the download.
                var ymodem = new YModem(port, folder, 0, "");
                int lastStatus = 0;
                // The handler runs on the worker thread and asks to quit as soon as status 0 is
                // reported. The final status is expected to be -1. lastStatus is read only after
                // Join, which makes the worker's writes visible to this thread.
                ymodem.DownloadStatusChanged += arg =>
                {
                    lastStatus = arg.Status;
                    if (arg.Status == 0)
                        ymodem.UserQuit(true);
                };
                // The download is started on the instrument before the receiver thread begins
                // reading.
                adcp.StartDownLoad(AdcpType.Workhorse, -1);
                var worker = new Thread(ymodem.Run);
                worker.Start();

                // The 20 second limit makes a hung transfer fail the test instead of blocking the
                // run.
                Assert.True(worker.Join(20000));
                Assert.Equal(-1, lastStatus);
                // UserQuit(false) must still report true for the quit requested in the handler.
                Assert.True(ymodem.UserQuit(false));
                // The simulator's log shows that the cancel reached the instrument side.
                Assert.True(simulator.WaitForLog("ymodem cancelled", 5000), simulator.Log);
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void RecentPortsOfOneTypeAreListedMostRecentFirst()
        {
            // The settings object is kept so the test can inspect the stored list directly after
            // PortManager writes to it.
            var settings = new MemorySettings();
            var manager = new PortManager(settings);
            using (var simulator = new InstrumentSimulator())
            {
                // Three ports are added: TCP Ethernet to the simulator, serial, then UDP Ethernet
                // to localhost. Only the two Ethernet ports should be listed below.
                BasePort first = manager.CreateEthernetPort("127.0.0.1", simulator.Port, ProtocolType.Tcp);
                manager.AddPortToMRU(first);
                manager.AddPortToMRU(manager.CreateSerialPort("/dev/ttyS0", 9600));
                manager.AddPortToMRU(manager.CreateEthernetPort("localhost", 1001, ProtocolType.Udp));

                // The most recently added port comes first, so recent[1] is the first one added:
                // the TCP port to the simulator.
                List<string> recent = manager.GetRecentPortCollectionFromMRU(PortType.BELTAVEL_Ethernet);
                Assert.Equal(2, recent.Count);
                var pieces = new List<string>();
                // Decode splits the stored entry into pieces; pieces 1 and 2 hold the address and
                // port number.
                PortSettingsSerializer.Decode(recent[1], ref pieces);
                Assert.Equal(new[] { "127.0.0.1", simulator.Port.ToString() }, new[] { pieces[1], pieces[2] });

                // Reopening a port puts it first again.
                manager.CreatePort(PortType.BELTAVEL_None, recent[1]).Close();
                // Once the port is reopened, the older entry is back at the front of the stored
                // list.
                Assert.Equal(recent[1], settings.Ports[0]);
            }
        }

        [Fact]
        public void ScriptChangesTheSerialPortNamedAfterC()
        {
            // The serial link needs the pseudo-terminal helper preloaded; the message says how to
            // run the tests.
            Assert.True(InstrumentSimulator.PtyFixLoaded, "run the tests with LD_PRELOAD=stubs/ptyfix/ptyfix.so");
            using (var simulator = new InstrumentSimulator(SimulatorLink.Serial))
            {
                // The cast gives access to the underlying serial port's name and baud rate, which
                // are checked after the script runs.
                var port = (BELTAVELSerialPort)new PortManager(new MemorySettings()).CreateSerialPort(simulator.PortPath, 9600);
                Assert.True(port.Open());
                // The script writes to a TerminalControl, which is created on the UI thread;
                // CreateControl creates its handle there before use.
                var script = new Script
                {
                    Terminal = UiThread.Run(() => { var t = new TerminalControl(); t.CreateControl(); return t; }),
                    Port = port
                };

                // $C names the same port path with 19200 baud and N,8,1 framing, so only the baud
                // rate changes.
                script.RunScript(new[] { "$C" + simulator.PortPath + ":19200,N,8,1" });

                // The checks below run only after the simulator has logged CK on the link.
                Assert.True(simulator.WaitForLog("command: CK", 10000), simulator.Log);
                // After the change the port keeps its path, runs at 19200 baud instead of 9600,
                // and is left open.
                Assert.Equal(simulator.PortPath, port.Port.PortName);
                Assert.Equal(19200, port.Port.BaudRate);
                Assert.True(port.IsOpen());
                port.Close();
            }
        }
    }
}
