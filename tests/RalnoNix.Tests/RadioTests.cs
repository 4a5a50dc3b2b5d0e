/*
 * Runs the progress dialog's read and write against a radio process on a pty pair, and compares
 * the radio's memory file with the data set block by block. Each transfer runs on its own UI
 * thread through Transfer, after Session has set the static FormMain fields the transfer reads.
 * The tests seed or inspect the memory file that RadioLink's radio keeps. The password test also
 * scripts a radio on the raw port that goes silent partway through the handshake, to check that a
 * failed write leaves the next read still asking for the password.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using RalnoNix.Data;
using Xunit;

namespace RalnoNix.Tests
{
    /// <summary>
    /// Read and write through DataProtocol as Frm_Progress joins it, over a pty to the radio
    /// stand-in.
    /// </summary>
    public class RadioTests
    {
        /// <summary>
        /// Shows Frm_Progress modally with the given caption, which the tests use to choose Read or
        /// Write, and returns its DialogResult. The progress dialog gets the Wait answer, so it is
        /// left to finish its work. Any later box, such as the result message, is closed by the
        /// driver and its text collected. The form and messages leave through locals, since a
        /// lambda cannot assign out parameters.
        /// </summary>
        private static DialogResult Transfer(string caption, DataSetApp data, out Frm_Progress progress, out List<string> messages)
        {
            DialogResult result = DialogResult.None;
            Frm_Progress form = null;
            List<string> shown = null;
            UiDriver.Run(() =>
            {
                form = new Frm_Progress(data);
                form.Text = caption;
                form.portName = RadioLink.ProgramPort;
                shown = UiDriver.Answer(() => result = form.ShowDialog(), UiDriver.Wait);
            });
            progress = form;
            messages = shown;
            return result;
        }

        private static void Session(string password, string newPassword)
        {
            // English, so the asserted message texts match. FlgPwd is set only when a new password
            // is given, and each call clears FlgSet.
            FormMain.lang = "English";
            FormMain.OptPwd = password;
            FormMain.FlgPwd = newPassword != null;
            FormMain.newPwd = newPassword ?? "";
            FormMain.FlgSet = false;
        }

        // A radio that answers the first handshake pass of a write up to its 0x46, swallows the
        // second pass's 02 "PROGRAM" and then falls silent. One stream per direction, as the
        // stand-in has: Mono's FileStream sends a read byte again on the next write of the same
        // stream.
        private static Thread SilentAfterFirstPass(string port)
        {
            Thread radio = new Thread(() =>
            {
                using (FileStream input = new FileStream(port, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1))
                using (FileStream output = new FileStream(port, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1))
                {
                    // The two arrays pair by index: the thread reads asked[i] bytes, then sends
                    // answers[i]. The last round reads 8 bytes and sends nothing, after which the
                    // thread closes both streams and exits.
                    int[] asked = { 8, 1, 1, 4, 1, 1, 8 };
                    byte[][] answers = { new byte[] { 0x06 }, new byte[8], new byte[] { 0x06 },
                        new byte[] { 0x57, 0x01, 0x30, 0x08, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF },
                        new byte[] { 0x06 }, new byte[] { 0x46 }, new byte[0] };
                    for (int i = 0; i < asked.Length; i++)
                    {
                        // Counts bytes until asked[i] have arrived, however the pty splits them;
                        // the bytes themselves are not kept.
                        for (int n = 0; n < asked[i]; n += input.Read(new byte[asked[i]], 0, asked[i] - n))
                        {
                        }
                        output.Write(answers[i], 0, answers[i].Length);
                        output.Flush();
                    }
                }
            });
            // Background, so a radio thread still blocked on a read cannot keep the test process
            // alive.
            radio.IsBackground = true;
            radio.Start();
            return radio;
        }

        private static byte[] Block(byte[] memory, int address)
        {
            // Eight bytes from address, or fewer near the end of the memory.
            return memory.Skip(address).Take(8).ToArray();
        }

        [Fact]
        public void WriteStoresChannelsAndSettingsWhereDataProtocolPutsThem()
        {
            DataSetApp data = new DataSetApp();
            DataChnInfo ch1 = data.dataChannel[0];
            ch1.RxFreq = "430.12500";
            ch1.TxFreq = "435.00000";
            ch1.RxCtsDcs = "100.0";
            ch1.TxCtsDcs = "D023N";
            ch1.PowerMode = 0;
            ch1.BandWide = 1;
            ch1.ScanAdd = 0;
            ch1.BusyLock = 0;
            ch1.Jmpfreq = 1;
            data.dataChannel[1].RxFreq = data.dataChannel[1].TxFreq = "462.56250";
            data.dataChannel[1].RxCtsDcs = "D754I";
            data.dataSysFunc.Sql = 3;
            data.dataSysFunc.ToT = 2;
            data.dataSysFunc.Sidekey = 2;
            data.dataSysFunc.Beep = 0;
            data.dataSysFunc.Voxsw = 1;
            data.dataSysFunc.Voxgain = 4;
            data.dataSysFunc.Rxemerg = 1;
            // No current password, plus a new one, pw12, which the write stores at 0x0130 padded
            // with 0xFF.
            Session("", "pw12");

            using (RadioLink link = new RadioLink(true))
            {
                Frm_Progress progress;
                List<string> messages;
                Assert.Equal(DialogResult.OK, Transfer("Write", data, out progress, out messages));
                Assert.Equal(new[] { "Success！" }, messages);

                byte[] memory = File.ReadAllBytes(link.MemoryFile);
                Assert.Equal(new byte[] { 0x00, 0x25, 0x01, 0x43, 0x00, 0x00, 0x50, 0x43 }, Block(memory, 0x0010));
                Assert.Equal(new byte[] { 0x00, 0x10, 0x23, 0x80, 0x84, 0xFF, 0xFF, 0xFF }, Block(memory, 0x0018));
                Assert.Equal(new byte[] { 0x50, 0x62, 0x25, 0x46, 0x50, 0x62, 0x25, 0x46 }, Block(memory, 0x0020));
                Assert.Equal(new byte[] { 0x54, 0xC7, 0xFF, 0xFF, 0x19, 0xFF, 0xFF, 0xFF }, Block(memory, 0x0028));
                Assert.Equal(Enumerable.Repeat((byte)0xFF, 8), Block(memory, 0x0030));
                Assert.Equal(new byte[] { (byte)'p', (byte)'w', (byte)'1', (byte)'2', 0xFF, 0xFF, 0xFF, 0xFF }, Block(memory, 0x0130));
                Assert.Equal(new byte[] { 1, 1, 0, 1, 4, 0, 1, 1 }, Block(memory, 0x02B0));
                Assert.Equal(1, memory[0x02B8]);
                Assert.Equal(new byte[] { 0x02, 3, 2, 2 }, Block(memory, 0x03C0).Take(4));
                Assert.Equal(new byte[] { 0x00, 0x00, 0xF7, 0x37, 0x30, 0x31, 0x33, 0x50 }, Block(memory, 0x03D0));
            }
        }

        [Fact]
        public void ReadBringsBackWhatTheRadioHolds()
        {
            using (RadioLink link = new RadioLink(false))
            {
                // An all-0xFF memory with a few seeded blocks, written before StartRadio so the
                // radio opens with it. Channel 2 is left all 0xFF and reads back with an empty Rx.
                byte[] memory = Enumerable.Repeat((byte)0xFF, 0x400).ToArray();
                new byte[] { 0x00, 0x25, 0x01, 0x43, 0x00, 0x00, 0x50, 0x43 }.CopyTo(memory, 0x0010);
                new byte[] { 0x70, 0x06, 0x23, 0xC0, 0x05, 0xFF, 0xFF, 0xFF }.CopyTo(memory, 0x0018);
                new byte[] { 3, 0, 1, 1, 2, 1, 0, 1 }.CopyTo(memory, 0x02B0);
                new byte[] { 0x1F, 0x03 }.CopyTo(memory, 0x0330);
                new byte[] { 0x03, 7, 3, 9 }.CopyTo(memory, 0x03C0);
                File.WriteAllBytes(link.MemoryFile, memory);
                link.StartRadio();
                Session("", null);

                Frm_Progress progress;
                List<string> messages;
                Assert.Equal(DialogResult.OK, Transfer("Read", new DataSetApp(), out progress, out messages));

                DataSetApp read = progress.appData;
                Assert.Equal("430.12500", read.dataChannel[0].RxFreq);
                Assert.Equal("435.00000", read.dataChannel[0].TxFreq);
                Assert.Equal("67.0", read.dataChannel[0].RxCtsDcs);
                Assert.Equal("D023I", read.dataChannel[0].TxCtsDcs);
                Assert.Equal(new[] { 0, 1, 0, 1, 0 }, new[] { read.dataChannel[0].Jmpfreq, read.dataChannel[0].BandWide,
                    read.dataChannel[0].PowerMode, read.dataChannel[0].BusyLock, read.dataChannel[0].ScanAdd });
                Assert.Equal("", read.dataChannel[1].RxFreq);
                Assert.Equal(new[] { 1, 1, 7, 3, 9 }, new[] { read.dataSysFunc.Beep, read.dataSysFunc.Save,
                    read.dataSysFunc.Sql, read.dataSysFunc.Sidekey, read.dataSysFunc.ToT });
                Assert.Equal(2, read.dataSysFunc.Voxgain);
                // The bytes 0x1F, 0x03 seeded at 0x0330 read back as 0x31F, low byte first.
                Assert.Equal(0x31F, read.dataSysFunc.Jmpcode);
            }
        }

        [Fact]
        public void WrongPasswordEndsTheReadWithThePasswordError()
        {
            using (RadioLink link = new RadioLink(false))
            {
                byte[] memory = Enumerable.Repeat((byte)0xFF, 0x400).ToArray();
                // Sets the radio's password to "42", at the same 0x0130 where the write test finds
                // pw12; the rest of memory stays 0xFF.
                new byte[] { (byte)'4', (byte)'2' }.CopyTo(memory, 0x0130);
                File.WriteAllBytes(link.MemoryFile, memory);
                DataSetApp data = new DataSetApp();
                Frm_Progress progress;
                List<string> messages;

                // A write whose radio falls silent between the two handshake passes fails, and
                // the next session still asks for the password.
                Session("", null);
                // The scripted thread owns the radio end until its script ends. StartRadio comes
                // only after Join has seen it finish, so the two never read the same pty at once.
                Thread silent = SilentAfterFirstPass(link.RadioPort);
                Assert.Equal(DialogResult.Cancel, Transfer("Write", data, out progress, out messages));
                Assert.Equal(new[] { "Communication failed!" }, messages);
                Assert.True(silent.Join(5000));
                link.StartRadio();

                Assert.Equal(DialogResult.Cancel, Transfer("Read", data, out progress, out messages));
                Assert.Equal(new[] { "Password error!" }, messages);
                // A failed read leaves the data set that was passed in as the form's appData, not
                // replaced.
                Assert.Same(data, progress.appData);

                Session("43", null);
                Assert.Equal(DialogResult.Cancel, Transfer("Read", data, out progress, out messages));
                Assert.Equal(new[] { "Password error!" }, messages);

                Session("42", null);
                Assert.Equal(DialogResult.OK, Transfer("Read", data, out progress, out messages));
                // The read leaves the radio's memory file byte for byte as it was seeded.
                Assert.Equal(memory, File.ReadAllBytes(link.MemoryFile));
            }
        }
    }
}
