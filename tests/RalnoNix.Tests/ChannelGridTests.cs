/*
 * Drives FormMain's channel grid inside UiDriver.Run. Each test types text into cells through
 * UiDriver.Edit and then checks both the cell text and the DataChnInfo held in the form's AppData.
 * Message boxes are collected with UiDriver.Answer. The column numbers follow the tests' own use:
 * 1 and 2 are the frequencies, 3 and 4 the tones, 9 hopping.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using RalnoNix.Data;
using Xunit;

namespace RalnoNix.Tests
{
    /// <summary>Typing into FormMain's channel grid: dGV_CellEndEdit's frequency and tone rules.</summary>
    public class ChannelGridTests
    {
        /// <summary>
        /// Reads AppData through UiDriver.Field, so assertions see the stored model and not only
        /// what the grid shows.
        /// </summary>
        private static DataChnInfo Channel(FormMain form, int index)
        {
            return UiDriver.Field<DataSetApp>(form, "AppData").dataChannel[index];
        }

        [Fact]
        public void RxFrequencyOpensTheChannelAndIsSnappedToTheGrid()
        {
            // Each test starts from the same defaults rather than from what an earlier test saved.
            UiDriver.ForgetSettings();
            UiDriver.Run(() =>
            {
                FormMain form = UiDriver.StartMain();
                DataGridView grid = form.dGV;

                // 430.1234 MHz lies on neither grid; 5 kHz is nearer below it.
                UiDriver.Edit(grid, 0, 1, "430.1234");
                // Worked example: on the 5 kHz grid, 430.1234 drops to 430.120 (3.4 kHz away); on
                // the 6.25 kHz grid it drops to 430.11875 (4.65 kHz away). The nearer, 430.120,
                // wins.
                Assert.Equal("430.12000", grid.Rows[0].Cells[1].Value);
                // Setting Rx fills Tx with the same value and gives the tone and power columns
                // their defaults.
                Assert.Equal("430.12000", grid.Rows[0].Cells[2].Value);
                Assert.Equal("OFF", grid.Rows[0].Cells[3].Value);
                Assert.Equal("高", grid.Rows[0].Cells[5].Value);
                Assert.False(grid.Rows[0].Cells[2].ReadOnly);
                // Column 0 stays read-only while the Tx cell opens.
                Assert.True(grid.Rows[0].Cells[0].ReadOnly);
                Assert.Equal("430.12000", Channel(form, 0).TxFreq);

                // 6.25 kHz steps stand.
                UiDriver.Edit(grid, 0, 2, "446.00625");
                Assert.Equal("446.00625", Channel(form, 0).TxFreq);

                // Above 480 MHz is pulled down to the band edge.
                UiDriver.Edit(grid, 0, 2, "485");
                // Above the band the value is clamped, while 390 below it is rejected with a
                // message.
                Assert.Equal("480.00000", Channel(form, 0).TxFreq);

                // Clearing Rx closes the row again.
                UiDriver.Edit(grid, 0, 1, "");
                Assert.Equal("", Channel(form, 0).RxFreq);
                Assert.Equal("", grid.Rows[0].Cells[2].Value);
                // An empty Rx empties Tx and locks it again.
                Assert.True(grid.Rows[0].Cells[2].ReadOnly);
                form.Close();
            });
        }

        [Fact]
        public void BadFrequenciesGiveTheirMessageAndRestoreTheCell()
        {
            UiDriver.ForgetSettings();
            UiDriver.Run(() =>
            {
                FormMain form = UiDriver.StartMain();
                DataGridView grid = form.dGV;
                // Answer returns the text of each message box shown during the edit.
                List<string> messages = UiDriver.Answer(() => UiDriver.Edit(grid, 1, 1, "390"));
                Assert.Equal(new[] { "超出频率范围!\n400 -- 480MHz" }, messages);
                Assert.Equal("", grid.Rows[1].Cells[1].Value);
                // The rejected value is undone, so row 1 stays closed.
                Assert.True(grid.Rows[1].Cells[2].ReadOnly);

                // Opens row 1 so that its Tx cell can be edited.
                UiDriver.Edit(grid, 1, 1, "450");
                messages = UiDriver.Answer(() => UiDriver.Edit(grid, 1, 2, "451.1.2"));
                Assert.Equal(new[] { "请输入正确的频率!" }, messages);
                // Bad text brings back the previous Tx value instead of clearing the cell.
                Assert.Equal("450.00000", grid.Rows[1].Cells[2].Value);
                Assert.Equal("450.00000", Channel(form, 1).TxFreq);

                // A lone '.' is no number either.
                messages = UiDriver.Answer(() => UiDriver.Edit(grid, 1, 2, "."));
                Assert.Equal(new[] { "请输入正确的频率!" }, messages);
                Assert.Equal("450.00000", grid.Rows[1].Cells[2].Value);
                form.Close();
            });
        }

        [Fact]
        public void TonesAreTakenFromTheListOrTypedAndRxSetsTx()
        {
            UiDriver.ForgetSettings();
            UiDriver.Run(() =>
            {
                FormMain form = UiDriver.StartMain();
                DataGridView grid = form.dGV;
                UiDriver.Edit(grid, 0, 1, "450");

                // Hopping needs a tone: with none set it snaps back to off.
                UiDriver.Edit(grid, 0, 9, "开启");
                Assert.Equal(0, Channel(form, 0).Jmpfreq);
                Assert.Equal("关闭", grid.Rows[0].Cells[9].Value);

                UiDriver.Edit(grid, 0, 3, "88.5");
                // An Rx tone is copied into Tx as well.
                Assert.Equal("88.5", Channel(form, 0).RxCtsDcs);
                Assert.Equal("88.5", Channel(form, 0).TxCtsDcs);
                Assert.Equal("88.5", grid.Rows[0].Cells[4].Value);

                UiDriver.Edit(grid, 0, 3, "100");
                // The typed tone is normalised to one decimal place.
                Assert.Equal("100.0", grid.Rows[0].Cells[3].Value);
                Assert.Equal("100.0", Channel(form, 0).TxCtsDcs);

                UiDriver.Edit(grid, 0, 4, "d023n");
                // A DCS code is upper-cased, and editing Tx leaves Rx alone.
                Assert.Equal("D023N", Channel(form, 0).TxCtsDcs);
                Assert.Equal("100.0", Channel(form, 0).RxCtsDcs);

                UiDriver.Edit(grid, 0, 9, "开启");
                // With a tone now set, hopping is accepted.
                Assert.Equal(1, Channel(form, 0).Jmpfreq);

                // Not a tone, not a DCS code: the stored code comes back.
                UiDriver.Edit(grid, 0, 4, "D088N");
                Assert.Equal("D023N", grid.Rows[0].Cells[4].Value);
                UiDriver.Edit(grid, 0, 4, "300");
                // "300" is refused too, and the stored Tx code stays.
                Assert.Equal("D023N", Channel(form, 0).TxCtsDcs);

                // Rx OFF turns Tx OFF and hopping off.
                UiDriver.Edit(grid, 0, 3, "OFF");
                Assert.Equal("OFF", Channel(form, 0).TxCtsDcs);
                Assert.Equal(0, Channel(form, 0).Jmpfreq);

                UiDriver.Edit(grid, 0, 6, "窄");
                UiDriver.Edit(grid, 0, 7, "有");
                UiDriver.Edit(grid, 0, 8, "有");
                // The three columns are stored as integer codes, so the check reads them back as
                // numbers.
                Assert.Equal(new[] { 1, 0, 0 }, new[] { Channel(form, 0).BandWide, Channel(form, 0).ScanAdd, Channel(form, 0).BusyLock });
                form.Close();
            });
        }
    }
}
