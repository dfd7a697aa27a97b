using System;
using System.Windows.Forms;
using System.Reflection;
using TELRAVIK.Data;
using TELRAVIK.Hardware.TelCard.MayStar;

namespace TELRAVIK.Hardware.TelCard
{
    #region 块化的模拟卡的通道状态
    /// <summary>
    /// 模块化的模拟卡的通道状态
    /// </summary>
    [Explanation("模块化的模拟卡的通道状态")]
    public enum MAChannelStates
    {
        /// <summary>
        /// 等待振铃（电话空闲）
        /// </summary>
        [Explanation("等待振铃（电话空闲）")]
        WaitForRing = 0,
        /// <summary>
        /// 已摘机
        /// </summary>
        [Explanation("已摘机")]
        OffHook = 1,
        /// <summary>
        /// 正在振铃
        /// </summary>
        [Explanation("正在振铃")]
        Ringing = 2,
        /// <summary>
        /// 接电话
        /// </summary>
        [Explanation("接电话")]
        PickupTelephone = 3,
        /// <summary>
        /// 准备打电话（摘机准备拨号）
        /// </summary>
        [Explanation("准备打电话（摘机准备拨号）")]
        PrepareCall = 4,
        /// <summary>
        /// 拨号通话
        /// </summary>
        [Explanation("拨号通话")]
        DialNumber = 5,
        /// <summary>
        /// 开始执行拨号过程
        /// </summary>
        [Explanation("开始执行拨号过程")]
        StartCallOut = 6,
        /// <summary>
        /// 等待拨号信号
        /// </summary>
        [Explanation("等待拨号信号")]
        WaitDialSignal = 7,
        /// <summary>
        /// 拨号状态
        /// </summary>
        [Explanation("拨号状态")]
        Dial = 8,
        /// <summary>
        /// 拨号完毕，等待对方摘机
        /// </summary>
        [Explanation("拨号完毕，等待对方摘机")]
        WaitOffHook = 9,
        /// <summary>
        /// 外线延时自动挂断状态
        /// </summary>
        [Explanation("外线延时自动挂断状态")]
        DelayAutoHangUp = 10,
        /// <summary>
        /// 挂断后延时状态
        /// </summary>
        [Explanation("挂断后延时状态")]
        HangUpDelay = 11,
        /// <summary>
        /// 通道放音状态
        /// </summary>
        [Explanation("通道放音状态")]
        PlaySound = 12
    }
    #endregion

    #region 块化的模拟语音卡的模块
    /// <summary>
    /// 块化的模拟语音卡的模块
    /// </summary>
    [Explanation("块化的模拟语音卡的模块")]
    public enum MACardModules
    {
        /// <summary>
        /// 无效或无模块
        /// </summary>
        [Explanation("无效或无模块")]
        Invalid = 0,
        /// <summary>
        /// 外线模块
        /// </summary>
        [Explanation("外线模块")]
        ExteriorLine = 1,
        /// <summary>
        /// 内线模块
        /// </summary>
        [Explanation("内线模块")]
        InnerLine = 2,
        /// <summary>
        /// 搭线模块
        /// </summary>
        [Explanation("搭线模块")]
        WireTapping = 3
    }
    #endregion

    #region 模块化的语音卡的信号
    /// <summary>
    /// 模块化的语音卡的信号
    /// </summary>
    [Explanation("模块化的语音卡的信号")]
    public enum MACardSignals
    {
        /// <summary>
        /// 未知的信号音
        /// </summary>
        [Explanation("未知的信号音")]
        Unknown = 0,

        /// <summary>
        /// 信号音检查超时
        /// </summary>
        [Explanation("信号音检查超时")]
        TimeOut = 1,

        /// <summary>
        /// 被呼叫方已经摘机
        /// </summary>
        [Explanation("被呼叫方已经摘机")]
        OffHook = 2,

        /// <summary>
        /// 电话拨通之后无人接听
        /// </summary>
        [Explanation("电话拨通之后无人接听")]
        NoBody = 3,

        /// <summary>
        /// 无信号音
        /// </summary>
        [Explanation("无信号音")]
        Silence = 4,

        /// <summary>
        /// 拨号音
        /// </summary>
        [Explanation("拨号音")]
        Dial = 5,

        /// <summary>
        /// 振铃回音
        /// </summary>
        [Explanation("振铃回音")]
        Ring = 6,

        /// <summary>
        /// 忙音
        /// </summary>
        [Explanation("忙音")]
        Busy = 7
    }
    #endregion

    #region 模块化的模拟语音卡通道事件委托
    /// <summary>
    /// 通道挂起振铃事件委托
    /// </summary>
    public delegate void MAChannelRingingEventHandler(object sender, MAChannelRingingEventArgs e);

    /// <summary>
    /// 通道拨号号码密码串事件委托
    /// </summary>
    public delegate void MAChannelDialNumEventHandler(object sender, MAChannelDialNumEventArgs e);

    /// <summary>
    /// 通道摘机事件委托
    /// </summary>
    public delegate void MAChannelOffHookEventHandler(object sender, MAChannelOffHookEventArgs e);

    /// <summary>
    /// 挂断事件
    /// </summary>
    public delegate void MAChannelEventHandler(object sender, MAChannelEventArgs e);

    /// <summary>
    /// 电话查询事件委托
    /// </summary>
    public delegate void TelQueryEventHandler(object sender, TelQueryEventArgs e);
    #endregion

