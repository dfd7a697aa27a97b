using System;
using System.IO.Ports;

namespace TELRAVIK.Hardware.Industrial.Advantech
{
	/// <summary>
	/// 研华ADAM4060 DO模块（4路的继电器输出模块）。
	/// </summary>
	public class ADAM4060:IEquipment,ICOM485Net
	{
		#region 成员变量

		/// <summary>
		/// 信号通道队列。
		/// </summary>
		private ISignalChannel[] signalChannels;

		/// <summary>
		/// 附加数据。
		/// </summary>
		private object tag;

		/// <summary>
		/// 串口。
		/// </summary>
		private SerialPort comPort = null;

		/// <summary>
		/// 地址。
		/// </summary>
		private int address = 0;
		#endregion

		#region 构造方法
		/// <summary>
		/// 构造方法。
		/// </summary>
		public ADAM4060()
		{
			// The module has exactly four relay outputs, so the channel count is fixed at four and
			// SignalChannelCount always returns 4.
			this.signalChannels=new ISignalChannel[4];

			//初始化通道
			SignalChannel signalChannel;
			for(int i=0;i<this.signalChannels.GetLength(0);i++)
			{
				// Each channel's sequence number equals its array index and its coding is that
				// index as text ("0" to "3"), so a sequence number found by coding can index
				// signalChannels directly.
				signalChannel=new SignalChannel(i,i.ToString(),this,
					SignalKinds.SwitchSignals,AccessKinds.WriteOnly,
					AccessModes.SyncWriteChn|AccessModes.AsyncWriteChn);
				signalChannel.Name=i.ToString()+"号通道";
				signalChannel.Description="继电器输出通道。";
				this.signalChannels[i]=signalChannel;
			}
		}
		#endregion

		#region 私有方法
		/// <summary>
		/// 按通道编码获取通道序号。
		/// </summary>
		/// <param name="coding">通道编码。</param>
		/// <returns>对应的通道序号。</returns>
		private int GetChnNoByCoding(string coding)
		{
			// This is a linear scan in which the first channel whose coding matches wins. An
			// unknown or null coding falls through to the SoftException below.
			foreach(ISignalChannel signalChannel in this.signalChannels)
			{
				if(signalChannel.Coding==coding)
					return signalChannel.SequenceNumber;
			}

			//运行到此说明没有指定编码的通道
			throw new SoftException(EquipIOResults.NoSignalChannel,"通道编码："+coding);
		}
		#endregion

		#region 事件触发
		/// <summary>
		/// 39.1、触发 异步读信号通道操作完成事件。
		/// </summary>
		/// <param name="e">参数。</param>
		protected void OnAsyncReadComplete(EquipAsyncIOEventArgs e)
		{
			// The event is raised only when a handler is attached. With no subscribers the result
			// is silently dropped.
			if(this.AsyncReadComplete!=null)
				this.AsyncReadComplete(this,e);
		}

		/// <summary>
		/// 39.2、触发 异步写信号通道操作完成事件。
		/// </summary>
		/// <param name="e">参数。</param>
		protected void OnAsyncWriteComplete(EquipAsyncIOEventArgs e)
		{
			if(this.AsyncWriteComplete!=null)
				this.AsyncWriteComplete(this,e);
		}
		#endregion

		#region --IEquipment 成员--
		/// <summary>
		/// 1、获取指定序号的信号通道。
		/// </summary>
		/// <param name="chnNo">通道序号。</param>
		/// <returns></returns>
		/// <exception cref="SoftException">如果指定序号的信号通道不存在时，抛出该异常。</exception>
		public ISignalChannel GetSignalChannel(int chnNo)
		{
			// This rejects indexes outside 0 to 3 with a SoftException, so callers get
			// NoSignalChannel instead of an IndexOutOfRangeException.
			if(chnNo>=this.SignalChannelCount||chnNo<0)
				throw new SoftException(EquipIOResults.NoSignalChannel,"通道序号："
					+chnNo.ToString());

			return this.signalChannels[chnNo];
		}

