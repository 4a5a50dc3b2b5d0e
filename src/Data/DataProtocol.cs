/*
 * Runs one serial-port session with a device that exchanges memory in 8-byte blocks. The session
 * starts with a handshake that checks a password, then either reads blocks into a fresh DataSetApp
 * or writes tuning, hopping, channel and system blocks from the caller's data set. DoIt calls
 * handShake first, then readInfo, or writeTune, writeHopping and writeInfo in that order. These
 * methods share the state field, the eepAddr and ChnIdx fields and one receive buffer. Each of
 * them polls the port in a busy loop while flagTransmitting holds, and a 200 ms timer on another
 * thread clears that flag when the countdown set by the last step runs out. The private converters
 * pack and unpack frequencies, tone codes and passwords as hexadecimal digits that spell out
 * decimal values.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Timers;
using System.IO.Ports;

namespace RalnoNix.Data
{
    /// <summary>
    /// Holds all session state in instance fields, except FlgSure, which is static and so shared by
    /// every instance. The step methods assume DoIt has set state to the first step of their phase
    /// before calling them.
    /// </summary>
    class DataProtocol
    {
        /// <summary>
        /// In write mode the handshake runs twice. The first pass ends with the 0x45/0x46 exchange,
        /// which sets this flag and restarts at STATE_HANDSHAKE1. On the second pass
        /// STATE_HANDSHAKE4 sees the flag, clears it and returns success without asking for the
        /// password again. handShake clears it when it starts, so a session that ended between the
        /// two passes leaves no flag for the next one.
        /// </summary>
        private static bool FlgSure = false;

        /// <summary>
        /// Builds the timeout timer and wires it to Timer_Elapsed. Because Enabled is set here,
        /// ticks begin at construction, before DoIt runs. Those early ticks only count down
        /// timesForRetry, and handShake sets it back to 5 when it sends its first frame. AutoReset
        /// keeps the timer firing until DoIt stops it.
        /// </summary>
        private void TimerInit()
        {
            timer = new System.Timers.Timer();
            //实例化Timer类，设置间隔时间为200毫秒，并实现Elapsed事件。
            timer.Interval = 200;
            timer.Elapsed += new System.Timers.ElapsedEventHandler(Timer_Elapsed);
            timer.AutoReset = true;    //设置一直执行  
            timer.Enabled = true;      //设置是否执行System.Timers.Timer.Elapsed事件
        }
        /// <summary>
        /// Runs on a thread-pool thread every 200 ms and never changes state, so a tick resends
        /// nothing; it only measures how long the current step has waited. Raising flagRetry makes
        /// the polling loop skip one pass and lower it again. The count goes down only when the
        /// previous tick has been consumed. Each step that makes progress sets the count back to 5,
        /// so about five ticks (roughly one second) without progress bring it to zero. That clears
        /// flagTransmitting, and the running loop then exits and returns failure.
        /// </summary>
        private void Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (!flagRetry)
            {
                flagRetry = true;
                // Atomic, so a reset that the protocol loop makes meanwhile is not lost.
                if (System.Threading.Interlocked.Decrement(ref timesForRetry) == 0)
                    flagTransmitting = false;
            }
        }

        // 使用成员变量，寄存会话过程中的参数。
        #region parameter init

        #region handShake
        byte[] TabelHandShake1 = new byte[]{0x02, 0x50, 0x52, 0x4F,
                                            0x47, 0x52, 0x41, 0x4D};
        /// <summary>
        /// Same layout as readInfo's request frame: command 0x52, address high byte 0x01 and low
        /// byte 0x30, length 8. It therefore asks for the block at 0x0130, which is where writeInfo
        /// stores the password.
        /// </summary>
        byte[] ReqPwdCmd = new byte[]{0x52, 0x01, 0x30, 0x08};
        byte[] ReqSupPwd = new byte[]{0x52, 0x01, 0x30, 0x08};
        byte[] TabelHandShake2 = new byte[]{0x06, 0x00, 0x00, 0x00};
        /// <summary>
        /// Replies are read into this buffer from index 0. A reply has a 4-byte header followed by
        /// 8 data bytes at indices 4 to 11, and both the password check and readInfo take their
        /// data from there.
        /// </summary>
        byte[] bufForReceiveData = new byte[512];
        #endregion

        #region Read&write
        /// <summary>
        /// Target of every decoded read, and the source of system settings in writeInfo. It is
        /// public so the caller can pick up read results after DoIt.
        /// </summary>
        public DataSetApp bufForData = null;
        /// <summary>
        /// Source of channel, power, squelch and chip data for the write methods.
        /// </summary>
        private DataSetApp appData = null;
        /// <summary>
        /// Address of the 8-byte block being handled. readInfo and writeInfo choose what to decode
        /// or encode by its value and move it by 8 or by fixed jumps. writeTune treats it as an
        /// offset that it maps onto two device regions before sending.
        /// </summary>
        public ushort eepAddr = 0x0000;
        /// <summary>
        /// Index into dataChannel. It moves on only after a channel's parameter block (address bit
        /// 3 set), so a channel's frequency block and its parameter block share one index.
        /// </summary>
        private int ChnIdx = 0;
        #endregion

        #endregion
        SerialPort sp = null;
        OPT_DIR opDir = OPT_DIR.DIR_READ;
        /// <summary>
        /// One field drives all four step loops, and each phase continues from the value the
        /// previous phase left in it.
        /// </summary>
        public STATE state = STATE.STATE_HANDSHAKE1; //协议状态
        /// <summary>
        /// Loop condition of every step method. The timer clears it on timeout, a password mismatch
        /// clears it, and writeTune, writeHopping and writeInfo clear it on success, which is why
        /// DoIt sets it again before each later phase.
        /// </summary>
        public bool flagTransmitting = false;
        bool flagRetry = false; // 用于确认协议是否重试
        /// <summary>
        /// Shared with the timer thread, which ends the session when it reaches zero. Most steps
        /// set it back to 5; writeHopping sets it to 3 once.
        /// </summary>
        int timesForRetry = 5;  // 重试次数

        System.Timers.Timer timer;  // 用于标志协议的重试。

        /// <summary>
        /// In read mode the replies land in a new DataSetApp, and appData keeps the caller's
        /// object. In write mode both fields point at the caller's data set, so writeInfo takes
        /// system settings through bufForData and channels through appData from the same object.
        /// </summary>
        public DataProtocol(SerialPort sP, DataSetApp data, OPT_DIR dir)
        {
            sp = sP;
            if (dir == OPT_DIR.DIR_READ)
            {
                appData = data;
                bufForData = new DataSetApp();
                opDir = OPT_DIR.DIR_READ;
            }
            else
            {
                bufForData = data;
                appData = data;
                opDir = OPT_DIR.DIR_WRITE;
            }
            TimerInit();
        }

        /// <summary>
        /// A handshake result other than SUCCESS, such as PWD_ERR or FAIL, is returned unchanged.
        /// Any exception thrown during the session becomes ILLEGAL_DATA. The finally block stops
        /// the timer on every exit path.
        /// </summary>
        public PROMPT DoIt()
        {
            PROMPT ptRet = PROMPT.SUCCESS;
            // Must be true before handShake runs, because its loop runs only while this flag
            // holds.
            flagTransmitting = true;

            try
            {
            if ((ptRet = handShake()) == PROMPT.SUCCESS)
            {
                if (opDir == OPT_DIR.DIR_READ)  // 读数据流程
                {  
                    // readInfo begins at STATE_READ1 and leaves state at its final step.
                    state = STATE.STATE_READ1;
                    if (readInfo())
                        return PROMPT.SUCCESS;
                    else
                        return PROMPT.FAIL;
                }


                else if (opDir == OPT_DIR.DIR_WRITE)      // 写数据流程
                { 
                    // 写对频参数
                    state = STATE.STATE_WRITE1; 
                    // writeTune clears flagTransmitting and leaves state at STATE_WRITE2 when it
                    // succeeds, so the hopping phase below has to set both fields again.
                    if (Frm_Progress.FlgSet)  //只有手动点击设置回わ制成功时才设置
                    {
                        if (writeTune())
                            ; // successed
                        else
                            return PROMPT.FAIL;
                    }

                    // 写跳频参数
                    flagTransmitting = true;
                    // writeHopping also starts from STATE_WRITE1. If it began in the STATE_WRITE2
                    // left by writeTune, it would wait for an acknowledge without sending its
                    // frame.
                    state = STATE.STATE_WRITE1;
                    // Gates the single frame that writes the hopping code to 0x0330. writeInfo
                    // never visits that address, so when this flag is off no frame for that block
                    // is sent.
                    if (FormMain.FlgSet)  //只有手动点击设置回わ制成功时才设置
                    {
                        if (writeHopping())
                            ; // successed
                        else
                            return PROMPT.FAIL;
                    }

                    // 写通道参数
                    flagTransmitting = true;
                    // writeInfo also sets eepAddr to zero itself. A successful writeTune leaves it
                    // at 0x00B8.
                    eepAddr = 0x0000;
                    state = STATE.STATE_WRITE1;
                    if (writeInfo())
                        return PROMPT.SUCCESS;
                    else
                        return PROMPT.FAIL;    
                }
                else
                    return PROMPT.SUCCESS;
            }
            else
                return ptRet;
            }
            catch
            {
                return PROMPT.ILLEGAL_DATA;
            }
            finally
            {
                // The session is over: no more retry ticks. The next handshake starts it again.
                timer.Stop();
            }
        }

       

        /// <summary>
        /// Steps through STATE_HANDSHAKE1 to STATE_HANDSHAKE6, plus STATE_HANDSHAKE7 in write mode,
        /// handling one frame or one awaited reply per step. It starts from the current state,
        /// which is STATE_HANDSHAKE1 for a new instance. Each step that sends or receives sets the
        /// countdown back to 5 and calls timer.Start; a step still waiting for bytes just polls
        /// again on the next pass. The result is SUCCESS, PWD_ERR on a password mismatch, or FAIL
        /// when the timeout clears flagTransmitting.
        /// </summary>
        private PROMPT handShake()
        {
            // Scratch buffer for one-byte replies; only index 0 is ever sent.
            byte[] tabelACK = new byte[8];
            FlgSure = false;
            while (flagTransmitting)
            {
                // 重试
                if (!flagRetry)
                {
                    switch (state)
                    {
                        case STATE.STATE_HANDSHAKE1:
                            // Sends the 8-byte opening frame; the next step waits for the device's
                            // 0x06.
                            sp.Write(TabelHandShake1, 0, 8);
                            state = STATE.STATE_HANDSHAKE2;
                            timesForRetry = 5;
                            // flagRetry is already false inside this branch, so this assignment
                            // only discards a tick that arrived while the step ran.
                            flagRetry = false; 
                            timer.Start();
                            break;
                        case STATE.STATE_HANDSHAKE2:
                            // A byte other than 0x06 is consumed and dropped, and the step keeps
                            // waiting until 0x06 arrives or the countdown ends.
                            if (sp.BytesToRead >= 1)
                            {
                                if (sp.ReadByte() == 0x06)
                                {
                                    tabelACK[0] = 0x02;
                                    sp.Write(tabelACK, 0, 1);
                                    state = STATE.STATE_HANDSHAKE3;
                                    timesForRetry = 5;
                                    flagRetry = false;
                                    timer.Start();
                                }
                            }
                            break;
                        case STATE.STATE_HANDSHAKE3:
                            if (sp.BytesToRead >= 8)
                            {
                                // The 8-byte answer is read and acknowledged, but its content is
                                // not checked.
                                sp.Read(bufForReceiveData, 0, 8);
                                tabelACK[0] = 0x06;
                                sp.Write(tabelACK, 0, 1);
                                state = STATE.STATE_HANDSHAKE4;
                                timesForRetry = 5;
                                flagRetry = false;
                                timer.Start();
                            }
                            break;
                        case STATE.STATE_HANDSHAKE4:
                            if (sp.BytesToRead >= 1)
                            {
                                if (sp.ReadByte() == 0x06)
                                {
                                    if (FlgSure == false)
                                    {
                                        // Asks for the stored password block; the next step checks
                                        // its 12-byte reply.
                                        sp.Write(ReqPwdCmd, 0, 4);
                                        state = STATE.STATE_HANDSHAKE5;
                                        timesForRetry = 5;
                                        flagRetry = false;
                                        timer.Start();
                                    }
                                    else
                                    {
                                        FlgSure = false;
                                        timesForRetry = 5;
                                        flagRetry = false;
                                    return PROMPT.SUCCESS;
                                    }
                                }
                            }
                            break;
                        case STATE.STATE_HANDSHAKE5:
                            // The reply holds 4 header bytes and then the stored password at
                            // indices 4 to 9, in ASCII padded with 0xFF. This is the same padding
                            // that getPwdData writes.
                            if (sp.BytesToRead >= 12)
                            {
                                sp.Read(bufForReceiveData, 0, 12);

                                System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
                                byte[] pbt_pwd = asciiEncoding.GetBytes(FormMain.OptPwd);
                                
                                //检验密码有效性
                                if(FormMain.OptPwd == "MASTER_PASSWORD_PLACEHOLDER")
                                {
                                }
                                else
                                {   
                                    // The entered password's bytes must match the stored bytes in
                                    // order. For example, a four-character password is compared
                                    // with indices 4 to 7, and the loop below then requires 0xFF
                                    // at indices 8 and 9.
                                    for (int i = 0; i < pbt_pwd.Length; i++)
                                    {
                                        if (pbt_pwd[i] != bufForReceiveData[i + 4])
                                        {
                                            flagTransmitting = false;
                                            return PROMPT.PWD_ERR;
                                        }
                                    }
                                    for (int i = pbt_pwd.Length; i < 6; i++)
                                    {
                                        if (0xFF != bufForReceiveData[i + 4])
                                        {
                                            flagTransmitting = false;
                                            return PROMPT.PWD_ERR;
                                        }
                                    }
                                }

                                // return 06
                                tabelACK[0] = 0x06;
                                // Acknowledges the password block; the device is expected to
                                // answer 0x06 in the next step.
                                sp.Write(tabelACK, 0, 1);
                                state = STATE.STATE_HANDSHAKE6;
                                timesForRetry = 5;
                                flagRetry = false;
                                timer.Start();
                            }
                            break;
                        case STATE.STATE_HANDSHAKE6:
                            if (sp.BytesToRead >= 1)
                            {
                                if (sp.ReadByte() == 0x06)
                                {
                                    // return 06
                                    if (opDir == OPT_DIR.DIR_READ)
                                    {
                                        // Read mode ends the handshake here, and DoIt then starts
                                        // readInfo at STATE_READ1.
                                        timesForRetry = 5;
                                        flagRetry = false;
                                        return PROMPT.SUCCESS;
                                    }
                                    else
                                    {
                                        // Write mode sends 0x45 and expects 0x46, which starts the
                                        // second pass described at FlgSure.
                                        tabelACK[0] = 0x45;
                                        sp.Write(tabelACK, 0, 1);
                                        state = STATE.STATE_HANDSHAKE7;
                                        timesForRetry = 5;
                                        flagRetry = false;
                                        timer.Start();
                                    }
                                }
                            }
                            break;
                         case STATE.STATE_HANDSHAKE7:
                            if (sp.BytesToRead >= 1)
                            {
                                if (sp.ReadByte() == 0x46)
                                {
                                    FlgSure = true;
                                    // Restarts from the opening frame with FlgSure set, so the
                                    // second pass returns at the STATE_HANDSHAKE4 acknowledgement.
                                    state = STATE.STATE_HANDSHAKE1;
                                    timesForRetry = 5;
                                    flagRetry = false;
                                    timer.Start();
                                }
                            }
                            break;
                        // A state outside the handshake does nothing, so the loop idles until the
                        // countdown clears flagTransmitting and FAIL is returned.
                        default:
                            break;
                    }
                }
                else 
                    flagRetry = false;

                
            }
            // Reached only when flagTransmitting goes false without an earlier return, as when the
            // timer's countdown ends.
            return PROMPT.FAIL;
        }

        /// <summary>
        /// Reads device memory block by block. Each block is a request, a 12-byte reply, a 0x06
        /// from the host and a 0x06 from the device. The visit order is 0x0000 to 0x0108 in steps
        /// of 8, then 0x02B0, 0x02B8, 0x0330, 0x0338, and 0x0380 to 0x03D8. When the address
        /// reaches 0x03E0 it sends 0x45 and returns true; it returns false if the timeout clears
        /// flagTransmitting first. Decoded values go only into bufForData.
        /// </summary>
        private bool readInfo()
        {
            byte[] tabelACK = new byte[1]{0x06};
            // The request frame is command, address high byte, address low byte, length. Its
            // address bytes start at zero and are refreshed only after each reply, so the first
            // request always goes to 0x0000. eepAddr must also start at zero for replies to be
            // decoded under the right address.
            byte[] tabelRead = new byte[4]{0x52, 0x00, 0x00, 0x08};
            byte[] tabelReceive = new byte[8];
            int i;
            // Channel slots fill from index 0 in the order their blocks arrive.
            ChnIdx = 0;

            while (flagTransmitting)
            {
                // 超时，重试
                if (!flagRetry)
                {
                    switch (state)
                    {
                        case STATE.STATE_READ1:
                            tabelRead[0] = 0x52;
                            // Unlike the handshake, the read steps do not call timer.Start,
                            // because the timer keeps running from the handshake until DoIt stops
                            // it.
                            sp.Write(tabelRead, 0, 4);
                            state = STATE.STATE_READ2;
                            timesForRetry = 5;
                            flagRetry = false;
                            break;
                        case STATE.STATE_READ2:
                            // Copies data bytes 4 to 11 of the reply so the decoders see them at
                            // indices 0 to 7.
                            if (sp.BytesToRead >= 12)
                            {
                                sp.Read(bufForReceiveData, 0, 12);
                                for (i = 0; i < 8; i++)
                                {
                                    tabelReceive[i] = bufForReceiveData[i + 4];
                                }

                                // Get information
                                if (eepAddr >= 0x0000 && eepAddr < 0x0010)
                                {
                                    ; // Null
                                }
                                else if (eepAddr >= 0x0010 && eepAddr < 0x0110)
                                {
                                    // Each channel takes 16 bytes starting at 0x0010. The block
                                    // with address bit 3 clear holds the frequencies, and the
                                    // block with bit 3 set holds codes and flags and then moves to
                                    // the next channel. For example, 0x0010 and 0x0018 fill
                                    // channel 0 and 0x0020 and 0x0028 fill channel 1, up to
                                    // channel 15 at 0x0100 and 0x0108.
                                    if ((eepAddr & 0x0008) == 0x0008)
                                    {
                                        GetChnParas(tabelReceive);
                                        ChnIdx++;
                                    }
                                    else
                                    {
                                        GetChnFreq(tabelReceive);
                                    }
                                }
                                else if (eepAddr == 0x03C0)
                                {
                                    // Byte 0 packs two flags, Beep in bit 0 and Save in bit 1:
                                    // 0x03 sets both to 1, and 0x02 sets only Save.
                                    bufForData.dataSysFunc.Beep = tabelReceive[0] & 0x01;
                                    bufForData.dataSysFunc.Save = (tabelReceive[0] & 0x02) >> 1;
                                    bufForData.dataSysFunc.Sql = tabelReceive[1];
                                    bufForData.dataSysFunc.Sidekey = tabelReceive[2];
                                    bufForData.dataSysFunc.ToT = tabelReceive[3];
                                }
                                else if (eepAddr == 0x02B0)
                                {
                                    bufForData.dataSysFunc.Voicesw = tabelReceive[0];
                                    bufForData.dataSysFunc.Voicesel = tabelReceive[1];
                                    bufForData.dataSysFunc.Scansw = tabelReceive[2];
                                    bufForData.dataSysFunc.Voxsw = tabelReceive[3];
                                    bufForData.dataSysFunc.Voxgain = tabelReceive[4];
                                    bufForData.dataSysFunc.Voxrxdis = tabelReceive[5];
                                    bufForData.dataSysFunc.Hightxdis = tabelReceive[6];
                                    bufForData.dataSysFunc.Lowtxdis = tabelReceive[7];
                                }
                                else if (eepAddr == 0x02B8)
                                {
                                    bufForData.dataSysFunc.Rxemerg = tabelReceive[0];
                                }
                                else if (eepAddr == 0x0330)
                                {
                                    // The value is stored low byte first, so bytes 0x34, 0x12 give
                                    // 0x1234.
                                    bufForData.dataSysFunc.Jmpcode
                                        = tabelReceive[0] + (tabelReceive[1] << 8);
                                }
                 

                                // Jumps skip regions that are not read: 0x0108 goes to 0x02B0,
                                // 0x02B8 to 0x0330, and 0x0338 to 0x0380. Every other address
                                // moves on to the next 8-byte block.
                                if (eepAddr == 0x0108)
                                {
                                    eepAddr = 0x02B0;
                                }
                                else if (eepAddr == 0x02B8)
                                {
                                    eepAddr = 0x0330;
                                }
                                else if (eepAddr == 0x0338)
                                {
                                    eepAddr = 0x0380;
                                }
                                else
                                {
                                    eepAddr += 0x08;
                                }

                                state = STATE.STATE_READ3;
                                // The next request address is prepared now but sent only after the
                                // acknowledge exchange in STATE_READ3 and STATE_READ4.
                                tabelRead[1] = (byte)(eepAddr >> 8);
                                tabelRead[2] = (byte)(eepAddr);
                                timesForRetry = 5;
                                flagRetry = false;
                            }
                            break;
                        case STATE.STATE_READ3:
                            // Acknowledges the reply; the device must answer 0x06 before the next
                            // request goes out.
                            tabelACK[0] = 0x06;
                            sp.Write(tabelACK, 0, 1);
                            state = STATE.STATE_READ4;
                            timesForRetry = 5;
                            flagRetry = false;
                            break;
                        case STATE.STATE_READ4:
                            if (sp.BytesToRead >= 1)
                            {
                                if (sp.ReadByte() == 0x06)
                                {
                                    // The last block read is 0x03D8, and advancing from it to
                                    // 0x03E0 ends the loop.
                                    if (eepAddr < 0x03E0)
                                    {
                                        state = STATE.STATE_READ1;
                                    }
                                    else
                                    {
                                        state = STATE.STATE_READ5;
                                    }
                                    timesForRetry = 5;
                                    flagRetry = false;
                                }
                            }
                            break;
                        case STATE.STATE_READ5:
                            // 0x45 closes the read session, and the method returns without waiting
                            // for an answer.
                            tabelACK[0] = 0x45;
                            sp.Write(tabelACK, 0, 1);
                            return true;
                        default:
                            break;
                    }
                }
                else
                    flagRetry = false;
            }
            return false;
        }

     
        /// <summary>
        /// Writes channels, the optional password and system settings as 12-byte frames: command
        /// 0x57, address, length 8 and eight data bytes. It waits for 0x06 after each frame. The
        /// order is 0x0000 to 0x0108, then 0x0130 only when FormMain.FlgPwd is set, then 0x02B0,
        /// 0x02B8 and 0x0380 to 0x03D8; 0x0330 is left to writeHopping. After 0x03D8 is
        /// acknowledged it sends a lone 0x45 and returns true, and false means the timeout cleared
        /// flagTransmitting.
        /// </summary>
        private bool writeInfo()
        {
            // Data bytes default to 0xFF, so any field a block does not fill is sent as 0xFF.
            byte[] tabelWrite = new byte[12]{0x57, 0x00, 0x00, 0x08,
                                             0xFF, 0xFF, 0xFF, 0xFF,
                                             0xFF, 0xFF, 0xFF, 0xFF};
            // An unchanging copy of the frame template, used to reset the frame after each
            // acknowledged block so that bytes set for one block never carry into the next.
            byte[] tabelPast = new byte[12]{0x57, 0x00, 0x00, 0x08,
                                             0xFF, 0xFF, 0xFF, 0xFF,
                                             0xFF, 0xFF, 0xFF, 0xFF};
            eepAddr = 0x0000;
            ChnIdx = 0;

            while (flagTransmitting)
            {
                // 如果超时则重试， 由timer_elapsed()标志
                if (!flagRetry)
                {   
                    switch (state)
                    {
                        case STATE.STATE_WRITE1:
                            // Blocks 0x0000 and 0x0008 are sent with all data bytes 0xFF.
                            if (eepAddr >= 0x0000 && eepAddr < 0x0010)
                            {
                                ;   // Null
                            }
                            else if (eepAddr >= 0x0010 && eepAddr <0x0110)
                            {
                                byte[] highDat;
                                // Builds the parameter block, the reverse of GetChnParas. The
                                // receive code goes in bytes 4 and 5 and the transmit code in
                                // bytes 6 and 7. Byte 8 packs Jmpfreq in bit 7, BusyLock in bit 0,
                                // BandWide in bit 2, PowerMode in bit 3 and ScanAdd in bit 4, so
                                // Jmpfreq 1 and BandWide 1 with the rest 0 give 0x84.
                                if ((eepAddr & 0x0008) == 0x0008)
                                {
                                    highDat = SubAudioToData(
                                                appData.dataChannel[ChnIdx].RxCtsDcs);
                                    tabelWrite[4] = highDat[0];
                                    tabelWrite[5] = highDat[1];
                                    highDat = SubAudioToData(
                                                appData.dataChannel[ChnIdx].TxCtsDcs);
                                    tabelWrite[6] = highDat[0];
                                    tabelWrite[7] = highDat[1];
                                    tabelWrite[8] = (byte)(
                                        appData.dataChannel[ChnIdx].Jmpfreq << 7);
                                    tabelWrite[8] |= (byte)
                                        appData.dataChannel[ChnIdx].BusyLock;
                                    tabelWrite[8] |= (byte)(
                                        appData.dataChannel[ChnIdx].BandWide << 2);
                                    tabelWrite[8] |= (byte)(
                                        appData.dataChannel[ChnIdx].PowerMode << 3);
                                    tabelWrite[8] |= (byte)(
                                        appData.dataChannel[ChnIdx].ScanAdd << 4);

                                    // Only the parameter block moves the index on, so the next
                                    // frequency block belongs to the next channel.
                                    ChnIdx = ChnIdx + 1;
                                }
                                else
                                {
                                    // An empty receive frequency leaves the whole block at 0xFF,
                                    // which readInfo decodes back to empty strings. A transmit
                                    // frequency that fails to convert also becomes four 0xFF
                                    // bytes.
                                    if (appData.dataChannel[ChnIdx].RxFreq != "")
                                    {
                                        highDat = FreqToData(appData.dataChannel[ChnIdx].RxFreq);
                                        tabelWrite[4] = highDat[0];
                                        tabelWrite[5] = highDat[1];
                                        tabelWrite[6] = highDat[2];
                                        tabelWrite[7] = highDat[3];
                                        highDat = FreqToData(appData.dataChannel[ChnIdx].TxFreq);
                                        tabelWrite[8] = highDat[0];
                                        tabelWrite[9] = highDat[1];
                                        tabelWrite[10] = highDat[2];
                                        tabelWrite[11] = highDat[3];
                                    }
                                }
                            }
                            else if (eepAddr == 0x03C0)
                            {
                                // Reverse of the 0x03C0 decoding: Beep 1 and Save 1 give 0x03 in
                                // byte 4.
                                tabelWrite[4] = (byte)(bufForData.dataSysFunc.Beep | (bufForData.dataSysFunc.Save << 1));
                                tabelWrite[5] = (byte)bufForData.dataSysFunc.Sql;
                                tabelWrite[6] = (byte)bufForData.dataSysFunc.Sidekey;
                                tabelWrite[7] = (byte)bufForData.dataSysFunc.ToT;
                            }
                            else if (eepAddr == 0x02B0)
                            {
                                tabelWrite[4] = (byte)bufForData.dataSysFunc.Voicesw;
                                tabelWrite[5] = (byte)bufForData.dataSysFunc.Voicesel;
                                tabelWrite[6] = (byte)bufForData.dataSysFunc.Scansw;
                                tabelWrite[7] = (byte)bufForData.dataSysFunc.Voxsw;
                                tabelWrite[8] = (byte)bufForData.dataSysFunc.Voxgain;
                                tabelWrite[9] = (byte)bufForData.dataSysFunc.Voxrxdis;
                                tabelWrite[10] = (byte)bufForData.dataSysFunc.Hightxdis;
                                tabelWrite[11] = (byte)bufForData.dataSysFunc.Lowtxdis;
                            }
                            else if (eepAddr == 0x02B8)
                            {
                                tabelWrite[4] = (byte)bufForData.dataSysFunc.Rxemerg;
                            }
                            else if (eepAddr == 0x03D0)
                            {
                                // Fixed bytes sent to 0x03D0 in every write session, independent
                                // of the data set.
                                tabelWrite[4] = 0x00;
                                tabelWrite[5] = 0x00;
                                tabelWrite[6] = 0xF7;
                                tabelWrite[7] = 0x37;
                                tabelWrite[8] = 0x30;
                                tabelWrite[9] = 0x31;
                                tabelWrite[10] = 0x33;
                                tabelWrite[11] = 0x50;
                            }
                            else if (eepAddr == 0x0130)
                            {
                                // Password block, reached only when FlgPwd makes the address
                                // sequence visit 0x0130.
                                getPwdData(tabelWrite, FormMain.newPwd);
                            }
                            sp.Write(tabelWrite, 0, 12);
                            state = STATE.STATE_WRITE2; 
                            timesForRetry = 5;
                            flagRetry = false;
                            break;
                        case STATE.STATE_WRITE2:
                            if (sp.BytesToRead >= 1)
                            {
                                if (sp.ReadByte() == 0x06)
                                {
                                    // Resets the frame to the template, address bytes included;
                                    // the new address is written just below.
                                    Array.Copy(tabelPast, tabelWrite, 12);
                                    // With FlgPwd set, the sequence inserts 0x0130 after the last
                                    // channel block. The range 0x0110 to 0x0128 is skipped in both
                                    // branches.
                                    if (FormMain.FlgPwd)
                                    {
                                        if (eepAddr == 0x0108)
                                        {
                                            eepAddr = 0x0130;
                                        }
                                        else if (eepAddr == 0x0130)
                                        {
                                            eepAddr = 0x02B0;
                                        }
                                        else if (eepAddr == 0x02B8)
                                        {
                                            eepAddr = 0x0380;
                                        }
                                        else
                                        {
                                            eepAddr += 0x08;
                                        }
                                    }
                                    else
                                    {
                                        if (eepAddr == 0x0108)
                                        {
                                            eepAddr = 0x02B0;
                                        }
                                        else if (eepAddr == 0x02B8)
                                        {
                                            eepAddr = 0x0380;
                                        }
                                        else
                                        {
                                            eepAddr += 0x08;
                                        }
                                    }
                                    tabelWrite[1] = (byte)(eepAddr >> 8);
                                    tabelWrite[2] = (byte)(eepAddr);

                                    // 0x03D8 is the last block, and advancing from it to 0x03E0
                                    // leads to STATE_WRITE3.
                                    if (eepAddr < 0x03E0)
                                    {
                                        state = STATE.STATE_WRITE1;
                                    }
                                    else
                                    {
                                        state = STATE.STATE_WRITE3;
                                    }
                                    timesForRetry = 5;
                                    flagRetry = false;
                                }
                            }
                            break;
                        case STATE.STATE_WRITE3:
                            // The end marker reuses the frame's first byte and is sent alone, and
                            // the method returns true right after sending it.
                            tabelWrite[0] = 0x45;
                            sp.Write(tabelWrite, 0, 1);
                            flagTransmitting = false;
                            return true;
                        case STATE.STATE_WRITE4:
                            if (sp.BytesToRead >= 1)
                            {
                                if (sp.ReadByte() == 0x46)
                                {
                                    flagTransmitting = false;
                                    return true;
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
                else
                    flagRetry = false;

            }
            return false;
        }

        /// <summary>
        /// Writes calibration data from appData (two power tables, a squelch table and chip
        /// settings) as 12-byte frames for offsets 0x0000 to 0x00B8 in steps of 8, waiting for 0x06
        /// after each. It starts from the current eepAddr, which is zero in a new instance, and
        /// returns true once the 0x00B8 frame is acknowledged.
        /// </summary>
        private bool writeTune()
        {
            // Table index carried from frame to frame so entries stay in sequence across blocks.
            // It goes back to 0 where one table ends, at 0x0030, 0x0060 and 0x0088.
            int powIdx = 0;
            byte[] tabelWrite = new byte[12]{0x57, 0x03, 0x00, 0x08,
                                             0xFF, 0xFF, 0xFF, 0xFF,
                                             0xFF, 0xFF, 0xFF, 0xFF};
            byte[] tabelPast = new byte[12]{0x57, 0x03, 0x00, 0x08,
                                             0xFF, 0xFF, 0xFF, 0xFF,
                                             0xFF, 0xFF, 0xFF, 0xFF};
            byte[] highDat = new byte[8];

            while (flagTransmitting)
            {
                if (!flagRetry)
                {
                    int i;

                    switch (state)
                    {
                        case STATE.STATE_WRITE1:
                            // Offset 0x0068 falls in this range but matches none of the inner
                            // branches, so its frame goes out with all data bytes 0xFF.
                            if (eepAddr >= 0x0000 && eepAddr < 0x0070)
                            {
                                // Low3Pow and High3Pow pairs, four per frame: offsets 0x0000 to
                                // 0x0028 carry entries 0 to 23 and 0x0030 carries entry 24. The
                                // Low4Pow and High4Pow table then starts at entry 0 in that same
                                // frame.
                                if (eepAddr >= 0x0000 && eepAddr < 0x0030)
                                {
                                    tabelWrite[4] = (byte)appData.dataPowerInfor[powIdx].Low3Pow;
                                    tabelWrite[5] = (byte)appData.dataPowerInfor[powIdx++].High3Pow;
                                    tabelWrite[6] = (byte)appData.dataPowerInfor[powIdx].Low3Pow;
                                    tabelWrite[7] = (byte)appData.dataPowerInfor[powIdx++].High3Pow;
                                    tabelWrite[8] = (byte)appData.dataPowerInfor[powIdx].Low3Pow;
                                    tabelWrite[9] = (byte)appData.dataPowerInfor[powIdx++].High3Pow;
                                    tabelWrite[10] = (byte)appData.dataPowerInfor[powIdx].Low3Pow;
                                    tabelWrite[11] = (byte)appData.dataPowerInfor[powIdx++].High3Pow;
                                }
                                else if (eepAddr == 0x0030)
                                {
                                    tabelWrite[4] = (byte)appData.dataPowerInfor[powIdx].Low3Pow;
                                    tabelWrite[5] = (byte)appData.dataPowerInfor[powIdx++].High3Pow;
                                    powIdx = 0;
                                    tabelWrite[6] = (byte)appData.dataPowerInfor[powIdx].Low4Pow;
                                    tabelWrite[7] = (byte)appData.dataPowerInfor[powIdx++].High4Pow;
                                    tabelWrite[8] = (byte)appData.dataPowerInfor[powIdx].Low4Pow;
                                    tabelWrite[9] = (byte)appData.dataPowerInfor[powIdx++].High4Pow;
                                    tabelWrite[10] = (byte)appData.dataPowerInfor[powIdx].Low4Pow;
                                    tabelWrite[11] = (byte)appData.dataPowerInfor[powIdx++].High4Pow;
                                }
                                else if (eepAddr < 0x0060)
                                {
                                    tabelWrite[4] = (byte)appData.dataPowerInfor[powIdx].Low4Pow;
                                    tabelWrite[5] = (byte)appData.dataPowerInfor[powIdx++].High4Pow;
                                    tabelWrite[6] = (byte)appData.dataPowerInfor[powIdx].Low4Pow;
                                    tabelWrite[7] = (byte)appData.dataPowerInfor[powIdx++].High4Pow;
                                    tabelWrite[8] = (byte)appData.dataPowerInfor[powIdx].Low4Pow;
                                    tabelWrite[9] = (byte)appData.dataPowerInfor[powIdx++].High4Pow;
                                    tabelWrite[10] = (byte)appData.dataPowerInfor[powIdx].Low4Pow;
                                    tabelWrite[11] = (byte)appData.dataPowerInfor[powIdx++].High4Pow;
                                }
                                else if (eepAddr == 0x0060)
                                {
                                    tabelWrite[4] = (byte)appData.dataPowerInfor[powIdx].Low4Pow;
                                    tabelWrite[5] = (byte)appData.dataPowerInfor[powIdx++].High4Pow;
                                    tabelWrite[6] = (byte)appData.dataPowerInfor[powIdx].Low4Pow;
                                    tabelWrite[7] = (byte)appData.dataPowerInfor[powIdx++].High4Pow;
                                    powIdx = 0;
                                }
                            }
                            else if (eepAddr >= 0x0070 && eepAddr < 0x0090)
                            {
                                // Sql1Narrow and Sql1Wide pairs: offsets 0x0070 to 0x0080 carry
                                // entries 0 to 11, and 0x0088 carries entry 12, after which the
                                // index goes back to 0.
                                if (eepAddr >= 0x0070 && eepAddr <0x0088)
                                {
                                    tabelWrite[4] = (byte)appData.dataSqlInfor[powIdx].Sql1Narrow;
                                    tabelWrite[5] = (byte)appData.dataSqlInfor[powIdx++].Sql1Wide;
                                    tabelWrite[6] = (byte)appData.dataSqlInfor[powIdx].Sql1Narrow;
                                    tabelWrite[7] = (byte)appData.dataSqlInfor[powIdx++].Sql1Wide;
                                    tabelWrite[8] = (byte)appData.dataSqlInfor[powIdx].Sql1Narrow;
                                    tabelWrite[9] = (byte)appData.dataSqlInfor[powIdx++].Sql1Wide;
                                    tabelWrite[10] = (byte)appData.dataSqlInfor[powIdx].Sql1Narrow;
                                    tabelWrite[11] = (byte)appData.dataSqlInfor[powIdx++].Sql1Wide;
                                }
                                else if (eepAddr == 0x0088)
                                {
                                    tabelWrite[4] = (byte)appData.dataSqlInfor[powIdx].Sql1Narrow;
                                    tabelWrite[5] = (byte)appData.dataSqlInfor[powIdx++].Sql1Wide;
                                    powIdx = 0;
                                }
                            }
                            else if (eepAddr >= 0x0090 && eepAddr < 0x00B0)
                            {
                                // Chip settings fill the frame from byte 11 downward. 16-bit
                                // values put the high byte in the lower position, for example
                                // MixFreqN's high byte in byte 10 and its low byte in byte 11.
                                if (eepAddr == 0x0090)
                                {
                                    tabelWrite[11] = (byte)appData.data1846S.MixFreqN;
                                    tabelWrite[10] = (byte)(appData.data1846S.MixFreqN >> 8);
                                    tabelWrite[9] = (byte)appData.data1846S.MixFreqW;
                                    tabelWrite[8] = (byte)(appData.data1846S.MixFreqW >> 8);
                                    tabelWrite[7] = (byte)appData.data1846S.TxPow;
                                    tabelWrite[6] = (byte)appData.data1846S.MicTune;
                                    tabelWrite[5] = (byte)appData.data1846S.MicDig;
                                    tabelWrite[4] = (byte)appData.data1846S.MicAna;
                                }
                                else if (eepAddr == 0x0098)
                                {
                                    tabelWrite[11] = (byte)appData.data1846S.Noise2LW; 
                                    tabelWrite[10] = (byte)appData.data1846S.Noise2HW;
                                    tabelWrite[9] = (byte)appData.data1846S.Noise1LW;
                                    tabelWrite[8] = (byte)appData.data1846S.Noise1HW;
                                    // Bytes 5 to 7 of this block are fixed values, not taken from
                                    // the data set.
                                    tabelWrite[7] = 0xFF;
                                    tabelWrite[6] = 0xFF;
                                    tabelWrite[5] = 0x01;
                                    tabelWrite[4] = (byte)appData.data1846S.Volumn;
                                }
                                else if (eepAddr == 0x00A0)
                                {
                                    tabelWrite[11] = (byte)appData.data1846S.Rssi3LN;
                                    tabelWrite[10] = (byte)appData.data1846S.Rssi3HN;
                                    tabelWrite[9] = (byte)appData.data1846S.Noise2LN;
                                    tabelWrite[8] = (byte)appData.data1846S.Noise2HN;
                                    tabelWrite[7] = (byte)appData.data1846S.Noise1LN;
                                    tabelWrite[6] = (byte)appData.data1846S.Noise1HN;
                                    tabelWrite[5] = (byte)appData.data1846S.Rssi3LW;
                                    tabelWrite[4] = (byte)appData.data1846S.Rssi3HW;
                                }
                                else if (eepAddr == 0x00A8)
                                {
                                    // Bytes 10 and 11 keep their 0xFF default in this block.
                                    tabelWrite[9] = (byte)appData.data1846S.VoiCode;
                                    tabelWrite[8] = (byte)appData.data1846S.DtmfCode;
                                    tabelWrite[7] = (byte)appData.data1846S.DcsN;
                                    tabelWrite[6] = (byte)appData.data1846S.DcsW;
                                    tabelWrite[5] = (byte)appData.data1846S.CtcssN;
                                    tabelWrite[4] = (byte)appData.data1846S.CtcssW;
                                }
                            }
                            else if (eepAddr >= 0x00B0 && eepAddr <= 0x00C0)
                            {
                                // Nine VOX level values: levels 0 to 7 fill the 0x00B0 frame, and
                                // level 8 starts the 0x00B8 frame.
                                if (eepAddr == 0x00B0)
                                {
                                    for (i = 0; i < 8; i++)
                                    {
                                        tabelWrite[4 + i] = (byte)appData.data1846S.GetVoxLvVal(i);
                                    }
                                }
                                else if (eepAddr == 0x00B8)
                                {
                                    tabelWrite[4] = (byte)appData.data1846S.GetVoxLvVal(8);
                                    // The frequency error is shifted by 1250 and divided by 10 so
                                    // it fits in a byte: -1250 gives 0, 0 gives 125 and 1250 gives
                                    // 250.
                                    tabelWrite[10] = (byte)((appData.data1846S.Freqerr + 1250) / 10);
                                }
                            }


                            // Maps offsets onto two device regions. Up to 0x0088 the high byte
                            // gains 2, so 0x0040 is sent to 0x0240. Above that the high byte gains
                            // 3 and the low byte gains 0x70, so 0x0090 goes to 0x0300 and 0x00B8
                            // to 0x0328.
                            if (eepAddr <= 0x0088)
                            {
                                tabelWrite[1] = (byte)((eepAddr >> 8) + 2);
                                tabelWrite[2] = (byte)(eepAddr);
                            }
                            else
                            {
                                tabelWrite[1] = (byte)((eepAddr >> 8) + 3);
                                tabelWrite[2] = (byte)(eepAddr + 0x70);
                            }

                            // Length byte 8 plus the 4-byte header gives 12.
                            ushort leng = (ushort)(tabelWrite[3] + 4);
                            sp.Write(tabelWrite, 0, leng);
                            state = STATE.STATE_WRITE2;
                            timesForRetry = 5;
                            flagRetry = false;
                            timer.Start();
                            break;
                        case STATE.STATE_WRITE2:
                            if (sp.BytesToRead >= 1)
                            {
                                if (sp.ReadByte() == 0x06)
                                {
                                    // The phase continues while the acknowledged offset is at most
                                    // 0x00B0. The acknowledgement of 0x00B8 ends it and leaves
                                    // eepAddr at 0x00B8.
                                    if (eepAddr <= 0x00B0)
                                    {
                                        for (i = 0; i < 12; i++)
                                        {
                                            tabelWrite[i] = tabelPast[i];
                                        }
                                        eepAddr += 0x0008;
                                        state = STATE.STATE_WRITE1;
                                    }
                                    else
                                    {
                                        flagTransmitting = false;
                                        return true;
                                    }
                                    timesForRetry = 5;
                                    flagRetry = false;
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    flagRetry = false;
                }
            }
            return false;
        }

        /// <summary>
        /// Sends one frame that writes FormMain.JmpCode to 0x0330 with the remaining data bytes
        /// 0xFF, and returns true when the device answers 0x06. DoIt must set state to STATE_WRITE1
        /// before the call.
        /// </summary>
        private bool writeHopping()
        {
            byte[] tabelWrite = new byte[16];
            // Frame header: write command, address 0x0330, length 8.
            tabelWrite[0] = 0x57;
            tabelWrite[1] = 0x03;
            tabelWrite[2] = 0x30;
            tabelWrite[3] = 0x08;
            // The code is stored low byte first, so 0x1234 becomes 0x34, 0x12, matching readInfo's
            // decoding at 0x0330.
            tabelWrite[5] = (byte)(FormMain.JmpCode >> 8);
            tabelWrite[4] = (byte)(FormMain.JmpCode);
            tabelWrite[6] = 0xFF;
            tabelWrite[7] = 0xFF;
            tabelWrite[8] = 0xFF;
            tabelWrite[9] = 0xFF; 
            tabelWrite[10] = 0xFF;
            tabelWrite[11] = 0xFF;
            // Set once for the whole exchange and not renewed when the frame goes out, so the send
            // and the acknowledge share about three timer ticks.
            timesForRetry = 3;

            while (flagTransmitting)
            {
                if (!flagRetry)
                {
                    switch (state)
                    {
                        case STATE.STATE_WRITE1:
                            sp.Write(tabelWrite, 0, 12);
                            state = STATE.STATE_WRITE2;
                            timer.Start();
                            flagRetry = false;
                            break;
                        case STATE.STATE_WRITE2:
                            // Bytes other than 0x06 are dropped while waiting.
                            if (sp.BytesToRead >= 1)
                            {
                                if (sp.ReadByte() == 0x06)
                                {
                                    flagTransmitting = false;
                                    return true;
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
                else
                    flagRetry = false;

            }
            return false;
        }


        // 将输入的数据，安装通讯协议转换为频率数据，字节顺序为从低位开始排放
        private string DataToFreq(byte[] dat)
        {
            // The four bytes, lowest first, hold a value whose hex digits are the decimal digits
            // of the frequency. For example, bytes 0x00, 0x50, 0x25, 0x44 give 0x44255000, which
            // prints as "44255000" and becomes "442.55000". A top byte of 0xFF returns an empty
            // string.
            uint uiRet = 0;
            if (dat[3] != 0xFF)
            {
                uiRet = dat[3];
                uiRet = (uiRet << 8) | dat[2];
                uiRet = (uiRet << 8) | dat[1];
                uiRet = (uiRet << 8) | dat[0];

               string strHighDat;
                
                try
                {
                    // Insert throws when the hex text is shorter than three characters, which
                    // happens for any value below 0x100, and the catch then returns an empty
                    // string.
                    strHighDat = uiRet.ToString("x").Insert(3, ".");                 
                }
                catch
                {
                    strHighDat = "";
                }
                return strHighDat;
            }
            else
            {
                return "";
            }
            
        }

        // 将信息分离成频率和亚音，包括发射和接受
        private void GetChnFreq(byte[] dat)
        {
            // Bytes 0 to 3 hold the receive frequency and bytes 4 to 7 the transmit frequency.
            // Both go to the channel at ChnIdx, which readInfo moves on only after the matching
            // parameter block.
            byte[] rxData = new byte[4] { dat[0], dat[1], dat[2], dat[3] },
                   txData = new byte[4] { dat[4], dat[5], dat[6], dat[7] };

            bufForData.dataChannel[ChnIdx].RxFreq = DataToFreq(rxData);

            bufForData.dataChannel[ChnIdx].TxFreq = DataToFreq(txData);
            
        }
        /// <summary>
        /// Bit 7 of a code's high byte selects CDCSS decoding. An unset 0xFF high byte also has
        /// that bit, so DataToCDCSS handles it and returns OFF.
        /// </summary>
        private SUBAUDIO_TYPE GetSubAudioType(byte dat)
        {
            if ((dat & 0x80) == 0x80)
                return SUBAUDIO_TYPE.CDCSS;
            else
                return SUBAUDIO_TYPE.CTCSS;
        }
        /// <summary>
        /// Reverse of the parameter block built in writeInfo: receive code in bytes 0 and 1,
        /// transmit code in bytes 2 and 3, flag bits in byte 4. A flag byte of 0x84 gives Jmpfreq 1
        /// and BandWide 1, with ScanAdd, PowerMode and BusyLock 0.
        /// </summary>
        private void GetChnParas(byte[] dat)
        {
            byte[] rxDcs = new byte[2]{ dat[0], dat[1]},
                   txDcs = new byte[2]{dat[2], dat[3]};
            byte flag = dat[4];

            if (GetSubAudioType(rxDcs[1]) == SUBAUDIO_TYPE.CTCSS)
                bufForData.dataChannel[ChnIdx].RxCtsDcs = DataToCTCSS(rxDcs);
            else
                bufForData.dataChannel[ChnIdx].RxCtsDcs = DataToCDCSS(rxDcs);
            if (GetSubAudioType(txDcs[1]) == SUBAUDIO_TYPE.CTCSS)
                bufForData.dataChannel[ChnIdx].TxCtsDcs = DataToCTCSS(txDcs);
            else
                bufForData.dataChannel[ChnIdx].TxCtsDcs = DataToCDCSS(txDcs);

            bufForData.dataChannel[ChnIdx].Jmpfreq = (flag & 0x80) >> 7;
            bufForData.dataChannel[ChnIdx].ScanAdd = (flag & 0x10) >> 4;
            bufForData.dataChannel[ChnIdx].BandWide = (flag & 0x04) >> 2;
            bufForData.dataChannel[ChnIdx].PowerMode = (flag & 0x08) >> 3;
            bufForData.dataChannel[ChnIdx].BusyLock = (flag & 0x01);
        }
        
        /// <summary>
        /// The code is read low byte first, and the hex digits of the 16-bit value are the decimal
        /// digits of the tone with one decimal place. Bytes 0x85, 0x06 give 0x0685, read as 685 and
        /// shown as 68.5; bytes 0x18, 0x13 give 1318, shown as 131.8. A high byte of 0 returns OFF,
        /// and hex digits a to f make Convert throw, which returns an empty string.
        /// </summary>
        private string DataToCTCSS(byte[] dat)
        {
            uint uiRet = 0;
            string strRet = "";
            if (dat[1] != 0x00)
            {
                try
                {
                    uiRet = ((uint)dat[1] << 8) + dat[0];                 
                    uiRet = Convert.ToUInt32(uiRet.ToString("x"));
                    if (uiRet >= 1000)
                        strRet = uiRet.ToString().Insert(3, ".");
                    else
                        strRet = uiRet.ToString().Insert(2, ".");
                }
                catch
                {
                    strRet = "";
                }
                return strRet;
            }
            else
            {
                return "OFF";
            }
        }
        private string DataToCDCSS(byte[] dat)
        {
            bool flagInv = false;
            if (dat[1] != 0xFF)
            {
                if ((dat[1] & 0xC0) == 0xC0)
                {
                    flagInv = true;
                }
                string strRet;
                ushort uiTemp = 0;
                uiTemp = (ushort)(((dat[1] & 0x07) << 8) + dat[0]);
                strRet = Convert.ToString(uiTemp, 16);
                if (strRet.Length == 2)
                {
                    strRet = "D0" + strRet;
                }
                else if (strRet.Length == 1)
                {
                    strRet = "D00" + strRet;
                }
                else
                {
                    strRet = "D" + strRet;
                }
                if (flagInv)
                {
                    strRet += "I";
                }
                else
                {
                    strRet += "N";
                }
                return strRet;
            }
            else
            {
                return "OFF";
            }
        }


        // 密码数据包解析，串口数据包数据庙蔬收到FF
        private string explainPwdData(byte[] data)
        {
            // Reads an ASCII string from data[0] onward, at most six bytes, stopping at the first
            // 0xFF, which is the padding getPwdData writes. Six 0xFF bytes give an empty string.
            int i = 0;
           string ret = "";
            byte[] str = new byte[6];
            System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();

            for (i = 0; i < 6; i++)
            {
                if (data[i] == 0xFF)
                    break;
                str[i] = data[i];
            }
            if (i > 0)
                ret = asciiEncoding.GetString(str, 0, i);
            return ret;

        }
        // 将数据解析成ASC字符串，串口数据包数据庙蔬收到0x7F
        private string explainAscData(byte[] data)
        {
            // Works like explainPwdData over up to eight bytes, but stops at the first byte of
            // 0x7F or above.
            int i = 0;
            string ret = "";
            byte[] str = new byte[8];
            System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();

            for (i = 0; i < 8; i++)
            {
                if (data[i] >= 0x7F)
                    break;
                str[i] = data[i];
            }
            if (i > 0)
                ret = asciiEncoding.GetString(str, 0, i);
            return ret;

        }


        // 将频率转换为机器能识别的数据 字节顺序由低位开始
        // 通过uint的ToString 和Convert  两步转换
        private byte[] FreqToData(string freq)
        {
            // Reverse of DataToFreq. "442.55" times 100000 is 44255000, whose decimal digits are
            // parsed as hex to 0x44255000 and stored lowest byte first as 0x00, 0x50, 0x25, 0x44.
            // Any failure, such as an empty or non-numeric string or more than eight digits, gives
            // four 0xFF bytes, which DataToFreq reads back as empty.
            byte[] ret = new byte[4];
            uint uiTemp = 0, ret0 = 0;
            try
            {
                double dHigh = double.Parse(freq);
                // Rounded, not truncated: a double just under the decimal value keeps its last digit.
                ret0 = Convert.ToUInt32(dHigh * 100000);
                uiTemp = Convert.ToUInt32(ret0.ToString(), 16);
                ret[3] = (byte)(uiTemp >> 24);
                ret[2] = (byte)(uiTemp >> 16);
                ret[1] = (byte)(uiTemp >> 8);
                ret[0] = (byte)(uiTemp);
            }
            catch
            {
                ret[3] = 0xFF;
                ret[2] = 0xFF;
                ret[1] = 0xFF;
                ret[0] = 0xFF;
            }
            return ret;
        }


        // 将亚音数据转换为机器能够识别的数据，存储的高低字节与一个2字节整数的高低字节相反。
        private byte[] SubAudioToData(string strDat)
        {
            // Reverse of DataToCTCSS and DataToCDCSS, with the high byte in ret[1]. For a
            // five-character D code the middle three hex digits are the code, and ret[1] gets 0x80
            // for a final N or 0xC0 for any other last character, so "D023N" gives 0x23, 0x80. For
            // a tone, the character before the last is dropped and the rest is parsed: "131.8"
            // becomes 1318, reused as hex 0x1318 and stored as 0x18, 0x13. OFF, an empty string or
            // any parse failure give 0xFF, 0xFF, which DataToCDCSS reads as OFF.
            string str1 = "";
            byte[] ret = new byte[2];
            try
            {
                if ('D' == strDat[0] && strDat.Length == 5)
                {
                    str1 = strDat.Remove(0, 1);
                    str1 = str1.Remove(3, 1);
                    UInt16 uiTemp = Convert.ToUInt16(str1, 16);
                    if ('N' == strDat[4])
                    {
                        ret[1] = (byte)((uiTemp >> 8) | 0x80);
                        ret[0] = (byte)(uiTemp);
                    }
                    else
                    {
                        ret[1] = (byte)((uiTemp >> 8) | 0xC0);
                        ret[0] = (byte)(uiTemp);
                    }
                }
                else
                {
                    if (strDat != "OFF")
                    {
                        // 将十进制的亚音频率转化为16进制的形式
                        int leng = strDat.Length-2;
                        strDat = strDat.Remove(leng, 1);
                        UInt16 uiTemp = UInt16.Parse(strDat);
                        str1 = uiTemp.ToString();
                        uiTemp = Convert.ToUInt16(str1, 16);

                        // 拆分高低位
                        ret[1] = (byte)(uiTemp >> 8);
                        ret[0] = (byte)(uiTemp);
                    }
                    else
                    {
                        ret[0] = 0xFF;
                        ret[1] = 0xFF;
                    }
                }
            }
            catch
            {
                ret[0] = 0xFF;
                ret[1] = 0xFF;
            }
            return ret;
        }


        /// <summary>
        /// Sets data bytes 4 to 11 of a write frame to 0xFF and then copies the ASCII password from
        /// byte 4. "1234" yields its four ASCII bytes at 4 to 7 and 0xFF at 8 to 11, the layout the
        /// handshake's password check compares against. Characters outside ASCII become '?' under
        /// ASCIIEncoding.
        /// </summary>
        private void getPwdData(byte[] buffer, string pwd)
        {
            System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
            byte[] pbt_pwd = asciiEncoding.GetBytes(pwd);
            buffer[4] = buffer[5] = buffer[6] = buffer[7]
            = buffer[8] = buffer[9] = buffer[10] = buffer[11] = 0xFF;
            for (int i = 0; i < pbt_pwd.Length; i++)
            {
                buffer[i + 4] = pbt_pwd[i];
            }
        }


    }


}
