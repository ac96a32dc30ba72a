/*
 * Starts the instrument stand-in (stubs/AdcpSimulator, run with mono) for a test and stops it on
 * Dispose. Tcp and Udp listen on a free 127.0.0.1 port (Port); Serial joins a new pseudo-terminal
 * /dev/ttyUSB_SIMn (PortPath, listed by SerialPort.GetPortNames) to the stand-in through socat, and
 * a hard break sent there reaches the stand-in through ptyfix (--peer).
 * Log holds what the stand-in reported (commands, breaks, binary byte counts, YModem files).
 *
 * Mono's SerialPort opens a pty only with stubs/ptyfix/ptyfix.so preloaded into the test process
 * itself, so the test run must start with it: LD_PRELOAD=$PWD/stubs/ptyfix/ptyfix.so dotnet test ...
 * (.ci/run does that). PtyFixLoaded tells whether it is in place.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace GalviTix.Tests.Support
{
    public enum SimulatorLink
    {
        Tcp,
        Udp,
        Serial
    }

    public sealed class InstrumentSimulator : IDisposable
    {
        /// <summary>
        /// Static so that instances in parallel tests within this process take turns finding a free
        /// ttyUSB_SIMn number and starting socat; without it two instances could pick the same n.
        /// </summary>
        private static readonly object SerialLock = new object();
        /// <summary>
        /// Filled by Append from the output reader threads and read by Log and WaitForLog; every
        /// access locks this builder, which is also the monitor that WaitForLog sleeps on.
        /// </summary>
        private readonly StringBuilder _log = new StringBuilder();
        private readonly Process _simulator;
        private readonly Process _socat;
        private readonly string _simulatorSide;

        public InstrumentSimulator(SimulatorLink link = SimulatorLink.Tcp, string family = "Workhorse", int intervalMilliseconds = 1000)
        {
            Link = link;
            string exe = FindSimulator();
            string where = "0";
            if (link == SimulatorLink.Serial)
            {
                BuildPtyFix();
                lock (SerialLock)
                {
                    // Takes the lowest n for which neither check finds an entry, e.g. with
                    // ttyUSB_SIM0 and ttyUSB_SIM1 present, n becomes 2.
                    int n = 0;
                    while (File.Exists("/dev/ttyUSB_SIM" + n) || Directory.GetFiles("/dev", "ttyUSB_SIM" + n).Length > 0)
                        n++;
                    PortPath = "/dev/ttyUSB_SIM" + n;
                    // The process id plus n keeps this temp link name apart from those of other
                    // test processes and of other instances here.
                    _simulatorSide = Path.Combine(Path.GetTempPath(), "adcp_sim_" + Process.GetCurrentProcess().Id + "_" + n);
                    _socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + PortPath + " pty,raw,echo=0,link=" + _simulatorSide)
                    {
                        UseShellExecute = false,
                        RedirectStandardError = true
                    });
                    // socat's error output goes into the same log, so its messages appear in the
                    // exception text if the start check below fails.
                    _socat.ErrorDataReceived += (s, e) => Append(e.Data);
                    _socat.BeginErrorReadLine();
                    // Waits up to 5 seconds for both links to appear; on timeout the code goes on
                    // without error, and a failure then shows only through the start check below.
                    DateTime end = DateTime.Now.AddSeconds(5);
                    while (!(File.Exists(PortPath) && File.Exists(_simulatorSide)) && DateTime.Now < end)
                        Thread.Sleep(20);
                }
                where = _simulatorSide + " --peer " + PortPath;
            }

            // Only Serial passes a device path; Tcp and Udp pass the "0" set above.
            string option = link == SimulatorLink.Tcp ? "--tcp" : link == SimulatorLink.Udp ? "--udp" : "--serial";
            // The exe path is quoted because the repository path may hold spaces, while family and
            // interval are passed unquoted.
            _simulator = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + option + " " + where + " --family " + family + " --interval " + intervalMilliseconds)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            // Both streams feed Append from background reader threads, so the log holds stdout and
            // stderr lines in the order they arrive.
            _simulator.OutputDataReceived += (s, e) => Append(e.Data);
            _simulator.ErrorDataReceived += (s, e) => Append(e.Data);
            _simulator.BeginOutputReadLine();
            _simulator.BeginErrorReadLine();

            // Waits up to 20 seconds for the readiness line; on failure Dispose stops the
            // processes and removes links before the exception carries the log collected so far.
            if (!WaitForLog("listening on", 20000))
            {
                Dispose();
                throw new InvalidOperationException("The instrument stand-in did not start: " + Log);
            }
            Match m = Regex.Match(Log, @"listening on (?:tcp|udp) 127\.0\.0\.1:(\d+)");
            if (m.Success)
                Port = int.Parse(m.Groups[1].Value);
        }

        public SimulatorLink Link { get; private set; }

        /// <summary>TCP or UDP port on 127.0.0.1.</summary>
        public int Port { get; private set; }

        /// <summary>Serial device, e.g. /dev/ttyUSB_SIM0.</summary>
        public string PortPath { get; private set; }

        /// <summary>
        /// Returns a copy of all lines so far; later output does not change a string already
        /// returned.
        /// </summary>
        public string Log
        {
            get
            {
                lock (_log)
                {
                    return _log.ToString();
                }
            }
        }

        /// <summary>
        /// Matches ordinally, so case-sensitively, anywhere in the whole log, including lines
        /// logged before the call, so text that is already present returns true at once.
        /// </summary>
        public bool WaitForLog(string text, int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            lock (_log)
            {
                while (_log.ToString().IndexOf(text, StringComparison.Ordinal) < 0)
                {
                    // The remaining time is recomputed after each wakeup because Append pulses on
                    // every line; e.g. with 20000 ms and an unrelated line after 3000 ms, the next
                    // wait is about 17000 ms.
                    int left = (int)(end - DateTime.Now).TotalMilliseconds;
                    if (left <= 0)
                        return false;
                    // Monitor.Wait releases the lock so Append can add lines, then retakes it
                    // before the loop checks again.
                    Monitor.Wait(_log, left);
                }
            }
            return true;
        }

        /// <summary>
        /// Walks up from the test binaries' folder until one holds Directory.Build.props or
        /// GalviTix.sln; trimming the trailing separator makes GetDirectoryName return the parent
        /// rather than the same folder.
        /// </summary>
        public static string RepositoryRoot
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                while (dir != null && !File.Exists(Path.Combine(dir, "Directory.Build.props")) && !File.Exists(Path.Combine(dir, "GalviTix.sln")))
                    dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
                // dir becomes null once the walk passes the filesystem root without a match.
                if (dir == null)
                    throw new InvalidOperationException("Repository root not found above " + AppDomain.CurrentDomain.BaseDirectory);
                return dir;
            }
        }

        public static string PtyFixLibrary
        {
            get { return Path.Combine(RepositoryRoot, "stubs", "ptyfix", "ptyfix.so"); }
        }

        /// <summary>True when ptyfix.so is preloaded into this process, so SerialPort can open a pty.</summary>
        public static bool PtyFixLoaded
        {
            // Reads this process's memory map, so it finds the library actually loaded, not merely
            // an LD_PRELOAD setting; any mapped path containing ptyfix.so counts.
            get { return File.ReadAllText("/proc/self/maps").Contains("ptyfix.so"); }
        }

        public void Dispose()
        {
            Stop(_simulator);
            Stop(_socat);
            foreach (string link in new[] { PortPath, _simulatorSide })
            {
                // Deletes a link only when a listing of its folder finds it; null entries, as for
                // Tcp and Udp, are skipped.
                if (link != null && Directory.GetFiles(Path.GetDirectoryName(link), Path.GetFileName(link)).Length > 0)
                    File.Delete(link);
            }
        }

        private void Append(string line)
        {
            // The async readers pass null at the end of a stream, which is dropped.
            if (line == null)
                return;
            lock (_log)
            {
                _log.AppendLine(line);
                // Wakes every WaitForLog caller so each rechecks for its own text.
                Monitor.PulseAll(_log);
            }
        }

        private static string FindSimulator()
        {
            string bin = Path.Combine(RepositoryRoot, "stubs", "AdcpSimulator", "bin");
            // When several builds exist, such as Debug and Release, the most recently written
            // AdcpSimulator.exe is used.
            string exe = Directory.Exists(bin)
                ? Directory.GetFiles(bin, "AdcpSimulator.exe", SearchOption.AllDirectories).OrderByDescending(File.GetLastWriteTimeUtc).FirstOrDefault()
                : null;
            if (exe == null)
                throw new InvalidOperationException("Build stubs/AdcpSimulator first: " + bin + " holds no AdcpSimulator.exe");
            return exe;
        }

        private static void BuildPtyFix()
        {
            string so = PtyFixLibrary;
            // An existing .so is reused as is, even if ptyfix.c is newer.
            if (File.Exists(so))
                return;
            // Compiles ptyfix.c from the same folder, linking libdl, and waits for gcc; building
            // it does not preload it into this process, which PtyFixLoaded reports separately.
            using (Process gcc = Process.Start(new ProcessStartInfo("gcc", "-shared -fPIC -O2 -o \"" + so + "\" \"" + Path.ChangeExtension(so, ".c") + "\" -ldl") { UseShellExecute = false }))
            {
                gcc.WaitForExit();
            }
        }

        /// <summary>
        /// Used to send signal 15 (SIGTERM) rather than the forced end that Process.Kill sends.
        /// </summary>
        [DllImport("libc", SetLastError = true)]
        private static extern int kill(int pid, int signal);

        private static void Stop(Process process)
        {
            // _socat is null for Tcp and Udp.
            if (process == null)
                return;
            // An InvalidOperationException from querying or ending the process is ignored so
            // Dispose still stops the other process and removes the links.
            try
            {
                if (!process.HasExited)
                {
                    // SIGTERM lets socat remove its links; whatever still runs after a second is killed
                    kill(process.Id, 15);
                    if (!process.WaitForExit(1000))
                        process.Kill();
                }
            }
            catch (InvalidOperationException)
            {
            }
            // Reached in every case, so the Process object is disposed even when ending it failed.
            process.Dispose();
        }
    }
}
