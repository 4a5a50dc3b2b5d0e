/*
 * Covers what the main window does at start-up and in the Settings and Help menus. A start with no
 * ini files must show 16 default channels and write default Setting.ini and Config.ini entries. A
 * caption put into Config.ini must then be used on the next start. The port and language chosen in
 * their dialogs must show at once, be written to Setting.ini and hold on a fresh start, so those
 * tests run the window twice on separate UI threads. The About dialog must show its captions in
 * the default language and then close.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RalnoNix.Tests
{
    /// <summary>The start and the Settings and Help jobs, through FormMain as Program.Main starts it.</summary>
    public class MainWindowTests
    {
        [Fact]
        public void FirstStartShowsSixteenChannelsAndWritesIniDefaults()
        {
            UiDriver.ForgetSettings();
            UiDriver.Run(() =>
            {
                FormMain form = UiDriver.StartMain();
                DataGridView grid = form.dGV;
                // Column 0 holds the one-based channel numbers as text, 1 to 16. Rx is editable
                // from the start, while Tx stays read-only on an empty channel.
                Assert.Equal(16, grid.Rows.Count);
                Assert.Equal("1", grid.Rows[0].Cells[0].Value);
                Assert.Equal("16", grid.Rows[15].Cells[0].Value);
                Assert.False(grid.Rows[0].Cells[1].ReadOnly);
                Assert.True(grid.Rows[0].Cells[2].ReadOnly);
                Assert.Equal(5, UiDriver.Field<ComboBox>(form, "coBox_SQL").SelectedIndex);
                Assert.Equal(5, UiDriver.Field<ComboBox>(form, "coBox_TOT").SelectedIndex);
                Assert.False(UiDriver.Field<CheckBox>(form, "cBox_Vox").Checked);
                Assert.False(UiDriver.Field<NumericUpDown>(form, "Num_Voxgain").Enabled);
                Assert.Equal("CPS", form.Text);
                form.Close();
            });
            // IniValue returns null for a missing key, so these "" asserts prove the keys are
            // written with empty values rather than left out.
            Assert.Equal("", UiDriver.IniValue("Setting.ini", "Port"));
            Assert.Equal("Chinese", UiDriver.IniValue("Setting.ini", "Lang"));
            Assert.Equal("", UiDriver.IniValue("Setting.ini", "tPath"));
            Assert.Equal("OFF", UiDriver.IniValue("Setting.ini", "Hopping"));
            Assert.Equal("CPS", UiDriver.IniValue("Config.ini", "FrmName"));

            // Replaces the Config.ini just written. The second start must take its caption from
            // FrmName, which shows the caption is read from this file at start-up.
            File.WriteAllText(UiDriver.Dir + "Config.ini", "[Config]\nFrmName=Radio CPS\n");
            UiDriver.Run(() =>
            {
                FormMain form = UiDriver.StartMain();
                Assert.Equal("Radio CPS", form.Text);
                form.Close();
            });
        }

        [Fact]
        public void PortChosenInTheDialogIsShownSavedAndKept()
        {
            UiDriver.ForgetSettings();
            // The pty link makes ProgramPort exist as a device path, so the port dialog has it to
            // list. It stays up across both starts and is removed when the using block ends.
            using (RadioLink link = new RadioLink(false))
            {
                UiDriver.Run(() =>
                {
                    FormMain form = UiDriver.StartMain();
                    UiDriver.Answer(() => UiDriver.Click(form, "mSet_Port"), dialog =>
                    {
                        Assert.IsType<FormCom>(dialog);
                        ComboBox ports = UiDriver.Field<ComboBox>(dialog, "coBox_Port");
                        Assert.Contains(RadioLink.ProgramPort, ports.Items.Cast<string>());
                        ports.SelectedItem = RadioLink.ProgramPort;
                        UiDriver.Click(dialog, "btn_OK");
                    });
                    Assert.Equal(RadioLink.ProgramPort, UiDriver.Field<Label>(form, "label_Port").Text);
                    form.Close();
                });
                Assert.Equal(RadioLink.ProgramPort, UiDriver.IniValue("Setting.ini", "Port"));

                // A new start, with only Setting.ini to go on, must show the saved port again.
                UiDriver.Run(() =>
                {
                    FormMain form = UiDriver.StartMain();
                    Assert.Equal(RadioLink.ProgramPort, UiDriver.Field<Label>(form, "label_Port").Text);
                    form.Close();
                });
            }
        }

        [Fact]
        public void LanguageSwitchesCaptionsAndIsSaved()
        {
            UiDriver.ForgetSettings();
            UiDriver.Run(() =>
            {
                FormMain form = UiDriver.StartMain();
                UiDriver.Answer(() => UiDriver.Click(form, "mSet_Language"), dialog =>
                {
                    ComboBox langs = UiDriver.Field<ComboBox>(dialog, "coBox_Lang");
                    Assert.Equal("简体中文", langs.Text);
                    langs.SelectedItem = "English";
                    UiDriver.Click(dialog, "btn_OK");
                });
                // FormMain.lang is static, so it is shared across forms and kept for the rest of
                // the run. The test therefore ends by switching back to Chinese and checking that
                // this is saved too.
                Assert.Equal("English", FormMain.lang);
                Assert.Equal("File", UiDriver.Field<ToolStripMenuItem>(form, "m_File").Text);
                Assert.Equal("Rx Freq.", UiDriver.Field<DataGridViewColumn>(form, "Col_RxFreq").HeaderText);
                Assert.Equal("SQL", UiDriver.Field<Label>(form, "label_SQL").Text);
                // The power column's list items are translated as well, not only the menus,
                // headers and labels.
                Assert.Equal("LOW", UiDriver.Field<DataGridViewComboBoxColumn>(form, "Col_Power").Items[0]);
                form.Close();
            });
            Assert.Equal("English", UiDriver.IniValue("Setting.ini", "Lang"));

            UiDriver.Run(() =>
            {
                FormMain form = UiDriver.StartMain();
                Assert.Equal("File", UiDriver.Field<ToolStripMenuItem>(form, "m_File").Text);
                UiDriver.Answer(() => UiDriver.Click(form, "mSet_Language"), dialog =>
                {
                    UiDriver.Field<ComboBox>(dialog, "coBox_Lang").SelectedItem = "简体中文";
                    UiDriver.Click(dialog, "btn_OK");
                });
                Assert.Equal("文件", UiDriver.Field<ToolStripMenuItem>(form, "m_File").Text);
                Assert.Equal("接收频率", UiDriver.Field<DataGridViewColumn>(form, "Col_RxFreq").HeaderText);
                form.Close();
            });
            Assert.Equal("Chinese", UiDriver.IniValue("Setting.ini", "Lang"));
        }

        [Fact]
        public void AboutShowsCaptionsOfTheLanguageAndCloses()
        {
            UiDriver.ForgetSettings();
            UiDriver.Run(() =>
            {
                FormMain form = UiDriver.StartMain();
                string caption = null;
                UiDriver.Answer(() => UiDriver.Click(form, "mHelp_About"), dialog =>
                {
                    caption = dialog.Text + "/" + UiDriver.Field<Button>(dialog, "btn_Close").Text;
                    UiDriver.Click(dialog, "btn_Close");
                });
                // The title and the button text joined as title/button, both read before the click
                // closes the dialog.
                Assert.Equal("关于/确定", caption);
                Assert.False(Application.OpenForms.OfType<Frm_About>().Any());
                form.Close();
            });
        }
    }
}
