using System;

namespace TELRAVIK.Hardware.TelCard
{
	/// <summary>
	/// 接口的抽象实现。
	/// </summary>
	public abstract class MACardChannel:IMACardChannel
	{
		#region 私有变量
		/// <summary>
		/// The channel number is stored without a range check. It counts from 0, as the
		/// constructor's documentation states.
		/// </summary>
		private int chanelNo;//通道序列号
		private IMACard telCard;//电话录音卡

		/// <summary>
		/// The module stays Invalid until a caller sets Module, because the constructor does not
		/// set it.
		/// </summary>
		private MACardModules module = MACardModules.Invalid;//模块类型
		private bool isUsing = false;//是否正在被占用
		/// <summary>
		/// This flag and TelCode are independent. Setting one never changes the other.
		/// </summary>
		private bool isHaveCallingID = false;//被叫号码可用
		private string telCode = "";//被叫号码
		private string remark = "";//备注
		/// <summary>
		/// This base class gives the state value no meaning and does not check it. Its
		/// interpretation is left to subclasses and callers.
		/// </summary>
		private int channelState = 0;//通道状态
		private object tag = null;//附加信息
		#endregion

		#region 初始化
		/// <summary>
		/// 初始化IMACardChannel接口在占线状态和空闲状态下的
		/// 属性、实例方法和事件。
		/// </summary>
		/// <param name="telCard">通道所属的电话录音卡。</param>
		/// <param name="channelNo">通道号，从0开始。</param>
		protected MACardChannel(IMACard telCard,int channelNo)
		{
			// Neither argument is validated, so a null card or a negative channel number is stored
			// as passed.
			this.telCard=telCard;
			this.chanelNo=channelNo;
		}
		#endregion

		#region IMACardChannel 成员

		/// <summary>
		/// 获取电话录音板卡实例。
		/// </summary>
		public IMACard TelCard
		{
			get
			{
				return telCard;
			}
		}
		/// <summary>
		/// 判断通道是摘机状态还是挂机状态。
		/// </summary>
		public abstract bool IsOffHook
		{
			// Each subclass decides the hook state. The base class does not track it or derive it
			// from other members.
			get;
		}

		/// <summary>
		/// 获取通道号。
		/// </summary>
		public int ChanelNo
		{
			get
			{
				return chanelNo;
			}
		}
	
		/// <summary>
		/// 获取或设置模块类型。
		/// </summary>
		public MACardModules Module
		{
			get
			{
				return module;
			}
			set
			{
				module=value;
			}
		}

		/// <summary>
		/// 获取通道的使用状态。
		/// </summary>
		public bool IsUsing
		{
			get
			{
				return isUsing;
			}
			set
			{
				isUsing=value;
			}
		}

		/// <summary>
		/// 指示是否可用被叫号码功能。
		/// </summary>
		public bool IsHaveCallingID
		{
			get
			{
				return isHaveCallingID;
			}
			set
			{
				isHaveCallingID=value;
			}
		}

		/// <summary>
		/// 获取或设置被叫号码。
		/// </summary>
		public string TelCode
		{
			get
			{
				return telCode;
			}
			set
			{
				telCode=value;
			}
		}

		/// <summary>
		/// 获取或设置备注。
		/// </summary>
		public string Remark
		{
			get
			{
				return remark;
			}
			set
			{
				remark=value;
			}
		}

		/// <summary>
		/// 获取或设置通道状态。
		/// </summary>
		public int ChannelState
		{
			get
			{
				return channelState;
			}
			set
			{
				channelState=value;
			}
		}
	
		/// <summary>
		/// 获取或设置附加信息。
		/// </summary>
		public object Tag
		{
			get
			{
				return tag;
			}
			set
			{
				tag=value;
			}
		}
		#endregion

		#region IMACardChannel方法
		/// <summary>
		/// 启动文件录音。
		/// </summary>
		/// <param name="recFile">录音文件的全路径。</param>
		/// <returns>返回0表示操作成功。否则操作失败。</returns>
		public abstract int StartRecordFile(string recFile);

		/// <summary>
		/// 终止文件录音。
		/// </summary>
		public abstract void StopRecordFile();

		/// <summary>
		/// 当前录音文件的录音长度。
		/// </summary>
		/// <returns>返回当前录音的长度。</returns>
		public abstract long RecordFileRest();

