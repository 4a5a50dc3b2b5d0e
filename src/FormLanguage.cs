/*
 * Chooses the program language by position. The combo's display names line up index for index with
 * langValues, so Load turns FormMain.lang into an index and OK turns the chosen index back into a
 * value. The choice is written straight into the static FormMain.lang, and the other dialogs read
 * it when they load.
 */
using System;
using System.Windows.Forms;

namespace RalnoNix
{
    /// <summary>
    /// Language dialog: the current language is selected when it opens, and OK sets FormMain.lang
    /// to the chosen one.
    /// </summary>
    public class FormLanguage : Form
    {
        // The values FormMain tests; the list shows them in the same order.
        private readonly string[] langValues = { "Chinese", "Chinese TW", "English" };

        private System.Windows.Forms.Label label_Lang;

        private System.Windows.Forms.ComboBox coBox_Lang;

        private System.Windows.Forms.Button btn_OK;

        private System.Windows.Forms.Button btn_Cancel;

        private System.ComponentModel.IContainer components = null;                      //winform生成代码

        public FormLanguage()
        {
            InitializeComponent();
        }

        //加载
        private void FormLanguage_Load(object sender, EventArgs e)
        {
            // A null or unknown language gives -1. For example, "French" becomes index 2, the last
            // entry, "English".
            int idx = Array.IndexOf(langValues, FormMain.lang);
            coBox_Lang.SelectedIndex = (idx < 0) ? langValues.Length - 1 : idx;

            // Only "Chinese" relabels in Chinese; "Chinese TW" shows English labels here.
            if (FormMain.lang == "Chinese")
            {
                this.Text = "语言设置";
                this.label_Lang.Text = "语言";
                this.btn_OK.Text = "确定";
                this.btn_Cancel.Text = "取消";
            }
            else
            {
                this.Text = "Language";
                this.label_Lang.Text = "Language";
                this.btn_OK.Text = "OK";
                this.btn_Cancel.Text = "Cancel";
            }
        }

        //确认
        private void btn_OK_Click(object sender, EventArgs e)
        {
            // Load leaves an index from 0 to 2 selected, and a drop-down list only lets the user
            // pick among its items, so the lookup stays inside langValues.
            FormMain.lang = langValues[coBox_Lang.SelectedIndex];
            // The language changes only here; Cancel leaves FormMain.lang as it was.
            this.DialogResult = DialogResult.OK;
        }

        //取消
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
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
            this.label_Lang = new System.Windows.Forms.Label();
            this.coBox_Lang = new System.Windows.Forms.ComboBox();
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_Lang
            // 
            this.label_Lang.AutoSize = true;
            this.label_Lang.Location = new System.Drawing.Point(14, 24);
            this.label_Lang.Name = "label_Lang";
            this.label_Lang.Size = new System.Drawing.Size(53, 12);
            this.label_Lang.TabIndex = 0;
            this.label_Lang.Text = "语言";
            // 
            // coBox_Lang
            // 
            this.coBox_Lang.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.coBox_Lang.FormattingEnabled = true;
            this.coBox_Lang.Items.AddRange(new object[] {
            "简体中文",
            "繁體中文",
            "English"});
            this.coBox_Lang.Location = new System.Drawing.Point(80, 20);
            this.coBox_Lang.Name = "coBox_Lang";
            this.coBox_Lang.Size = new System.Drawing.Size(140, 20);
            this.coBox_Lang.TabIndex = 1;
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
            // FormLanguage
            // 
            this.AcceptButton = this.btn_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(244, 100);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.coBox_Lang);
            this.Controls.Add(this.label_Lang);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLanguage";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "语言设置";
            this.Load += new System.EventHandler(this.FormLanguage_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