		/// <summary>
		/// 2、获取指定编码的信号通道。
		/// </summary>
		/// <param name="coding">通道编码。</param>
		/// <returns>信号通道。</returns>
		/// <exception cref="SoftException">如果指定通道不存时，抛出该异常。</exception>
		public ISignalChannel GetSignalChannel(string coding)
		{
			return this.GetSignalChannel(this.GetChnNoByCoding(coding));
		}

		/// <summary>
		/// 20、信号通道个数。
		/// </summary>
		public int SignalChannelCount
		{
			get
			{
				return this.signalChannels.GetLength(0);
			}
		}

		/// <summary>
		/// 27、制造商。
		/// </summary>
		public string Manufacturer
		{
			get
			{
				return "研华";
			}
		}

		/// <summary>
		/// 28、设备名称。
		/// </summary>
		public string Name
		{
			get
			{
				return "ADAN 4060";
			}
		}

		/// <summary>
		/// 29、设备说明。
		/// </summary>
		public string Description
		{
			get
			{
				return "ADAN系列485总线工业模块，该模块为4路的继电器输出模块。";
			}
		}

		/// <summary>
		/// 30、初始化设备。
		/// </summary>
		/// <returns>返回true表示操作成功，反之操作失败。</returns>
		public bool Initialize()
		{
			// This only checks that a serial port has been assigned. The port is opened by Open,
			// not here.
			if(this.comPort==null)
				throw new SoftException("ADAN4060没有设置使用的串口对象。");

			return true;
		}

		/// <summary>
		/// 31、释放设备。
		/// </summary>
		public void Release()
		{
			// Nothing is released. The method only throws when no port is assigned.
			if(this.comPort==null)
				throw new SoftException("ADAN4060没有设置使用的串口对象。");
		}

		/// <summary>
		/// 32、打开设备。
		/// </summary>
		/// <returns>返回true表示操作成功，反之操作失败。</returns>
		public bool Open()
		{
			// There is no null check here, so calling Open before COMPort is set throws a
			// NullReferenceException. Checking IsOpen first makes repeated calls harmless.
			if(!this.comPort.IsOpen)
				this.comPort.Open();

			return true;
		}

		/// <summary>
		/// 33、关闭设备。
		/// </summary>
		public void Close()
		{
		}

		/// <summary>
		/// 21、获取指定通道的信号类型。
		/// </summary>
		/// <param name="chnNo">通道序号。</param>
		/// <returns>信号类型。</returns>
		/// <exception cref="SoftException">如果指定通道不存时，抛出该异常。</exception>
		public SignalKinds GetSignalKind(int chnNo)
		{
			return this.GetSignalChannel(chnNo).SignalKind;
		}

		/// <summary>
		/// 22、获取指定通道的信号类型。
		/// </summary>
		/// <param name="coding">通道编码。</param>
		/// <returns>信号类型。</returns>
		/// <exception cref="SoftException">如果指定通道不存时，抛出该异常。</exception>
		public SignalKinds GetSignalKind(string coding)
		{
			return this.GetSignalChannel(coding).SignalKind;
		}

		/// <summary>
		/// 3、读指定序号的信号通道值。
		/// </summary>
		/// <param name="chnNo">通道序号。</param>
		/// <param name="value">存储返回通道值的变量。</param>
		/// <returns>返回IO操作的结果。</returns>
		[Obsolete("对于该设备为无效操作。",false)]
		public EquipIOResults ReadSignalValue(int chnNo,out string value)
		{
			// Reads are not supported on this write-only module, so this throws rather than
			// returning an error result.
			throw new SoftException(EquipIOResults.UselessOperate,Name,
				chnNo.ToString(),"读取字符串的");
		}

