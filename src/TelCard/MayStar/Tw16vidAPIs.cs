using System;
using System.Text;
using System.Runtime.InteropServices;

namespace TELRAVIK.Hardware.TelCard.MayStar
{
    /// <summary>
    /// tw16vid.dll 的 API 封装
    /// </summary>
    public static class Tw16vidAPIs
    {
        /// <summary>
        /// The driver library that every import below names. The
        /// runtime loads the library the first time any of these methods is called, not when the
        /// class is first used, so a machine without the driver only fails at that first call, with
        /// a DllNotFoundException. The signal codes defined below (0, 1, 2, 64, 65, 96 to 99) do
        /// not share numbering with MACardSignals (0 to 7), so converting between them has to go
        /// code by code rather than by casting. Both SIG_BUSY1 and SIG_BUSY2 stand for a busy tone,
        /// and MACardSignals has only a single Busy member for them. For example, a SIG_RING of 0
        /// must become MACardSignals.Ring (6), not Unknown (0).
        /// </summary>
        private const string dllName = "tw16vid.dll";

        /// <summary>
        /// 来电显示号码的最大长度
        /// </summary>
        public const int MAX_CALLINGID_LEN = 24;

        /// <summary>
        /// 未知信号音
        /// </summary>
        public const int SIG_UNKNOWN = 96;

        /// <summary>
        /// 信号检查超时
        /// </summary>
        public const int SIG_TIMEOUT = 97;

        /// <summary>
        /// 被呼叫方已经摘机
        /// </summary>
        public const int SIG_OFFHOOK = 98;

        /// <summary>
        /// 电话拨通之后无人接听
        /// </summary>
        public const int SIG_NOBODY = 99;

        /// <summary>
        /// 无信号音
        /// </summary>
        public const int SIG_SILENCE = 64;

        /// <summary>
        /// 拨号音
        /// </summary>
        public const int SIG_DIAL = 65;

        /// <summary>
        /// 振铃回音
        /// </summary>
        public const int SIG_RING = 0;

        /// <summary>
        /// 忙音1
        /// </summary>
        public const int SIG_BUSY1 = 1;

        /// <summary>
        /// 忙音2
        /// </summary>
        public const int SIG_BUSY2 = 2;

        /// <summary>
        /// 判断是否安装TWIMO卡的方法
        /// </summary>
        [DllImport(dllName)]
        internal static extern int TV_Installed();

        /// <summary>
        /// 释放内存资源的方法
        /// </summary>
        [DllImport(dllName)]
        internal static extern void TV_Disable();

        /// <summary>
        /// 初始化的方法
        /// </summary>
        [DllImport(dllName)]
        internal static extern void TV_Initialize();

        /// <summary>
        /// 取得相应TWIMO HID的方法
        /// </summary>
        /// <param name="cardNo">从0开始顺序编号</param>
        /// <param name="serialId">序列号</param>
        [DllImport(dllName)]
        internal static extern void TV_GetSerialEx(int cardNo, StringBuilder serialId);

        /// <summary>
        /// 设置卡适配方式的方法
        /// </summary>
        [DllImport(dllName)]
        internal static extern int TV_SetAdapterParam(int paramType, int mode);
        
        /// <summary>
        /// 摘挂机检测用
        /// </summary>
        /// <param name="channelNo">选中的通道号</param>
        [DllImport(dllName)]
        internal static extern int TV_OffHookDetect(int channelNo);

        /// <summary>
        /// 启动向文件录音的方法
        /// </summary>
        /// <param name="channelNo">对应的通道号</param>
        /// <param name="fileName">文件名</param>
        /// <param name="fileStartPosition">从文件的第几个字节开始，从什么地方开始，一般写0</param>
        /// <param name="recordByte">最大录音字节数，计算公式是最大录音秒数* 8000</param>
        /// <returns>启动录音是否成功 0为成功 -1为不成功 </returns>
        [DllImport(dllName)]
        internal static extern int TV_StartRecordFile(int channelNo, string fileName, int fileStartPosition, int recordByte);
        