    #region 语音卡的通道接口
    /// <summary>
    /// 语音卡的通道接口
    /// </summary>
    public interface IMACardChannel
    {
        /// <summary>
        /// 通道所属的语音卡
        /// </summary>
        IMACard TelCard { get; }

        /// <summary>
        /// 通道号
        /// </summary>
        int ChanelNo { get; }

        /// <summary>
        /// 通道所属的模块
        /// </summary>
        MACardModules Module { get; set; }

        /// <summary>
        /// 标识该通道是否正在打开使用
        /// </summary>
        bool IsUsing { get; set; }

        /// <summary>
        /// 通道对方的号码是否能够得到
        /// </summary>
        bool IsHaveCallingID { get; set; }
        
        /// <summary>
        /// 用于保存当前通话方电话号码
        /// </summary>
        string TelCode { get; set; }

        /// <summary>
        /// 描述该通道的说明
        /// </summary>
        string Remark { get; set; }

        /// <summary>
        /// 通道状态
        /// </summary>
        int ChannelState { get; set; }

        /// <summary>
        /// 与该通道相关联的用户自定义对象
        /// </summary>
        object Tag { get; set; }
        
        /// <summary>
        /// 摘机检查
        /// </summary>
        bool IsOffHook { get; }

        /// <summary>
        /// 开始录制文件
        /// </summary>
        /// <param name="recFile">要录制到的文件名</param>
        /// <returns>0 为成功 -1 为失败</returns>
        int StartRecordFile(string recFile);

        /// <summary>
        /// 停止录制文件
        /// </summary>
        void StopRecordFile();

        /// <summary>
        /// 剩余录制的文件大小
        /// </summary>
        long RecordFileRest();

        /// <summary>
        /// 振铃检测
        /// </summary>
        int RingDetectEL();

        /// <summary>
        /// 挂机控制
        /// </summary>
        void HangUpCtrlEL();

        /// <summary>
        /// 摘机控制
        /// </summary>
        void OffHookCtrlEL();

        /// <summary>
        /// 振铃控制
        /// </summary>
        void RingCtrlIL();

        /// <summary>
        /// 本机供电控制
        /// </summary>
        void PowerCtrlIL();

        /// <summary>
        /// 接收来电显示信号
        /// </summary>
        string ReceiveCallingID();

        /// <summary>
        /// 判别是否有按键按下
        /// </summary>
        string GetDTMFStr();

        /// <summary>
        /// 启动定时器
        /// </summary>
        /// <param name="secondCount">启动定时器</param>
        void StartTimer(int secondCount);

        /// <summary>
        /// 定时器时间到
        /// </summary>
        long TimerElapsed();

        /// <summary>
        /// 检查线路信号
        /// </summary>
        /// <returns>当 signalNum = -1时，表示未知信号；signalNum != -1时表示信号已检出，signalNum 表示本次所检出的信号</returns>
        MACardSignals CheckSignalEL(out int signalNum, out int signalLenght);

        /// <summary>
        /// 拨号
        /// </summary>
        /// <param name="telCode">电话号码串 </param>
        /// <returns>0 表示启动了拨号 1 表示 拨号串未结束 -1 表示无信号音（无可用线路)</returns>
        int StartDialEL(string telCode);

        /// <summary>
        /// 拨号控制剩余数量
        /// 需要5个循环才算完成拨号过程
        /// </summary>
        int DialRestEL();

        /// <summary>
        /// 拨号停止
        /// </summary>
        int StopDialEL();

        /// <summary>
        /// 摘机检测
        /// </summary>
        int MonitorOffHookEL();

        /// <summary>
        /// 启动检测过程
        /// </summary>
        void StartMonitorEL();

        /// <summary>
        /// 读取按下的DTMF码，返回码之后清除按下的标志
        /// </summary>
        void FlushDTMF();

        /// <summary>
        /// 启动放入语音之处设备
        /// </summary>
        /// <param name="buffer">语音缓存</param>
        /// <param name="size">缓存大小</param>
        int StartRecord(byte[] buffer, int size);

        /// <summary>
        /// 启动放入语音之处设备
        /// </summary>
        /// <param name="buffer">语音缓存所在的内存地址</param>
        /// <param name="size">缓存大小</param>
        /// <returns>0 表示启动成功 -1 表示启动失败</returns>
        int StartRecord(IntPtr buffer, int size);

        /// <summary>
        /// 录音剩余大小
        /// </summary>
        int RecordRest();

        /// <summary>
        /// 停止录音
        /// </summary>
        int StopRecord();
            
        /// <summary>
        /// 从文件开始播放
        /// 播放完毕需要调用 StopPlayFile (int) 用来释放内部缓存
        /// </summary>
        /// <param name="fileName">文件名</param>
        int StartPlayFile(string fileName);

        /// <summary>
        /// StartPlayFile 之后剩余的播放字节数.
        /// </summary>
        int PlayFileRest();

        /// <summary>
        /// 停止从文件开始播放
        /// </summary>
        int StopPlayFile();

        /// <summary>
        /// 检查信号信号，根据应用的要求确定是否添加 FAX 语音模式
        /// </summary>
        /// <param name="busySingalCount">忙音的信号数 2</param>
        int MonitorBusyEL(int busySingalCount);
    }
    #endregion
}
