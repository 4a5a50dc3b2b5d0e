namespace RalnoNix.Data
{
    /// <summary>
    /// Enum values are numbered from zero, so CTCSS is 0 and CDCSS is 1.
    /// </summary>
    internal enum SUBAUDIO_TYPE
    {
        CTCSS=0, //模拟
        CDCSS    //数字
    }

    /// <summary>
    /// Members are numbered in declaration order from zero, so inserting or reordering one changes
    /// the value of every member after it.
    /// </summary>
    public enum STATE
    {
        STATE_HANDSHAKE1,   //第一次握手通信
        STATE_HANDSHAKE2,   //第二次握手通信
        STATE_HANDSHAKE3,   //第三次握手通信
        STATE_HANDSHAKE4,   //第四次握手通信
        STATE_HANDSHAKE5,   //第五次握手通信
        STATE_HANDSHAKE6,   //第六次握手通信
        STATE_HANDSHAKE7,  //三次握手成功
        STATE_READ1,    //规划发送指令
        STATE_READ2,    //等待应答
        STATE_READ3,    //根据接收到的数据进行高低位计算，并规划下一帧数据
        STATE_READ4,    //写入数据
        STATE_READ5,    //等待写成功的指令

        STATE_WRITE1,   //规划下一帧数据
        STATE_WRITE2,   //等待应答
        STATE_WRITE3,   //准备读取数据
        STATE_WRITE4,   //对比数据
    }

    public enum OPT_DIR
    {
        DIR_READ,
        DIR_WRITE
    }

    public enum PROMPT
    {
        SUCCESS,
        ILLEGAL_DATA,
        PWD_ERR,
        FAIL
    }
}