        /// <summary>
        /// 训读文件里的剩余字节数
        /// </summary>
        /// <param name="channelNo">对应的通道号</param>
        /// <returns>录了多少字节</returns>
        [DllImport(dllName)]
        internal static extern long TV_RecordFileRest(int channelNo);
        
        /// <summary>
        /// 记载文件停止的方法
        /// </summary>
        /// <param name="channelNo">对应的通道号</param>
        /// <returns>录了多少字节</returns>
        [DllImport(dllName)]
        internal static extern long TV_StopRecordFile(int channelNo);
        
        /// <summary>
        /// 电话振铃的检测，只提取振铃电压
        /// </summary>
        /// <param name="channelNo">对应的通道号</param>
        /// <returns>0 为无 >0 为有</returns>
        [DllImport(dllName)]
        internal static extern int TV_RingDetect(int channelNo);
        
        /// <summary>
        /// 挂机的方法
        /// </summary>
        /// <param name="channelNo">对应的通道号</param>
        [DllImport(dllName)]
        internal static extern void TV_HangUpCtrl(int channelNo);
       
        /// <summary>
        /// 摘机并接收拨号音的方法
        /// </summary>
        /// <param name="channelNo">对应的通道号</param>
        [DllImport(dllName)]
        internal static extern void TV_OffHookCtrl(int channelNo);
        
        /// <summary>
        /// 振铃控制的方法
        /// </summary>
        /// <param name="channelNo">对应的通道号</param>
        [DllImport(dllName)]
        internal static extern void TV_RingCtrl(int channelNo);
        
        /// <summary>
        /// 供电控制的方法
        /// </summary>
        /// <param name="channelNo">对应的通道号</param>
        [DllImport(dllName)]
        internal static extern void TV_PowerCtrl(int channelNo);
        
        /// <summary>
        /// 接收来电显示号码的方法
        /// </summary>
        /// <param name="channelNo">对应的通道号</param>
        /// <param name="callFromId"> 响应结果的第一个参数为执行结果，0为没收到或未知，1为已收到来电显示号码</param>
        /// <param name="lenght">长度</param>
        [DllImport(dllName)]
        internal static extern int TV_ReceiveCallingID(int channelNo, StringBuilder callFromId, int lenght);
        
        /// <summary>
        /// 判断是否按键的方法
        /// </summary>
        /// <param name="channelNo">对应的通道号</param>
        /// <returns>0为没按，>0为按了那个键，如果是3E等于按了#号，如果为2C等于*号</returns>
        [DllImport(dllName)]
        internal static extern int TV_GetDTMFChar(int channelNo);
        
        /// <summary>
        /// 启动定时器
        /// </summary>
        /// <param name="channelNo">对应的通道号</param>
        /// <param name="secondCount">设置的定时器数</param>
        [DllImport(dllName)]
        internal static extern void TV_StartTimer(int channelNo, int secondCount);
         
        /// <summary>
        /// 定时器时间到的方法
        /// </summary>
        /// <param name="channelNo">对应的通道号</param>
        /// <returns>0为不到，-1为时间到了</returns>
        [DllImport(dllName)]
        internal static extern long TV_TimerElapsed(int channelNo);
        
        /// <summary>
        /// 检测信号的方法
        /// </summary>
        /// <param name="channelNo">对应的通道号</param>
        /// <param name="signalNum">响应结果的第二个参数为信号编号：0为振铃回音，1、2为忙音，64为无信号音，65为拨号音，96为未知信号音，97为信号检查超时，98为被呼叫方已经摘机，99为电话拨通之后无人接听</param>
        /// <param name="signalLenght">响应结果的第三个参数为信号长度</param>
        [DllImport(dllName)]
        internal static extern int TV_CheckSignal(int channelNo, out int signalNum, out int signalLenght);
        