		/// <summary>
		/// 检查通道的LE口电平状态。
		/// </summary>
		/// <returns>返回通道的LE口电平状态。通常两种情况：0：振铃检测到
		/// 低电平，表示在响铃；1：检测到高电平，表示摘机状态。</returns>
		public abstract int RingDetectEL();

		/// <summary>
		/// 控制通道切换的挂机状态功能(置LT低电平)。
		/// </summary>
		public abstract void HangUpCtrlEL();

		/// <summary>
		/// 控制通道切换到摘机状态(置LT高电平)。
		/// </summary>
		public abstract void OffHookCtrlEL();
		
		/// <summary>
		/// 用于控制振铃通路为开(IL = ‘1’)和关(IL = ‘0’)。
		/// </summary>
		public abstract void RingCtrlIL();

		/// <summary>
		/// 关闭该功能后LC口为高电平且出入线
		/// 的见阻抗并联为空阻抗，对出入线为高
		/// 阻态。使能后LC为低电平，阻抗为电源阻抗。
		/// </summary>
		public abstract void PowerCtrlIL();

		/// <summary>
		/// 读DTMF接收缓冲区中的通道被叫号码。
		/// </summary>
		/// <returns>返回被叫号码。</returns>
		public abstract string ReceiveCallingID();

		/// <summary>
		/// 从DTMF接收缓冲区中读取信号,数量为dtmfCount。
		/// </summary>
		/// <returns>返回已经被系统处理过的拨号串。</returns>
		public abstract string GetDTMFStr();

		/// <summary>
		/// 设置定时器超时时,用于定时控制的30位计数器初始值。定时器超时计数
		/// 器从count减起，减到零时停止。定时控制用于摘机css状态保持（检查挂机)，
		/// 等待拨号音开始，等待拨号音结束，拨号音批次循环间等待，拨打电话间等
		/// 待，发送短信，激活量化数据报发送，等。
		/// </summary>
		/// <param name="secondCount">用于定时控制的计数值。表示几秒钟。</param>
		public abstract void StartTimer(int secondCount);

		/// <summary>
		/// 读取定时器计时值。
		/// </summary>
		/// <returns>返回留下的计时串长度。</returns>
		public abstract long TimerElapsed();

		/// <summary>
		/// 检查本通道中是否有忙音。忙音就是872HZ及1148HZ组成的两种交流音,
		/// 发送一次忙音分两批次，每批次5次交流之音。音频编码的交流音M1的
		/// 裸码是1148HZ，持续时间62.5毫秒，音频编码的交流音M2的裸码是872HZ，
		/// 持续时间62.5毫秒。
		/// </summary>
		/// <param name="signalNum">返回信号的次数（如果回忙音的话）。</param>
		/// <param name="signalLenght">忙音的长度。</param>
		/// <returns>返回忙音的检测结果。</returns>
		public abstract MACardSignals CheckSignalEL(out int signalNum,out int signalLenght);
		
		/// <summary>
		/// 用拨号音方式进行拨号。使用拨号时应先看是否
		/// 已经摘机，若没有摘机则摘机后再拨号。调用此
		/// 命令时通道中不应有其它拨号进程在进行。
		/// </summary>
		/// <param name="telCode">拨号串。</param>
		/// <returns>操作是否成功。返回0表示操作成功。</returns>
		public abstract int StartDialEL(string telCode);

		/// <summary>
		/// 可用来读当前电话串的剩余长度。
		/// </summary>
		/// <returns>当前拨打电话的号码中还未拨打的字符个数。</returns>
		public abstract int DialRestEL();

		/// <summary>
		/// 强行终止拨号过程。该命令对改变了 DTMF 拨号驱动全局变量，
		/// 1、初始化电话通道拨号状态变量，作相关设置。 2、全下标接
		/// 收缓冲指针设为零，强制拨号数为循环数X2。 3、禁止拨号命令
		/// 写入拨号数据缓冲和缓冲指针增加。 4、终止应答的拨号音批次
		/// 循环，各种应答拨号音按键循环及方式。5、终止间隔的拨号音批次
		/// 循环、各种拨号音按键循环及方式。6、终止拨号音的拨号，写入
		/// 各拔音的键值和拨号方式受到影响。
		/// </summary>
		/// <returns>返回终止拨号的批次。即终止前已发送的批次。一个批次由8次拨号组成。</returns>
		public abstract int StopDialEL();

