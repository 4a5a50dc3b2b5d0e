/*
 * Saves and loads the radio's settings as an XML file. save writes a root element that holds a
 * channel list and two system-parameter elements, and read walks such a file back into a
 * DataSetApp. The two methods are tied by element names and attribute order: save writes
 * attributes from the name tables below in a fixed sequence, while read finds elements by name but
 * takes their attributes by position. Both also carry the static FormMain.FlgSet flag, stored as
 * the last attribute of the second system block.
 */
using System.Xml;

using RalnoNix.Data;


namespace RalnoNix
{
    class FileTools
    {
        /// <summary>
        /// Name of the root element. read treats a file as valid when any node has this name, an
        /// end tag included.
        /// </summary>
        private const string theNameOfCompany = "AT";
        /// <summary>
        /// 保存设置信息，仅限于对节点列表中，存在的节点的数值设置有效。
        /// </summary>
        /// <param name="path">设置文件路径</param>
        /// <param name="dat">数据内容</param>
        public bool save(System.IO.Stream path, DataSetApp dat)
        {
            bool ret = false;
            // Each attribute goes on its own line, so a channel element with ten attributes spans
            // eleven lines.
            XmlWriterSettings setting = new XmlWriterSettings();
            setting.Indent = true;
            setting.NewLineOnAttributes = true;
            // XmlWriter.Create on a stream leaves that stream open after Close by default, because
            // CloseOutput defaults to false, so the caller still owns the stream and must dispose
            // it.
            XmlWriter xWri = XmlWriter.Create(path, setting);
            try
            {
                xWri.WriteStartDocument();
                xWri.WriteStartElement(theNameOfCompany);   //配置文件起始标记

                // Channels come before the system blocks, but read does not depend on this order
                // because it dispatches on element names.
                saveChannelInfo(xWri, dat.dataChannel);     //信道参数
                saveSystemInfo(xWri, dat.dataSysFunc);      //系统配置信息

                ret = true;
            }
            catch
            {
                // Any exception gives false, for example a dat.dataChannel shorter than
                // MAX_CHANNEL_NUM. Whatever was already written may still be flushed to the stream
                // by the Close below.
                ret = false;
            }

            // Runs on both the success path and the failure path, so the writer is closed either
            // way.
            xWri.Close();
            return ret;
        }

        /// <summary>
        /// 保存信道参数  
        /// </summary>
        /// <param name="xWri"></param>
        /// <param name="dat"></param>
        private void saveChannelInfo(XmlWriter xWri, DataChnInfo[] dat)
        {
            int i;
            xWri.WriteStartElement("信道参数列表");

            // Writes exactly MAX_CHANNEL_NUM elements, so dat must hold at least that many
            // entries. read fills channels in document order, so element i becomes channel i again
            // on reload.
            for (i = 0; i < DataSetApp.MAX_CHANNEL_NUM; i++)
            {
                xWri.WriteStartElement(nodeOfChannel[0]);
                // The attribute order here is the contract with read, which takes attribute 0 as
                // ChannelID, 1 as RxFreq and so on. Inserting an attribute in the middle shifts
                // every later value on reload.
                xWri.WriteAttributeString(nodeOfChannel[1], dat[i].ChannelID);
                xWri.WriteAttributeString(nodeOfChannel[2], dat[i].RxFreq);
                xWri.WriteAttributeString(nodeOfChannel[3], dat[i].TxFreq);
                // read assigns the tone values back as raw strings. PowerMode through Jmpfreq go
                // back through int.Parse, so their text must stay integer.
                xWri.WriteAttributeString(nodeOfChannel[4], dat[i].RxCtsDcs.ToString());
                xWri.WriteAttributeString(nodeOfChannel[5], dat[i].TxCtsDcs.ToString());
                xWri.WriteAttributeString(nodeOfChannel[6], dat[i].PowerMode.ToString());
                xWri.WriteAttributeString(nodeOfChannel[7], dat[i].BandWide.ToString());
                xWri.WriteAttributeString(nodeOfChannel[8], dat[i].ScanAdd.ToString());
                xWri.WriteAttributeString(nodeOfChannel[9], dat[i].BusyLock.ToString());
                xWri.WriteAttributeString(nodeOfChannel[10], dat[i].Jmpfreq.ToString());
                xWri.WriteEndElement();
            }

            xWri.WriteEndElement();
        }

