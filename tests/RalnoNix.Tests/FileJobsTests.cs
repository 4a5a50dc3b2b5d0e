/*
 * Exercises the File menu of the main window end to end. Values edited in the grid and the
 * settings controls are saved to a temporary XML file, cleared with New and brought back with
 * Open. A broken or foreign file, or a declined New, must leave the current data alone. Each test
 * answers the modal dialogs the menu opens: a file dialog by typing the path and pressing its
 * button, a confirmation box by setting its DialogResult.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using RalnoNix.Data;
using Xunit;

namespace RalnoNix.Tests
{
    /// <summary>File → Save As, Save, Open and New, through FormMain's menus and dialogs.</summary>
    public class FileJobsTests
    {
        /// <summary>
        /// Reads the form's private AppData field by reflection, so the asserts can check the
        /// stored values behind the grid, such as the numeric PowerMode behind the shown power
        /// text.
        /// </summary>
        private static DataSetApp Data(FormMain form)
        {
            return UiDriver.Field<DataSetApp>(form, "AppData");
        }

        [Fact]
        public void SaveAsThenOpenGivesBackTheGridAndSettings()
        {
            // A fresh name for each run, so no earlier file is read back by chance; the file is
            // deleted at the end.
            string file = Path.Combine(Path.GetTempPath(), "ralnonix-save-" + System.Guid.NewGuid().ToString("N") + ".xml");
            UiDriver.ForgetSettings();
            UiDriver.Run(() =>
            {
                FormMain form = UiDriver.StartMain();
                DataGridView grid = form.dGV;
                UiDriver.Edit(grid, 2, 1, "438.5");
                UiDriver.Edit(grid, 2, 3, "D754I");
                UiDriver.Edit(grid, 2, 5, "低");
                UiDriver.Field<ComboBox>(form, "coBox_SQL").SelectedIndex = 2;
                UiDriver.Field<ComboBox>(form, "coBox_TOT").SelectedIndex = 0;
                UiDriver.Field<CheckBox>(form, "cBox_Vox").Checked = true;
                UiDriver.Field<NumericUpDown>(form, "Num_Voxgain").Value = 3;

                // Save with no file yet acts as Save As.
                UiDriver.Answer(() => UiDriver.Click(form, "mFile_Save"), UiDriver.FileName(file));
                Assert.True(File.Exists(file));
                // Yes confirms the clear, and the grid cell and the SQL index fall back to their
                // first-start values, so the later asserts show that Open really restores them.
                UiDriver.Answer(() => UiDriver.Click(form, "mFile_New"), dialog => dialog.DialogResult = DialogResult.Yes);
                Assert.Equal("", grid.Rows[2].Cells[1].Value);
                Assert.Equal(5, UiDriver.Field<ComboBox>(form, "coBox_SQL").SelectedIndex);

                UiDriver.Answer(() => UiDriver.Click(form, "mFile_Open"), UiDriver.FileName(file));
                Assert.Equal("438.50000", grid.Rows[2].Cells[1].Value);
                Assert.Equal("D754I", grid.Rows[2].Cells[4].Value);
                Assert.Equal("低", grid.Rows[2].Cells[5].Value);
                // The grid's 低 is stored as PowerMode 0, the same index 0 that the channel
                // dialog's power list turns into 低.
                Assert.Equal(0, Data(form).dataChannel[2].PowerMode);
                Assert.Equal(2, UiDriver.Field<ComboBox>(form, "coBox_SQL").SelectedIndex);
                Assert.Equal(0, UiDriver.Field<ComboBox>(form, "coBox_TOT").SelectedIndex);
                Assert.Equal(3, Data(form).dataSysFunc.Voxgain);
                Assert.True(UiDriver.Field<NumericUpDown>(form, "Num_Voxgain").Enabled);

                // Save writes the open file again.
                UiDriver.Edit(grid, 2, 1, "439");
                // Clicked outside Answer, so a dialog here would hang the test. With a file open,
                // Save writes straight to it, and the "439" typed is stored in the grid's
                // five-decimal form, which is checked in the file after the form closes.
                UiDriver.Click(form, "mFile_Save");
                form.Close();
            });
            Assert.Contains("接收频率=\"439.00000\"", File.ReadAllText(file));
            File.Delete(file);
        }

        [Fact]
        public void OpenOfABrokenOrForeignFileFailsAndKeepsTheData()
        {
            UiDriver.ForgetSettings();
            UiDriver.Run(() =>
            {
                FormMain form = UiDriver.StartMain();
                UiDriver.Edit(form.dGV, 0, 1, "450");
                // A truncated document and a well-formed one with another root element. Both must
                // give the same single failure message and leave 450.00000 for channel 1 in the
                // data and in the grid.
                foreach (string content in new[] { "<AT><信道数据 a=\"1\"", "<?xml version=\"1.0\"?><other/>" })
                {
                    string file = Path.Combine(Path.GetTempPath(), "ralnonix-bad-" + System.Guid.NewGuid().ToString("N") + ".xml");
                    File.WriteAllText(file, content);
                    List<string> messages = UiDriver.Answer(() => UiDriver.Click(form, "mFile_Open"), UiDriver.FileName(file));
                    Assert.Equal(new[] { "读取文件失败！" }, messages);
                    Assert.Equal("450.00000", Data(form).dataChannel[0].RxFreq);
                    Assert.Equal("450.00000", form.dGV.Rows[0].Cells[1].Value);
                    File.Delete(file);
                }
                form.Close();
            });
        }

        [Fact]
        public void NewAsksFirstAndNoKeepsTheData()
        {
            UiDriver.ForgetSettings();
            UiDriver.Run(() =>
            {
                FormMain form = UiDriver.StartMain();
                UiDriver.Edit(form.dGV, 0, 1, "450");
                List<string> messages = UiDriver.Answer(() => UiDriver.Click(form, "mFile_New"), dialog => dialog.DialogResult = DialogResult.No);
                Assert.Equal(new[] { "所有数据将被清除?" }, messages);
                Assert.Equal("450.00000", form.dGV.Rows[0].Cells[1].Value);

                UiDriver.Answer(() => UiDriver.Click(form, "mFile_New"), dialog => dialog.DialogResult = DialogResult.Yes);
                Assert.Equal("", form.dGV.Rows[0].Cells[1].Value);
                // After the clear, the Tx cell is read-only again, as on a first start with an
                // empty Rx.
                Assert.True(form.dGV.Rows[0].Cells[2].ReadOnly);
                Assert.Equal("", Data(form).dataChannel[0].RxFreq);

                UiDriver.Click(form, "mFile_Exit");
                Assert.True(form.IsDisposed);
            });
        }
    }
}
