/*
 * Creates a linked pair of pseudo-terminals with socat, so the program can open a serial port path
 * while a radio process answers on the other end. The constructor starts socat and waits for both
 * link paths to appear. StartRadio runs then or later, once a test has put the memory file in
 * place. Dispose stops the radio before socat and then removes the temporary folder holding the
 * radio end and the memory file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace RalnoNix.Tests
{
    /// <summary>
    /// A serial pseudo-terminal pair made by socat: the program's end is ProgramPort, and the
    /// radio stand-in (stubs/radio) can answer on the other end with its memory in MemoryFile.
    /// Everything it starts is stopped by Dispose.
    /// </summary>
    internal sealed class RadioLink : IDisposable
    {
        public const string ProgramPort = "/dev/ttyUSB9";

        /// <summary>
        /// Unique for each instance; it holds the radio end of the pair and the memory file.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "ralnonix-" + Guid.NewGuid().ToString("N"));
        private readonly Process socat;
        private Process radio;

        public RadioLink(bool withRadio)
        {
            Directory.CreateDirectory(Folder);
            socat = Launch("socat", "pty,raw,echo=0,link=" + ProgramPort + " pty,raw,echo=0,link=" + RadioPort);
            WaitUntil(() => File.Exists(ProgramPort) && File.Exists(RadioPort));
            if (withRadio)
            {
                StartRadio();
            }
        }

        public string RadioPort
        {
            get { return Folder + "/radio"; }
        }

        public string MemoryFile
        {
            get { return Folder + "/memory.bin"; }
        }

        public static string RepositoryRoot
        {
            get
            {
                DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                // Climbs from the test binary's folder until it finds one that holds the stubs
                // folder, below which the radio executable lives.
                while (!Directory.Exists(Path.Combine(dir.FullName, "stubs")))
                {
                    dir = dir.Parent;
                }
                return dir.FullName;
            }
        }

        public void StartRadio()
        {
            string exe = Path.Combine(RepositoryRoot, "stubs/radio/bin/Debug/net48/RadioStandIn.exe");
            radio = Launch("mono", exe + " " + RadioPort + " " + MemoryFile);
            // Ready once the memory file exists at 0x400 bytes. A file written beforehand already
            // meets this, so a test can seed the memory and then start the radio.
            WaitUntil(() => File.Exists(MemoryFile) && new FileInfo(MemoryFile).Length == 0x400);
            Thread.Sleep(1000);
        }

        public void Dispose()
        {
            Stop(radio);
            Stop(socat);
            Directory.Delete(Folder, true);
        }

        // SIGTERM, so that socat removes its links.
        private static void Stop(Process process)
        {
            if (process == null || process.HasExited)
            {
                return;
            }
            // kill with no signal option sends SIGTERM. Kill follows only if the process is still
            // running five seconds later.
            Launch("kill", process.Id.ToString()).WaitForExit();
            if (!process.WaitForExit(5000))
            {
                process.Kill();
            }
        }

        private static Process Launch(string file, string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo(file, arguments);
            start.UseShellExecute = false;
            return Process.Start(start);
        }

        private static void WaitUntil(Func<bool> condition)
        {
            // Up to 100 checks 50 ms apart, about five seconds, then one last check before giving
            // up.
            for (int i = 0; i < 100 && !condition(); i++)
            {
                Thread.Sleep(50);
            }
            if (!condition())
            {
                throw new TimeoutException("the pty pair or the radio stand-in did not come up");
            }
        }
    }
}
