/*
 * Runs one read or write session over a serial port while showing progress. The Shown handler
 * picks the direction from the caption and opens the port. It then starts DataProtocol.DoIt on a
 * background thread and starts a 100 ms timer. Each tick copies protocol.eepAddr into the bar.
 * Once the worker thread has ended, the tick closes the port, reports the result and ends the
 * dialog. The worker and the timer share result and protocol's state; result is read only after
 * the thread has finished.
 */
using System;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using RalnoNix.Data;

namespace RalnoNix
{
    /// <summary>
    /// Progress dialog of a read or a write. The caller sets Text ("读频"/"Read" for a read, any
    /// other caption writes) and portName. When shown it opens the port, runs DataProtocol off the
    /// UI thread and follows its address; it closes with OK when the session succeeded, and after a
    /// read appData then holds the data read.
    /// </summary>
    public class Frm_Progress : Form
    {
        /// <summary>
        /// Tuning-table download switch that DataProtocol.DoIt reads. Nothing in this version sets
        /// it (VERSION_ID = 2 hides the factory tuning path).
        /// </summary>
        public static bool FlgSet = false;

        public string portName = null;      // 通讯串口
        /// <summary>
        /// Supplies the data for a write; after a successful read it is replaced by
        /// protocol.bufForData. On failure it keeps the object passed in.
        /// </summary>
        public DataSetApp appData = null;

        private SerialPort sp = null;
        private DataProtocol protocol = null;
        private Thread worker = null;
        /// <summary>
        /// Written by the worker thread and read by timer1_Tick only once worker.IsAlive is false.
        /// It starts as FAIL.
        /// </summary>
        private PROMPT result = PROMPT.FAIL;
        private OPT_DIR dir = OPT_DIR.DIR_READ;

        private System.Windows.Forms.ProgressBar progressBar1;

        private System.Windows.Forms.Timer timer1;

        private System.ComponentModel.IContainer components = null;                      //winform生成代码

        public Frm_Progress(DataSetApp data)
        {
            InitializeComponent();
            appData = data;
        }

        // 显示后开始通讯
        private void Frm_Progress_Shown(object sender, EventArgs e)
        {
            // An exact match is required, so any other caption, "Write" included, makes this a
            // write.
            dir = (this.Text == "读频" || this.Text == "Read") ? OPT_DIR.DIR_READ : OPT_DIR.DIR_WRITE;
            // 9600 baud, no parity, 8 data bits, one stop bit.
            sp = new SerialPort(portName, 9600, Parity.None, 8, StopBits.One);
            try
            {
                sp.Open();
            }
            catch
            {
                // Any exception from Open, such as a port that no longer exists or is busy, ends
                // the dialog here.
                ShowMessage("端口不存在!", "The Port is invalid!");
                // No DialogResult is set, so the caller sees Cancel.
                Close();
                return;
            }

            // DoIt busy-waits until the session ends, so it runs on its own thread.
            protocol = new DataProtocol(sp, appData, dir);
            // The delegate stores DoIt's return value in result for the timer to read.
            worker = new Thread(delegate () { result = protocol.DoIt(); });
            // A background thread does not keep the process alive if the program exits
            // mid-session.
            worker.IsBackground = true;
            worker.Start();
            // Started last, so protocol and worker are set before the first Tick reads them.
            timer1.Start();
        }

        // 进度刷新
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Clamped so that an address past Maximum shows a full bar instead of throwing.
            progressBar1.Value = Math.Min((int)protocol.eepAddr, progressBar1.Maximum);
            if (worker.IsAlive)
            {
                return;
            }
            timer1.Stop();
            // The port is closed before any message box, so it is free again while the user reads
            // the message.
            sp.Close();

            switch (result)
            {
                case PROMPT.SUCCESS:
                    if (dir == OPT_DIR.DIR_READ)
                    {
                        appData = protocol.bufForData;      // 读频数据
                    }
                    else
                    {
                        ShowMessage("写频成功！", "Success！");
                    }
                    // Setting DialogResult closes the modal dialog with OK; the return skips the
                    // Close below.
                    this.DialogResult = DialogResult.OK;
                    return;
                case PROMPT.PWD_ERR:
                    ShowMessage("密码错误!", "Password error!");
                    break;
                case PROMPT.ILLEGAL_DATA:
                    ShowMessage("数据错误!", "Illegal data!");
                    break;
                default:
                    ShowMessage("通讯失败!", "Communication failed!");
                    break;
            }
            // Every failure ends without OK and leaves appData untouched.
            Close();
        }

        private void ShowMessage(string chinese, string english)
        {
            // Both Chinese variants get Chinese messages, while the dialog labels switch to
            // Chinese only for "Chinese".
            if (FormMain.lang == "Chinese" || FormMain.lang == "Chinese TW")
            {
                MessageBox.Show(chinese, "提示");
            }
            else
            {
                MessageBox.Show(english, "Tips");
            }
        }

        #region winform代码
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 20);
            this.progressBar1.Maximum = 0x03E0;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(296, 23);
            this.progressBar1.TabIndex = 0;
            // 
            // timer1
            // 
            this.timer1.Interval = 100;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Frm_Progress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 64);
            this.ControlBox = false;
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Frm_Progress";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "读频";
            this.Shown += new System.EventHandler(this.Frm_Progress_Shown);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
