/*
 * The instrument jobs of the communications library, run through AdcpCommunicator, the ports and
 * the script runner against the instrument stand-in: waking the instrument and telling its family,
 * setting its clock from the PC (and the ERR reply), listing the recorder and downloading a file
 * with YModem (and cancelling), installing a feature code, a session on the serial line, the
 * recent-port list through PortManager and back, and the $C script command.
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
    public class CommunicationsTests
    {
        private class MemorySettings : IPortSettings
        {
            public readonly StringCollection Ports = new StringCollection();

            public void UpdateMRUFlag()
            {
            }

            public StringCollection GetMostRecentlyUsedPorts()
            {
                return Ports;
            }
        }

        private static BasePort OpenTcp(InstrumentSimulator simulator)
        {
            BasePort port = new PortManager(new MemorySettings()).CreateEthernetPort("127.0.0.1", simulator.Port, ProtocolType.Tcp);
            Assert.True(port.Open());
            return port;
        }

        [Fact]
        public void BreakAfterAnotherReplyTellsTheFamilyFromTheBanner()
        {
            using (var simulator = new InstrumentSimulator(SimulatorLink.Tcp, "RiverRay"))
            using (BasePort port = OpenTcp(simulator))
            {
                var adcp = new AdcpCommunicator(port);
                // The stored reply to CK ends in a prompt; the break must not be judged by it.
                Assert.Contains("CK", adcp.SendCommand("CK", 2000));

                string error = string.Empty;
                Assert.Equal(AdcpType.RiverRay, adcp.GetAdcpType(1, ref error));
            }
        }

        [Fact]
        public void UdpSessionWakesTheInstrument()
        {
            using (var simulator = new InstrumentSimulator(SimulatorLink.Udp))
            {
                BasePort port = new PortManager(new MemorySettings()).CreateEthernetPort("127.0.0.1", simulator.Port, ProtocolType.Udp);
                Assert.True(port.Open());
                string error = string.Empty;
                Assert.True(new AdcpCommunicator(port).ConnectToADCP(1, ref error), error);
                port.Close();
            }
        }

        [Fact]
        public void PcTimeGoesToTheInstrumentAndAnErrReplyFails()
        {
            using (var simulator = new InstrumentSimulator())
            using (BasePort port = OpenTcp(simulator))
            {
                var adcp = new AdcpCommunicator(port);
                string error = string.Empty;
                Assert.True(adcp.SetAdcpTimeFromPc(false, ref error), error);
                DateTime? time = adcp.GetTime();
                Assert.NotNull(time);
                Assert.InRange((time.Value - DateTime.Now).TotalSeconds, -5, 5);

                Assert.False(adcp.SetAdcpTimeManual("25/13/45 10:00:00", ref error));
                Assert.Contains("ERR 003", error);
            }
        }

        [Fact]
        public void RecorderListingAndYModemDownloadOfOneFile()
        {
            using (var simulator = new InstrumentSimulator())
            using (BasePort port = OpenTcp(simulator))
            {
                var adcp = new AdcpCommunicator(port);
                string error = string.Empty;
                bool mCommands = true;
                Assert.True(adcp.CheckRecorder(ref error, ref mCommands), error);
                Assert.False(mCommands);

                AdcpType type = AdcpType.Unknown;
                ulong used = 0, size = 0;
                var files = new List<RecorderFileInfo>();
                Assert.True(adcp.GetRecorderInformation(ref type, ref used, ref size, files));
                Assert.Equal(2, files.Count);
                Assert.Equal("ADCP0002.000", files[1].FileName);
                Assert.Equal(used, files[0].FileSize + files[1].FileSize);

                string folder = Path.Combine(Path.GetTempPath(), "comms_ymodem_" + Guid.NewGuid().ToString("N"));
                var statuses = new List<DownloadStatusArg>();
                adcp.StartDownLoad(type, 2);
                var ymodem = new YModem(port, folder, files[1].FileSize, "");
                ymodem.DownloadStatusChanged += statuses.Add;
                ymodem.Run();

                DownloadStatusArg last = statuses[statuses.Count - 1];
                Assert.Equal(1, last.Status);
                Assert.Equal("ADCP0002.000", last.FileName);
                Assert.Equal(files[1].FileSize, last.FileBytesDownloaded);
                byte[] data = File.ReadAllBytes(Path.Combine(folder, "ADCP0002.000"));
                Assert.Equal((int)files[1].FileSize, data.Length);
                Assert.Equal(new byte[] { 0x7F, 0x7F }, new[] { data[0], data[1] });
                Directory.Delete(folder, true);

                // The instrument is back in command mode after the batch.
                Assert.True(adcp.ConnectToADCP(1, ref error), error);
            }
        }

        [Fact]
        public void YModemDownloadStopsWhenTheUserQuits()
        {
            using (var simulator = new InstrumentSimulator())
            using (BasePort port = OpenTcp(simulator))
            {
                var adcp = new AdcpCommunicator(port);
                string folder = Path.Combine(Path.GetTempPath(), "comms_ymodem_" + Guid.NewGuid().ToString("N"));
                var ymodem = new YModem(port, folder, 0, "");
                int lastStatus = 0;
                ymodem.DownloadStatusChanged += arg =>
                {
                    lastStatus = arg.Status;
                    if (arg.Status == 0)
                        ymodem.UserQuit(true);
                };
                adcp.StartDownLoad(AdcpType.Workhorse, -1);
                var worker = new Thread(ymodem.Run);
                worker.Start();

                Assert.True(worker.Join(20000));
                Assert.Equal(-1, lastStatus);
                Assert.True(ymodem.UserQuit(false));
                Assert.True(simulator.WaitForLog("ymodem cancelled", 5000), simulator.Log);
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void FeatureCodeIsInstalledAndThenListed()
        {
            using (var simulator = new InstrumentSimulator())
            using (BasePort port = OpenTcp(simulator))
            {
                string file = Path.GetTempFileName();
                File.WriteAllText(file, "K7Q2M9X4B8C1D6F3G5H0J2L4N6" + Environment.NewLine);
                var session = new Session { Port = port };
                string error = string.Empty;
                Assert.True(session.ReadAndSendFetureCode(file, ref error), error);
                File.Delete(file);

                Assert.True(simulator.WaitForLog("feature installed: ", 2000), simulator.Log);
                string log = simulator.Log;
                int start = log.IndexOf("feature installed: ") + "feature installed: ".Length;
                string installed = log.Substring(start, log.IndexOf('\n', start) - start).Trim();
                // The install ends by sending OL without waiting; its listing comes first.
                var communicator = new AdcpCommunicator(port);
                communicator.WaitForPrompt(5000, ">");
                Dictionary<string, bool> features = communicator.GetFeatures();
                Assert.Contains(features, f => f.Value && installed.StartsWith(f.Key));
            }
        }

        [Fact]
        public void SerialLineToTheInstrument()
        {
            Assert.True(InstrumentSimulator.PtyFixLoaded, "run the tests with LD_PRELOAD=stubs/ptyfix/ptyfix.so");
            using (var simulator = new InstrumentSimulator(SimulatorLink.Serial))
            {
                var manager = new PortManager(new MemorySettings());
                BasePort port = manager.CreateSerialPort(simulator.PortPath, 115200);
                int statusChanges = 0;
                port.StatusChanged += () => statusChanges++;
                Assert.True(port.Open());
                Assert.Equal(Path.GetFileName(simulator.PortPath), port.Name);

                string error = string.Empty;
                var communicator = new AdcpCommunicator(port);
                Assert.True(communicator.ConnectToADCP(1, ref error), error);
                Assert.Contains(port, manager.GetSerialPorts());
                Assert.Contains("RD Instruments", communicator.SendHardwareBreakAndWait());

                port.Close();
                Assert.False(port.IsOpen());
                Assert.Equal(2, statusChanges);
            }
        }

        [Fact]
        public void RecentPortStringReopensThePortMostRecentFirst()
        {
            var settings = new MemorySettings();
            var manager = new PortManager(settings);
            using (var simulator = new InstrumentSimulator())
            {
                BasePort first = manager.CreateEthernetPort("127.0.0.1", simulator.Port, ProtocolType.Tcp);
                manager.AddPortToMRU(first);
                manager.AddPortToMRU(manager.CreateSerialPort("/dev/ttyS0", 9600));
                manager.AddPortToMRU(manager.CreateEthernetPort("localhost", 1001, ProtocolType.Udp));

                List<string> recent = manager.GetRecentPortCollectionFromMRU(PortType.BELTAVEL_Ethernet);
                Assert.Equal(2, recent.Count);
                var pieces = new List<string>();
                PortSettingsSerializer.Decode(recent[1], ref pieces);
                Assert.Equal(new[] { "127.0.0.1", simulator.Port.ToString() }, new[] { pieces[1], pieces[2] });

                BasePort port = manager.CreatePort(PortType.BELTAVEL_None, recent[1]);
                Assert.True(port.IsOpen());
                Assert.Equal(simulator.Port, ((BELTAVELEthernetPort)port).PortNum);
                Assert.Equal(recent[1], settings.Ports[0]);
                string error = string.Empty;
                Assert.True(new AdcpCommunicator(port).ConnectToADCP(1, ref error), error);

                // The instrument going away closes the port.
                simulator.Dispose();
                Assert.True(SpinWait.SpinUntil(() => !port.IsOpen(), 5000));
            }
        }

        [Fact]
        public void ScriptChangesTheSerialPortNamedAfterC()
        {
            Assert.True(InstrumentSimulator.PtyFixLoaded, "run the tests with LD_PRELOAD=stubs/ptyfix/ptyfix.so");
            using (var simulator = new InstrumentSimulator(SimulatorLink.Serial))
            {
                var port = (BELTAVELSerialPort)new PortManager(new MemorySettings()).CreateSerialPort(simulator.PortPath, 9600);
                Assert.True(port.Open());
                var script = new Script
                {
                    Terminal = UiThread.Run(() => { var t = new TerminalControl(); t.CreateControl(); return t; }),
                    Port = port
                };

                script.RunScript(new[] { "$C" + simulator.PortPath + ":19200,N,8,1" });

                Assert.True(simulator.WaitForLog("command: CK", 10000), simulator.Log);
                Assert.Equal(simulator.PortPath, port.Port.PortName);
                Assert.Equal(19200, port.Port.BaudRate);
                Assert.True(port.IsOpen());
                port.Close();
            }
        }
    }
}