        /// <summary>
        /// 保存系统参数
        /// </summary>
        /// <param name="xWri"></param>
        /// <param name="dat"></param>
        private void saveSystemInfo(XmlWriter xWri, DataSysFunc dat)
        {
            xWri.WriteStartElement("系统参数配置信息");

            //系统参数块1
            xWri.WriteStartElement(nodeOfSystemInfo[0][0]);
            // Block 1 has seven attributes, and read takes them back by position, 0 to 6, under
            // the 系统参数1 case.
            xWri.WriteAttributeString(nodeOfSystemInfo[0][1], dat.Sql.ToString());
            xWri.WriteAttributeString(nodeOfSystemInfo[0][2], dat.ToT.ToString());
            xWri.WriteAttributeString(nodeOfSystemInfo[0][3], dat.Sidekey.ToString());
            xWri.WriteAttributeString(nodeOfSystemInfo[0][4], dat.Scansw.ToString());
            xWri.WriteAttributeString(nodeOfSystemInfo[0][5], dat.Voicesw.ToString());
            xWri.WriteAttributeString(nodeOfSystemInfo[0][6], dat.Voicesel.ToString());
            xWri.WriteAttributeString(nodeOfSystemInfo[0][7], dat.Rxemerg.ToString());
            xWri.WriteEndElement();

            //系统参数块2
            xWri.WriteStartElement(nodeOfSystemInfo[1][0]);
            xWri.WriteAttributeString(nodeOfSystemInfo[1][1], dat.Voxsw.ToString());
            xWri.WriteAttributeString(nodeOfSystemInfo[1][2], dat.Voxgain.ToString());
            xWri.WriteAttributeString(nodeOfSystemInfo[1][3], dat.Voxrxdis.ToString());
            xWri.WriteAttributeString(nodeOfSystemInfo[1][4], dat.Save.ToString());
            xWri.WriteAttributeString(nodeOfSystemInfo[1][5], dat.Beep.ToString());
            xWri.WriteAttributeString(nodeOfSystemInfo[1][6], dat.Hightxdis.ToString());
            xWri.WriteAttributeString(nodeOfSystemInfo[1][7], dat.Lowtxdis.ToString());
            // The eighth attribute of block 2 is the global FormMain.FlgSet, written by
            // bool.ToString as True or False. read compares it with the exact text True.
            xWri.WriteAttributeString(nodeOfSystemInfo[1][8], FormMain.FlgSet.ToString());
            xWri.WriteEndElement();

            xWri.WriteEndElement();
        }

