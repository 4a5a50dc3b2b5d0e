/*
 * Applies one set of channel settings to a range of entries in a caller's DataChnInfo array,
 * stepping the frequency of each entry after the first. Frequency boxes are filtered on each key
 * press and snapped to a valid step by GetFreqText when they lose focus. Sub-audio boxes are
 * checked when the user leaves them, which also decides whether the hop box is enabled. The radio
 * buttons set OptDir and OptSel, and saveData reads these when OK is pressed. saveData writes into
 * the caller's array elements, and Cancel closes without writing anything.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RalnoNix.Data;

namespace RalnoNix
{
    public partial class Frm_EditChn : Form
    {
        /// <summary>
        /// Only compared against "Chinese" to choose the language of GetFreqText's messages; any
        /// other value gives the English texts.
        /// </summary>
        string lang = "Chinese";

        /// <summary>
        /// The caller's array, written by saveData. It needs at least DataSetApp.MAX_CHANNEL_NUM
        /// entries for the all-channels choice, or at least num_Sel2.Value entries for a custom
        /// range.
        /// </summary>
        DataChnInfo[] tmpData = null;
        /// <summary>
        /// OptDir and OptSel are changed only by the radio-button handlers below.
        /// </summary>
        byte OptDir = 0;            //增、减频方式，0-加频，1-减频
        byte OptSel = 0;            //选择范围标志，0-所有信道，1-自定义范围

        public Frm_EditChn(DataChnInfo[] dat)
        {
            // Must run first, because every control set below is created here.
            InitializeComponent();
            tmpData = dat;
            // Setting Checked fires rBtn_Add_CheckedChanged, and the next line fires
            // rBtn_AllSel_CheckedChanged, which disables the range boxes.
            rBtn_Add.Checked = true;
            rBtn_AllSel.Checked = true;
            cbB_SubVoiDec.SelectedIndex = 0;
            cbB_SubVoiEnc.SelectedIndex = 0;
            cbB_Band.SelectedIndex = 0;
            cbB_Power.SelectedIndex = 1;
            cbB_Intval.SelectedIndex = 0;
            cBox_BusyLock.Checked = false;
            cBox_ScanAdd.Checked = false;
            cBox_JmpFreq.Checked = false;
            // Stays disabled until cbB_SubAudio_Leave accepts a sub-audio code other than OFF.
            cBox_JmpFreq.Enabled = false;
        }

        /// <summary>
        /// 保存界面数据到配置
        /// </summary>
        private int saveData()
        {
            int i, s_row, e_row, freqvalue,frint;
            double tmpFloat;
            string tmpStr = "";

            // Returning 0 makes btn_OK_Click skip DialogResult, so the dialog stays open and the
            // array is untouched.
            if (tB_RxFreq.Text == "" || tB_TxFreq.Text == "")
            {
                MessageBox.Show("请输入正确频率!");
                return 0;
            }

            //计算增减频数值
            switch (cbB_Intval.SelectedIndex)
            {
                // Steps are in units of 1/100000 MHz (10 Hz), the unit used below. For example,
                // 500 is 5 kHz and 1250 is 12.5 kHz.
                case 0:
                    frint = 500;
                    break;
                case 1:
                    frint = 625;
                    break;
                case 2:
                    frint = 1250;
                    break;
                case 3:
                    frint = 2500;
                    break;
                default:
                    frint = 500;
                    break;
            }

            if (OptSel == 0)        //所有频道
            {
                s_row = 0;
                // e_row is exclusive, so every index from 0 to MAX_CHANNEL_NUM - 1 is written.
                e_row = DataSetApp.MAX_CHANNEL_NUM;
            }
            else                    //自定义
            {
                // The boxes show 1-based channel numbers with both ends included. For example,
                // 3..5 gives s_row 2 and e_row 5, so indices 2, 3 and 4 are written.
                s_row = (int)(num_Sel1.Value - 1);
                e_row = (int)num_Sel2.Value;
            }

            for (i = s_row; i < e_row; i++)
            {
                // Every channel in the range gets the same values, and the two frequencies are
                // then offset per channel further down.
                tmpData[i].RxFreq = tB_RxFreq.Text;
                tmpData[i].TxFreq = tB_TxFreq.Text;
                tmpData[i].RxCtsDcs = cbB_SubVoiDec.Text;
                tmpData[i].TxCtsDcs = cbB_SubVoiEnc.Text;
                tmpData[i].BandWide = cbB_Band.SelectedIndex;
                tmpData[i].PowerMode = cbB_Power.SelectedIndex;
                // A checked busy-lock or scan-add box is stored as 0 and an unchecked one as 1.
                // The hop flag is stored the other way round.
                tmpData[i].BusyLock = cBox_BusyLock.Checked ? 0 : 1;
                tmpData[i].ScanAdd = cBox_ScanAdd.Checked ? 0 : 1;
                tmpData[i].Jmpfreq = cBox_JmpFreq.Checked ? 1 : 0;

                //接收频率
                tmpStr = tmpData[i].RxFreq.Replace(".", "");
                // Removing the dot gives the frequency in 10 Hz units only when the text has the
                // five decimals that GetFreqText writes.
                freqvalue = Convert.ToInt32(tmpStr);

                if (OptDir == 0)  //加频
                {
                    // The first channel of the range keeps the entered value, and each later one
                    // moves by one more step. For example, 435.00000 with a 500 step gives
                    // 43501000 at the third channel, which is written as "435.01000".
                    freqvalue += (frint * (i - s_row));
                    // A frequency that runs past the limit is held at the limit, so several
                    // channels at the end of the range can end up with the same frequency.
                    if (freqvalue > DataSetApp.theMaxFreq)
                    {
                        freqvalue = DataSetApp.theMaxFreq;
                    }
                }
                else                //减频
                {
                    freqvalue -= (frint * (i - s_row));
                    if (freqvalue < DataSetApp.theMinFreq)
                    {
                        freqvalue = DataSetApp.theMinFreq;
                    }
                }
                tmpFloat = Convert.ToDouble(freqvalue);
                tmpFloat = tmpFloat / 100000;
                tmpData[i].RxFreq = tmpFloat.ToString("0.00000");

                //发射频率
                tmpStr = tmpData[i].TxFreq.Replace(".", "");
                // The transmit frequency gets the same per-channel offset and limit handling as
                // the receive frequency.
                freqvalue = Convert.ToInt32(tmpStr);

                if (OptDir == 0)  //加频
                {
                    freqvalue += (frint * (i - s_row));
                    if (freqvalue > DataSetApp.theMaxFreq)
                    {
                        freqvalue = DataSetApp.theMaxFreq;
                    }
                }
                else                //减频
                {
                    freqvalue -= (frint * (i - s_row));
                    if (freqvalue < DataSetApp.theMinFreq)
                    {
                        freqvalue = DataSetApp.theMinFreq;
                    }
                }
                tmpFloat = Convert.ToDouble(freqvalue);
                tmpFloat = tmpFloat / 100000;
                tmpData[i].TxFreq = tmpFloat.ToString("0.00000");
            }

            return 1;
        }

        /// <summary>
        /// 频率数值输入检查
        /// </summary>
        /// <param name="sender">频率数值输入框</param>
        private void tB_Freq_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox tmptxt = (TextBox)sender;

            // Key code 8 is Backspace. A key with e.Handled left false reaches the box.
            if (Char.IsNumber(e.KeyChar) || (e.KeyChar == '.') || (e.KeyChar == 8))  //数字、小数点、BackSpace
            {
                e.Handled = false;
                // Blocks a leading dot only. GetFreqText also refuses "." followed by digits.
                if (tmptxt.Text.Length == 0)                //未输入数据时禁止输入小数点
                {
                    if (e.KeyChar == '.')
                        e.Handled = true;
                }
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// 频率数值校正
        /// </summary>
        private string GetFreqText(string text)
        {
            string rn;
            if (string.IsNullOrEmpty(text)) return "";
            double dbRetVal;
            // A second dot gets through the key filter: text that is no number is refused here.
            if (!double.TryParse(text, out dbRetVal))
            {
                if (lang == "Chinese") MessageBox.Show("请输入正确频率!");
                else MessageBox.Show("The Frequence's format is error！");
                return "";
            }
            // Changes MHz to 10 Hz units. For example, 435.0125 becomes 43501250.
            dbRetVal *= 100000;
            // A value above the maximum is pulled down to the maximum instead of being refused.
            // Only values below the minimum reach the error message.
            if (dbRetVal > DataSetApp.theMaxFreq) dbRetVal = DataSetApp.theMaxFreq;
            uint uintFreq = Convert.ToUInt32(dbRetVal);
            if (uintFreq > DataSetApp.theMaxFreq || uintFreq < DataSetApp.theMinFreq)
            {
                int highout = 480, lowout = 400;
                if (lang == "Chinese") MessageBox.Show("超出频率范围!\n" + lowout + " -- " + highout + "MHz");
                else MessageBox.Show("Out of the range!\n" + lowout + " -- " + highout + "MHz");
                return "";
            }
            // If the value is a multiple of neither 6.25 kHz nor 5 kHz, it is rounded down to a
            // multiple of the step with the smaller remainder. For example, 43501200 leaves 575
            // for 625 and 200 for 500, so it becomes 43501000, written as "435.01000".
            ushort rem1 = (ushort)(uintFreq % 625);
            ushort rem2 = (ushort)(uintFreq % 500);
            if (rem1 != 0 && rem2 != 0)
            {
                ushort mulit = 0;
                if (rem1 < rem2) mulit = 625;
                else mulit = 500;
                uintFreq = uintFreq / mulit;
                dbRetVal = uintFreq * mulit;
                dbRetVal = dbRetVal / 100000;
                rn = dbRetVal.ToString("0.00000");
            }
            else
            {
                // The dot goes after the third digit, which fits frequencies with a three-digit
                // MHz part. For example, 43500000 becomes "435.00000".
                rn = uintFreq.ToString();
                rn = rn.Insert(3, ".");
            }
            return rn;
        }

        /// <summary>
        /// 亚音频选择框失去焦点事件
        /// </summary>
        private void cbB_SubAudio_Leave(object sender, EventArgs e)
        {
            int i, flag;
            string tmpstr="";
            string str;
            double tmp;

            ComboBox cbB_tmp = (ComboBox)sender;
            str = cbB_tmp.Text;
            str = str.ToUpper();

            // The decoder box is tagged "1" and gives flag 0. The encoder box is tagged "2" and
            // gives flag 1.
            if ((string)cbB_tmp.Tag == "1")
                flag = 0;
            else
                flag = 1;

            // The text is uppercased before the list lookup, so a lowercase entry matches an
            // uppercase list item.
            i = cbB_tmp.Items.IndexOf(str);

            if (i == -1)                        //非固定值
            {
                if (str.Length == 5 && str[0] == 'D')   //DCS编码判断
                {
                    if ((str[4] == 'I') || (str[4] == 'N'))
                    {
                        if ((str[1] >= '0') && (str[1] <= '7'))
                        {
                            if ((str[2] >= '0') && (str[2] <= '7'))
                            {
                                if ((str[3] >= '0') && (str[3] <= '7'))
                                {
                                    // A code accepted in the decoder box is copied to the encoder
                                    // box too. An encoder code leaves the decoder box as it is.
                                    if (flag == 0)
                                    {
                                        cbB_SubVoiDec.Text = str;
                                        cbB_SubVoiEnc.Text = str;
                                    }
                                    else
                                    {
                                        cbB_SubVoiEnc.Text = str;
                                    }
                                    cBox_JmpFreq.Enabled = true;
                                    return;
                                }
                            }
                        }
                    }

                    // A rejected code resets the box to its first item and falls through to the
                    // end, which disables and unchecks the hop box.
                    if (flag == 0)
                    {
                        cbB_SubVoiDec.SelectedIndex = 0;
                    }
                    else
                    {
                        cbB_SubVoiEnc.SelectedIndex = 0;
                    }
                }
                else                                    //用户输入的CTCSS编码判断
                {
                    try
                    {
                        // Text that does not parse is handled by the catch block, which does the
                        // same reset as a value outside 63..255.
                        tmp = double.Parse(str);
                        
                        if (tmp >= 63 && tmp <= 255)
                        {
                            // The value is cut to one decimal without rounding. For example, "88"
                            // becomes "88.0" and "88.567" becomes "88.5".
                            tmpstr = tmp.ToString();
                            int idx = tmpstr.IndexOf('.');
                            if (idx == -1) tmpstr += ".0";
                            else if (idx == tmpstr.Length - 1) tmpstr += "0";
                            else if (idx != tmpstr.Length - 2) tmpstr = tmpstr.Remove(idx + 2, tmpstr.Length - 1 - (idx + 1));
                            if (flag == 0)
                            {
                                cbB_SubVoiDec.Text = tmpstr;
                                cbB_SubVoiEnc.Text = tmpstr;
                            }
                            else
                            {
                                cbB_SubVoiEnc.Text = tmpstr;
                            }
                            cBox_JmpFreq.Enabled = true;
                            return;
                        }
                        else
                        {
                            if (flag == 0)
                            {
                                cbB_SubVoiDec.SelectedIndex = 0;
                            }
                            else
                            {
                                cbB_SubVoiEnc.SelectedIndex = 0;
                            }
                        }
                    }
                    catch
                    {
                        if (flag == 0)
                        {
                            cbB_SubVoiDec.SelectedIndex = 0;
                        }
                        else
                        {
                            cbB_SubVoiEnc.SelectedIndex = 0;
                        }
                    }
                }
            }
            else
            {
                // A list entry picked in the decoder box also selects the same index in the
                // encoder box.
                if (flag == 0)
                {
                    cbB_SubVoiEnc.SelectedIndex = i;
                    if (str == "OFF")
                        cBox_JmpFreq.Enabled = false;
                    else
                    {
                        cBox_JmpFreq.Enabled = true;
                        return;
                    }
                }
                else
                {
                    // For the encoder box, hop stays available while either box holds a code other
                    // than OFF.
                    str = cbB_SubVoiDec.Text;
                    if (str != "OFF" || cbB_SubVoiEnc.Text != "OFF")
                    {
                        cBox_JmpFreq.Enabled = true;
                        return;
                    }
                }
            }

            // Every path that does not return above ends here.
            cBox_JmpFreq.Enabled = false;
            cBox_JmpFreq.Checked = false;
        }
#region---button event---
        private void btn_OK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a modal dialog. This is how the caller learns that the
            // array was changed.
            if (saveData() == 1)
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        private void btn_Close_Click(object sender, EventArgs e)
        {
            // Closing this way does not set DialogResult to OK and writes nothing to the array.
            this.Close();
        }

        /// <summary>
        /// Add and Minus share groupBox2, so this handler also runs when Minus is checked and Add
        /// is cleared.
        /// </summary>
        private void rBtn_Add_CheckedChanged(object sender, EventArgs e)
        {
            if (rBtn_Add.Checked)
            {
                OptDir = 0;                 //加频
            }
            else
            {
                OptDir = 1;                 //减频
            }
        }
        private void rBtn_AllSel_CheckedChanged(object sender, EventArgs e)
        {
            // The range boxes can be edited only while a custom range is chosen.
            if (rBtn_AllSel.Checked)
            {
                OptSel = 0;                 //缺省全部范围
                num_Sel1.Enabled = false;
                num_Sel2.Enabled = false;
            }
            else
            {
                OptSel = 1;
                num_Sel1.Enabled = true;
                num_Sel2.Enabled = true;
            }
        }
#endregion

        private void Frm_EditChn_Load(object sender, EventArgs e)
        {
            // From here on, each time a frequency box loses focus its text is replaced by
            // GetFreqText's result, which is empty when the value is refused.
            tB_RxFreq.LostFocus += new System.EventHandler(tB_RxFreq_LostFocus);
            tB_TxFreq.LostFocus += new System.EventHandler(tB_TxFreq_LostFocus);
        }

        private void tB_TxFreq_LostFocus(object sender, EventArgs e)
        {
            tB_TxFreq.Text = GetFreqText(tB_TxFreq.Text);
        }

        private void tB_RxFreq_LostFocus(object sender, EventArgs e)
        {
            tB_RxFreq.Text = GetFreqText(tB_RxFreq.Text);
        }

        private void num_Sel1_ValueChanged(object sender, EventArgs e)
        {
            // Keeps the end above the start so the range covers at least two channels; an end
            // already above the start stays as chosen. The start's maximum is 15, so the end never
            // passes its maximum of 16.
            if(num_Sel2.Value <= num_Sel1.Value)
            num_Sel2.Value = num_Sel1.Value + 1;
        }

        private void num_Sel2_ValueChanged(object sender, EventArgs e)
        {
            // An end set to the start or lower is pushed to one above the start. For example, with
            // a start of 5, choosing 5 as the end turns it into 6.
            if (num_Sel2.Value <= num_Sel1.Value)
            num_Sel2.Value = num_Sel1.Value + 1;
        }
    }
}