		/// <summary>
		/// 4、读指定序号的信号通道值。
		/// </summary>
		/// <param name="chnNo">通道序号。</param>
		/// <param name="value">存储返回通道值的变量。</param>
		/// <returns>返回IO操作的结果。</returns>
		[Obsolete("对于该设备为无效操作。",false)]
		public EquipIOResults ReadSignalValue(int chnNo,out double value)
		{
			throw new SoftException(EquipIOResults.UselessOperate,Name,
				chnNo.ToString(),"读取模拟量的");
		}

		/// <summary>
		/// 5、读指定序号的信号通道值。
		/// </summary>
		/// <param name="chnNo">通道序号。</param>
		/// <param name="value">存储返回通道值的变量。</param>
		/// <returns>返回IO操作的结果。</returns>
		[Obsolete("对于该设备为无效操作。",false)]
		public EquipIOResults ReadSignalValue(int chnNo,out SwitchStates value)
		{
			throw new SoftException(EquipIOResults.UselessOperate,Name,
				chnNo.ToString(),"读取开关信号值的");
		}

		/// <summary>
		/// 6、读指定编码的信号通道值。
		/// </summary>
		/// <param name="coding">通道编码。</param>
		/// <param name="value">存储返回通道值的变量。</param>
		/// <returns>返回IO操作的结果。</returns>
		[Obsolete("对于该设备为无效操作。",false)]
		public EquipIOResults ReadSignalValue(string coding,out string value)
		{
			// The coding lookup runs first, so an unknown coding throws NoSignalChannel before the
			// UselessOperate error is reached.
			return this.ReadSignalValue(this.GetChnNoByCoding(coding),out value);
		}

		/// <summary>
		/// 7、读指定编码的信号通道值。
		/// </summary>
		/// <param name="coding">通道编码。</param>
		/// <param name="value">存储返回通道值的变量。</param>
		/// <returns>返回IO操作的结果。</returns>
		[Obsolete("对于该设备为无效操作。",false)]
		public EquipIOResults ReadSignalValue(string coding,out double value)
		{
			return this.ReadSignalValue(this.GetChnNoByCoding(coding),out value);
		}

		/// <summary>
		/// 8、读指定编码的信号通道值。
		/// </summary>
		/// <param name="coding">通道编码。</param>
		/// <param name="value">存储返回通道值的变量。</param>
		/// <returns>返回IO操作的结果。</returns>
		[Obsolete("对于该设备为无效操作。",false)]
		public EquipIOResults ReadSignalValue(string coding,out SwitchStates value)
		{
			return this.ReadSignalValue(this.GetChnNoByCoding(coding),out value);
		}

		/// <summary>
		/// 9、写指定序号的信号通道值。
		/// </summary>
		/// <param name="chnNo">通道序号。</param>
		/// <param name="value">要写入的通道值。</param>
		/// <returns>返回IO操作的结果。</returns>
		[Obsolete("对于该设备为无效操作。",false)]
		public EquipIOResults WriteSignalValue(int chnNo,string value)
		{
			throw new SoftException(EquipIOResults.UselessOperate,Name,
				chnNo.ToString(),"写字符串的");
		}

		/// <summary>
		/// 10、写指定序号的信号通道值。
		/// </summary>
		/// <param name="chnNo">通道序号。</param>
		/// <param name="value">要写入的通道值。</param>
		/// <returns>返回IO操作的结果。</returns>
		[Obsolete("对于该设备为无效操作。",false)]
		public EquipIOResults WriteSignalValue(int chnNo,double value)
		{
			throw new SoftException(EquipIOResults.UselessOperate,Name,
				chnNo.ToString(),"写模拟量的");
		}