        /// <summary>
        /// 拨号的方法
        /// </summary>
        /// <param name="channelNo">对应的通道号</param>
        /// <param name="telCode">拨的电话号码</param>
        [DllImport(dllName)]
        internal static extern int TV_StartDial(int channelNo, string telCode);
        
        /// <summary>
        /// 训练剩余数目，5为结束
        /// </summary>
        /// <param name="channelNo">对应的通道号</param>
        /// <returns>5</returns>
        [DllImport(dllName)]
        internal static extern int TV_DialRest(int channelNo);
        
        /// <summary>
        /// 停止继续拨号
        /// </summary>
        /// <param name="channelNo">对应的通道号</param>
        /// <returns>执行结果</returns>
        [DllImport(dllName)]
        internal static extern int TV_StopDial(int channelNo);
        
        /// <summary>
        /// 监控自己摘机
        /// </summary>
        /// <param name="channelNo">对应的通道号</param>
        /// <param name="ringTimeCount">电话振铃次数</param>
        /// <returns>执行结果 0 表示启动成功 -1 表示启动失败</returns>
        [DllImport(dllName)]
        internal static extern int TV_MonitorOffHook(int channelNo, int ringTimeCount);
        
        /// <summary>
        /// 启动监控摘机
        /// </summary>
        /// <param name="channelNo">对应的通道号</param>
        [DllImport(dllName)]
        internal static extern void TV_StartMonitor(int channelNo);
        
        /// <summary>
        ///  清除已经收到的按键，按高的频率去抓2次
        /// </summary>
        /// <param name="channelNo">对应的通道号</param>
        [DllImport(dllName)]
        internal static extern void TV_FlushDTMF(int channelNo);
        
        /// <summary>
        /// 启动向内存录音
        /// </summary>
        /// <param name="channelNo">对应的通道号</param>
        /// <param name="buffer">放语音的内存</param>
        /// <param name="size">放语音的内存大小</param>
        /// <returns>0 为启动语音监控 -1 没有启动语音监控</returns>
        [DllImport(dllName)]
        internal static extern int TV_StartRecord(int channelNo, IntPtr buffer, int size);
        
        /// <summary>
        /// 显示停止后的剩余的字节数
        /// </summary>
        /// <param name="channelNo">对应的通道号</param>
        /// <returns>返回剩余的字节数</returns>
        [DllImport(dllName)]
        internal static extern int TV_RecordRest(int channelNo);
        
        /// <summary>
        ///  停止录音
        /// </summary>
        /// <param name="channelNo">对应的通道号</param>
        /// <returns>返回剩余的字节数</returns>
        [DllImport(dllName)]
        internal static extern int TV_StopRecord(int channelNo);
        
        /// <summary>
        /// 播放语音文件
        /// </summary>
        /// <param name="channelNo">对应的通道号</param>
        /// <param name="fileName">文件名</param>
        /// <param name="fileStartPosition">语音文件中的偏移量</param>
        /// <param name="playByte">播放字节数</param>
        /// <returns> 0 为启动播放 -1 没有启动播放</returns>
        [DllImport(dllName)]
        internal static extern int TV_StartPlayFile(int channelNo, string fileName, int fileStartPosition, int playByte);
        
        /// <summary>
        /// 播放余下的字节数
        /// </summary>
        /// <param name="channelNo">对应的通道号</param>
        /// <returns>播放余下的字节数</returns>
        [DllImport(dllName)]
        internal static extern int TV_PlayFileRest(int channelNo);
        
        /// <summary>
        /// 停止播放语音文件
        /// </summary>
        /// <param name="channelNo">对应的通道号</param>
        [DllImport(dllName)]
        internal static extern int TV_StopPlayFile(int channelNo);

        /// <summary>
        /// 检查信号信号，根据应用的要求确定是否添加 FAX 语音模式
        /// </summary>
        /// <param name="channelNo">对应的通道号</param>
        /// <param name="busySingalCount">忙音的信号数 2</param>
        [DllImport(dllName)]
        internal static extern int TV_MonitorBusy(int channelNo, int busySingalType, int busySingalCount);
    }
}
