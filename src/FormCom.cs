/*
 * Lets the user pick a serial port from the names SerialPort.GetPortNames reports. The caller's
 * current port comes in through the constructor. FormCom_Load lists the ports and preselects that
 * one, and btn_OK_Click writes the choice back into the same portName field. The dialog's labels
 * follow FormMain.lang when it loads.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace RalnoNix
{
    /// <summary>
    /// Port dialog: lists the serial ports with the current one selected. OK hands the chosen port
    /// back in portName.
    /// </summary>
    public class FormCom : Form
    {
        /// <summary>
        /// Works both ways: the constructor fills it with the caller's port and OK overwrites it,
        /// so after Cancel it still holds the value passed in.
        /// </summary>
        public string portName = null;      // 通讯串口

        private System.Windows.Forms.Label label_Port;

        private System.Windows.Forms.ComboBox coBox_Port;

        private System.Windows.Forms.Button btn_OK;

        private System.Windows.Forms.Button btn_Cancel;

        private System.ComponentModel.IContainer components = null;                      //winform生成代码

        public FormCom(string port)
        {
            InitializeComponent();
            // Must be set before Load runs, because FormCom_Load selects this value in the list.
            portName = port;
        }

        //加载
        private void FormCom_Load(object sender, EventArgs e)
        {
            coBox_Port.Items.AddRange(SerialPort.GetPortNames());
            // The list was just filled, so a name that is not in it leaves SelectedIndex at -1.
            coBox_Port.SelectedItem = portName;
            // Falls back to the first port: a saved COM7 with only COM1 and COM3 present shows
            // COM1. With no ports at all nothing is selected.
            if (coBox_Port.SelectedIndex < 0 && coBox_Port.Items.Count > 0)
            {
                coBox_Port.SelectedIndex = 0;
            }

            // Only "Chinese" gets Chinese labels; "Chinese TW" and any other value get English.
            if (FormMain.lang == "Chinese")
            {
                this.Text = "端口设置";
                this.label_Port.Text = "端口";
                this.btn_OK.Text = "确定";
                this.btn_Cancel.Text = "取消";
            }
            else
            {
                this.Text = "Port";
                this.label_Port.Text = "Port";
                this.btn_OK.Text = "OK";
                this.btn_Cancel.Text = "Cancel";
            }
        }

        //确认
        private void btn_OK_Click(object sender, EventArgs e)
        {
            // With nothing selected (no ports), OK leaves the dialog open and portName unchanged.
            if (coBox_Port.SelectedIndex >= 0)
            {
                portName = coBox_Port.Text;
                this.DialogResult = DialogResult.OK;
            }
        }

        //取消
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            // Closing a modal form without setting DialogResult makes ShowDialog return Cancel.
            Close();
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
            this.label_Port = new System.Windows.Forms.Label();
            this.coBox_Port = new System.Windows.Forms.ComboBox();
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_Port
            // 
            this.label_Port.AutoSize = true;
            this.label_Port.Location = new System.Drawing.Point(20, 24);
            this.label_Port.Name = "label_Port";
            this.label_Port.Size = new System.Drawing.Size(29, 12);
            this.label_Port.TabIndex = 0;
            this.label_Port.Text = "端口";
            // 
            // coBox_Port
            // 
            this.coBox_Port.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.coBox_Port.FormattingEnabled = true;
            this.coBox_Port.Location = new System.Drawing.Point(70, 20);
            this.coBox_Port.Name = "coBox_Port";
            this.coBox_Port.Size = new System.Drawing.Size(150, 20);
            this.coBox_Port.TabIndex = 1;
            // 
            // btn_OK
            // 
            this.btn_OK.Location = new System.Drawing.Point(64, 62);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(75, 23);
            this.btn_OK.TabIndex = 2;
            this.btn_OK.Text = "确定";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Location = new System.Drawing.Point(145, 62);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.TabIndex = 3;
            this.btn_Cancel.Text = "取消";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // FormCom
            // 
            this.AcceptButton = this.btn_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(244, 100);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.coBox_Port);
            this.Controls.Add(this.label_Port);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCom";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "端口设置";
            this.Load += new System.EventHandler(this.FormCom_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
