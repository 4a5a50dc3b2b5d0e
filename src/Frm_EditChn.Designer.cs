namespace RalnoNix
{
    partial class Frm_EditChn
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 从资源中读取下拉框列表项
        /// </summary>
        private static object[] LoadItems(System.ComponentModel.ComponentResourceManager resources, string key, int count)
        {
            object[] items = new object[count];
            for (int k = 0; k < count; k++)
            {
                items[k] = resources.GetString(k == 0 ? key : key + k.ToString());
            }
            return items;
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_EditChn));
            this.label_RxFreq = new System.Windows.Forms.Label();
            this.label_TxFreq = new System.Windows.Forms.Label();
            this.label_SubAudioDec = new System.Windows.Forms.Label();
            this.label_SubAudioEnc = new System.Windows.Forms.Label();
            this.label_Power = new System.Windows.Forms.Label();
            this.label_Band = new System.Windows.Forms.Label();
            this.tB_RxFreq = new System.Windows.Forms.TextBox();
            this.cbB_SubVoiDec = new System.Windows.Forms.ComboBox();
            this.cbB_SubVoiEnc = new System.Windows.Forms.ComboBox();
            this.cbB_Power = new System.Windows.Forms.ComboBox();
            this.cbB_Band = new System.Windows.Forms.ComboBox();
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tB_TxFreq = new System.Windows.Forms.TextBox();
            this.cbB_Intval = new System.Windows.Forms.ComboBox();
            this.label_FreqInt = new System.Windows.Forms.Label();
            this.cBox_BusyLock = new System.Windows.Forms.CheckBox();
            this.cBox_JmpFreq = new System.Windows.Forms.CheckBox();
            this.cBox_ScanAdd = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rBtn_Add = new System.Windows.Forms.RadioButton();
            this.rBtn_Minus = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label_Sel = new System.Windows.Forms.Label();
            this.num_Sel2 = new System.Windows.Forms.NumericUpDown();
            this.num_Sel1 = new System.Windows.Forms.NumericUpDown();
            this.rBtn_Sel = new System.Windows.Forms.RadioButton();
            this.rBtn_AllSel = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_Sel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_Sel1)).BeginInit();
            this.SuspendLayout();
            // 
            // label_RxFreq
            // 
            resources.ApplyResources(this.label_RxFreq, "label_RxFreq");
            this.label_RxFreq.Name = "label_RxFreq";
            // 
            // label_TxFreq
            // 
            resources.ApplyResources(this.label_TxFreq, "label_TxFreq");
            this.label_TxFreq.Name = "label_TxFreq";
            // 
            // label_SubAudioDec
            // 
            resources.ApplyResources(this.label_SubAudioDec, "label_SubAudioDec");
            this.label_SubAudioDec.Name = "label_SubAudioDec";
            // 
            // label_SubAudioEnc
            // 
            resources.ApplyResources(this.label_SubAudioEnc, "label_SubAudioEnc");
            this.label_SubAudioEnc.Name = "label_SubAudioEnc";
            // 
            // label_Power
            // 
            resources.ApplyResources(this.label_Power, "label_Power");
            this.label_Power.Name = "label_Power";
            // 
            // label_Band
            // 
            resources.ApplyResources(this.label_Band, "label_Band");
            this.label_Band.Name = "label_Band";
            // 
            // tB_RxFreq
            // 
            resources.ApplyResources(this.tB_RxFreq, "tB_RxFreq");
            this.tB_RxFreq.Name = "tB_RxFreq";
            this.tB_RxFreq.Tag = "";
            this.tB_RxFreq.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tB_Freq_KeyPress);
            // 
            // cbB_SubVoiDec
            // 
            this.cbB_SubVoiDec.DropDownHeight = 80;
            this.cbB_SubVoiDec.FormattingEnabled = true;
            resources.ApplyResources(this.cbB_SubVoiDec, "cbB_SubVoiDec");
            this.cbB_SubVoiDec.Items.AddRange(LoadItems(resources, "cbB_SubVoiDec.Items", 251));
            this.cbB_SubVoiDec.Name = "cbB_SubVoiDec";
            this.cbB_SubVoiDec.Tag = "1";
            this.cbB_SubVoiDec.Leave += new System.EventHandler(this.cbB_SubAudio_Leave);
            // 
            // cbB_SubVoiEnc
            // 
            this.cbB_SubVoiEnc.DropDownHeight = 80;
            this.cbB_SubVoiEnc.FormattingEnabled = true;
            resources.ApplyResources(this.cbB_SubVoiEnc, "cbB_SubVoiEnc");
            this.cbB_SubVoiEnc.Items.AddRange(LoadItems(resources, "cbB_SubVoiEnc.Items", 251));
            this.cbB_SubVoiEnc.Name = "cbB_SubVoiEnc";
            this.cbB_SubVoiEnc.Tag = "2";
            this.cbB_SubVoiEnc.Leave += new System.EventHandler(this.cbB_SubAudio_Leave);
            // 
            // cbB_Power
            // 
            this.cbB_Power.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbB_Power, "cbB_Power");
            this.cbB_Power.FormattingEnabled = true;
            this.cbB_Power.Items.AddRange(new object[] {
            resources.GetString("cbB_Power.Items"),
            resources.GetString("cbB_Power.Items1")});
            this.cbB_Power.Name = "cbB_Power";
            // 
            // cbB_Band
            // 
            this.cbB_Band.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbB_Band, "cbB_Band");
            this.cbB_Band.FormattingEnabled = true;
            this.cbB_Band.Items.AddRange(new object[] {
            resources.GetString("cbB_Band.Items"),
            resources.GetString("cbB_Band.Items1")});
            this.cbB_Band.Name = "cbB_Band";
            // 
            // btn_OK
            // 
            resources.ApplyResources(this.btn_OK, "btn_OK");
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            resources.ApplyResources(this.btn_Cancel, "btn_Cancel");
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Close_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tB_TxFreq);
            this.groupBox1.Controls.Add(this.cbB_Intval);
            this.groupBox1.Controls.Add(this.label_FreqInt);
            this.groupBox1.Controls.Add(this.cBox_BusyLock);
            this.groupBox1.Controls.Add(this.cBox_JmpFreq);
            this.groupBox1.Controls.Add(this.cBox_ScanAdd);
            this.groupBox1.Controls.Add(this.tB_RxFreq);
            this.groupBox1.Controls.Add(this.label_RxFreq);
            this.groupBox1.Controls.Add(this.label_TxFreq);
            this.groupBox1.Controls.Add(this.cbB_SubVoiDec);
            this.groupBox1.Controls.Add(this.label_SubAudioDec);
            this.groupBox1.Controls.Add(this.label_SubAudioEnc);
            this.groupBox1.Controls.Add(this.cbB_SubVoiEnc);
            this.groupBox1.Controls.Add(this.cbB_Band);
            this.groupBox1.Controls.Add(this.cbB_Power);
            this.groupBox1.Controls.Add(this.label_Power);
            this.groupBox1.Controls.Add(this.label_Band);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            this.groupBox1.Tag = "1";
            // 
            // tB_TxFreq
            // 
            resources.ApplyResources(this.tB_TxFreq, "tB_TxFreq");
            this.tB_TxFreq.Name = "tB_TxFreq";
            this.tB_TxFreq.Tag = "";
            this.tB_TxFreq.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tB_Freq_KeyPress);
            // 
            // cbB_Intval
            // 
            this.cbB_Intval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbB_Intval, "cbB_Intval");
            this.cbB_Intval.FormattingEnabled = true;
            this.cbB_Intval.Items.AddRange(new object[] {
            resources.GetString("cbB_Intval.Items"),
            resources.GetString("cbB_Intval.Items1"),
            resources.GetString("cbB_Intval.Items2"),
            resources.GetString("cbB_Intval.Items3")});
            this.cbB_Intval.Name = "cbB_Intval";
            // 
            // label_FreqInt
            // 
            resources.ApplyResources(this.label_FreqInt, "label_FreqInt");
            this.label_FreqInt.Name = "label_FreqInt";
            // 
            // cBox_BusyLock
            // 
            resources.ApplyResources(this.cBox_BusyLock, "cBox_BusyLock");
            this.cBox_BusyLock.Name = "cBox_BusyLock";
            this.cBox_BusyLock.UseVisualStyleBackColor = true;
            // 
            // cBox_JmpFreq
            // 
            resources.ApplyResources(this.cBox_JmpFreq, "cBox_JmpFreq");
            this.cBox_JmpFreq.Name = "cBox_JmpFreq";
            this.cBox_JmpFreq.UseVisualStyleBackColor = true;
            // 
            // cBox_ScanAdd
            // 
            resources.ApplyResources(this.cBox_ScanAdd, "cBox_ScanAdd");
            this.cBox_ScanAdd.Name = "cBox_ScanAdd";
            this.cBox_ScanAdd.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rBtn_Add);
            this.groupBox2.Controls.Add(this.rBtn_Minus);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // rBtn_Add
            // 
            resources.ApplyResources(this.rBtn_Add, "rBtn_Add");
            this.rBtn_Add.Name = "rBtn_Add";
            this.rBtn_Add.TabStop = true;
            this.rBtn_Add.UseVisualStyleBackColor = true;
            this.rBtn_Add.CheckedChanged += new System.EventHandler(this.rBtn_Add_CheckedChanged);
            // 
            // rBtn_Minus
            // 
            resources.ApplyResources(this.rBtn_Minus, "rBtn_Minus");
            this.rBtn_Minus.Name = "rBtn_Minus";
            this.rBtn_Minus.TabStop = true;
            this.rBtn_Minus.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.label_Sel);
            this.groupBox3.Controls.Add(this.num_Sel2);
            this.groupBox3.Controls.Add(this.num_Sel1);
            this.groupBox3.Controls.Add(this.rBtn_Sel);
            this.groupBox3.Controls.Add(this.rBtn_AllSel);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label_Sel
            // 
            resources.ApplyResources(this.label_Sel, "label_Sel");
            this.label_Sel.Name = "label_Sel";
            // 
            // num_Sel2
            // 
            resources.ApplyResources(this.num_Sel2, "num_Sel2");
            this.num_Sel2.Maximum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.num_Sel2.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.num_Sel2.Name = "num_Sel2";
            this.num_Sel2.Value = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.num_Sel2.ValueChanged += new System.EventHandler(this.num_Sel2_ValueChanged);
            // 
            // num_Sel1
            // 
            resources.ApplyResources(this.num_Sel1, "num_Sel1");
            this.num_Sel1.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.num_Sel1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_Sel1.Name = "num_Sel1";
            this.num_Sel1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_Sel1.ValueChanged += new System.EventHandler(this.num_Sel1_ValueChanged);
            // 
            // rBtn_Sel
            // 
            resources.ApplyResources(this.rBtn_Sel, "rBtn_Sel");
            this.rBtn_Sel.Name = "rBtn_Sel";
            this.rBtn_Sel.TabStop = true;
            this.rBtn_Sel.UseVisualStyleBackColor = true;
            // 
            // rBtn_AllSel
            // 
            resources.ApplyResources(this.rBtn_AllSel, "rBtn_AllSel");
            this.rBtn_AllSel.Name = "rBtn_AllSel";
            this.rBtn_AllSel.TabStop = true;
            this.rBtn_AllSel.UseVisualStyleBackColor = true;
            this.rBtn_AllSel.CheckedChanged += new System.EventHandler(this.rBtn_AllSel_CheckedChanged);
            // 
            // Frm_EditChn
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Frm_EditChn";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.Frm_EditChn_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_Sel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_Sel1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label_RxFreq;
        private System.Windows.Forms.Label label_TxFreq;
        private System.Windows.Forms.Label label_SubAudioDec;
        private System.Windows.Forms.Label label_SubAudioEnc;
        private System.Windows.Forms.Label label_Power;
        private System.Windows.Forms.Label label_Band;
        private System.Windows.Forms.TextBox tB_RxFreq;
        private System.Windows.Forms.ComboBox cbB_SubVoiDec;
        private System.Windows.Forms.ComboBox cbB_SubVoiEnc;
        private System.Windows.Forms.ComboBox cbB_Power;
        private System.Windows.Forms.ComboBox cbB_Band;
        private System.Windows.Forms.Button btn_OK;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox cBox_BusyLock;
        private System.Windows.Forms.CheckBox cBox_JmpFreq;
        private System.Windows.Forms.CheckBox cBox_ScanAdd;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rBtn_Add;
        private System.Windows.Forms.RadioButton rBtn_Minus;
        private System.Windows.Forms.ComboBox cbB_Intval;
        private System.Windows.Forms.Label label_FreqInt;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton rBtn_Sel;
        private System.Windows.Forms.RadioButton rBtn_AllSel;
        private System.Windows.Forms.NumericUpDown num_Sel2;
        private System.Windows.Forms.NumericUpDown num_Sel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label_Sel;
        private System.Windows.Forms.TextBox tB_TxFreq;
    }
}
