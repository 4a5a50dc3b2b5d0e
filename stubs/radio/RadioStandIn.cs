// Stand-in for the 16-channel UHF radio, for machines that have none. It opens its end of a
// pseudo-terminal pair (made by socat) and answers the programming protocol that
// src/Data/DataProtocol.cs speaks. Every answer comes from the radio's memory 0x0000-0x03FF,
// kept in a 1024-byte file (created all 0xFF when missing, written through on every write frame).
//   02 "PROGRAM" -> 06       02 then silence -> 8 ident bytes (memory 0x0000-0x0007)
//   06 -> 06                 45 -> 46 (end of session / second pass of a write)
//   52 hi lo n -> 57 hi lo n and n bytes of memory at hi:lo (the password is at 0x0130)
//   57 hi lo n + n bytes -> bytes stored, 06
// Unknown bytes are ignored; beyond 0x03FF reads give 0xFF and writes are dropped.
// Usage: mono RadioStandIn.exe [-v] <pty-path> <memory-file>    (-v: one line per frame)
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Text;
using System.Threading;

namespace RadioStandIn
{
    static class Program
    {
        const int MemorySize = 0x400;
        const int LoneTimeout = 100;    // ms of silence after 02 that make it a lone 02
        const int FrameTimeout = 500;   // ms allowed between the bytes of one frame

        static readonly BlockingCollection<byte> received = new BlockingCollection<byte>();
        static readonly byte[] memory = new byte[MemorySize];
        static FileStream memoryFile;
        static FileStream portOut;
        static bool verbose;

        static int Main(string[] args)
        {
            verbose = args.Length == 3 && args[0] == "-v";
            if (args.Length != (verbose ? 3 : 2))
            {
                Console.Error.WriteLine("usage: mono RadioStandIn.exe [-v] <pty-path> <memory-file>");
                return 2;
            }
            string portPath = args[args.Length - 2], memoryPath = args[args.Length - 1];

            byte[] old = File.Exists(memoryPath) ? File.ReadAllBytes(memoryPath) : new byte[0];
            for (int i = 0; i < MemorySize; i++)
                memory[i] = i < old.Length ? old[i] : (byte)0xFF;
            memoryFile = new FileStream(memoryPath, FileMode.Create, FileAccess.Write);
            Save();

            // One stream per direction, so the reader thread and the replies share no state.
            FileStream portIn = new FileStream(portPath, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
            portOut = new FileStream(portPath, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
            new Thread(() => ReadPort(portIn)) { IsBackground = true }.Start();
            Serve();
            return 0;
        }

        static void ReadPort(FileStream port)
        {
            byte[] buffer = new byte[256];
            try
            {
                int n;
                while ((n = port.Read(buffer, 0, buffer.Length)) > 0)
                    for (int i = 0; i < n; i++)
                        received.Add(buffer[i]);
            }
            catch (IOException)
            {
            }
            received.CompleteAdding();
        }

        static void Serve()
        {
            int pending = -1;
            while (true)
            {
                int cmd = pending >= 0 ? pending : Next(Timeout.Infinite);
                pending = -1;
                if (cmd < 0)
                    return;
                if (cmd == 0x02)
                {
                    int next = Next(LoneTimeout);
                    if (next < 0 && !received.IsCompleted)
                        Reply("02 -> ident", Read(0x0000, 8));
                    else if (next == 'P')
                    {
                        byte[] rest = Take(6);
                        if (rest != null && Encoding.ASCII.GetString(rest) == "ROGRAM")
                            Reply("02 PROGRAM -> 06", 0x06);
                    }
                    else
                        pending = next;
                }
                else if (cmd == 0x06)
                    Reply("06 -> 06", 0x06);
                else if (cmd == 0x45)
                    Reply("45 -> 46", 0x46);
                else if (cmd == 0x52 || cmd == 0x57)
                {
                    byte[] head = Take(3);
                    if (head == null)
                        continue;
                    int address = head[0] << 8 | head[1], length = head[2];
                    string frame = string.Format("{0:X2} {1:X4} {2:X2}", cmd, address, length);
                    if (cmd == 0x52)
                    {
                        byte[] reply = new byte[4 + length];
                        reply[0] = 0x57;
                        Array.Copy(head, 0, reply, 1, 3);
                        Array.Copy(Read(address, length), 0, reply, 4, length);
                        Reply(frame + " -> " + BitConverter.ToString(reply, 4), reply);
                    }
                    else
                    {
                        byte[] data = Take(length);
                        if (data == null)
                            continue;
                        for (int i = 0; i < length && address + i < MemorySize; i++)
                            memory[address + i] = data[i];
                        Save();
                        Reply(frame + " " + BitConverter.ToString(data) + " -> 06", 0x06);
                    }
                }
            }
        }

        // The next byte from the port, or -1 after timeout ms or when the port is gone.
        static int Next(int timeout)
        {
            byte b;
            return received.TryTake(out b, timeout) ? b : -1;
        }

        // count bytes, or null when the frame stalls (what came of it is dropped).
        static byte[] Take(int count)
        {
            byte[] bytes = new byte[count];
            for (int i = 0; i < count; i++)
            {
                int b = Next(FrameTimeout);
                if (b < 0)
                    return null;
                bytes[i] = (byte)b;
            }
            return bytes;
        }

        static byte[] Read(int address, int length)
        {
            byte[] bytes = new byte[length];
            for (int i = 0; i < length; i++)
                bytes[i] = address + i < MemorySize ? memory[address + i] : (byte)0xFF;
            return bytes;
        }

        static void Save()
        {
            memoryFile.Position = 0;
            memoryFile.Write(memory, 0, MemorySize);
            memoryFile.Flush();
        }

        static void Reply(string log, params byte[] bytes)
        {
            portOut.Write(bytes, 0, bytes.Length);
            portOut.Flush();
            if (verbose)
                Console.WriteLine(log);
        }
    }
}
