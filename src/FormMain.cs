/*
 * Runs the main window of a channel-programming tool. It shows one grid row per entry of
 * AppData.dataChannel and binds the system options in AppData.dataSysFunc to combo boxes, check
 * boxes and a numeric box. Grid edits are checked and normalized in dGV_CellEndEdit before they
 * reach AppData. Open and Save pass AppData to FileTools, and Read and Write hand it to
 * Frm_Progress with the selected serial port. Port, language, tuning-table path and hopping switch
 * live in Setting.ini and the window title in Config.ini; they are read in the constructor and
 * written back whenever one of them changes. Load must create every grid row before
 * changeFormLanguage runs, because that call ends in changeChnLanguage, LoadData and
 * bindTheControls, and LoadData indexes every row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.IO.Ports;   //用新的Serial必须引用的命名空间
using System.Runtime.InteropServices;   //DllImport

using RalnoNix.Data;
using RalnoNix;
using RalnoNix.Properties;
using System.Threading;
using System.Globalization;
using Microsoft.Win32;
using System.ComponentModel;
using System.Text;

namespace RalnoNix
{
     /// <summary>
     /// FormMain both lays out its controls and handles their events. Its public static fields
     /// exist once per process, so other classes and any second FormMain see and change the same
     /// port, language, password, path and hopping values.
     /// </summary>
     public class FormMain : Form
    {
        /// <summary>
        /// Every settings write in this class goes through this call, and none of the callers
        /// checks the returned value, so a failed write is silent.
        /// </summary>
        [DllImport("kernel32")]//返回0表示失败，非0为成功
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        /// <summary>
        /// Each caller passes "Error" as the default and compares the result with it to tell a
        /// missing key apart from a present one. The buffer holds at most size characters, so
        /// longer values come back truncated.
        /// </summary>
        [DllImport("kernel32")]//返回取得字符串缓冲区的长度
        private static extern long GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        #region -- Components -------------------

        /// <summary>
        /// Owns the components created with it, timer1 among them, so disposing the form also stops
        /// and releases the timer.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Releases the container's components only on an explicit dispose, then lets the base Form
        /// release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_File;
        private System.Windows.Forms.ToolStripMenuItem mFile_New;
        private System.Windows.Forms.ToolStripMenuItem mFile_Open;
        private System.Windows.Forms.ToolStripMenuItem mFile_Save;
        private System.Windows.Forms.ToolStripMenuItem mFile_SaveAs;
        private System.Windows.Forms.ToolStripMenuItem mFile_Exit;
        private System.Windows.Forms.ToolStripMenuItem m_Edit;
        private System.Windows.Forms.ToolStripMenuItem m_Program;
        private System.Windows.Forms.ToolStripMenuItem mProgram_Write;
        private System.Windows.Forms.ToolStripMenuItem mProgram_Read;
        private System.Windows.Forms.ToolStripMenuItem m_Setting;
        private System.Windows.Forms.ToolStripMenuItem mSet_Port;
        private System.Windows.Forms.ToolStripMenuItem mSet_Language;
        private System.Windows.Forms.ToolStripMenuItem m_Help;
        private System.Windows.Forms.ToolStripMenuItem mHelp_About;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton tsBtn_New;
        private System.Windows.Forms.ToolStripButton tsBtn_Open;
        private System.Windows.Forms.ToolStripButton tsBtn_Save;
        private System.Windows.Forms.ToolStripButton tsBtn_Write;
        private System.Windows.Forms.ToolStripButton tsBtn_Read;
        private System.Windows.Forms.ToolStripSeparator toolStripButton4;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label_Port;
        private System.Windows.Forms.Label label_Date;
        private System.Windows.Forms.Label label_Empty;
        private System.Windows.Forms.Label label_FreqRange;
        /// <summary>
        /// Enabled at design time with a 1000 ms interval; each tick rewrites label_Date with the
        /// current local time.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label label_model;
        private System.Windows.Forms.ToolStripMenuItem mEdit_AllChannel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        /// <summary>
        /// SelectedIndex is bound to the ToT field and the list has eleven entries, so valid
        /// indices run from 0 to 10; bindTheControls clamps ToT to that range before binding.
        /// </summary>
        private System.Windows.Forms.ComboBox coBox_TOT;
        private System.Windows.Forms.Label label_TOT;
        private System.Windows.Forms.ComboBox coBox_Scan;
        private System.Windows.Forms.Label label_Scan;
        private System.Windows.Forms.Label label_SideKey;
        private System.Windows.Forms.Label label_SQL;
        /// <summary>
        /// Bound to Sidekey; changeChnLanguage rebuilds this list with four entries, matching the
        /// clamp of Sidekey to 3.
        /// </summary>
        private System.Windows.Forms.ComboBox coBox_Key;
        /// <summary>
        /// Bound to Sql; ten entries give indices 0 to 9, the same limit bindTheControls enforces.
        /// </summary>
        private System.Windows.Forms.ComboBox coBox_SQL;
        private System.Windows.Forms.ComboBox coBox_Vocsel;
        private System.Windows.Forms.ComboBox coBox_Vocsw;
        private System.Windows.Forms.Label label_VoicSw;
        private System.Windows.Forms.Label label_VocSel;
        private System.Windows.Forms.ComboBox coBox_RxEmerg;
        private System.Windows.Forms.Label label_Emerg;
        private System.Windows.Forms.Label label_VoxGain;
        private System.Windows.Forms.CheckBox cBox_Vox;
        /// <summary>
        /// Bound to Voxgain with a designer maximum of 5; Num_Voxgain_ValueChanged raises a 0 to 1.
        /// </summary>
        private System.Windows.Forms.NumericUpDown Num_Voxgain;
        private System.Windows.Forms.CheckBox cBox_VoxRx;
        private System.Windows.Forms.CheckBox cBox_Htxdis;
        private System.Windows.Forms.CheckBox cBox_Ltxdis;
        private System.Windows.Forms.TextBox tB_NewPwd;
        private System.Windows.Forms.TextBox tB_Pwd;
        private System.Windows.Forms.Label label_Pwd;
        /// <summary>
        /// Read-only display of TunePath; it changes only through btn_Input_Click, btn_Clr_Click
        /// and bindTheControls.
        /// </summary>
        private System.Windows.Forms.TextBox tB_Path;
        private System.Windows.Forms.Button btn_Input;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button btn_Clr;
        /// <summary>
        /// Mirrors FlgSet; its CheckedChanged handler writes the Hopping key whenever the state
        /// flips, including flips made by code.
        /// </summary>
        private System.Windows.Forms.CheckBox ckBox_Write;
        private System.Windows.Forms.CheckBox cBox_NewPwd;
        private System.Windows.Forms.ComboBox coBox_Save;        
        private System.Windows.Forms.Label label_Save;
        private System.Windows.Forms.Label label_Tone;
        private System.Windows.Forms.ComboBox coBox_Tone;
        private System.Windows.Forms.Label label_SetPwd;
        /// <summary>
        /// Enables or disables tB_Pwd; the password text and OptPwd are kept when it is unchecked.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBox1;

        /// <summary>
        /// Builds every control, and most text, size and position values are taken from the form's
        /// resources under each control's name. changeFormLanguage later reapplies those same keys
        /// for the menus and tool bar. Each tool bar button shares its handler with the matching
        /// menu item. Grid column order fixes the indices dGV_CellEndEdit switches on: 0 channel, 1
        /// and 2 frequencies, 3 and 4 tones, 5 power, 6 bandwidth, 7 scan, 8 busy lock, 9 hopping.
        /// Both tone columns share one item array. The lists for columns 5 to 9 are replaced in
        /// changeChnLanguage before any data is shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.m_File = new System.Windows.Forms.ToolStripMenuItem();
            this.mFile_New = new System.Windows.Forms.ToolStripMenuItem();
            this.mFile_Open = new System.Windows.Forms.ToolStripMenuItem();
            this.mFile_Save = new System.Windows.Forms.ToolStripMenuItem();
            this.mFile_SaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mFile_Exit = new System.Windows.Forms.ToolStripMenuItem();
            this.m_Edit = new System.Windows.Forms.ToolStripMenuItem();
            this.mEdit_AllChannel = new System.Windows.Forms.ToolStripMenuItem();
            this.m_Program = new System.Windows.Forms.ToolStripMenuItem();
            this.mProgram_Write = new System.Windows.Forms.ToolStripMenuItem();
            this.mProgram_Read = new System.Windows.Forms.ToolStripMenuItem();
            this.m_Setting = new System.Windows.Forms.ToolStripMenuItem();
            this.mSet_Port = new System.Windows.Forms.ToolStripMenuItem();
            this.mSet_Language = new System.Windows.Forms.ToolStripMenuItem();
            this.m_Help = new System.Windows.Forms.ToolStripMenuItem();
            this.mHelp_About = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.tsBtn_New = new System.Windows.Forms.ToolStripButton();
            this.tsBtn_Open = new System.Windows.Forms.ToolStripButton();
            this.tsBtn_Save = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtn_Read = new System.Windows.Forms.ToolStripButton();
            this.tsBtn_Write = new System.Windows.Forms.ToolStripButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label_model = new System.Windows.Forms.Label();
            this.label_Date = new System.Windows.Forms.Label();
            this.label_Empty = new System.Windows.Forms.Label();
            this.label_FreqRange = new System.Windows.Forms.Label();
            this.label_Port = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.dGV = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.Col_CH = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_RxFreq = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_TxFreq = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_RxCTS = new DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn();
            this.Col_TxCTS = new DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn();
            this.Col_Power = new DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn();
            this.Col_BandWide = new DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn();
            this.Col_ScanAdd = new DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn();
            this.Col_BusyLock = new DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn();
            this.Col_JmpFreq = new DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn();
            this.coBox_TOT = new System.Windows.Forms.ComboBox();
            this.label_TOT = new System.Windows.Forms.Label();
            this.coBox_Scan = new System.Windows.Forms.ComboBox();
            this.label_Scan = new System.Windows.Forms.Label();
            this.label_SideKey = new System.Windows.Forms.Label();
            this.label_SQL = new System.Windows.Forms.Label();
            this.coBox_Key = new System.Windows.Forms.ComboBox();
            this.coBox_SQL = new System.Windows.Forms.ComboBox();
            this.coBox_Vocsel = new System.Windows.Forms.ComboBox();
            this.coBox_Vocsw = new System.Windows.Forms.ComboBox();
            this.label_VoicSw = new System.Windows.Forms.Label();
            this.label_VocSel = new System.Windows.Forms.Label();
            this.coBox_RxEmerg = new System.Windows.Forms.ComboBox();
            this.label_Emerg = new System.Windows.Forms.Label();
            this.label_VoxGain = new System.Windows.Forms.Label();
            this.cBox_Vox = new System.Windows.Forms.CheckBox();
            this.Num_Voxgain = new System.Windows.Forms.NumericUpDown();
            this.cBox_VoxRx = new System.Windows.Forms.CheckBox();
            this.cBox_Htxdis = new System.Windows.Forms.CheckBox();
            this.cBox_Ltxdis = new System.Windows.Forms.CheckBox();
            this.tB_NewPwd = new System.Windows.Forms.TextBox();
            this.tB_Pwd = new System.Windows.Forms.TextBox();
            this.label_Pwd = new System.Windows.Forms.Label();
            this.tB_Path = new System.Windows.Forms.TextBox();
            this.btn_Input = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.btn_Clr = new System.Windows.Forms.Button();
            this.ckBox_Write = new System.Windows.Forms.CheckBox();
            this.cBox_NewPwd = new System.Windows.Forms.CheckBox();
            this.coBox_Save = new System.Windows.Forms.ComboBox();
            this.label_Save = new System.Windows.Forms.Label();
            this.label_Tone = new System.Windows.Forms.Label();
            this.coBox_Tone = new System.Windows.Forms.ComboBox();
            this.label_SetPwd = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.menuStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Num_Voxgain)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_File,
            this.m_Edit,
            this.m_Program,
            this.m_Setting,
            this.m_Help});
            resources.ApplyResources(this.menuStrip, "menuStrip");
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Click += new System.EventHandler(this.menuStrip_Click);
            // 
            // m_File
            // 
            this.m_File.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mFile_New,
            this.mFile_Open,
            this.mFile_Save,
            this.mFile_SaveAs,
            this.toolStripSeparator2,
            this.mFile_Exit});
            this.m_File.Name = "m_File";
            resources.ApplyResources(this.m_File, "m_File");
            // 
            // mFile_New
            // 
            this.mFile_New.Name = "mFile_New";
            resources.ApplyResources(this.mFile_New, "mFile_New");
            this.mFile_New.Click += new System.EventHandler(this.mFile_New_Click);
            // 
            // mFile_Open
            // 
            this.mFile_Open.Name = "mFile_Open";
            resources.ApplyResources(this.mFile_Open, "mFile_Open");
            this.mFile_Open.Click += new System.EventHandler(this.mFile_Open_Click);
            // 
            // mFile_Save
            // 
            this.mFile_Save.Name = "mFile_Save";
            resources.ApplyResources(this.mFile_Save, "mFile_Save");
            this.mFile_Save.Click += new System.EventHandler(this.mFile_Save_Click);
            // 
            // mFile_SaveAs
            // 
            this.mFile_SaveAs.Name = "mFile_SaveAs";
            resources.ApplyResources(this.mFile_SaveAs, "mFile_SaveAs");
            this.mFile_SaveAs.Click += new System.EventHandler(this.mFile_SaveAs_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // mFile_Exit
            // 
            this.mFile_Exit.Name = "mFile_Exit";
            resources.ApplyResources(this.mFile_Exit, "mFile_Exit");
            this.mFile_Exit.Click += new System.EventHandler(this.mFile_Exit_Click);
            // 
            // m_Edit
            // 
            this.m_Edit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mEdit_AllChannel});
            this.m_Edit.Name = "m_Edit";
            resources.ApplyResources(this.m_Edit, "m_Edit");
            // 
            // mEdit_AllChannel
            // 
            this.mEdit_AllChannel.Name = "mEdit_AllChannel";
            resources.ApplyResources(this.mEdit_AllChannel, "mEdit_AllChannel");
            this.mEdit_AllChannel.Click += new System.EventHandler(this.mEdit_AllChannel_Click);
            // 
            // m_Program
            // 
            this.m_Program.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mProgram_Write,
            this.mProgram_Read});
            this.m_Program.Name = "m_Program";
            resources.ApplyResources(this.m_Program, "m_Program");
            // 
            // mProgram_Write
            // 
            this.mProgram_Write.Name = "mProgram_Write";
            resources.ApplyResources(this.mProgram_Write, "mProgram_Write");
            this.mProgram_Write.Click += new System.EventHandler(this.mProgram_Write_Click);
            // 
            // mProgram_Read
            // 
            this.mProgram_Read.Name = "mProgram_Read";
            resources.ApplyResources(this.mProgram_Read, "mProgram_Read");
            this.mProgram_Read.Click += new System.EventHandler(this.mProgram_Read_Click);
            // 
            // m_Setting
            // 
            this.m_Setting.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mSet_Port,
            this.mSet_Language});
            this.m_Setting.Name = "m_Setting";
            resources.ApplyResources(this.m_Setting, "m_Setting");
            // 
            // mSet_Port
            // 
            this.mSet_Port.Name = "mSet_Port";
            resources.ApplyResources(this.mSet_Port, "mSet_Port");
            this.mSet_Port.Click += new System.EventHandler(this.mSet_Port_Click);
            // 
            // mSet_Language
            // 
            this.mSet_Language.Name = "mSet_Language";
            resources.ApplyResources(this.mSet_Language, "mSet_Language");
            this.mSet_Language.Click += new System.EventHandler(this.mSet_Language_Click);
            // 
            // m_Help
            // 
            this.m_Help.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mHelp_About});
            this.m_Help.Name = "m_Help";
            resources.ApplyResources(this.m_Help, "m_Help");
            // 
            // mHelp_About
            // 
            this.mHelp_About.Name = "mHelp_About";
            resources.ApplyResources(this.mHelp_About, "mHelp_About");
            this.mHelp_About.Click += new System.EventHandler(this.mHelp_About_Click);
            // 
            // toolStrip
            // 
            this.toolStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtn_New,
            this.tsBtn_Open,
            this.tsBtn_Save,
            this.toolStripButton4,
            this.tsBtn_Read,
            this.tsBtn_Write});
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Click += new System.EventHandler(this.menuStrip_Click);
            // 
            // tsBtn_New
            // 
            this.tsBtn_New.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsBtn_New, "tsBtn_New");
            this.tsBtn_New.Name = "tsBtn_New";
            this.tsBtn_New.Click += new System.EventHandler(this.mFile_New_Click);
            // 
            // tsBtn_Open
            // 
            this.tsBtn_Open.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsBtn_Open, "tsBtn_Open");
            this.tsBtn_Open.Name = "tsBtn_Open";
            this.tsBtn_Open.Click += new System.EventHandler(this.mFile_Open_Click);
            // 
            // tsBtn_Save
            // 
            this.tsBtn_Save.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsBtn_Save, "tsBtn_Save");
            this.tsBtn_Save.Name = "tsBtn_Save";
            this.tsBtn_Save.Click += new System.EventHandler(this.mFile_Save_Click);
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.Name = "toolStripButton4";
            resources.ApplyResources(this.toolStripButton4, "toolStripButton4");
            // 
            // tsBtn_Read
            // 
            this.tsBtn_Read.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsBtn_Read, "tsBtn_Read");
            this.tsBtn_Read.Name = "tsBtn_Read";
            this.tsBtn_Read.Click += new System.EventHandler(this.mProgram_Read_Click);
            // 
            // tsBtn_Write
            // 
            this.tsBtn_Write.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsBtn_Write, "tsBtn_Write");
            this.tsBtn_Write.Name = "tsBtn_Write";
            this.tsBtn_Write.Click += new System.EventHandler(this.mProgram_Write_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label_model);
            this.panel1.Controls.Add(this.label_Date);
            this.panel1.Controls.Add(this.label_Empty);
            this.panel1.Controls.Add(this.label_FreqRange);
            this.panel1.Controls.Add(this.label_Port);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // label_model
            // 
            resources.ApplyResources(this.label_model, "label_model");
            this.label_model.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_model.Name = "label_model";
            // 
            // label_Date
            // 
            resources.ApplyResources(this.label_Date, "label_Date");
            this.label_Date.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_Date.Name = "label_Date";
            // 
            // label_Empty
            // 
            resources.ApplyResources(this.label_Empty, "label_Empty");
            this.label_Empty.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_Empty.Name = "label_Empty";
            // 
            // label_FreqRange
            // 
            resources.ApplyResources(this.label_FreqRange, "label_FreqRange");
            this.label_FreqRange.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_FreqRange.Name = "label_FreqRange";
            // 
            // label_Port
            // 
            resources.ApplyResources(this.label_Port, "label_Port");
            this.label_Port.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_Port.Name = "label_Port";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // dGV
            // 
            this.dGV.AllowUserToAddRows = false;
            this.dGV.AllowUserToDeleteRows = false;
            this.dGV.AllowUserToResizeColumns = false;
            this.dGV.AllowUserToResizeRows = false;
            this.dGV.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dGV.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.dGV, "dGV");
            this.dGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Col_CH,
            this.Col_RxFreq,
            this.Col_TxFreq,
            this.Col_RxCTS,
            this.Col_TxCTS,
            this.Col_Power,
            this.Col_BandWide,
            this.Col_ScanAdd,
            this.Col_BusyLock,
            this.Col_JmpFreq});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dGV.DefaultCellStyle = dataGridViewCellStyle2;
            this.dGV.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dGV.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
            this.dGV.MultiSelect = false;
            this.dGV.Name = "dGV";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dGV.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dGV.RowHeadersVisible = false;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dGV.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dGV.RowTemplate.Height = 27;
            this.dGV.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dGV_CellEndEdit);
            this.dGV.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dGV_CellClick);
            this.dGV.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dGV_EditingControlShowing);
            this.dGV.Click += new System.EventHandler(this.dGV_Click);
            // 
            // Col_CH
            // 
            this.Col_CH.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.LightGray;
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.LightGray;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.Black;
            this.Col_CH.DefaultCellStyle = dataGridViewCellStyle5;
            this.Col_CH.FillWeight = 70F;
            resources.ApplyResources(this.Col_CH, "Col_CH");
            this.Col_CH.Name = "Col_CH";
            this.Col_CH.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Col_CH.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Col_RxFreq
            // 
            this.Col_RxFreq.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.Col_RxFreq, "Col_RxFreq");
            this.Col_RxFreq.MaxInputLength = 9;
            this.Col_RxFreq.Name = "Col_RxFreq";
            this.Col_RxFreq.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Col_RxFreq.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Col_TxFreq
            // 
            this.Col_TxFreq.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.Col_TxFreq, "Col_TxFreq");
            this.Col_TxFreq.MaxInputLength = 9;
            this.Col_TxFreq.Name = "Col_TxFreq";
            this.Col_TxFreq.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Col_TxFreq.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // 亚音列表(接收与发射相同)
            // 
            object[] ctsItems = new object[] {
            "OFF",
            "67.0", "69.3", "71.9", "74.4", "77.0", "79.7", "82.5", "85.4", "88.5", "91.5",
            "94.8", "97.4", "100.0", "103.5", "107.2", "110.9", "114.8", "118.8", "123.0", "127.3",
            "131.8", "136.5", "141.3", "146.2", "151.4", "156.7", "159.8", "162.2", "165.5", "167.9",
            "171.3", "173.8", "177.3", "179.9", "183.5", "186.2", "189.9", "192.8", "196.6", "199.5",
            "203.5", "206.5", "210.7", "218.1", "225.7", "229.1", "233.6", "241.8", "250.3", "254.1",
            "D023N", "D025N", "D026N", "D031N", "D032N", "D036N", "D043N", "D047N", "D051N", "D053N",
            "D054N", "D065N", "D071N", "D072N", "D073N", "D074N", "D114N", "D115N", "D116N", "D122N",
            "D125N", "D131N", "D132N", "D134N", "D143N", "D145N", "D152N", "D155N", "D156N", "D162N",
            "D165N", "D172N", "D174N", "D205N", "D212N", "D223N", "D225N", "D226N", "D243N", "D244N",
            "D245N", "D246N", "D251N", "D252N", "D255N", "D261N", "D263N", "D265N", "D266N", "D271N",
            "D274N", "D306N", "D311N", "D315N", "D325N", "D331N", "D332N", "D343N", "D346N", "D351N",
            "D356N", "D364N", "D365N", "D371N", "D411N", "D412N", "D413N", "D423N", "D431N", "D432N",
            "D445N", "D446N", "D452N", "D454N", "D455N", "D462N", "D464N", "D465N", "D466N", "D503N",
            "D506N", "D516N", "D523N", "D526N", "D532N", "D546N", "D565N", "D606N", "D612N", "D624N",
            "D627N", "D631N", "D632N", "D645N", "D654N", "D662N", "D664N", "D703N", "D712N", "D723N",
            "D731N", "D732N", "D734N", "D743N", "D754N",
            "D023I", "D025I", "D026I", "D031I", "D032I", "D036I", "D043I", "D047I", "D051I", "D053I",
            "D054I", "D065I", "D071I", "D072I", "D073I", "D074I", "D114I", "D115I", "D116I", "D122I",
            "D125I", "D131I", "D132I", "D134I", "D143I", "D145I", "D152I", "D155I", "D156I", "D162I",
            "D165I", "D172I", "D174I", "D205I", "D212I", "D223I", "D225I", "D226I", "D243I", "D244I",
            "D245I", "D246I", "D251I", "D252I", "D255I", "D261I", "D263I", "D265I", "D266I", "D271I",
            "D274I", "D306I", "D311I", "D315I", "D325I", "D331I", "D332I", "D343I", "D346I", "D351I",
            "D356I", "D364I", "D365I", "D371I", "D411I", "D412I", "D413I", "D423I", "D431I", "D432I",
            "D445I", "D446I", "D452I", "D454I", "D455I", "D462I", "D464I", "D465I", "D466I", "D503I",
            "D506I", "D516I", "D523I", "D526I", "D532I", "D546I", "D565I", "D606I", "D612I", "D624I",
            "D627I", "D631I", "D632I", "D645I", "D654I", "D662I", "D664I", "D703I", "D712I", "D723I",
            "D731I", "D732I", "D734I", "D743I", "D754I"};
            // 
            // Col_RxCTS
            // 
            this.Col_RxCTS.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Col_RxCTS.DefaultCellStyle = dataGridViewCellStyle6;
            this.Col_RxCTS.DisplayMember = "Text";
            this.Col_RxCTS.DropDownHeight = 106;
            this.Col_RxCTS.DropDownWidth = 121;
            this.Col_RxCTS.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.Col_RxCTS, "Col_RxCTS");
            this.Col_RxCTS.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Col_RxCTS.IntegralHeight = false;
            this.Col_RxCTS.ItemHeight = 15;
            this.Col_RxCTS.Items.AddRange(ctsItems);
            this.Col_RxCTS.MaxInputLength = 5;
            this.Col_RxCTS.Name = "Col_RxCTS";
            this.Col_RxCTS.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Col_RxCTS.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Col_RxCTS.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Col_TxCTS
            // 
            this.Col_TxCTS.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Col_TxCTS.DisplayMember = "Text";
            this.Col_TxCTS.DropDownHeight = 106;
            this.Col_TxCTS.DropDownWidth = 121;
            this.Col_TxCTS.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.Col_TxCTS, "Col_TxCTS");
            this.Col_TxCTS.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Col_TxCTS.IntegralHeight = false;
            this.Col_TxCTS.ItemHeight = 15;
            this.Col_TxCTS.Items.AddRange(ctsItems);
            this.Col_TxCTS.MaxInputLength = 5;
            this.Col_TxCTS.Name = "Col_TxCTS";
            this.Col_TxCTS.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Col_TxCTS.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Col_TxCTS.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Col_Power
            // 
            this.Col_Power.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Col_Power.DisplayMember = "Text";
            this.Col_Power.DropDownHeight = 106;
            this.Col_Power.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Col_Power.DropDownWidth = 121;
            this.Col_Power.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.Col_Power, "Col_Power");
            this.Col_Power.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Col_Power.IntegralHeight = false;
            this.Col_Power.ItemHeight = 20;
            this.Col_Power.Items.AddRange(new object[] {
            "高功率",
            "低功率"});
            this.Col_Power.Name = "Col_Power";
            this.Col_Power.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Col_Power.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Col_Power.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Col_BandWide
            // 
            this.Col_BandWide.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Col_BandWide.DisplayMember = "Text";
            this.Col_BandWide.DropDownHeight = 106;
            this.Col_BandWide.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Col_BandWide.DropDownWidth = 121;
            this.Col_BandWide.FillWeight = 65F;
            this.Col_BandWide.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.Col_BandWide, "Col_BandWide");
            this.Col_BandWide.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Col_BandWide.IntegralHeight = false;
            this.Col_BandWide.ItemHeight = 20;
            this.Col_BandWide.Items.AddRange(new object[] {
            "窄带",
            "宽带"});
            this.Col_BandWide.Name = "Col_BandWide";
            this.Col_BandWide.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Col_BandWide.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Col_BandWide.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Col_ScanAdd
            // 
            this.Col_ScanAdd.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Col_ScanAdd.DropDownHeight = 106;
            this.Col_ScanAdd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Col_ScanAdd.DropDownWidth = 121;
            this.Col_ScanAdd.FillWeight = 75F;
            this.Col_ScanAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.Col_ScanAdd, "Col_ScanAdd");
            this.Col_ScanAdd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Col_ScanAdd.IntegralHeight = false;
            this.Col_ScanAdd.ItemHeight = 20;
            this.Col_ScanAdd.Items.AddRange(new object[] {
            "关",
            "开"});
            this.Col_ScanAdd.Name = "Col_ScanAdd";
            this.Col_ScanAdd.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Col_ScanAdd.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Col_ScanAdd.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Col_BusyLock
            // 
            this.Col_BusyLock.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Col_BusyLock.DropDownHeight = 106;
            this.Col_BusyLock.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Col_BusyLock.DropDownWidth = 121;
            this.Col_BusyLock.FillWeight = 95F;
            this.Col_BusyLock.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.Col_BusyLock, "Col_BusyLock");
            this.Col_BusyLock.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Col_BusyLock.IntegralHeight = false;
            this.Col_BusyLock.ItemHeight = 20;
            this.Col_BusyLock.Items.AddRange(new object[] {
            "关",
            "载波",
            "QT/DQT"});
            this.Col_BusyLock.Name = "Col_BusyLock";
            this.Col_BusyLock.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Col_BusyLock.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Col_BusyLock.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Col_JmpFreq
            // 
            this.Col_JmpFreq.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Col_JmpFreq.DropDownHeight = 106;
            this.Col_JmpFreq.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Col_JmpFreq.DropDownWidth = 121;
            this.Col_JmpFreq.FillWeight = 75F;
            this.Col_JmpFreq.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.Col_JmpFreq, "Col_JmpFreq");
            this.Col_JmpFreq.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Col_JmpFreq.IntegralHeight = false;
            this.Col_JmpFreq.ItemHeight = 20;
            this.Col_JmpFreq.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8"});
            this.Col_JmpFreq.Name = "Col_JmpFreq";
            this.Col_JmpFreq.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Col_JmpFreq.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Col_JmpFreq.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // coBox_TOT
            // 
            this.coBox_TOT.DropDownHeight = 120;
            this.coBox_TOT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.coBox_TOT, "coBox_TOT");
            this.coBox_TOT.FormattingEnabled = true;
            this.coBox_TOT.Items.AddRange(new object[] {
            resources.GetString("coBox_TOT.Items"),
            resources.GetString("coBox_TOT.Items1"),
            resources.GetString("coBox_TOT.Items2"),
            resources.GetString("coBox_TOT.Items3"),
            resources.GetString("coBox_TOT.Items4"),
            resources.GetString("coBox_TOT.Items5"),
            resources.GetString("coBox_TOT.Items6"),
            resources.GetString("coBox_TOT.Items7"),
            resources.GetString("coBox_TOT.Items8"),
            resources.GetString("coBox_TOT.Items9"),
            resources.GetString("coBox_TOT.Items10")});
            this.coBox_TOT.Name = "coBox_TOT";
            // 
            // label_TOT
            // 
            resources.ApplyResources(this.label_TOT, "label_TOT");
            this.label_TOT.Name = "label_TOT";
            // 
            // coBox_Scan
            // 
            this.coBox_Scan.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.coBox_Scan, "coBox_Scan");
            this.coBox_Scan.FormattingEnabled = true;
            this.coBox_Scan.Items.AddRange(new object[] {
            resources.GetString("coBox_Scan.Items"),
            resources.GetString("coBox_Scan.Items1")});
            this.coBox_Scan.Name = "coBox_Scan";
            // 
            // label_Scan
            // 
            resources.ApplyResources(this.label_Scan, "label_Scan");
            this.label_Scan.Name = "label_Scan";
            // 
            // label_SideKey
            // 
            resources.ApplyResources(this.label_SideKey, "label_SideKey");
            this.label_SideKey.Name = "label_SideKey";
            // 
            // label_SQL
            // 
            resources.ApplyResources(this.label_SQL, "label_SQL");
            this.label_SQL.Name = "label_SQL";
            // 
            // coBox_Key
            // 
            this.coBox_Key.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.coBox_Key, "coBox_Key");
            this.coBox_Key.FormattingEnabled = true;
            this.coBox_Key.Items.AddRange(new object[] {
            resources.GetString("coBox_Key.Items"),
            resources.GetString("coBox_Key.Items1"),
            resources.GetString("coBox_Key.Items2"),
            resources.GetString("coBox_Key.Items3")});
            this.coBox_Key.Name = "coBox_Key";
            // 
            // coBox_SQL
            // 
            this.coBox_SQL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.coBox_SQL, "coBox_SQL");
            this.coBox_SQL.FormattingEnabled = true;
            this.coBox_SQL.Items.AddRange(new object[] {
            resources.GetString("coBox_SQL.Items"),
            resources.GetString("coBox_SQL.Items1"),
            resources.GetString("coBox_SQL.Items2"),
            resources.GetString("coBox_SQL.Items3"),
            resources.GetString("coBox_SQL.Items4"),
            resources.GetString("coBox_SQL.Items5"),
            resources.GetString("coBox_SQL.Items6"),
            resources.GetString("coBox_SQL.Items7"),
            resources.GetString("coBox_SQL.Items8"),
            resources.GetString("coBox_SQL.Items9")});
            this.coBox_SQL.Name = "coBox_SQL";
            // 
            // coBox_Vocsel
            // 
            this.coBox_Vocsel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.coBox_Vocsel, "coBox_Vocsel");
            this.coBox_Vocsel.FormattingEnabled = true;
            this.coBox_Vocsel.Items.AddRange(new object[] {
            resources.GetString("coBox_Vocsel.Items"),
            resources.GetString("coBox_Vocsel.Items1")});
            this.coBox_Vocsel.Name = "coBox_Vocsel";
            // 
            // coBox_Vocsw
            // 
            this.coBox_Vocsw.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.coBox_Vocsw, "coBox_Vocsw");
            this.coBox_Vocsw.FormattingEnabled = true;
            this.coBox_Vocsw.Items.AddRange(new object[] {
            resources.GetString("coBox_Vocsw.Items"),
            resources.GetString("coBox_Vocsw.Items1")});
            this.coBox_Vocsw.Name = "coBox_Vocsw";
            // 
            // label_VoicSw
            // 
            resources.ApplyResources(this.label_VoicSw, "label_VoicSw");
            this.label_VoicSw.Name = "label_VoicSw";
            // 
            // label_VocSel
            // 
            resources.ApplyResources(this.label_VocSel, "label_VocSel");
            this.label_VocSel.Name = "label_VocSel";
            // 
            // coBox_RxEmerg
            // 
            this.coBox_RxEmerg.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.coBox_RxEmerg, "coBox_RxEmerg");
            this.coBox_RxEmerg.FormattingEnabled = true;
            this.coBox_RxEmerg.Items.AddRange(new object[] {
            resources.GetString("coBox_RxEmerg.Items"),
            resources.GetString("coBox_RxEmerg.Items1")});
            this.coBox_RxEmerg.Name = "coBox_RxEmerg";
            // 
            // label_Emerg
            // 
            resources.ApplyResources(this.label_Emerg, "label_Emerg");
            this.label_Emerg.Name = "label_Emerg";
            // 
            // label_VoxGain
            // 
            resources.ApplyResources(this.label_VoxGain, "label_VoxGain");
            this.label_VoxGain.Name = "label_VoxGain";
            // 
            // cBox_Vox
            // 
            resources.ApplyResources(this.cBox_Vox, "cBox_Vox");
            this.cBox_Vox.Name = "cBox_Vox";
            this.cBox_Vox.UseVisualStyleBackColor = true;
            this.cBox_Vox.CheckedChanged += new System.EventHandler(this.cBox_Vox_CheckedChanged);
            // 
            // Num_Voxgain
            // 
            resources.ApplyResources(this.Num_Voxgain, "Num_Voxgain");
            this.Num_Voxgain.Maximum = new decimal(new int[] { 5, 0, 0, 0 });
            this.Num_Voxgain.Name = "Num_Voxgain";
            this.Num_Voxgain.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.Num_Voxgain.ValueChanged += new System.EventHandler(this.Num_Voxgain_ValueChanged);
            // 
            // cBox_VoxRx
            // 
            resources.ApplyResources(this.cBox_VoxRx, "cBox_VoxRx");
            this.cBox_VoxRx.Name = "cBox_VoxRx";
            this.cBox_VoxRx.UseVisualStyleBackColor = true;
            // 
            // cBox_Htxdis
            // 
            resources.ApplyResources(this.cBox_Htxdis, "cBox_Htxdis");
            this.cBox_Htxdis.Name = "cBox_Htxdis";
            this.cBox_Htxdis.UseVisualStyleBackColor = true;
            // 
            // cBox_Ltxdis
            // 
            resources.ApplyResources(this.cBox_Ltxdis, "cBox_Ltxdis");
            this.cBox_Ltxdis.Name = "cBox_Ltxdis";
            this.cBox_Ltxdis.UseVisualStyleBackColor = true;
            // 
            // tB_NewPwd
            // 
            resources.ApplyResources(this.tB_NewPwd, "tB_NewPwd");
            this.tB_NewPwd.Name = "tB_NewPwd";
            this.tB_NewPwd.UseSystemPasswordChar = true;
            this.tB_NewPwd.TextChanged += new System.EventHandler(this.tB_NewPwd_TextChanged);
            this.tB_NewPwd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tBox_Pwd_KeyPress);
            // 
            // tB_Pwd
            // 
            resources.ApplyResources(this.tB_Pwd, "tB_Pwd");
            this.tB_Pwd.Name = "tB_Pwd";
            this.tB_Pwd.UseSystemPasswordChar = true;
            this.tB_Pwd.TextChanged += new System.EventHandler(this.tB_Pwd_TextChanged);
            this.tB_Pwd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tBox_Pwd_KeyPress);
            // 
            // label_Pwd
            // 
            resources.ApplyResources(this.label_Pwd, "label_Pwd");
            this.label_Pwd.Name = "label_Pwd";
            // 
            // tB_Path
            // 
            resources.ApplyResources(this.tB_Path, "tB_Path");
            this.tB_Path.Name = "tB_Path";
            this.tB_Path.ReadOnly = true;
            // 
            // btn_Input
            // 
            resources.ApplyResources(this.btn_Input, "btn_Input");
            this.btn_Input.Name = "btn_Input";
            this.btn_Input.UseVisualStyleBackColor = true;
            this.btn_Input.Click += new System.EventHandler(this.btn_Input_Click);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // btn_Clr
            // 
            resources.ApplyResources(this.btn_Clr, "btn_Clr");
            this.btn_Clr.Name = "btn_Clr";
            this.btn_Clr.UseVisualStyleBackColor = true;
            this.btn_Clr.Click += new System.EventHandler(this.btn_Clr_Click);
            // 
            // ckBox_Write
            // 
            resources.ApplyResources(this.ckBox_Write, "ckBox_Write");
            this.ckBox_Write.Name = "ckBox_Write";
            this.ckBox_Write.UseVisualStyleBackColor = true;
            this.ckBox_Write.CheckedChanged += new System.EventHandler(this.ckBox_Write_CheckedChanged);
            // 
            // cBox_NewPwd
            // 
            resources.ApplyResources(this.cBox_NewPwd, "cBox_NewPwd");
            this.cBox_NewPwd.Name = "cBox_NewPwd";
            this.cBox_NewPwd.UseVisualStyleBackColor = true;
            this.cBox_NewPwd.CheckedChanged += new System.EventHandler(this.cBox_NewPwd_CheckedChanged);
            // 
            // coBox_Save
            // 
            this.coBox_Save.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.coBox_Save, "coBox_Save");
            this.coBox_Save.FormattingEnabled = true;
            this.coBox_Save.Items.AddRange(new object[] {
            resources.GetString("coBox_Save.Items"),
            resources.GetString("coBox_Save.Items1")});
            this.coBox_Save.Name = "coBox_Save";
            // 
            // label_Save
            // 
            resources.ApplyResources(this.label_Save, "label_Save");
            this.label_Save.Name = "label_Save";
            // 
            // label_Tone
            // 
            resources.ApplyResources(this.label_Tone, "label_Tone");
            this.label_Tone.Name = "label_Tone";
            // 
            // coBox_Tone
            // 
            this.coBox_Tone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.coBox_Tone, "coBox_Tone");
            this.coBox_Tone.FormattingEnabled = true;
            this.coBox_Tone.Items.AddRange(new object[] {
            resources.GetString("coBox_Tone.Items"),
            resources.GetString("coBox_Tone.Items1")});
            this.coBox_Tone.Name = "coBox_Tone";
            // 
            // label_SetPwd
            // 
            resources.ApplyResources(this.label_SetPwd, "label_SetPwd");
            this.label_SetPwd.Name = "label_SetPwd";
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // FormMain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.label_SetPwd);
            this.Controls.Add(this.coBox_Tone);
            this.Controls.Add(this.label_Tone);
            this.Controls.Add(this.label_Save);
            this.Controls.Add(this.coBox_Save);
            this.Controls.Add(this.cBox_NewPwd);
            this.Controls.Add(this.ckBox_Write);
            this.Controls.Add(this.cBox_Ltxdis);
            this.Controls.Add(this.tB_NewPwd);
            this.Controls.Add(this.label_Pwd);
            this.Controls.Add(this.btn_Clr);
            this.Controls.Add(this.tB_Pwd);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.cBox_VoxRx);
            this.Controls.Add(this.tB_Path);
            this.Controls.Add(this.btn_Input);
            this.Controls.Add(this.cBox_Htxdis);
            this.Controls.Add(this.dGV);
            this.Controls.Add(this.Num_Voxgain);
            this.Controls.Add(this.label_Emerg);
            this.Controls.Add(this.label_VoxGain);
            this.Controls.Add(this.cBox_Vox);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.coBox_RxEmerg);
            this.Controls.Add(this.menuStrip);
            this.Controls.Add(this.coBox_TOT);
            this.Controls.Add(this.label_VocSel);
            this.Controls.Add(this.label_TOT);
            this.Controls.Add(this.coBox_Vocsel);
            this.Controls.Add(this.label_VoicSw);
            this.Controls.Add(this.coBox_Scan);
            this.Controls.Add(this.coBox_Vocsw);
            this.Controls.Add(this.label_Scan);
            this.Controls.Add(this.coBox_SQL);
            this.Controls.Add(this.label_SideKey);
            this.Controls.Add(this.label_SQL);
            this.Controls.Add(this.coBox_Key);
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip;
            this.Name = "FormMain";
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Num_Voxgain)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        // 定义全局变量
        private RalnoNix.Data.DataSetApp AppData = new RalnoNix.Data.DataSetApp();
        /// <summary>
        /// Null means the data has no file yet, so Save falls through to Save As. Open sets it only
        /// after a successful read, Save As sets it when the file is opened, and New clears it.
        /// </summary>
        private string filePath = null;           // 文件路径
        /// <summary>
        /// Row i always shows AppData.dataChannel[i]; the handlers below use the row index as the
        /// channel index.
        /// </summary>
        public DevComponents.DotNetBar.Controls.DataGridViewX dGV;
        /// <summary>
        /// Cell indices 0 to 9 follow the order in which these columns are added to the grid, and
        /// every Cells[n] access in this class depends on that order.
        /// </summary>
        private DataGridViewTextBoxColumn Col_CH;
        private DataGridViewTextBoxColumn Col_RxFreq;
        private DataGridViewTextBoxColumn Col_TxFreq;
        private DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn Col_RxCTS;
        private DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn Col_TxCTS;
        private DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn Col_Power;
        private DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn Col_BandWide;
        private DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn Col_ScanAdd;
        private DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn Col_BusyLock;
        private DevComponents.DotNetBar.Controls.DataGridViewComboBoxExColumn Col_JmpFreq;
        /// <summary>
        /// Holds the editing text box last shown for a frequency column, so Cells_KeyPress can read
        /// its current text.
        /// </summary>
        private DataGridViewTextBoxEditingControl dgvTxt = null;            // 声明文本编辑控件(单元格的编辑状态)   

        public static string tune = null;
        /// <summary>
        /// "Chinese" and "Chinese TW" choose Chinese texts in some places; any other value falls to
        /// English. The language dialog handler saves it only when its value after the dialog
        /// differs from its value before.
        /// </summary>
        public static string lang = null;
        /// <summary>
        /// Empty means no port chosen; FormMain_Load replaces a name that is not among the present
        /// ports with the first one found.
        /// </summary>
        public static string portName = null;     // 通讯串口

        public const int VERSION_FACTORY = 1;
        public const int VERSION_NORMAL = 2;
        /// <summary>
        /// With its starting value of 2 it equals VERSION_NORMAL, so FormMain_Load hides the
        /// tuning-table and hopping controls.
        /// </summary>
        public static int VERSION_ID = 2;

        /// <summary>
        /// Set only by the new-password check box; newPwd and OptPwd follow the two password boxes
        /// as the user types.
        /// </summary>
        public static bool FlgPwd = false;
        public static string newPwd = "";
        public static string OptPwd = "";

        public static string TunePath = "";   // 调谐表路径
        /// <summary>
        /// Loaded from the Hopping key, set after a read from the device, and kept in step with
        /// ckBox_Write.
        /// </summary>
        public static bool FlgSet = false;    // 跳频码下载开关
        /// <summary>
        /// Holds the code that JmpCodeToGroupName maps to its first group; this class does not read
        /// it.
        /// </summary>
        public static int JmpCode = 0x31F;    //默认组 799

        // 设置文件路径
        private string path = AppDomain.CurrentDomain.BaseDirectory + "Setting.ini";

        // 根据Win版本进行不同的Form处理
        public FormMain()
        {
            // On an NT platform reporting version 5.1 or 6.1, the program makes sure a per-user
            // compatibility layer value exists for its own path before building the window.
            PlatformID pid = Environment.OSVersion.Platform; // 操作系统的平台识别符  
            int major = Environment.OSVersion.Version.Major; // 主版本号
            int minor = Environment.OSVersion.Version.Minor;

            // The registry value name is the current working directory joined with the file name
            // of the executable, so starting it from another directory gives a different name.
            string exeName = Path.GetFileName(Application.ExecutablePath);
            string exePath = System.Environment.CurrentDirectory + "\\" + exeName;
            RegistryKey myReg;

            // 判断Windows版本(5.1或6.1)
            if (pid == PlatformID.Win32NT && minor == 1 && (major == 5 || major == 6))
            {
                // Opened writable because a value may be added to the key below.
                myReg = Registry.CurrentUser.OpenSubKey(@"SoftWare\Microsoft\Windows NT\CurrentVersion\AppCompatFlags\Layers", true);
                if (myReg == null)
                {
                    // If the per-user key does not exist yet, it is created; a user without
                    // administrator rights may not create keys under LocalMachine.
                    myReg = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SoftWare\Microsoft\Windows NT\CurrentVersion\AppCompatFlags\Layers");
                }
                // Only a path without a value triggers the restart; on the next start the value
                // exists, the block is skipped and no restart loop forms.
                if (myReg.GetValue(exePath) == null)
                {
                    // The value is written first so that the restarted process, which Windows
                    // starts with the layer applied, finds it. Restart starts a new instance and
                    // Kill ends this one immediately, so the constructor never returns on this
                    // path.
                    myReg.SetValue(exePath, "WIN2000");
                    Application.ExitThread();
                    Application.Exit();
                    Application.Restart();
                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                }
            }

            // Must come before getConfigFile, because InitializeComponent applies the form's
            // resource text, which would otherwise overwrite the title read from Config.ini.
            InitializeComponent();

            // Replaces the designer's 20 by 20 scaling so the tool bar images are drawn at 32 by
            // 32.
            toolStrip.ImageScalingSize = new Size(32, 32);

            //调用读ini文件函数
            getSettingFile();
            // Runs last so the title from Config.ini is what stays on the window.
            getConfigFile();
        }

        /// <summary>
        /// Reads FrmName from Config.ini next to the executable and uses it as the window title. A
        /// missing key is written back as "CPS" and that title is used, so the key exists on the
        /// next start. Example: FrmName=Tool gives the title "Tool". A stored value of exactly
        /// "Error" is taken as missing and overwritten.
        /// </summary>
        private void getConfigFile()
        {
            string strData = "";
            // 获得应用程序当前路径 
            string iniPath = AppDomain.CurrentDomain.BaseDirectory + "Config.ini";

            // 255 characters is the most the title can hold; longer values are cut.
            StringBuilder temp = new StringBuilder(255);

            GetPrivateProfileString("Config", "FrmName", "Error", temp, 255, iniPath);

            strData = temp.ToString();
            // "Error" can only come back as the supplied default, which marks the key as missing.
            if (strData == "Error")
            {
                WritePrivateProfileString("Config", "FrmName", "CPS", iniPath);
                this.Text = "CPS";
            }
            else
            {
                this.Text = strData;
            }
        }

        /// <summary>
        /// Reads Port, Lang, tPath and Hopping from Setting.ini into the static fields, writing a
        /// default for each missing key so the file is complete afterwards. The defaults are an
        /// empty port, "Chinese", an empty path and "OFF". The one StringBuilder is reused, each
        /// read replacing its contents. This runs in the constructor, before FormMain_Load checks
        /// the port and applies the language.
        /// </summary>
        private void getSettingFile()
        {
            string strData = "";
            // 获得应用程序当前路径 
            string iniPath = AppDomain.CurrentDomain.BaseDirectory + "Setting.ini";

            StringBuilder temp = new StringBuilder(255);

            // The port name read here may no longer exist; FormMain_Load checks it against the
            // ports present.
            GetPrivateProfileString("Config", "Port", "Error", temp, 255, iniPath);

            strData = temp.ToString();
            if (strData == "Error")
            {
                WritePrivateProfileString("Config", "Port", "", iniPath);
                portName = "";
            }
            else
            {
                portName = strData;
            }

            GetPrivateProfileString("Config", "Lang", "Error", temp, 255, iniPath);
            strData = temp.ToString();
            if (strData == "Error")
            {
                // A missing language key defaults to Chinese, both in the file and in memory.
                WritePrivateProfileString("Config", "Lang", "Chinese", iniPath);
                lang = "Chinese";
            }
            else
            {
                lang = strData;
            }

            GetPrivateProfileString("Config", "tPath", "Error", temp, 255, iniPath);
            strData = temp.ToString();
            if (strData == "Error")
            {
                WritePrivateProfileString("Config", "tPath", "", iniPath);
                TunePath = "";
            }
            else
            {
                TunePath = strData;
            }

            // Only the exact text "ON" turns the hopping flag on; "on", "1" or anything else
            // leaves it off.
            GetPrivateProfileString("Config", "Hopping", "Error", temp, 255, iniPath);
            strData = temp.ToString();
            if (strData == "Error")
            {
                FlgSet = false;
                // FlgSet is cleared before the default is written, so memory and file agree on
                // OFF.
                WritePrivateProfileString("Config", "Hopping", "OFF", iniPath);
            }
            else
            {
                // Compared case-sensitively.
                if(strData == "ON") 
                {
                    FlgSet = true;
                }
                else
                {
                    FlgSet = false;
                }
            }
        }

        //Form加载事件
        private void FormMain_Load(object sender, EventArgs e)
        {
            // Snapshot of the serial ports present at load time; the write and read handlers take
            // a fresh list each time.
            string[] ports = SerialPort.GetPortNames();
            
            // 加载Icon
            try
            {
                // An absent or unreadable Logo.ico is ignored and the form keeps its resource
                // icon.
                string iconPath = AppDomain.CurrentDomain.BaseDirectory + "Logo.ico";
                this.Icon = new Icon(iconPath);
            }
            catch 
            { 
            }
            
            // 删除不存在的端口
            if (ports.Length > 0)
            {
                // Example: portName "COM5" with ports {COM1, COM3} becomes COM1. With no ports at
                // all, portName and the label keep their previous values.
                if (portName != "")
                {
                    bool find = false;
                    for (int i = 0; i < ports.Length;i++ )
                    {
                        if(portName == ports[i])
                        {
                           find = true;
                           break;
                        }
                    }

                    if(find == false)
                    {
                        portName = ports[0];
                    }
                }
                else
                {
                    portName = ports[0];
                }
                // The label is updated only when at least one port exists.
                label_Port.Text = portName;
            }

            //界面初始化
            this.dGV.CurrentCell = null;

            // Creates one row per channel holding only the channel number, read-only except the Rx
            // frequency cell, the same state LoadData gives an empty channel. These rows must
            // exist before changeFormLanguage runs, because it ends in LoadData, which indexes
            // every row.
            for (int i = 0; i < DataSetApp.MAX_CHANNEL_NUM; i++)
            {
                DataGridViewRow dgvr = new DataGridViewRow();
                dgvr.CreateCells(dGV);
                dgvr.SetValues(AppData.dataChannel[i].ChannelID);
                // Setting the row read-only first and then opening cell 1 leaves only the Rx
                // frequency editable, so an empty channel can be started by typing a frequency.
                dgvr.ReadOnly = true;
                dgvr.Cells[1].ReadOnly = false;
                // Rows are added one by one, so row index i matches AppData.dataChannel[i].
                dGV.Rows.Add(dgvr);
            }

            // 语言切换
            changeFormLanguage(lang);

            // FCC禁止
            if (RalnoNix.FormMain.VERSION_ID == VERSION_NORMAL)
            {
                // These statements run after the language change has already bound the controls,
                // so the hidden check box and path box keep the values from Setting.ini. Only the
                // static fields are cleared, and Setting.ini is not rewritten here.
                this.ckBox_Write.Visible = false;
                this.label9.Visible = false;
                this.tB_Path.Visible = false;
                this.btn_Input.Visible = false;
                this.btn_Clr.Visible = false;

                RalnoNix.FormMain.TunePath = "";
                RalnoNix.FormMain.FlgSet = false;
            }
        }

        // 保存文件提示
        private DialogResult PromptForSaveFile()
        {
            // Asks Yes or No before discarding the current data. Only "Chinese" gets Chinese text;
            // every other language, "Chinese TW" included, gets English.
            DialogResult dr;
            if (lang == "Chinese")
            {
                dr = MessageBox.Show("所有数据将被清除?", "提示", MessageBoxButtons.YesNo,
                                   MessageBoxIcon.Question);
            }
            else
            {
                dr = MessageBox.Show("All Data Will Clear?", "Confirmation", MessageBoxButtons.YesNo,
                                   MessageBoxIcon.Question);
            }
            return dr;
        }

        #region -- 文件菜单下的操作 -------------------
        // 新建
        private void mFile_New_Click(object sender, EventArgs e)
        {
            // On Yes the whole data set is replaced with a fresh DataSetApp and LoadData redraws
            // the grid and rebinds the option controls to the new dataSysFunc; without the rebind
            // they would keep editing the discarded object.
            DialogResult dr = PromptForSaveFile();
            if (dr == DialogResult.Yes)
            {
                // A new object rather than a reset, so any reference to the old data elsewhere is
                // unaffected.
                AppData = new RalnoNix.Data.DataSetApp();
                LoadData(AppData.dataChannel);
                filePath = null;
            }
        }

        // 打开
        private void mFile_Open_Click(object sender, EventArgs e)
        {
            // Only existing .xml files can be chosen.
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Xml文件(*.xml)|*.xml";
            ofd.ValidateNames = true;
            ofd.CheckFileExists = true;
            ofd.CheckPathExists = true;

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                string fp = ofd.FileName;
                // filePath names the chosen file only once it was read, so a file that failed to
                // read is not overwritten by the next Save.
                FileTools tools = new FileTools();
                // On failure LoadData is not called, so the grid and controls keep showing
                // whatever they showed before.
                if(tools.read(fp, AppData))
                {
                    filePath = fp;
                    LoadData(AppData.dataChannel);
                }
                else
                {
                    // Only "Chinese" gets the Chinese message here; "Chinese TW" falls to English.
                    if (lang == "Chinese")
                    {
                        MessageBox.Show("读取文件失败！");
                    }
                    else
                    {
                        MessageBox.Show("Failed!");
                    }
                }
            }
        }

        // 保存
        private void mFile_Save_Click(object sender, EventArgs e)
        {
            // Reuses the file from the last Open or Save As. OpenOrCreate followed by SetLength(0)
            // empties the file before writing, so a shorter save leaves no bytes of the old
            // content behind.
            if (filePath != null)
            {
                Stream stream = new FileStream(filePath, FileMode.OpenOrCreate);
                stream.Seek(0, SeekOrigin.Begin);
                stream.SetLength(0);   // FileMode.Create会清掉整个文件, 有文件头的不使用
                FileTools tools = new FileTools();
                // FileTools reports failure through its return value; the stream is closed either
                // way on this path.
                if (!tools.save(stream, AppData))
                {
                    if (lang == "Chinese")
                    {
                        MessageBox.Show("保存失败!", "提示");
                    }
                    else
                    {
                        MessageBox.Show("Failure!", "Tips");
                    }
                }
                stream.Close();
            }
            else
            {
                // With no file yet, Save behaves exactly like Save As by raising that menu item's
                // click handler.
                mFile_SaveAs.PerformClick();
            }
        }

        // 另存为...
        private void mFile_SaveAs_Click(object sender, EventArgs e)
        {
            // Asks for a target .xml file and writes AppData to it. AddExtension appends .xml when
            // the name has none.
            Stream stream = null;
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "Xml文件(*.xml)|*.xml";
            sfd.ValidateNames = true;
            sfd.AddExtension = true;
            sfd.RestoreDirectory = true;
            sfd.CheckPathExists = true;

            if (sfd.ShowDialog() == DialogResult.OK)
            {
                // OpenFile creates or truncates the chosen file; filePath is set before the save,
                // so later Saves go to this file whether or not this save succeeded.
                if ((stream = sfd.OpenFile()) != null)
                {
                    filePath = sfd.FileName;
                    FileTools tools = new FileTools();
                    if (!tools.save(stream, AppData))
                    {
                        if (lang == "Chinese")
                        {
                            MessageBox.Show("保存失败!", "提示");
                        }
                        else
                        {
                            MessageBox.Show("Failure!", "Tips");
                        }
                    }
                    stream.Close();
                }
            }
        }

        // 退出
        private void mFile_Exit_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion 

        #region -- 编辑菜单下的操作 ------------------

        // 所有信道编辑
        private void mEdit_AllChannel_Click(object sender, EventArgs e)
        {
            // The dialog receives the same channel array AppData holds; the grid is redrawn from
            // AppData only when it returns OK.
            Frm_EditChn ef = new Frm_EditChn(AppData.dataChannel);
            if (ef.ShowDialog() == DialogResult.OK)
            {
                // Clearing the current cell ends any edit in progress before the rows are
                // rewritten.
                this.dGV.CurrentCell = null;
                LoadData(AppData.dataChannel);
            }
        }
        #endregion

        #region -- 编程操作------------------
        // 写频
        private void mProgram_Write_Click(object sender, EventArgs e)
        {
            // Writing is offered only when the saved port is among the ports present right now;
            // the port list may have changed since load.
            string[] ports = SerialPort.GetPortNames();
            if (Array.IndexOf(ports, portName) >= 0)
            {
                // Frm_Progress gets the current data to send and the port name; the title is
                // Chinese for both Chinese variants.
                Frm_Progress progress = new Frm_Progress(AppData);
                if (lang == "Chinese" || lang == "Chinese TW")
                {
                    progress.Text = "写频";
                }
                else
                {
                    progress.Text = "Write";
                }

                progress.portName = portName;
                progress.ShowDialog();
            }
            else
            {
                if (lang == "Chinese" || lang == "Chinese TW")
                {
                    MessageBox.Show("端口不存在!");
                }
                else
                {
                    MessageBox.Show("The Port is invalid!");
                }
            }
        }

        // 读频
        private void mProgram_Read_Click(object sender, EventArgs e)
        {
            // Reads the device's data into a new data set through Frm_Progress and, on OK, makes
            // it the current data.
            string strData;
            string[] ports = SerialPort.GetPortNames();
            if (Array.IndexOf(ports, portName) >= 0)
            {
                Frm_Progress progress = new Frm_Progress(AppData);
                if (lang == "Chinese" || lang == "Chinese TW")
                {
                    progress.Text = "读频";
                }
                else
                {
                    progress.Text = "Read";
                }
                progress.portName = portName;
                // Any result other than OK leaves AppData and the grid unchanged.
                if (progress.ShowDialog() == DialogResult.OK)
                {
                    if (lang == "Chinese")
                    {
                        MessageBox.Show("读频成功！", "提示", MessageBoxButtons.OK);
                    }
                    else if (lang == "Chinese TW")
                    {
                        MessageBox.Show("讀頻成功！", "提示", MessageBoxButtons.OK);
                    }
                    else
                    {
                        MessageBox.Show("Success！", "Tip", MessageBoxButtons.OK);
                    }

                    // The read data replaces the current object, so LoadData below must rebind the
                    // option controls to its dataSysFunc.
                    AppData = progress.appData;

                    // FlgSet becomes true only if the hopping code read from the radio is one of
                    // the ten codes JmpCodeToGroupName knows. LoadData then sets ckBox_Write from
                    // it, and its CheckedChanged handler stores Hopping in Setting.ini when the
                    // state changes.
                    strData = JmpCodeToGroupName(AppData.dataSysFunc.Jmpcode);
                    if (strData == "")
                    {
                        FlgSet = false;
                    }
                    else
                    {
                        FlgSet = true;
                    }

                    // Redraws every row and rebinds the controls, which also pushes the new FlgSet
                    // into ckBox_Write.
                    LoadData(AppData.dataChannel);
                }
            }
            else
            {
                if (lang == "Chinese")
                {
                    MessageBox.Show("端口不存在!");
                }
                else if (lang == "Chinese TW")
                {
                    MessageBox.Show("端口不存在!");
                }
                else
                {
                    MessageBox.Show("The Port is invalid!");
                }
            }
        }
        #endregion

        #region -- 设置操作------------------
        // 选择通讯串口
        private void mSet_Port_Click(object sender, EventArgs e)
        {
            // 获得应用程序当前路径 
            string iniPath = AppDomain.CurrentDomain.BaseDirectory + "Setting.ini";
            
            // The port dialog starts from the current port; the new one is saved to Setting.ini
            // only on OK, and Cancel leaves everything unchanged.
            FormCom com = new FormCom(portName);
            if (com.ShowDialog() == DialogResult.OK)
            {
                portName = com.portName;
                label_Port.Text = portName;

                //写ini文件
                WritePrivateProfileString("Config", "Port", portName, iniPath);
            }
        }

        // 语言切换
        private void mSet_Language_Click(object sender, EventArgs e)
        {
            string oldLang = lang;

            // 获得应用程序当前路径 
            string iniPath = AppDomain.CurrentDomain.BaseDirectory + "Setting.ini";
            
            // The dialog's result only gates the save; the new language itself is whatever lang
            // holds after it closes.
            FormLanguage language = new FormLanguage();
            if (language.ShowDialog() == DialogResult.OK)
            {
                // oldLang holds the language from before the dialog. Setting.ini and the UI change
                // only if lang differs afterwards.
                if (lang != oldLang)
                {
                    //写ini文件
                    WritePrivateProfileString("Config", "Lang", lang, iniPath);

                    // The new language is applied to the open window right away, without a
                    // restart.
                    changeFormLanguage(lang);
                }
            }
        }
        #endregion

        #region -- 帮助 ------------------
        // 关于...
        private void mHelp_About_Click(object sender, EventArgs e)
        {
            // The about box is shown modally and disposed as soon as it closes.
            Frm_About about = new Frm_About();
            about.ShowDialog();
            about.Dispose();
        }

        // 点击取消单元格的编辑(去掉背景色)
        private void menuStrip_Click(object sender, System.EventArgs e)
        {
            // Also wired to the tool bar's click, so clicking either strip drops the grid's
            // current cell, ending an edit and removing the selection colour.
            this.dGV.CurrentCell = null;
        }
        #endregion

        #region -- 菜单和工具条操作 ------------------

        // 语言切换
        public void changeFormLanguage(string lang)
        {
            // 获取当前线程的语言文化
            if (lang == "Chinese")
            {
                // Changing the UI culture of the current thread makes the resource manager below
                // pick the texts for that culture. Any value other than the two Chinese names uses
                // en-US.
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("zh-CN");
            }
            else if (lang == "Chinese TW")
            {
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("zh-TW");
            }
            else
            {
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
            }

            //获取FormMain标签下的所对应的资源
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            //加载一级下拉菜单     
            foreach (ToolStripMenuItem tsmi in menuStrip.Items)
            {
                // Reapplies the localized resources of each top-level menu by its control name,
                // the same keys InitializeComponent used.
                resources.ApplyResources(tsmi, tsmi.Name);
            }
            //加载文件子菜单      
            for (int i = 0; i < m_File.DropDownItems.Count; i++)
            {
                // An index loop over ToolStripItem is used here because the File menu contains a
                // separator, which the ToolStripMenuItem loops below could not hold.
                resources.ApplyResources(m_File.DropDownItems[i], m_File.DropDownItems[i].Name);
            }
            //加载编辑子菜单     
            for (int i = 0; i < m_Edit.DropDownItems.Count; i++)
            {
                resources.ApplyResources(m_Edit.DropDownItems[i], m_Edit.DropDownItems[i].Name);
            }
            //加载编程子菜单     
            foreach (ToolStripMenuItem tsmi in m_Program.DropDownItems)
            {
                // These loops cast every item to ToolStripMenuItem, so these three menus must
                // contain menu items only.
                resources.ApplyResources(tsmi, tsmi.Name);
            }
            //加载设置子菜单     
            foreach (ToolStripMenuItem tsmi in m_Setting.DropDownItems)
            {
                resources.ApplyResources(tsmi, tsmi.Name);
            }
            //加载帮助子菜单    
            foreach (ToolStripMenuItem tsmi in m_Help.DropDownItems)
            {
                resources.ApplyResources(tsmi, tsmi.Name);
            }
            //加载工具栏按钮    
            foreach (ToolStripItem tsmi in toolStrip.Items)
            {
                // Only buttons are reapplied; the separator in the tool bar is skipped by this
                // type-name check.
                if (tsmi.GetType().ToString() == "System.Windows.Forms.ToolStripButton")
                {
                    resources.ApplyResources(tsmi, tsmi.Name);
                }
            }

            // 加载和其他切换部分属性
            if (lang == "Chinese")
            {
                // Images are set after the resources were reapplied, so the chosen set replaces
                // any image those resources carry. Only "Chinese" gets the Chinese images;
                // "Chinese TW" gets the English set.
                tsBtn_New.Image = global::RalnoNix.Properties.Resources.New;
                tsBtn_Open.Image = global::RalnoNix.Properties.Resources.Open;
                tsBtn_Save.Image = global::RalnoNix.Properties.Resources.Save;
                tsBtn_Read.Image = global::RalnoNix.Properties.Resources.Read;
                tsBtn_Write.Image = global::RalnoNix.Properties.Resources.Write;
            }
            else
            {
                tsBtn_New.Image = global::RalnoNix.Properties.Resources.New_Eng;
                tsBtn_Open.Image = global::RalnoNix.Properties.Resources.Open_Eng;
                tsBtn_Save.Image = global::RalnoNix.Properties.Resources.Save_Eng;
                tsBtn_Read.Image = global::RalnoNix.Properties.Resources.Read_Eng;
                tsBtn_Write.Image = global::RalnoNix.Properties.Resources.Write_Eng;
            }

            // 语言切换添加
            changeChnLanguage(lang);
        }
        #endregion

        #region -- 界面操作 ------------------
        // 时间控件
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Runs once a second on the UI thread and formats the time with the current culture.
            label_Date.Text = System.DateTime.Now.ToString();
        }


        // 接收与发射频率监视
        private void dGV_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {

            // Works from CurrentCell rather than the event arguments. Columns 1 and 2 turn typed
            // text into a frequency and store it; columns 3 and 4 accept a listed tone, a DCS code
            // or a number; columns 5 to 9 store the selected item's index. Any rejected input puts
            // the stored AppData value back into the cell, so grid and data stay equal.
            if (this.dGV.CurrentCell != null)
            {
                int RowIndex = this.dGV.CurrentCell.RowIndex;
                int ColumnIndex = this.dGV.CurrentCell.ColumnIndex;
                // Convert.ToString turns a null cell value into an empty string, which marks a
                // cleared frequency.
                string strData = System.Convert.ToString(this.dGV.CurrentCell.Value);
                bool blDotFound;
                bool blUpdate;
                bool blError;
                double Freq;
            
                switch (ColumnIndex)
                {
                    case 1:
                    case 2:                                      
                        // blUpdate is set only for non-empty text with at most one '.', and
                        // blError marks text that was already rejected.
                        blDotFound = false;
                        blUpdate = false;
                        blError = false;

                        // 判断无效格式
                        if (strData != "" && strData != null)
                        {
                            // A second '.' puts the stored value back, exits the loop, and the
                            // blError check then leaves the switch without any further change.
                            foreach (char c in strData)
                            {
                                if (c == '.')
                                {
                                    if(blDotFound == false)
                                    {
                                       blDotFound = true;
                                    }
                                    else
                                    {
                                        if (lang == "Chinese")
                                        {
                                            MessageBox.Show("请输入正确的频率!");
                                        }
                                        else
                                        {
                                            MessageBox.Show("The Frequence's format is error！");
                                        }
                                        if (ColumnIndex == 1)
                                        {
                                            this.dGV.CurrentCell.Value = AppData.dataChannel[RowIndex].RxFreq;    // 重新设置值
                                        }
                                        else
                                        {
                                            this.dGV.CurrentCell.Value = AppData.dataChannel[RowIndex].TxFreq;    // 重新设置值
                                        }
                                        blUpdate = false;
                                        blError = true;
                                        break;
                                    }
                                }
                            }

                            if (blError)
                            {
                                // This break leaves the switch, not the loop, so nothing below
                                // runs for rejected text.
                                break;
                            }

                            // 正常时
                            blUpdate = true;
                        }

                        // 是否更新到属性数据中
                        if (blUpdate)
                        {
                            // 频率范围判断(400.00MHz--480.00MHz)=>(40000000--48000000)
                            // Text that is no number, such as a lone '.', is refused like a
                            // second '.'.
                            if (!double.TryParse(strData, out Freq))
                            {
                                if (lang == "Chinese")
                                {
                                    MessageBox.Show("请输入正确的频率!");
                                }
                                else
                                {
                                    MessageBox.Show("The Frequence's format is error！");
                                }
                                if (ColumnIndex == 1)
                                {
                                    this.dGV.CurrentCell.Value = AppData.dataChannel[RowIndex].RxFreq;    // 重新设置值
                                }
                                else
                                {
                                    this.dGV.CurrentCell.Value = AppData.dataChannel[RowIndex].TxFreq;    // 重新设置值
                                }
                                break;
                            }
                            // MHz times 100000 gives units of 10 Hz; for example, 435.0125 MHz
                            // becomes 43501250.
                            Freq = Freq * 100000;
                            // The clamp comes before the conversion, so no entry can overflow
                            // uint. An entry above the maximum is silently lowered to it, so only
                            // entries below theMinFreq reach the range message.
                            if(Freq > DataSetApp.theMaxFreq)
                               Freq = DataSetApp.theMaxFreq;
                            // Convert.ToUInt32 rounds to the nearest whole unit, which absorbs
                            // small floating-point errors such as 43501249.9999.
                            uint num = System.Convert.ToUInt32(Freq);

                            // The message shows the limits in whole MHz, divided back by 100000
                            // with integer division.
                            if (num > DataSetApp.theMaxFreq || num < DataSetApp.theMinFreq)
                            {
                                int minMHz = DataSetApp.theMinFreq / 100000;
                                int maxMHz = DataSetApp.theMaxFreq / 100000;
                                if (lang == "Chinese")
                                {
                                    MessageBox.Show("超出频率范围!\n" + minMHz + " -- " + maxMHz + "MHz");
                                }
                                else
                                {
                                    MessageBox.Show("Out of the range!\n" + minMHz + " -- " + maxMHz + "MHz");
                                }

                                if (ColumnIndex == 1)
                                {
                                    this.dGV.CurrentCell.Value = AppData.dataChannel[RowIndex].RxFreq;    // 重新设置值
                                }
                                else
                                {
                                    this.dGV.CurrentCell.Value = AppData.dataChannel[RowIndex].TxFreq;    // 重新设置值
                                }
                                break;
                            }

                            // 修正错误的频率(625 or 500)
                            UInt16 n1 = (UInt16)(num % 625);
                            // A value on either a 625-unit (6.25 kHz) or a 500-unit (5 kHz) step
                            // is kept. Otherwise it is rounded down to the step with the smaller
                            // remainder. Example: 435.12345 MHz gives 43512345, remainders 470 and
                            // 345, so the 500 step wins and the value becomes 87024 × 500 =
                            // 43512000, shown as 435.12000.
                            UInt16 n2 = (UInt16)(num % 500);
                            if (n1 != 0 && n2 != 0)
                            {
                                UInt16 n = 0;
                                if (n1 < n2)
                                    n = 625;
                                else
                                    n = 500;

                                // Integer division drops the remainder, so the correction always
                                // rounds down, never up.
                                num = num / n;
                                Freq = num * n;
                            }

                            Freq = Freq / 100000;
                            // Five decimals keep the 10 Hz resolution, and this exact text is what
                            // both the cell and AppData store.
                            strData = Freq.ToString("0.00000");
                            this.dGV.CurrentCell.Value = strData;

                            // 设置数据
                            if (ColumnIndex == 1)
                            {
                                AppData.dataChannel[RowIndex].RxFreq = strData;
                            }
                            else
                            {
                                AppData.dataChannel[RowIndex].TxFreq = strData;
                            }
                        }

                        // 根据需要的操作
                        if (this.dGV.Rows[RowIndex].Cells[2].ReadOnly == true)
                        {
                            // A read-only Tx cell marks a row that had no channel, so entering a
                            // valid frequency here creates one. Every setting starts from a new
                            // DataChnInfo, Rx and Tx both take the entered frequency, and the
                            // combo cells show the items at the new object's indices.
                            if (this.dGV.CurrentCell.Value != null && this.dGV.CurrentCell.Value.ToString() != "")
                            {
                                this.dGV.Rows[RowIndex].ReadOnly = false;
                                // Only the channel number stays locked once the row holds a
                                // channel.
                                this.dGV.Rows[RowIndex].Cells[0].ReadOnly = true;

                                AppData.dataChannel[RowIndex] = new RalnoNix.Data.DataChnInfo();
                                AppData.dataChannel[RowIndex].ChannelID = (RowIndex + 1).ToString();
                                AppData.dataChannel[RowIndex].RxFreq = strData;
                                AppData.dataChannel[RowIndex].TxFreq = strData;
                                this.dGV.Rows[RowIndex].Cells[1].Value = AppData.dataChannel[RowIndex].RxFreq;
                                this.dGV.Rows[RowIndex].Cells[2].Value = AppData.dataChannel[RowIndex].TxFreq;
                                this.dGV.Rows[RowIndex].Cells[3].Value = AppData.dataChannel[RowIndex].RxCtsDcs;
                                this.dGV.Rows[RowIndex].Cells[4].Value = AppData.dataChannel[RowIndex].TxCtsDcs;
                                this.dGV.Rows[RowIndex].Cells[5].Value = Col_Power.Items[AppData.dataChannel[RowIndex].PowerMode].ToString();
                                this.dGV.Rows[RowIndex].Cells[6].Value = Col_BandWide.Items[AppData.dataChannel[RowIndex].BandWide].ToString();
                                this.dGV.Rows[RowIndex].Cells[7].Value = Col_ScanAdd.Items[AppData.dataChannel[RowIndex].ScanAdd].ToString();
                                this.dGV.Rows[RowIndex].Cells[8].Value = Col_BusyLock.Items[AppData.dataChannel[RowIndex].BusyLock].ToString();
                                this.dGV.Rows[RowIndex].Cells[9].Value = Col_JmpFreq.Items[AppData.dataChannel[RowIndex].Jmpfreq].ToString();
                            }
                        }
                        else
                        {
                            // Emptying either frequency of an existing channel empties RxFreq,
                            // which LoadData and the rest of the code read as an unused channel.
                            // The row returns to the empty state with only the Rx cell editable.
                            // Other stored fields of the entry are left as they were.
                            if (strData == "" || strData == null)
                            {
                                // One value per column: Mono's SetValues adds cells for any
                                // extra entries and then throws.
                                string[] data = { AppData.dataChannel[RowIndex].ChannelID, "", "", "", "", "", "", "", "",""};
                                AppData.dataChannel[RowIndex].RxFreq = "";
                                this.dGV.Rows[RowIndex].SetValues(data);
                                // Same per-cell state FormMain_Load and LoadData give an empty
                                // row.
                                for (int i = 0; i < 10; i++)
                                {
                                    if (i != 1)
                                        this.dGV.Rows[RowIndex].Cells[i].ReadOnly = true;
                                    else
                                        continue;
                                }
                            }
                        }
                        break;

                    case 3:             // 接收CTS/DCS改变
                    case 4:             // 发射CTS/DCS改变
                        // A cleared tone cell is refilled with the stored tone instead of storing
                        // null.
                        if (this.dGV.CurrentCell.Value == null)
                        {
                            if (ColumnIndex == 3)
                            {
                                this.dGV.CurrentCell.Value = AppData.dataChannel[RowIndex].RxCtsDcs;
                            }
                            else
                            {
                                this.dGV.CurrentCell.Value = AppData.dataChannel[RowIndex].TxCtsDcs;
                            }
                        }
                        else
                        {
                            string tempStr = this.dGV.CurrentCell.Value.ToString();
                            tempStr = tempStr.ToUpper();
                            // The lookup uses the value as typed, not the upper-cased copy; both
                            // tone columns share one list, so the Rx column's items serve for Tx
                            // too.
                            int itemIndex = Col_RxCTS.Items.IndexOf(this.dGV.CurrentCell.Value);
                            if (itemIndex == -1)
                            {
                                double data = 0;
                                int len = tempStr.Length;

                                if ((len == 5) && (tempStr[0] == 'D'))
                                {
                                    if ((tempStr[4] == 'I' || tempStr[4] == 'N') &&
                                        (tempStr[1] >= '0' && tempStr[1] <= '7') &&
                                        (tempStr[2] >= '0' && tempStr[2] <= '7') &&
                                        (tempStr[3] >= '0' && tempStr[3] <= '7'))
                                    {
                                        UpdateCTSCDS(RowIndex, ColumnIndex, tempStr);
                                        // Leaves the switch; the normalized code has already been
                                        // stored and shown by UpdateCTSCDS.
                                        break;
                                    }
                                    else
                                    {
                                        if (ColumnIndex == 3)
                                        {
                                            this.dGV.CurrentCell.Value = AppData.dataChannel[RowIndex].RxCtsDcs;
                                        }
                                        else
                                        {
                                            this.dGV.CurrentCell.Value = AppData.dataChannel[RowIndex].TxCtsDcs;
                                        }
                                    }
                                }
                                else
                                {
                                    try
                                    {
                                        // A number between 60 and 260 inclusive is accepted even
                                        // when it is not a listed tone; anything outside that
                                        // range, or text that does not parse, puts the stored tone
                                        // back.
                                        data = double.Parse(this.dGV.CurrentCell.Value.ToString());

                                        if ((data >= 60) && (data <= 260))
                                        {
                                            // Normalizes to exactly one decimal by cutting, not
                                            // rounding. Examples: "88" becomes "88.0", and "88.57"
                                            // becomes "88.5" because Remove drops everything after
                                            // the first decimal digit.
                                            string doubleStr = data.ToString();
                                            int index = doubleStr.IndexOf('.');
                                            if (index == -1)
                                            {
                                                doubleStr += ".0";
                                            }
                                            else if (index == doubleStr.Length - 1)
                                            {
                                                doubleStr += "0";
                                            }
                                            else
                                            {
                                                if (index != doubleStr.Length - 2)
                                                {
                                                    doubleStr = doubleStr.Remove(index + 2, doubleStr.Length - 1 - (index + 1));
                                                }
                                            }

                                            UpdateCTSCDS(RowIndex, ColumnIndex, doubleStr);
                                        }
                                        else
                                        {
                                            if (ColumnIndex == 3)
                                            {
                                                this.dGV.CurrentCell.Value = AppData.dataChannel[RowIndex].RxCtsDcs;
                                            }
                                            else
                                            {
                                                this.dGV.CurrentCell.Value = AppData.dataChannel[RowIndex].TxCtsDcs;
                                            }
                                        }
                                    }
                                    catch
                                    {
                                        if (ColumnIndex == 3)
                                        {
                                            this.dGV.CurrentCell.Value = AppData.dataChannel[RowIndex].RxCtsDcs;
                                        }
                                        else
                                        {
                                            this.dGV.CurrentCell.Value = AppData.dataChannel[RowIndex].TxCtsDcs;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A value found in the list is stored exactly as the list spells
                                // it.
                                UpdateCTSCDS(RowIndex, ColumnIndex, this.dGV.CurrentCell.Value.ToString());
                            }
                        }
                        break;

                    case 5:             // 功率发射 
                        // The stored value is the item's position in the current list, so the list
                        // order defines the code; a value not found stores -1.
                        AppData.dataChannel[RowIndex].PowerMode = Col_Power.Items.IndexOf(this.dGV.CurrentCell.Value);
                        break;

                    case 6:             // 宽窄带
                        AppData.dataChannel[RowIndex].BandWide = Col_BandWide.Items.IndexOf(this.dGV.CurrentCell.Value);
                        break;

                    case 7:             // 扫描添加
                        AppData.dataChannel[RowIndex].ScanAdd = Col_ScanAdd.Items.IndexOf(this.dGV.CurrentCell.Value);
                        break;

                    case 8:             // 忙锁定
                        AppData.dataChannel[RowIndex].BusyLock = Col_BusyLock.Items.IndexOf(this.dGV.CurrentCell.Value);
                        break;

                    case 9:             // 跳频
                        // Hopping can be set only while at least one tone is on; with both tones
                        // OFF the cell and the data are forced back to the first item, index 0.
                        if (AppData.dataChannel[RowIndex].RxCtsDcs != "OFF" || AppData.dataChannel[RowIndex].TxCtsDcs != "OFF")
                        {
                            AppData.dataChannel[RowIndex].Jmpfreq = Col_JmpFreq.Items.IndexOf(this.dGV.CurrentCell.Value);
                        }
                        else
                        {
                            this.dGV.Rows[RowIndex].Cells[9].Value = Col_JmpFreq.Items[0];
                            AppData.dataChannel[RowIndex].Jmpfreq = 0;
                        }
                        break;
                }
            }
        }

        // CST/DDS数据的统一处理
        private void UpdateCTSCDS(int rowIndex, int columnIndex, string value)
        {
            // 发射始终于接收的设置一致
            if (columnIndex == 3)
            {
                // An Rx change is copied to Tx as well, in the data and in the Tx cell. Rx set to
                // OFF resets hopping to index 0 even if Tx is later set to a tone.
                AppData.dataChannel[rowIndex].RxCtsDcs = value;
                AppData.dataChannel[rowIndex].TxCtsDcs = value;
                this.dGV.Rows[rowIndex].Cells[4].Value = value;
                if (AppData.dataChannel[rowIndex].RxCtsDcs == "OFF")
                {
                    this.dGV.Rows[rowIndex].Cells[9].Value = Col_JmpFreq.Items[0];
                    AppData.dataChannel[rowIndex].Jmpfreq = 0;
                }
            }
            else
            {
                // A Tx change touches only Tx; hopping is reset only when both tones are then OFF,
                // matching the rule of the hopping column.
                AppData.dataChannel[rowIndex].TxCtsDcs = value;
                if (AppData.dataChannel[rowIndex].TxCtsDcs == "OFF" && AppData.dataChannel[rowIndex].RxCtsDcs == "OFF")
                {
                    this.dGV.Rows[rowIndex].Cells[9].Value = Col_JmpFreq.Items[0];
                    AppData.dataChannel[rowIndex].Jmpfreq = 0;
                }
            }
            // The cell is written last so it shows the normalized text, such as "D023N" or "88.0",
            // rather than what was typed.
            this.dGV.CurrentCell.Value = value;
        }

        // 回车键处理
        protected override bool ProcessCmdKey(ref Message msg, System.Windows.Forms.Keys keyData)
        {
            // Enter pressed in any control on the form is turned into Tab and consumed. In the
            // grid's last column, column 9, a second Tab is queued; the column is read before the
            // queued keys are processed, so it is the cell in which Enter was pressed.
            if (keyData == Keys.Return)
            {
                SendKeys.Send("{TAB}");
                if (this.dGV.CurrentCell != null)
                {
                    int ColIndex = this.dGV.CurrentCell.ColumnIndex;

                    if (ColIndex == 9)
                    {
                        SendKeys.Send("{TAB}");
                    }
                }
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        // 点击表格一个空白处控件取消编辑状态
        private void dGV_Click(object sender, EventArgs e)
        {
            // Committing the edit here raises CellEndEdit, so a click on the grid validates and
            // stores the cell just edited.
            this.dGV.EndEdit();     // 结束当前的编辑状态
        }

        // 数据格式化
        private string JmpCodeToGroupName(int code)
        {
            // Maps ten fixed hopping codes to group labels and returns an empty string for any
            // other code. The read handler uses only whether the result is empty, to decide
            // FlgSet.
            string msg = "";
            if ( code == 0x31F)
            {
                msg = "默认组";
            }
            else if ( code == 0x323)
            {
                msg = "2组";
            }
            else if ( code == 0x33A)
            {
                msg = "3组";
            }
            else if ( code == 0x341)
            {
                msg = "4组";
            }
            else if ( code == 0x35B)
            {
                msg = "5组";
            }
            else if ( code == 0x362)
            {
                msg = "6组";
            }
            else if ( code == 0x388)
            {
                msg = "7组";
            }
            else if ( code == 0x396)
            {
                msg = "8组";
            }
            else if ( code == 0x3A5)
            {
                msg = "9组";
            }
            else if ( code == 0x3BE)
            {
                msg = "10组";
            }
            return msg;
        }

        //加载数据
        public void LoadData(RalnoNix.Data.DataChnInfo[] dat)
        {
            // Redraws all rows from AppData.dataChannel. A channel with an empty RxFreq gets a
            // blank row with only the Rx cell editable; any other channel gets all values, and its
            // combo cells show the item at the stored index. Those indices must lie within the
            // current item lists, two entries each after changeChnLanguage, or the item lookup
            // throws. It finishes by rebinding the option controls to AppData.dataSysFunc.
            for (int i = 0; i < DataSetApp.MAX_CHANNEL_NUM; i++)
            {
                if (AppData.dataChannel[i].RxFreq == "")
                {
                    string[] temp = { AppData.dataChannel[i].ChannelID, "", "", "", "", "", "", "", "", "" };
                    // Ten values for ten columns, which also clears any leftover settings shown
                    // for a channel removed since the last load.
                    this.dGV.Rows[i].SetValues(temp);
                    this.dGV.Rows[i].ReadOnly = true;
                    this.dGV.Rows[i].Cells[1].ReadOnly = false;
                }
                else
                {
                    this.dGV.Rows[i].ReadOnly = false;
                    // The channel number is never editable; dGV_CellClick moves a click on it to
                    // the Rx cell.
                    this.dGV.Rows[i].Cells[0].ReadOnly = true;
                    this.dGV.Rows[i].Cells[1].Value = AppData.dataChannel[i].RxFreq;
                    this.dGV.Rows[i].Cells[2].Value = AppData.dataChannel[i].TxFreq;
                    this.dGV.Rows[i].Cells[3].Value = AppData.dataChannel[i].RxCtsDcs;
                    this.dGV.Rows[i].Cells[4].Value = AppData.dataChannel[i].TxCtsDcs;
                    this.dGV.Rows[i].Cells[5].Value = Col_Power.Items[AppData.dataChannel[i].PowerMode].ToString();
                    this.dGV.Rows[i].Cells[6].Value = Col_BandWide.Items[AppData.dataChannel[i].BandWide].ToString();
                    this.dGV.Rows[i].Cells[7].Value = Col_ScanAdd.Items[AppData.dataChannel[i].ScanAdd].ToString();
                    this.dGV.Rows[i].Cells[8].Value = Col_BusyLock.Items[AppData.dataChannel[i].BusyLock].ToString();
                    this.dGV.Rows[i].Cells[9].Value = Col_JmpFreq.Items[AppData.dataChannel[i].Jmpfreq].ToString();
                }
            }

            // 绑定单个控件到源
            bindTheControls(AppData.dataSysFunc);
        }

        // 界面语言切换
        public void changeChnLanguage(string lang)
        {
            // Sets the texts of the controls that changeFormLanguage does not reapply from
            // resources. Only "Chinese" selects the Chinese texts; "Chinese TW" and everything
            // else get English. The combo columns and coBox_Key get new item lists in the same
            // order in both languages, so a stored index keeps its meaning. The closing LoadData
            // is needed because cells still hold the old language's text and Items.Clear has reset
            // coBox_Key's selection; both are restored from the stored indices.
            if (lang == "Chinese")
            {
                // 常用替换
                this.cBox_Htxdis.Text = "高电禁止发射";
                this.cBox_Ltxdis.Text = "低电禁止发射";
                this.cBox_Vox.Text = "VOX功能";
                this.cBox_VoxRx.Text = "接收时禁止声控";

                this.label_SetPwd.Text = "修改密码";
                this.label_Emerg.Text = "报警开关";
                this.label_Pwd.Text = "读写频密码";
                this.label_Scan.Text = "扫描开关";
                this.label_SideKey.Text = "侧键选择";
                this.label_SQL.Text = "静噪级别";
                this.label_TOT.Text = "发射超时[s]";
                this.label_VocSel.Text = "语音选择";
                this.label_VoicSw.Text = "语音开关";
                this.label_Save.Text = "省电功能";
                this.label_Tone.Text = "提示音";
                this.label_VoxGain.Text = "VOX增益电平";
                this.ckBox_Write.Text = "写默认跳频码";

                this.label9.Text = "路径:";
                this.btn_Input.Text = "导入";
                this.btn_Clr.Text = "清除";

                // Only the first TOT entry is language-dependent here; the other ten come from
                // resources.
                this.coBox_TOT.Items[0] = "关";

                this.coBox_Scan.Items[0] = "关";
                this.coBox_Scan.Items[1] = "开";

                this.coBox_Vocsw.Items[0] = "关";
                this.coBox_Vocsw.Items[1] = "开";

                this.coBox_Vocsel.Items[0] = "英文";
                this.coBox_Vocsel.Items[1] = "中文";

                this.coBox_RxEmerg.Items[0] = "关";
                this.coBox_RxEmerg.Items[1] = "开";

                this.coBox_Save.Items[0] = "关";
                this.coBox_Save.Items[1] = "开";

                this.coBox_Tone.Items[0] = "关";
                this.coBox_Tone.Items[1] = "开";

                // Clearing drops the selection and the items; the binding that restores
                // SelectedIndex is recreated by LoadData at the end of this method.
                this.coBox_Key.Items.Clear();
                this.coBox_Key.Items.Add("关");
                this.coBox_Key.Items.Add("瞬时监听");
                this.coBox_Key.Items.Add("高低功率");
                this.coBox_Key.Items.Add("报警功能");

                this.Col_CH.HeaderText = "信道.";
                this.Col_RxFreq.HeaderText = "接收频率";
                this.Col_TxFreq.HeaderText = "发射频率";
                this.Col_RxCTS.HeaderText = "接收亚音";
                this.Col_TxCTS.HeaderText = "发射亚音";
                this.Col_Power.HeaderText = "功率";
                this.Col_BandWide.HeaderText = "宽窄带";
                this.Col_ScanAdd.HeaderText = "扫描添加";
                this.Col_BusyLock.HeaderText = "繁忙锁定";
                this.Col_JmpFreq.HeaderText = "跳频";

                // Index 0 is low and 1 is high; the stored PowerMode index must keep this meaning
                // in both branches.
                this.Col_Power.Items.Clear();
                this.Col_Power.Items.Add("低");
                this.Col_Power.Items.Add("高");

                this.Col_BandWide.Items.Clear();
                this.Col_BandWide.Items.Add("宽");
                this.Col_BandWide.Items.Add("窄");

                this.Col_BusyLock.Items.Clear();
                this.Col_BusyLock.Items.Add("有");
                this.Col_BusyLock.Items.Add("无");

                this.Col_ScanAdd.Items.Clear();
                this.Col_ScanAdd.Items.Add("有");
                this.Col_ScanAdd.Items.Add("无");

                this.Col_JmpFreq.Items.Clear();
                this.Col_JmpFreq.Items.Add("关闭");
                this.Col_JmpFreq.Items.Add("开启");
            }
            else
            {
                // 常用替换
                this.cBox_Htxdis.Text = "High Vol Inhibit TX";
                this.cBox_Ltxdis.Text = "Low Vol Inhibit TX";
                this.cBox_Vox.Text = "VOX";
                this.cBox_VoxRx.Text = "Rx Disable Vox";

                this.label_Emerg.Text = "Rx Emergency";
                this.label_SetPwd.Text = "New Password";
                this.label_Pwd.Text = "Passwrod:";
                this.label_Scan.Text = "Scan";
                this.label_SideKey.Text = "Side Key";
                this.label_SQL.Text = "SQL";
                this.label_TOT.Text = "TOT[s]";
                this.label_VocSel.Text = "Voice Select";
                this.label_VoicSw.Text = "Voice SW";
                this.label_Save.Text = "Battery Save";
                this.label_Tone.Text = "Beep";
                this.label_VoxGain.Text = "Vox Gain";
                this.ckBox_Write.Text = "Write Hopping Code";

                this.label9.Text = "Path:";
                this.btn_Input.Text = "Input";
                this.btn_Clr.Text = "Clear";

                this.coBox_TOT.Items[0] = "OFF";

                this.coBox_Scan.Items[0] = "OFF";
                this.coBox_Scan.Items[1] = "ON";

                this.coBox_Vocsw.Items[0] = "OFF";
                this.coBox_Vocsw.Items[1] = "ON";

                this.coBox_Vocsel.Items[0] = "English";
                this.coBox_Vocsel.Items[1] = "Chinese";

                this.coBox_RxEmerg.Items[0] = "OFF";
                this.coBox_RxEmerg.Items[1] = "ON";

                this.coBox_Save.Items[0] = "OFF";
                this.coBox_Save.Items[1] = "ON";

                this.coBox_Tone.Items[0] = "OFF";
                this.coBox_Tone.Items[1] = "ON";

                this.coBox_Key.Items.Clear();
                this.coBox_Key.Items.Add("OFF");
                this.coBox_Key.Items.Add("Monitor");
                this.coBox_Key.Items.Add("High/Low Power");
                this.coBox_Key.Items.Add("Alarm");

                this.Col_CH.HeaderText = "CH.";
                this.Col_RxFreq.HeaderText = "Rx Freq.";
                this.Col_TxFreq.HeaderText = "Tx Freq.";
                this.Col_RxCTS.HeaderText = "Rx CTC/DCS Code";
                this.Col_TxCTS.HeaderText = "Tx CTC/DCS Code";
                this.Col_Power.HeaderText = "Tx Power";
                this.Col_BandWide.HeaderText = "BandWide";
                this.Col_ScanAdd.HeaderText = "ScanAdd";
                this.Col_BusyLock.HeaderText = "BusyLock";
                this.Col_JmpFreq.HeaderText = "JumpCode";

                this.Col_Power.Items.Clear();
                this.Col_Power.Items.Add("LOW");
                this.Col_Power.Items.Add("HIGH");

                this.Col_BandWide.Items.Clear();
                this.Col_BandWide.Items.Add("WIDE");
                this.Col_BandWide.Items.Add("NARROW");

                this.Col_BusyLock.Items.Clear();
                this.Col_BusyLock.Items.Add("ON");
                this.Col_BusyLock.Items.Add("OFF");

                this.Col_ScanAdd.Items.Clear();
                this.Col_ScanAdd.Items.Add("ON");
                this.Col_ScanAdd.Items.Add("OFF");

                this.Col_JmpFreq.Items.Clear();
                this.Col_JmpFreq.Items.Add("OFF");
                this.Col_JmpFreq.Items.Add("ON");
            }
            // Rewrites every cell and binding so the whole grid shows the new item texts.
            LoadData(AppData.dataChannel);
        }

        // 单元格单击
        private void dGV_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column 0 is never editable, so a click on a channel number moves the current cell to
            // that row's Rx frequency.
            if (this.dGV.CurrentCell != null)
            {
                int RowIndex = this.dGV.CurrentCell.RowIndex;
                int ColumnIndex = this.dGV.CurrentCell.ColumnIndex;
                if (ColumnIndex == 0)
                {
                    this.dGV.CurrentCell = this.dGV.Rows[RowIndex].Cells[1];
                }
            }
        }

        // EditingControlShowing事件，处理文本框的各种键盘输入
        private void dGV_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // For the two frequency columns, keeps a reference to the editing text box, selects
            // its text so typing replaces it, and attaches the key filter. The other columns get
            // no filter.
            switch (this.dGV.CurrentCell.ColumnIndex)
            {
                case 1:     // 接收频率
                case 2:     // 发射频率
                    dgvTxt = (DataGridViewTextBoxEditingControl)e.Control;
                    dgvTxt.SelectAll();                                     // 选中文本框中的全部内容  
                    // The grid reuses its editing control, so the handler is attached only once.
                    dgvTxt.KeyPress -= new KeyPressEventHandler(Cells_KeyPress);
                    dgvTxt.KeyPress += new KeyPressEventHandler(Cells_KeyPress);    // 文本框的按键事件
                    break;
            }
        }

        // 控件字符处理
        private void Cells_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 判断有效字符按键，允许输入数字0-9\删除键\小数点，文本框只能输入数字
            if (Char.IsNumber(e.KeyChar) == true || e.KeyChar == '.' || e.KeyChar == 8)
            {
                // Digits, '.' and backspace (8) pass through. A '.' is refused only as the first
                // character of an empty box, so ".5" cannot be started. Char.IsNumber also admits
                // non-ASCII numeric characters; text holding them fails double.TryParse in
                // dGV_CellEndEdit, and the stored value comes back.
                e.Handled = false;
                if (dgvTxt.Text.Length == 0)  // 如果第一个字符为是小数点,则不能输入 
                {
                    if (e.KeyChar == '.')
                    {
                        e.Handled = true;
                    }
                }
            }
            else
            {
                e.Handled = true;
            }
        }

        // 绑定单个控件到数据源
        private void bindTheControls(RalnoNix.Data.DataSysFunc data)
        {
            // Each option is capped at the highest index or value its control accepts before
            // binding, so binding never sets SelectedIndex or Value out of range. Example: Sql
            // 0x0C becomes 9, the last of coBox_SQL's ten items. The cap changes the data object
            // itself, so the capped value is what is later saved or written.
            if (data.Sql > 0x09)
            {
                data.Sql = 0x09;
            }

            if (data.ToT > 0x0A)
            {
                data.ToT = 0x0A;
            }

            if (data.Scansw > 0x01)
            {
                data.Scansw = 0x01;
            }

            if (data.Voicesel > 0x01)
            {
                data.Voicesel = 0x01;
            }

            if (data.Voicesw > 0x01)
            {
                data.Voicesw = 0x01;
            }

            if (data.Rxemerg > 0x01)
            {
                data.Rxemerg = 0x01;
            }

            if (data.Sidekey > 0x03)
            {
                data.Sidekey = 0x03;
            }

            if (data.Voxsw > 0x01)
            {
                data.Voxsw = 0x01;
            }

            if (data.Voxgain > 0x05)
            {
                // 5 matches Num_Voxgain's maximum; a Value above it would throw when the binding
                // applies it.
                data.Voxgain = 0x05;
            }

            if (data.Voxrxdis > 0x01)
            {
                data.Voxrxdis = 0x01;
            }

            if (data.Save > 0x01)
            {
                data.Save = 0x01;
            }

            if (data.Beep > 0x01)
            {
                data.Beep = 0x01;
            }

            if (data.Hightxdis > 0x01)
            {
                data.Hightxdis = 0x01;
            }

            if (data.Lowtxdis > 0x01)
            {
                data.Lowtxdis = 0x01;
            }

            // Old bindings are removed first because LoadData runs this many times, and binding
            // the same property of a control twice throws; it also detaches the controls from a
            // data object that was just replaced.
            this.coBox_SQL.DataBindings.Clear();
            this.coBox_Key.DataBindings.Clear();
            this.coBox_TOT.DataBindings.Clear();
            this.coBox_Scan.DataBindings.Clear();
            this.coBox_Vocsw.DataBindings.Clear();
            this.coBox_Vocsel.DataBindings.Clear();
            this.coBox_RxEmerg.DataBindings.Clear();
            this.cBox_Vox.DataBindings.Clear();
            this.cBox_VoxRx.DataBindings.Clear();
            this.Num_Voxgain.DataBindings.Clear();
            this.cBox_Htxdis.DataBindings.Clear();
            this.cBox_Ltxdis.DataBindings.Clear();
            this.coBox_Save.DataBindings.Clear();
            this.coBox_Tone.DataBindings.Clear();

            // OnPropertyChanged writes a new selection into the data object as soon as the control
            // changes, with no need to leave the control.
            this.coBox_SQL.DataBindings.Add("SelectedIndex", data, "Sql", false, DataSourceUpdateMode.OnPropertyChanged);
            this.coBox_Key.DataBindings.Add("SelectedIndex", data, "Sidekey", false, DataSourceUpdateMode.OnPropertyChanged);
            this.coBox_TOT.DataBindings.Add("SelectedIndex", data, "ToT", false, DataSourceUpdateMode.OnPropertyChanged);
            this.coBox_Scan.DataBindings.Add("SelectedIndex", data, "Scansw", false, DataSourceUpdateMode.OnPropertyChanged);
            this.coBox_Vocsw.DataBindings.Add("SelectedIndex", data, "Voicesw", false, DataSourceUpdateMode.OnPropertyChanged);
            this.coBox_Vocsel.DataBindings.Add("SelectedIndex", data, "Voicesel", false, DataSourceUpdateMode.OnPropertyChanged);
            this.coBox_RxEmerg.DataBindings.Add("SelectedIndex", data, "Rxemerg", false, DataSourceUpdateMode.OnPropertyChanged);
            this.coBox_Save.DataBindings.Add("SelectedIndex", data, "Save", false, DataSourceUpdateMode.OnPropertyChanged);
            this.coBox_Tone.DataBindings.Add("SelectedIndex", data, "Beep", false, DataSourceUpdateMode.OnPropertyChanged);

            this.cBox_Vox.DataBindings.Add("Checked", data, "Voxsw", false, DataSourceUpdateMode.OnPropertyChanged);
            this.cBox_VoxRx.DataBindings.Add("Checked", data, "Voxrxdis", false, DataSourceUpdateMode.OnPropertyChanged);
            this.Num_Voxgain.DataBindings.Add("Value", data, "Voxgain", false, DataSourceUpdateMode.OnPropertyChanged);
            this.cBox_Htxdis.DataBindings.Add("Checked", data, "Hightxdis", false, DataSourceUpdateMode.OnPropertyChanged);
            this.cBox_Ltxdis.DataBindings.Add("Checked", data, "Lowtxdis", false, DataSourceUpdateMode.OnPropertyChanged);

            // Sets the same enabled state that cBox_Vox_CheckedChanged keeps when the user toggles
            // VOX.
            if (data.Voxsw == 0)
            {
                this.label_VoxGain.Enabled = false;
                this.Num_Voxgain.Enabled = false;
                this.cBox_VoxRx.Enabled = false;
            }
            else
            {
                this.label_VoxGain.Enabled = true;
                this.Num_Voxgain.Enabled = true;
                this.cBox_VoxRx.Enabled = true;
            }

            // 跳频码设置
            if (RalnoNix.FormMain.FlgSet)
            {
                // Setting Checked raises ckBox_Write_CheckedChanged only when the state changes,
                // and that handler then writes Hopping to Setting.ini.
                this.ckBox_Write.Checked = true;
            }
            else
            {
                this.ckBox_Write.Checked = false;
            }

            // 调谐表路径设置
            this.tB_Path.Text = RalnoNix.FormMain.TunePath;
        }

        // 新密码框
        private void tBox_Pwd_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Shared by both password boxes: only ASCII digits, ASCII letters and backspace are
            // let through; everything else, including other Unicode letters and digits, is
            // discarded.
            bool FlgOk = (((e.KeyChar >= '0') && (e.KeyChar <= '9')) ||      //是否为数字0-9  
                        //“Backspace”退格键及字母         
                        (e.KeyChar == 8) ||
                        ((e.KeyChar >= 'a') && (e.KeyChar <= 'z')) ||
                        ((e.KeyChar >= 'A') && (e.KeyChar <= 'Z')));
            // 只允许数字、字母和退格键
            if (FlgOk == true)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Keeps newPwd equal to the box text on every keystroke, including the clear done by
        /// cBox_NewPwd_CheckedChanged.
        /// </summary>
        private void tB_NewPwd_TextChanged(object sender, EventArgs e)
        {
            RalnoNix.FormMain.newPwd = tB_NewPwd.Text;
        }

        /// <summary>
        /// VOX gain, its label and the receive-disable box are usable only while VOX is on.
        /// </summary>
        private void cBox_Vox_CheckedChanged(object sender, EventArgs e)
        {
            if (this.cBox_Vox.Checked)
            {
                Num_Voxgain.Enabled = true;
                cBox_VoxRx.Enabled = true;
                label_VoxGain.Enabled = true;
            }
            else
            {
                Num_Voxgain.Enabled = false;
                cBox_VoxRx.Enabled = false;
                label_VoxGain.Enabled = false;
            }
        }

        /// <summary>
        /// A gain of 0 is raised to 1, so the lowest usable gain is 1. Setting Value raises this
        /// handler again with 1, which changes nothing. Through the OnPropertyChanged binding a
        /// stored gain of 0 becomes 1 in the data once bound.
        /// </summary>
        private void Num_Voxgain_ValueChanged(object sender, EventArgs e)
        {
            if (Num_Voxgain.Value == 0)
            {
                Num_Voxgain.Value = 1;
            }
        }

        /// <summary>
        /// Keeps OptPwd equal to the box text on every keystroke.
        /// </summary>
        private void tB_Pwd_TextChanged(object sender, EventArgs e)
        {
            RalnoNix.FormMain.OptPwd = tB_Pwd.Text;
        }

        // 导入调谐表
        private void btn_Input_Click(object sender, EventArgs e)
        {
            // Lets the user pick a .ats file as tuning table and stores its path. Cancel keeps the
            // previous path, an exception clears it, and in every case the path now in TunePath is
            // written to the tPath key.
            try
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Filter = "(*.ats)|*.ats";
                ofd.ValidateNames = true;
                ofd.CheckFileExists = true;
                ofd.CheckPathExists = true;

                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    FormMain.TunePath = ofd.FileName;
                    this.tB_Path.Text = RalnoNix.FormMain.TunePath;
                }
            }
            catch
            {
                FormMain.TunePath = "";
                this.tB_Path.Text = "";
            }
            //写ini文件
            WritePrivateProfileString("Config", "tPath", FormMain.TunePath, path);
        }

        // 清除调谐表
        private void btn_Clr_Click(object sender, EventArgs e)
        {
            // Clears the tuning table path in memory, on screen and in Setting.ini.
            FormMain.TunePath = "";
            tB_Path.Text = "";
            //写ini文件
            WritePrivateProfileString("Config", "tPath", FormMain.TunePath, path);
        }

        // 写跳频码开关
        private void ckBox_Write_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps FlgSet and the Hopping key equal to the box. It also fires when
            // bindTheControls or code sets Checked, not only on user clicks.
            if (this.ckBox_Write.Checked)
            {
                RalnoNix.FormMain.FlgSet = true;
                WritePrivateProfileString("Config", "Hopping", "ON", path);
            }
            else
            {
                RalnoNix.FormMain.FlgSet = false;
                WritePrivateProfileString("Config", "Hopping", "OFF", path);
            }
        }

        // 密码选择
        private void cBox_NewPwd_CheckedChanged(object sender, EventArgs e)
        {
            // Setting the text to empty afterwards also empties newPwd through
            // tB_NewPwd_TextChanged, so each toggle starts from a blank new password.
            if (this.cBox_NewPwd.Checked)
            {
                tB_NewPwd.Enabled = true;
                FlgPwd = true;
            }
            else
            {
                FlgPwd = false;
                tB_NewPwd.Enabled = false;
            }
            tB_NewPwd.Text = "";
        }
        #endregion

        /// <summary>
        /// Only enables or disables the box; its text and OptPwd are kept either way.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBox1.Checked)
            {
                tB_Pwd.Enabled = true;
            }
            else
            {
                tB_Pwd.Enabled = false;
            }
        }       
   }
}