        /// <summary>
        /// 读取设置信息
        /// </summary>
        /// <param name="path">设置文件路径</param>
        /// <param name="dat">数据内容</param>
        public bool read(string path, DataSetApp dat)
        {
            // Everything parsed lands in this scratch object first. Channels the file does not
            // mention keep whatever a new DataSetApp holds, and they are still copied over.
            DataSetApp datTemp = new DataSetApp();
            // Starts from the current flag, so a file without a 系统参数2 element leaves
            // FormMain.FlgSet as it was.
            bool flgSetTemp = FormMain.FlgSet;
            XmlReader xRead = null;
            try
            {
                int chn = 0;
                bool isValid = false;
                int i;
                // XmlReader.Create takes the string as a file path or URI. A missing file throws
                // here and ends in the catch.
                xRead = XmlReader.Create(path);

                // Visits every node in a flat pass and ignores nesting. The list elements 信道参数列表
                // and 系统参数配置信息 fall to default, so a channel element is accepted wherever it
                // appears.
                while (xRead.Read())
                {
                    // Name is matched for every node type, so an end tag with one of these names
                    // also hits its case. save writes these elements without content, which gives
                    // self-closing tags and no such end tags.
                    switch (xRead.Name)
                    {
                        case theNameOfCompany:   //配置文件起始标记
                            isValid = true;
                            break;

                        case "信道数据":         //信道参数
                            // Attributes are fetched by index, so what matters is the order save
                            // wrote them in, not their names. A missing attribute makes
                            // GetAttribute throw an index-out-of-range exception.
                            datTemp.dataChannel[chn].ChannelID = xRead.GetAttribute(0);
                            datTemp.dataChannel[chn].RxFreq = xRead.GetAttribute(1);
                            datTemp.dataChannel[chn].TxFreq = xRead.GetAttribute(2);
                            datTemp.dataChannel[chn].RxCtsDcs = xRead.GetAttribute(3);
                            datTemp.dataChannel[chn].TxCtsDcs = xRead.GetAttribute(4);
                            // int.Parse throws on empty or non-numeric text, which also ends in
                            // the catch with false.
                            datTemp.dataChannel[chn].PowerMode = int.Parse(xRead.GetAttribute(5));
                            datTemp.dataChannel[chn].BandWide = int.Parse(xRead.GetAttribute(6));
                            datTemp.dataChannel[chn].ScanAdd = int.Parse(xRead.GetAttribute(7));
                            datTemp.dataChannel[chn].BusyLock = int.Parse(xRead.GetAttribute(8));
                            datTemp.dataChannel[chn].Jmpfreq = int.Parse(xRead.GetAttribute(9));
                            // chn has no upper bound. A file with more channel elements than
                            // datTemp.dataChannel can hold overruns the array, and the whole load
                            // fails.
                            chn++;
                            break;

                        case "系统参数1":        //系统参数块1
                            datTemp.dataSysFunc.Sql = int.Parse(xRead.GetAttribute(0));
                            datTemp.dataSysFunc.ToT = int.Parse(xRead.GetAttribute(1));
                            datTemp.dataSysFunc.Sidekey = int.Parse(xRead.GetAttribute(2));
                            datTemp.dataSysFunc.Scansw = int.Parse(xRead.GetAttribute(3));
                            datTemp.dataSysFunc.Voicesw = int.Parse(xRead.GetAttribute(4));
                            datTemp.dataSysFunc.Voicesel = int.Parse(xRead.GetAttribute(5));
                            datTemp.dataSysFunc.Rxemerg = int.Parse(xRead.GetAttribute(6));
                            break;

                        case "系统参数2":        //系统参数块2
                            datTemp.dataSysFunc.Voxsw = int.Parse(xRead.GetAttribute(0));
                            datTemp.dataSysFunc.Voxgain = int.Parse(xRead.GetAttribute(1));
                            datTemp.dataSysFunc.Voxrxdis = int.Parse(xRead.GetAttribute(2));
                            datTemp.dataSysFunc.Save = int.Parse(xRead.GetAttribute(3));
                            datTemp.dataSysFunc.Beep = int.Parse(xRead.GetAttribute(4));
                            datTemp.dataSysFunc.Hightxdis = int.Parse(xRead.GetAttribute(5));
                            datTemp.dataSysFunc.Lowtxdis = int.Parse(xRead.GetAttribute(6));
                            // Only the exact text True sets the flag. For example, True gives
                            // true, while False, true or a blank value gives false.
                            flgSetTemp = (xRead.GetAttribute(7) == "True");
                            break;

                        default:
                            break;
                    }
                }

                xRead.Close();

                // Values are parsed into datTemp first and copied to dat only if the root element
                // was seen, so a parse exception leaves dat's channels and system settings, and
                // FormMain.FlgSet, unchanged.
                if (isValid)
                {
                    FormMain.FlgSet = flgSetTemp;
                    // Assigns into dat's existing elements field by field instead of replacing
                    // dat's array or its system-settings member.
                    for (i = 0; i < DataSetApp.MAX_CHANNEL_NUM; i++)
                    {
                        dat.dataChannel[i].ChannelID = datTemp.dataChannel[i].ChannelID;
                        dat.dataChannel[i].RxFreq = datTemp.dataChannel[i].RxFreq;
                        dat.dataChannel[i].TxFreq = datTemp.dataChannel[i].TxFreq;
                        dat.dataChannel[i].RxCtsDcs = datTemp.dataChannel[i].RxCtsDcs;
                        dat.dataChannel[i].TxCtsDcs = datTemp.dataChannel[i].TxCtsDcs;
                        dat.dataChannel[i].PowerMode = datTemp.dataChannel[i].PowerMode;
                        dat.dataChannel[i].BandWide = datTemp.dataChannel[i].BandWide;
                        dat.dataChannel[i].ScanAdd = datTemp.dataChannel[i].ScanAdd;
                        dat.dataChannel[i].BusyLock = datTemp.dataChannel[i].BusyLock;
                        dat.dataChannel[i].Jmpfreq = datTemp.dataChannel[i].Jmpfreq;
                    }

                    dat.dataSysFunc.Sql = datTemp.dataSysFunc.Sql;
                    dat.dataSysFunc.ToT = datTemp.dataSysFunc.ToT;
                    dat.dataSysFunc.Sidekey = datTemp.dataSysFunc.Sidekey;
                    dat.dataSysFunc.Scansw = datTemp.dataSysFunc.Scansw;
                    dat.dataSysFunc.Voicesw = datTemp.dataSysFunc.Voicesw;
                    dat.dataSysFunc.Voicesel = datTemp.dataSysFunc.Voicesel;
                    dat.dataSysFunc.Rxemerg = datTemp.dataSysFunc.Rxemerg;
                    dat.dataSysFunc.Voxsw = datTemp.dataSysFunc.Voxsw;
                    dat.dataSysFunc.Voxgain = datTemp.dataSysFunc.Voxgain;
                    dat.dataSysFunc.Voxrxdis = datTemp.dataSysFunc.Voxrxdis;
                    dat.dataSysFunc.Hightxdis = datTemp.dataSysFunc.Hightxdis;
                    dat.dataSysFunc.Lowtxdis = datTemp.dataSysFunc.Lowtxdis;
                    dat.dataSysFunc.Save = datTemp.dataSysFunc.Save;
                    dat.dataSysFunc.Beep = datTemp.dataSysFunc.Beep;
                }

                // A file without the root element is not one of ours: nothing was copied.
                return isValid;
            }
            catch
            {
                // Any failure, such as a missing file, malformed XML or a non-numeric attribute,
                // ends as false with dat left unchanged and the file closed.
                if (xRead != null) xRead.Close();
                return false;
            }
        }