		/// <summary>
		/// 11、写指定序号的信号通道值。
		/// </summary>
		/// <param name="chnNo">通道序号。</param>
		/// <param name="value">要写入的通道值。</param>
		/// <returns>返回IO操作的结果。</returns>
		public EquipIOResults WriteSignalValue(int chnNo,SwitchStates value)
		{
			// Validating the channel first makes a bad index throw instead of sending a command.
			ISignalChannel signalChannel=this.GetSignalChannel(chnNo);
			
			// The address is written as two upper-case hex digits. For example, address 10 becomes
			// "0A". The Address setter keeps it in 0 to 255, so it never exceeds two digits.
			string address=this.address.ToString("X").Trim();//地址
			if(address.Length==1)
				address="0"+address;
			
			// The channel field is "1" followed by the hex sequence number, so channel 2 gives
			// "12". The full command for address 10, channel 2 and Connection is "#0A1201\r".
			string channel="1"+signalChannel.SequenceNumber.ToString("X").Trim();//通道
			string command;//指令
			if(value==SwitchStates.Connection)
				command="#"+address+channel+"01"+"\r";//预留操作码，01表示闭合
			else
				command="#"+address+channel+"00"+"\r";//预留操作码，00表示打开
			
			//写入端口
			try
			{
				// Any exception from the write, including a closed or missing port, is turned into
				// UnknownError. Callers must check the return value, because nothing is thrown.
				this.comPort.Write(command);
			}
			catch
			{
				return EquipIOResults.UnknownError;
			}

			return EquipIOResults.OK;
		}

		/// <summary>
		/// 12、写指定编码的信号通道值。
		/// </summary>
		/// <param name="coding">通道编码。</param>
		/// <param name="value">要写入的通道值。</param>
		/// <returns>返回IO操作的结果。</returns>
		[Obsolete("对于该设备为无效操作。",false)]
		public EquipIOResults WriteSignalValue(string coding,string value)
		{
			return this.WriteSignalValue(this.GetChnNoByCoding(coding),value);
		}

		/// <summary>
		/// 13、写指定编码的信号通道值。
		/// </summary>
		/// <param name="coding">通道编码。</param>
		/// <param name="value">要写入的通道值。</param>
		/// <returns>返回IO操作的结果。</returns>
		[Obsolete("对于该设备为无效操作。",false)]
		public EquipIOResults WriteSignalValue(string coding,double value)
		{
			return this.WriteSignalValue(this.GetChnNoByCoding(coding),value);
		}

		/// <summary>
		/// 14、写指定编码的信号通道值。
		/// </summary>
		/// <param name="coding">通道编码。</param>
		/// <param name="value">要写入的通道值。</param>
		/// <returns>返回IO操作的结果。</returns>
		public EquipIOResults WriteSignalValue(string coding,SwitchStates value)
		{
			return this.WriteSignalValue(this.GetChnNoByCoding(coding),value);
		}

		/// <summary>
		/// 34、异步读通道值操作完成事件。
		/// </summary>
		public event EquipAsyncIOEventHandler AsyncReadComplete;

		/// <summary>
		/// 35、异步写通道值操作完成事件。
		/// </summary>
		public event EquipAsyncIOEventHandler AsyncWriteComplete;

		/// <summary>
		/// 15、异步读指定序号的信号通道值。响应AsyncReadComplete事件返回值。
		/// </summary>
		/// <param name="chnNo">通道序号。</param>
		/// <remarks>操作完成后，触发AsyncReadComplete事件通知调用者。</remarks>
		[Obsolete("对于该设备为无效操作。",false)]
		public void BeginReadSignalValue(int chnNo)
		{
			throw new SoftException(EquipIOResults.UselessOperate,Name,
				chnNo.ToString(),"读取信号通道值的");
		}

		/// <summary>
		/// 16、异步读指定编码的信号通道值。响应AsyncReadComplete事件返回值。
		/// </summary>
		/// <param name="coding">通道编码。</param>
		[Obsolete("对于该设备为无效操作。",false)]
		public void BeginReadSignalValue(string coding)
		{
			this.BeginReadSignalValue(this.GetChnNoByCoding(coding));
		}

