/*
 * Program.cs: AdcpSimulator, the instrument stand-in used for running and testing the program here;
 * not project code. A simulated ADCP for sessions without an instrument.
 *
 *   mono AdcpSimulator.exe [--tcp PORT] [--udp PORT] [--serial PATH [--peer LINK]] [--family Workhorse|SentinelV|RiverRay] [--interval MS]
 *
 * --tcp PORT     listens on 127.0.0.1:PORT, one client at a time (PORT 0 picks a free port)
 * --udp PORT     binds 127.0.0.1:PORT and answers each datagram to its sender
 * --serial PATH  talks over a tty or pseudo-terminal device file (for example the second pty of
 *                "socat pty,raw,echo=0,link=/dev/ttyUSB_SIM0 pty,raw,echo=0,link=/tmp/adcp_sim")
 * --peer LINK    the program's side of that pty pair (/dev/ttyUSB_SIM0): a pty carries no line break,
 *                so a break the program sets there comes through the FIFO /tmp/ptyfix-break-N
 *                (N of /dev/pts/N) that stubs/ptyfix writes and this reads
 * --family       the instrument family in the wake-up banner (Workhorse by default)
 * --interval MS  time between ensembles after CS (1000 by default)
 *
 * Each transport gets its own instrument. A line "listening on tcp 127.0.0.1:PORT" (udp, serial
 * likewise) tells when it is ready; what it receives is logged on standard output.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace AdcpSimulator
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string family = "Workhorse";
            int interval = 1000;
            string peer = null;
            var links = new System.Collections.Generic.List<string[]>();
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--tcp":
                    case "--udp":
                    case "--serial":
                        links.Add(new[] { args[i], args[i + 1] });
                        break;
                    case "--family":
                        family = args[i + 1].ToLowerInvariant() == "sentinelv" ? "SentinelV" : args[i + 1].ToLowerInvariant() == "riverray" ? "RiverRay" : "Workhorse";
                        break;
                    case "--interval":
                        interval = int.Parse(args[i + 1]);
                        break;
                    case "--peer":
                        peer = args[i + 1];
                        break;
                    default:
                        links.Clear();
                        i = args.Length;
                        break;
                }
            }
            if (links.Count == 0 || args.Length % 2 != 0)
            {
                Console.Error.WriteLine("usage: mono AdcpSimulator.exe [--tcp PORT] [--udp PORT] [--serial PATH [--peer LINK]] [--family Workhorse|SentinelV|RiverRay] [--interval MS]");
                return 2;
            }

            var threads = new System.Collections.Generic.List<Thread>();
            foreach (string[] link in links)
            {
                var instrument = new Instrument(family, interval);
                string kind = link[0], where = link[1];
                var thread = new Thread(() =>
                {
                    try
                    {
                        if (kind == "--tcp")
                            RunTcp(instrument, int.Parse(where));
                        else if (kind == "--udp")
                            RunUdp(instrument, int.Parse(where));
                        else
                        {
                            if (peer != null)
                                ListenForBreaks(instrument, peer);
                            RunSerial(instrument, where);
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.Error.WriteLine(kind.Substring(2) + " " + where + ": " + ex.Message);
                    }
                    Environment.Exit(1);
                });
                thread.Start();
                threads.Add(thread);
            }
            foreach (Thread t in threads)
                t.Join();
            return 0;
        }

        private static void Ready(Instrument instrument, string what)
        {
            Console.Out.WriteLine("[" + instrument.Family + "] listening on " + what);
            Console.Out.Flush();
        }

        private static void RunTcp(Instrument instrument, int port)
        {
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Ready(instrument, "tcp 127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
            byte[] buffer = new byte[4096];
            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    client.NoDelay = true;
                    NetworkStream stream = client.GetStream();
                    Console.Out.WriteLine("[" + instrument.Family + "] client " + client.Client.RemoteEndPoint);
                    instrument.Attach(bytes =>
                    {
                        try
                        {
                            stream.Write(bytes, 0, bytes.Length);
                        }
                        catch (Exception)
                        {
                        }
                    });
                    try
                    {
                        int n;
                        while ((n = stream.Read(buffer, 0, buffer.Length)) > 0)
                            instrument.Receive(buffer, n);
                    }
                    catch (IOException)
                    {
                    }
                    instrument.Detach();
                    Console.Out.WriteLine("[" + instrument.Family + "] client gone");
                }
            }
        }

        private static void RunUdp(Instrument instrument, int port)
        {
            var udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, port));
            Ready(instrument, "udp 127.0.0.1:" + ((IPEndPoint)udp.Client.LocalEndPoint).Port);
            IPEndPoint sender = null;
            instrument.Attach(bytes =>
            {
                // One datagram per reply; a YModem or PD0 block fits in one
                if (sender != null)
                    udp.Send(bytes, bytes.Length, sender);
            });
            while (true)
            {
                var from = new IPEndPoint(IPAddress.Any, 0);
                byte[] data;
                try
                {
                    data = udp.Receive(ref from);
                }
                catch (SocketException)
                {
                    continue;
                }
                sender = from;
                instrument.Receive(data, data.Length);
            }
        }

        private static void RunSerial(Instrument instrument, string path)
        {
            // Raw line; PARMRK makes a break condition readable as FF 00 00 (a data byte FF comes doubled)
            bool marked = Stty(path, "raw -echo -ignbrk -brkint -ignpar parmrk 9600");
            instrument.BaudChanged = baud => Stty(path, baud.ToString());
            using (var reader = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1))
            using (var writer = new FileStream(path, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1))
            {
                instrument.Attach(bytes =>
                {
                    writer.Write(bytes, 0, bytes.Length);
                    writer.Flush();
                });
                Ready(instrument, "serial " + path);
                byte[] buffer = new byte[4096];
                byte[] data = new byte[4096];
                int mark = 0;
                while (true)
                {
                    int n = reader.Read(buffer, 0, buffer.Length);
                    if (n <= 0)
                    {
                        // The far end of a pty was closed; it may be opened again
                        Thread.Sleep(50);
                        continue;
                    }
                    int count = 0;
                    for (int i = 0; i < n; i++)
                    {
                        byte b = buffer[i];
                        if (!marked || (mark == 0 && b != 0xFF))
                        {
                            data[count++] = b;
                        }
                        else if (mark == 0)
                        {
                            mark = 1;
                        }
                        else if (mark == 1)
                        {
                            mark = b == 0 ? 2 : 0;
                            if (b != 0)
                                data[count++] = b;
                        }
                        else
                        {
                            mark = 0;
                            if (b != 0)
                            {
                                data[count++] = b;
                                continue;
                            }
                            instrument.Receive(data, count);
                            count = 0;
                            instrument.LineBreak();
                        }
                    }
                    instrument.Receive(data, count);
                }
            }
        }

        private static void ListenForBreaks(Instrument instrument, string peer)
        {
            string pts = Run("readlink", "-f " + peer).Trim();
            if (!pts.StartsWith("/dev/pts/"))
                throw new IOException(peer + " is no pseudo-terminal");
            string fifo = "/tmp/ptyfix-break-" + pts.Substring("/dev/pts/".Length);
            File.Delete(fifo);
            Run("mkfifo", fifo);
            AppDomain.CurrentDomain.ProcessExit += (s, e) => File.Delete(fifo);
            new Thread(() =>
            {
                byte[] buffer = new byte[64];
                while (true)
                {
                    // Opening waits for a writer; the FIFO ends (0) when the writer closes it
                    using (var reader = new FileStream(fifo, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1))
                    {
                        int n;
                        while ((n = reader.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            for (int i = 0; i < n; i++)
                                instrument.LineBreak();
                        }
                    }
                }
            }) { IsBackground = true }.Start();
        }

        private static bool Stty(string path, string settings)
        {
            try
            {
                Run("stty", "-F " + path + " " + settings);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static string Run(string file, string arguments)
        {
            var info = new ProcessStartInfo(file, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (Process p = Process.Start(info))
            {
                string output = p.StandardOutput.ReadToEnd();
                string error = p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0)
                    throw new IOException(file + " " + arguments + ": " + error.Trim());
                return output;
            }
        }
    }
}
