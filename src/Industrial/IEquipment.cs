using System;
using System.IO.Ports;

namespace TELRAVIK.Hardware.Industrial
{
	#region 信号与访问的类型
	/// <summary>
	/// 信号类型。
	/// </summary>
	public enum SignalKinds
	{
		/// <summary>
		/// 开关信号。
		/// </summary>
		SwitchSignals
	}

	/// <summary>
	/// 访问类型。
	/// </summary>
	public enum AccessKinds
	{
		/// <summary>
		/// 只写。
		/// </summary>
		WriteOnly
	}

	/// <summary>
	/// 操作模式（可以组合）。
	/// </summary>
	[Flags]
	public enum AccessModes
	{
		/// <summary>
		/// 同步写通道。
		/// </summary>
		SyncWriteChn=1,
		/// <summary>
		/// 异步写通道。
		/// </summary>
		AsyncWriteChn=2
	}

	/// <summary>
	/// 开关状态。
	/// </summary>
	public enum SwitchStates
	{
		/// <summary>
		/// 打开（断开）。
		/// </summary>
		Disconnection=0,
		/// <summary>
		/// 闭合（接通）。
		/// </summary>
		Connection=1
	}

	/// <summary>
	/// 设备IO操作的结果。
	/// </summary>
	public enum EquipIOResults
	{
		/// <summary>
		/// 操作成功。
		/// </summary>
		OK,
		/// <summary>
		/// 未知错误。
		/// </summary>
		UnknownError,
		/// <summary>
		/// 信号通道不存在。
		/// </summary>
		NoSignalChannel,
		/// <summary>
		/// 对该设备为无效操作。
		/// </summary>
		UselessOperate
	}
	#endregion

	/// <summary>
	/// 设备异步读写操作完成事件委托。
	/// </summary>
	public delegate void EquipAsyncIOEventHandler(object sender,EquipAsyncIOEventArgs e);

	/// <summary>
	/// 信号通道接口。
	/// </summary>
	public interface ISignalChannel
	{
		/// <summary>
		/// 1、顺序号。
		/// </summary>
		int SequenceNumber{get;}

		/// <summary>
		/// 2、名称。
		/// </summary>
		string Name{get;set;}

		/// <summary>
		/// 3、编码。
		/// </summary>
		string Coding{get;}

		/// <summary>
		/// 4、描述。
		/// </summary>
		string Description{get;set;}

		/// <summary>
		/// 5、设备。
		/// </summary>
		IEquipment Equiment{get;}

		/// <summary>
		/// 6、信号类型。
		/// </summary>
		SignalKinds SignalKind{get;}

		/// <summary>
		/// 7、访问类型。
		/// </summary>
		AccessKinds AccessKind{get;}

		/// <summary>
		/// 8、操作模式。
		/// </summary>
		AccessModes AccessMode{get;}

		/// <summary>
		/// 9、判断是否具有指定的操作模式。
		/// </summary>
		bool HasAccessMode(AccessModes accessMode);

		/// <summary>
		/// 10、附加数据(用户自由数据)。
		/// </summary>
		object Tag{get;set;}
	}

	/// <summary>
	/// 工业IO设备接口。
	/// </summary>
	public interface IEquipment
	{
		#region 信号通道
		/// <summary>
		/// 1、获取指定序号的信号通道。
		/// </summary>
		ISignalChannel GetSignalChannel(int chnNo);

		/// <summary>
		/// 2、获取指定编码的信号通道。
		/// </summary>
		ISignalChannel GetSignalChannel(string coding);

		/// <summary>
		/// 20、信号通道个数。
		/// </summary>
		int SignalChannelCount{get;}

		/// <summary>
		/// 21、22、获取指定通道的信号类型。
		/// </summary>
		SignalKinds GetSignalKind(int chnNo);
		SignalKinds GetSignalKind(string coding);
		#endregion

		#region 读写信号通道值
		/// <summary>
		/// 3～8、读指定序号或编码的信号通道值。
		/// </summary>
		EquipIOResults ReadSignalValue(int chnNo,out string value);
		EquipIOResults ReadSignalValue(int chnNo,out double value);
		EquipIOResults ReadSignalValue(int chnNo,out SwitchStates value);
		EquipIOResults ReadSignalValue(string coding,out string value);
		EquipIOResults ReadSignalValue(string coding,out double value);
		EquipIOResults ReadSignalValue(string coding,out SwitchStates value);

		/// <summary>
		/// 9～14、写指定序号或编码的信号通道值。
		/// </summary>
		EquipIOResults WriteSignalValue(int chnNo,string value);
		EquipIOResults WriteSignalValue(int chnNo,double value);
		EquipIOResults WriteSignalValue(int chnNo,SwitchStates value);
		EquipIOResults WriteSignalValue(string coding,string value);
		EquipIOResults WriteSignalValue(string coding,double value);
		EquipIOResults WriteSignalValue(string coding,SwitchStates value);

		/// <summary>
		/// 15、16、异步读信号通道值，完成后触发AsyncReadComplete事件。
		/// </summary>
		void BeginReadSignalValue(int chnNo);
		void BeginReadSignalValue(string coding);

		/// <summary>
		/// 17～19、23～25、异步写信号通道值，完成后触发AsyncWriteComplete事件。
		/// </summary>
		void BeginWriteSignalValue(int chnNo,string value);
		void BeginWriteSignalValue(int chnNo,double value);
		void BeginWriteSignalValue(int chnNo,SwitchStates value);
		void BeginWriteSignalValue(string coding,string value);
		void BeginWriteSignalValue(string coding,double value);
		void BeginWriteSignalValue(string coding,SwitchStates value);

		/// <summary>
		/// 34、异步读通道值操作完成事件。
		/// </summary>
		event EquipAsyncIOEventHandler AsyncReadComplete;

		/// <summary>
		/// 35、异步写通道值操作完成事件。
		/// </summary>
		event EquipAsyncIOEventHandler AsyncWriteComplete;
		#endregion

		#region 设备
		/// <summary>
		/// 26、附加数据。
		/// </summary>
		object Tag{get;set;}

		/// <summary>
		/// 27、制造商。
		/// </summary>
		string Manufacturer{get;}

		/// <summary>
		/// 28、设备名称。
		/// </summary>
		string Name{get;}

		/// <summary>
		/// 29、设备说明。
		/// </summary>
		string Description{get;}

		/// <summary>
		/// 30、初始化设备。
		/// </summary>
		bool Initialize();

		/// <summary>
		/// 31、释放设备。
		/// </summary>
		void Release();

		/// <summary>
		/// 32、打开设备。
		/// </summary>
		bool Open();

		/// <summary>
		/// 33、关闭设备。
		/// </summary>
		void Close();
		#endregion
	}

	/// <summary>
	/// 485总线网络设备接口。
	/// </summary>
	public interface ICOM485Net
	{
		/// <summary>
		/// 1、通讯口。
		/// </summary>
		SerialPort COMPort{get;set;}

		/// <summary>
		/// 2、地址。
		/// </summary>
		int Address{get;set;}
	}
}