		/// <summary>
		/// 检查被控制通道上的外摘机DTMF按键进程，其中包括：
		/// 1、在发送完一个批次的拨号音后，及等键前，在规定
		/// 时间里的按键摘DTMF响应。2、拨号音被键中断后，在
		/// 规定摘机检查的时间里的DTMF按键摘机响应。3、可监
		/// 控多个通道上的DTMF外摘机响应（一种通过查询方式
		/// 实现的多个通道CPU时间共享的伪并行）。
		/// </summary>
		/// <returns>返回0表示没有检测外摘信号；返回1表示有外摘信号。</returns>
		public abstract int MonitorOffHookEL();

		/// <summary>
		/// 通过监控拨号音开始和结束，对拨号过程的结束作出判断。
		/// </summary>
		public abstract void StartMonitorEL();

		/// <summary>
		/// 清空接收DTMF信号缓冲区
		/// </summary>
		public abstract void FlushDTMF();

		/// <summary>
		/// 启动向空音频缓冲中录语音的功能。
		/// </summary>
		/// <param name="buffer">申请的近NI_MACard空音频缓冲的指针。</param>
		/// <param name="size">要求录入的字节数。。每一种板卡类型各有
		/// 不同的上限，比如MACX类型的板卡的字节数应是8 的倍数且小于或
		/// 等于32648。</param>
		public abstract int StartRecord(byte[] buffer,int size);

		/// <summary>
		/// 启动向空音频缓冲中录语音的功能。
		/// </summary>
		/// <param name="buffer">申请的近NI_MACard空音频缓冲的指针。</param>
		/// <param name="size">要求录入的字节数。。每一种板卡类型各有
		/// 不同的上限，比如MACX类型的板卡的字节数应是8 的倍数且小于或
		/// 等于32648。</param>
		public abstract int StartRecord(IntPtr buffer,int size);

		/// <summary>
		/// 查询空音频缓冲中还有多少语音未录完。
		/// </summary>
		/// <returns>操作成功时返回空缓冲剩余的字节数，否则返回负值错误代码。</returns>
		public abstract int RecordRest();

		/// <summary>
		/// 中断通道上的录音功能。查询返回值可得录音时间和录音长度等。
		/// </summary>
		/// <returns>操作成功时返回0，否则返回负值错误代码。</returns>
		public abstract int StopRecord();

		/// <summary>
		/// 启动声平文件从指定位置的语音放音功能。
		/// </summary>
		/// <param name="fileName">声平格式的文件名（带全路径）。</param>
		public abstract int StartPlayFile(string fileName);

		/// <summary>
		/// 语音文件放音剩余长度。
		/// </summary>
		/// <returns>操作成功时返回放音剩余字节数，否则返回负值错误代码。</returns>
		public abstract int PlayFileRest();

		/// <summary>
		/// 放音中断。改变全局变量属性如下：
		/// ①放音功能标志，②当前放音文件编号，③
		/// 到时退出定时器设置退出线程，④定时器控
		/// 制放音的位置标志位，⑤放音文件剩余长度。
		/// </summary>
		/// <returns>操作成功时返回0，否则返回负值错误代码。</returns>
		public abstract int StopPlayFile();

		/// <summary>
		/// 检查被控制通道的有无忙音。
		/// </summary>
		/// <param name="busySingalCount">批次循环间等待，发送忙音批次循环间等待，指定
		/// 被监测的忙音批次循环数。在线程上循环处理此命令时，一般无须每次都取满busySingalCount。
		/// 一般只要有一次划分出现1148HZ的忙音就可认为被叫电话是忙的。（这里的含义是，戈多
		/// 在没有检查满全部递归发送忙音的批次是，只要有一次发现1148HZ的忙批就可认为被叫电
		/// 话是忙的。因此只有检测的最后一个批次是忙音批次，才检测满全部被忙音批次）</param>
		/// <returns>操作成功时为busySingalCount的负数，否则返回负值错误代码。
		/// 其中，有限个busySingalCount的负数表示剩余的忙音批次个数；
		/// busySingalCount+1表示没有检测到忙音，本次检测完毕；-busySingalCount-smallint(0XFF)-1表示
		/// 通道上电话话机状态间隔忙音已变为空音（通道号不能为0XFF，若为此值
		/// 则返回该值以免与忙音批次数发生二异性），说也电话话机应已摘机而无应答音；
		/// 而errcode表示检测中出现错误，调用则应作相应处理（按错误号处理）。</returns>
		public abstract int MonitorBusyEL(int busySingalCount);
		#endregion
	}
}
