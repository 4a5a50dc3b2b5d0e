/*
 * Shows a fixed-size About dialog with a logo, a name label and a version label, and closes it
 * from a single button. On load it tries to replace the built-in picture with Logo.ico from the
 * application folder, then picks Chinese or English captions from FormMain.lang.
 */
using System;
using System.Windows.Forms;

namespace RalnoNix
{
    public class Frm_About : Form
    {
        private System.Windows.Forms.PictureBox pictureBox1;

        private System.Windows.Forms.Label label_SoftWareName;

        private System.Windows.Forms.Label label1;

        private System.Windows.Forms.Button btn_Close;

        private System.Windows.Forms.GroupBox groupBox1;

        private System.ComponentModel.IContainer components = null;                      //winform生成代码

        public Frm_About()
        {
            InitializeComponent();
        }
        //确认
        private void btn_Close_Click(object sender, System.EventArgs e)
        {
            Close();
        }
        //加载
        private void Frm_About_Load(object sender, System.EventArgs e)
        {

            String lang = FormMain.lang;
            // If the file is missing or unreadable, the empty catch below swallows the error and
            // the picture embedded by InitializeComponent stays shown.
            String imgStr = AppDomain.CurrentDomain.BaseDirectory + "Logo.ico";
            try
            {
                this.pictureBox1.Image = System.Drawing.Image.FromFile(imgStr);
            }
            catch
            {

            }

            // Only the exact text "Chinese" selects Chinese captions. Any other value, null
            // included, gives English, and both branches replace the designer's placeholder button
            // text.
            if (lang == "Chinese")
            {
                this.Text = "关于";
                this.btn_Close.Text = "确定";

            }
            else
            {
                this.Text = "About";
                this.btn_Close.Text = "OK";
            }
        }



        #region winform代码
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The picture, Logo.ico from a file among them, goes with the dialog and frees the file.
            if (disposing && pictureBox1.Image != null)
            {
                pictureBox1.Image.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_About));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label_SoftWareName = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btn_Close = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Location = new System.Drawing.Point(3, 17);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(78, 67);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // label_SoftWareName
            // 
            this.label_SoftWareName.AutoSize = true;
            this.label_SoftWareName.BackColor = System.Drawing.SystemColors.Control;
            this.label_SoftWareName.ForeColor = System.Drawing.Color.Black;
            this.label_SoftWareName.Location = new System.Drawing.Point(151, 11);
            this.label_SoftWareName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label_SoftWareName.Name = "label_SoftWareName";
            this.label_SoftWareName.Size = new System.Drawing.Size(23, 12);
            this.label_SoftWareName.TabIndex = 1;
            this.label_SoftWareName.Text = "CPS";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.SystemColors.Control;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(151, 42);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(167, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "Version 1.0.0 Built on 2020";
            // 
            // btn_Close
            // 
            this.btn_Close.Location = new System.Drawing.Point(243, 94);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.Size = new System.Drawing.Size(75, 23);
            this.btn_Close.TabIndex = 3;
            this.btn_Close.Text = "button1";
            this.btn_Close.UseVisualStyleBackColor = true;
            this.btn_Close.Click += new System.EventHandler(this.btn_Close_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pictureBox1);
            this.groupBox1.Location = new System.Drawing.Point(13, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(84, 87);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            // 
            // Frm_About
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(358, 140);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btn_Close);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label_SoftWareName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Frm_About";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "关于";
            this.Load += new System.EventHandler(this.Frm_About_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