        /// <summary>
        /// Entry 0 names each channel element, and entries 1 to 10 name the attributes that save
        /// writes, in the positions read expects. read matches the element through the literal 信道数据
        /// in its case label, so renaming entry 0 also means changing that label.
        /// </summary>
        private string[] nodeOfChannel = {
                                             "信道数据", //0
                                             "信道号", //1
                                             "接收频率", //2
                                             "发射频率", //3
                                             "亚音解码", //4
                                             "亚音编码", //5
                                             "发射功率", //6
                                             "宽窄带", //7
                                             "扫描添加", //8
                                             "繁忙锁定", //9
                                             "跳频", //10
                                             "可选信令",  //11
                                             "PTTID",  //12
                                             "倒频",  //13
                                             "脱网",  //14
                                             "繁忙锁定",  //15
                                             "静噪模式",  //16
                                             "压扩",  //17
                                             "扰频",  //18
                                             "自动拨号存储"   //19
                                         };

        /// <summary>
        /// Rows 0 and 1 are the two system blocks that save writes. Entry 0 of each is the element
        /// name, which read matches through the literals 系统参数1 and 系统参数2, and the later entries are
        /// attribute names in the positions read relies on.
        /// </summary>
        private string[][] nodeOfSystemInfo = {
                                                  new string[]//系统参数1
                                                      {
											              "系统参数1",//0
											              "静噪等级",//1
											              "发射超时",//2
											              "侧键选择",//3
											              "扫描开关",//4
											              "语音开关",//5
											              "语音选择",//6
											              "接收报警",//7
                                                      },
                                                  new string[]//系统参数2
                                                      {
											              "系统参数2",//0
											              "声控功能",//1
											              "声控增益电平",//2
											              "接收时禁止声控",//3
											              "省电",//4
											              "提示音",//5
											              "高电禁发",//6
											              "低电禁发",//7
											              "跳频"
                                                      },
                                                  new string[]
                                                      {
											              "声控配置信息",//0
											              "声控等级",//1
											              "声控延时"//2
                                                      },
                                                  new string[]
                                                      {
											              "信道扫描参数",//0
											              "扫描优先类型",//1
											              "优先信道",//2
											              "回扫时间A",//3
											              "回扫时间B",//4
											              "接收恢复延迟时间",//5
											              "发射恢复延迟时间",//6
											              "扫描返回类型"//7
                                                      },
                                                  new string[]
                                                      {
											              "可编程按键",//0
											              "可编程按键1_短按",//1
											              "可编程按键1_长按",//2
											              "可编程按键2_短按",//3
											              "可编程按键2_长按",//4
                                                      },
                                                  new string[]
                                                      {
											              "嵌入信息",//0
											              "信息"//1
                                                      }
                                              };

        private string[][] nodeOfOthers = {new string[]//DTMF编码
                                                      {
											              "DTMF编码",//0
											              "DTMF发码速率",//1
											              "DTMF预载波时间",//2
											              "首位数码时间",//3
											              "首位数码延迟"//4
                                                      },
                                                  new string[]//DTMF解码
                                                      {
											              "DTMF解码",
											              "遥毙类型",
											              "自动应答",
											              "组呼码",
											              "自动复位时间",
											              "ID码",
											              "上线码",
											              "下线码",
											              "遥毙码"
                                                      },
                                                  new string[]//自动拨号存储器
                                                      {
											              "自动拨号存储器",
											              "存储器1",
											              "存储器2",
											              "存储器3",
											              "存储器4",
											              "存储器5",
											              "存储器6",
											              "存储器7",
											              "存储器8",
                                                      }
        };
    }
}