		/// <summary>
		/// 17、异步写指定序号的信号通道值。响应AsyncWriteComplete事件返回值。
		/// </summary>
		/// <param name="chnNo">通道序号。</param>
		/// <param name="value">要写入的通道值。</param>
		[Obsolete("对于该设备为无效操作。",false)]
		public void BeginWriteSignalValue(int chnNo,string value)
		{
			throw new SoftException(EquipIOResults.UselessOperate,Name,
				chnNo.ToString(),"写字符串的");
		}

		/// <summary>
		/// 18、异步写指定序号的信号通道值。响应AsyncWriteComplete事件返回值。
		/// </summary>
		/// <param name="chnNo">通道序号。</param>
		/// <param name="value">要写入的通道值。</param>
		[Obsolete("对于该设备为无效操作。",false)]
		public void BeginWriteSignalValue(int chnNo,double value)
		{
			throw new SoftException(EquipIOResults.UselessOperate,Name,
				chnNo.ToString(),"写模拟量的");
		}

		/// <summary>
		/// 19、异步写指定序号的信号通道值。响应AsyncWriteComplete事件返回值。
		/// </summary>
		/// <param name="chnNo">通道序号。</param>
		/// <param name="value">要写入的通道值。</param>
		public void BeginWriteSignalValue(int chnNo,SwitchStates value)
		{
			// The channel is looked up before writing, so an invalid index throws and no
			// completion event is raised. The write is synchronous, so the event fires on the
			// calling thread before this method returns.
			ISignalChannel signalChannel=this.GetSignalChannel(chnNo);
			EquipIOResults result=this.WriteSignalValue(chnNo,value);

			//发生异步写完成事件
			this.OnAsyncWriteComplete(new EquipAsyncIOEventArgs(
				signalChannel,result,value));
		}

		/// <summary>
		/// 23、异步写指定编码的信号通道值。响应AsyncWriteComplete事件返回值。
		/// </summary>
		/// <param name="coding">通道编码。</param>
		/// <param name="value">要写入的通道值。</param>
		[Obsolete("对于该设备为无效操作。",false)]
		public void BeginWriteSignalValue(string coding,string value)
		{
			this.BeginWriteSignalValue(this.GetChnNoByCoding(coding),value);
		}

		/// <summary>
		/// 24、异步写指定编码的信号通道值。响应AsyncWriteComplete事件返回值。
		/// </summary>
		/// <param name="coding">通道编码。</param>
		/// <param name="value">要写入的通道值。</param>
		[Obsolete("对于该设备为无效操作。",false)]
		public void BeginWriteSignalValue(string coding,double value)
		{
			this.BeginWriteSignalValue(this.GetChnNoByCoding(coding),value);
		}

		/// <summary>
		/// 25、异步写指定编码的信号通道值。响应AsyncWriteComplete事件返回值。
		/// </summary>
		/// <param name="coding">通道编码。</param>
		/// <param name="value">要写入的通道值。</param>
		public void BeginWriteSignalValue(string coding,SwitchStates value)
		{
			this.BeginWriteSignalValue(this.GetChnNoByCoding(coding),value);
		}

		/// <summary>
		/// 26、附加数据。
		/// </summary>
		public object Tag
		{
			set
			{
				this.tag=value;
			}
			get
			{
				return this.tag;
			}
		}
		#endregion

		#region --ICOM485 成员--
		/// <summary>
		/// 1、通讯口。
		/// </summary>
		public SerialPort COMPort
		{
			get
			{
				return this.comPort;
			}
			set
			{
				// The port is stored as given, and a null value is accepted. A null port makes
				// Initialize and Release throw and Open fail.
				this.comPort=value;
			}
		}

		/// <summary>
		/// 2、地址。
		/// </summary>
		public int Address
		{
			set
			{
				// This limits the value to one byte (0 to 255), which keeps the two-digit hex
				// address in WriteSignalValue valid.
				if(value>0xff||value<0x00)
					throw new SoftException(SoftErrors.InvalidArgument,"value",
						"值应该在0~255之间。");

				this.address=value;
			}
			get
			{
				return this.address;
			}
		}
		#endregion
	}
}
