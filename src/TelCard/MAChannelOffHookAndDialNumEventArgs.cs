/*
 * Event data for a card channel going off hook, which carries the caller's number, and for a
 * number dialed on a channel. Handlers can write RecFileName; CancelPlaySound remains writable but
 * is marked Obsolete.
 */
using System;

namespace TELRAVIK.Hardware.TelCard
{
	/// <summary>
	/// MAChannelOffHookEventArgs 的摘要说明。
	/// </summary>
	public class MAChannelOffHookEventArgs:MAChannelEventArgs
	{
		private string callingID;

		private string recFileName="";

		private bool cancelPlaySound=false;

		/// <summary>
		/// 构造函数
		/// </summary>
		public MAChannelOffHookEventArgs(IMACardChannel channel,string callingID):base(channel)
		{
			// Both writable fields start at their defaults: an empty file name and false.
			this.callingID =callingID;
			recFileName="";
			cancelPlaySound=false;
		}

		/// <summary>
		/// 应答电话的呼入电话号码。
		/// </summary>
		public string CallingID
		{
			get {return callingID;}
		}

		/// <summary>
		/// 本次呼入应答后保存的录音文件名。默认录音文件名称为空，用户在事件方法中设置非空字符串
		/// 值则会自动录音。具体参数类型参照具体板卡类型。利用MACard对象的SetOffAcceptMode方法设置
		/// 应答后的录音方式。
		/// </summary>
		public string RecFileName
		{
			get {return recFileName;}
			set {recFileName=value;}
		}

		/// <summary>
		/// 应用于程序中，用以标识事件处理方法程序是否要求自动播放软件中设置的欢迎语声音文件。
		/// </summary>
		/// <remarks>該功能已经失效。通过将音频结构连接到盈通的SpeecAPI话音卡的语音数据线上就能够提供放音功能。
		/// 盈通最新的CJD514语音卡配备了自带的语音数据输出线头。</remarks>
        [Obsolete("语音卡控制器已改为不支持实时放音的工作模式，所以该参数已经没有意义。")]
		public bool CancelPlaySound
		{
			get {return cancelPlaySound;}
			set {cancelPlaySound=value;}
		}
	}

	/// <summary>
	/// MAChannelDialNumEventArgs 的摘要说明。
	/// </summary>
	public class MAChannelDialNumEventArgs: MAChannelEventArgs
	{
		private string dialNumber;

		/// <summary>
		/// 构造函数
		/// </summary>
		public MAChannelDialNumEventArgs(IMACardChannel channel,string dialNumber):base(channel)
		{
			// Stored as given; DialNumber has no setter.
			this.dialNumber=dialNumber;
		}

		/// <summary>
		/// 线路另一端电话号码。仅仅模拟摘机状态下才是有效的。
		/// </summary>
		public string DialNumber
		{
			get {return dialNumber;}
		}
	}
}
