/*
 * Drives the Edit → All channels dialog from the main window and checks the grid it fills. One
 * test fills channels 3 to 5 from a start frequency and checks the stepped values and the settings
 * copied into each of those channels. The other types bad frequencies, checks that each one is
 * refused with a message while the dialog stays open, and checks that the grid stays empty. Each
 * test first deletes the settings files, so the window opens with its first-start defaults.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace RalnoNix.Tests
{
    /// <summary>Edit → All channels: Frm_EditChn as FormMain opens it.</summary>
    public class EditChannelsTests
    {
        /// <summary>
        /// Sets a text box the way a user typing would. The box gets focus first, then focus moves
        /// to Cancel so the box loses it, and that is when the dialog reacts to the entry. The
        /// second test's first two messages arise here, before OK is pressed.
        /// </summary>
        private static void Type(Form dialog, string box, string text)
        {
            TextBox field = UiDriver.Field<TextBox>(dialog, box);
            field.Focus();
            field.Text = text;
            UiDriver.Field<Button>(dialog, "btn_Cancel").Focus();
        }

        [Fact]
        public void ARangeIsFilledSteppingUpFromOneFrequency()
        {
            UiDriver.ForgetSettings();
            UiDriver.Run(() =>
            {
                FormMain form = UiDriver.StartMain();
                UiDriver.Answer(() => UiDriver.Click(form, "mEdit_AllChannel"), dialog =>
                {
                    UiDriver.Field<RadioButton>(dialog, "rBtn_Sel").Checked = true;
                    UiDriver.Field<NumericUpDown>(dialog, "num_Sel1").Value = 3;
                    UiDriver.Field<NumericUpDown>(dialog, "num_Sel2").Value = 5;
                    Type(dialog, "tB_RxFreq", "430.125");
                    Type(dialog, "tB_TxFreq", "435");
                    // Index 2 steps 0.0125 MHz per channel, as the asserts trace: channel 3 gets
                    // 430.12500, channel 4 gets 430.13750 and channel 5 gets 430.15000. Tx 435
                    // climbs the same way, reaching 435.02500 on channel 5.
                    UiDriver.Field<ComboBox>(dialog, "cbB_Intval").SelectedIndex = 2;
                    UiDriver.Field<ComboBox>(dialog, "cbB_SubVoiDec").Text = "D023N";
                    UiDriver.Field<ComboBox>(dialog, "cbB_SubVoiEnc").Text = "D023N";
                    UiDriver.Field<ComboBox>(dialog, "cbB_Power").SelectedIndex = 0;
                    UiDriver.Field<CheckBox>(dialog, "cBox_BusyLock").Checked = true;
                    UiDriver.Click(dialog, "btn_OK");
                });
                DataGridView grid = form.dGV;
                // Grid rows are zero-based, so row 1 is channel 2, just below the range, and row 5
                // is channel 6, just above it. Both must stay empty.
                Assert.Equal("", grid.Rows[1].Cells[1].Value);
                Assert.Equal("430.12500", grid.Rows[2].Cells[1].Value);
                Assert.Equal("430.13750", grid.Rows[3].Cells[1].Value);
                Assert.Equal("430.15000", grid.Rows[4].Cells[1].Value);
                Assert.Equal("435.02500", grid.Rows[4].Cells[2].Value);
                Assert.Equal("D023N", grid.Rows[4].Cells[3].Value);
                Assert.Equal("低", grid.Rows[4].Cells[5].Value);
                Assert.Equal("有", grid.Rows[4].Cells[8].Value);
                Assert.Equal("", grid.Rows[5].Cells[1].Value);
                Assert.False(grid.Rows[4].Cells[2].ReadOnly);
                form.Close();
            });
        }

        [Fact]
        public void EmptyOrOutOfRangeFrequencyKeepsTheDialogOpen()
        {
            UiDriver.ForgetSettings();
            UiDriver.Run(() =>
            {
                FormMain form = UiDriver.StartMain();
                List<string> messages = null;
                bool stayedOpen = false;
                UiDriver.Answer(() => UiDriver.Click(form, "mEdit_AllChannel"), dialog =>
                {
                    messages = UiDriver.Answer(() =>
                    {
                        Type(dialog, "tB_RxFreq", "430.1.2");
                        Type(dialog, "tB_RxFreq", "390");
                        UiDriver.Click(dialog, "btn_OK");
                    });
                    stayedOpen = dialog.Visible;
                    UiDriver.Click(dialog, "btn_Cancel");
                });
                Assert.Equal(new[] { "请输入正确频率!", "超出频率范围!\n400 -- 480MHz", "请输入正确频率!" }, messages);
                Assert.True(stayedOpen);
                Assert.Equal("", form.dGV.Rows[0].Cells[1].Value);
                form.Close();
            });
        }
    }
}
