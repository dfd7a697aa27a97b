namespace TELRAVIK.Hardware.Industrial
{
	/// <summary>
	/// ISignalChannel的简单实现。
	/// </summary>
	/// <remarks>本类只实现了接口的不涉及设备，对通道的读写
	/// 与设备相关的操作不在本类中处理。如果需要使用该接口的话，
	/// 最好在本类的基础上进行扩展。</remarks>
	public class SignalChannel:ISignalChannel
	{
		#region --成员变量--
		/// <summary>
		/// 顺序号。
		/// </summary>
		private int sequenceNumber;

		/// <summary>
		/// 名称。
		/// </summary>
		private string name="";

		/// <summary>
		/// 编码。
		/// </summary>
		private string coding;

		/// <summary>
		/// 描述。
		/// </summary>
		private string description="";

		/// <summary>
		/// 设备。
		/// </summary>
		private IEquipment equipment;

		/// <summary>
		/// 信号类型。
		/// </summary>
		private SignalKinds signalKind;

		/// <summary>
		/// 访问类型。
		/// </summary>
		private AccessKinds accessKind;

		/// <summary>
		/// 操作模式。
		/// </summary>
		private AccessModes accessMode;

		/// <summary>
		/// 附加数据(用户自由数据)。
		/// </summary>
		private object tag;
		#endregion

		#region --构造方法--
		/// <summary>
		/// 构造方法1。
		/// </summary>
		/// <param name="sequenceNumber">顺序号。</param>
		/// <param name="coding">编码。</param>
		/// <param name="equipment">设备。</param>
		/// <param name="signalKind">信号类型。</param>
		/// <param name="accessKind">访问类型。</param>
		/// <param name="accessMode">操作模式。</param>
		public SignalChannel(int sequenceNumber,string coding,IEquipment equipment,
			SignalKinds signalKind,AccessKinds accessKind,AccessModes accessMode)
		{
			// Every value is stored as passed, with no validation. Two channels on the same
			// equipment could share a sequence number or a coding, and a coding lookup would then
			// return the first one.
			this.sequenceNumber=sequenceNumber;
			this.coding=coding;
			this.equipment=equipment;
			this.signalKind=signalKind;
			this.accessKind=accessKind;
			this.accessMode=accessMode;
		}
		#endregion

		#region --ISignalChannel 成员--
		/// <summary>
		/// 1、顺序号。
		/// </summary>
		public int SequenceNumber
		{
			get
			{
				return this.sequenceNumber;
			}
		}

		/// <summary>
		/// 2、名称。
		/// </summary>
		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name=value;
			}
		}

		/// <summary>
		/// 3、编码。
		/// </summary>
		public string Coding
		{
			// The coding is read-only after construction, so lookups by coding stay stable for the
			// life of the channel.
			get
			{
				return this.coding;
			}
		}

		/// <summary>
		/// 4、描述。
		/// </summary>
		public string Description
		{
			get
			{
				return this.description;
			}
			set
			{
				this.description=value;
			}
		}

		/// <summary>
		/// 5、设备。
		/// </summary>
		public IEquipment Equiment
		{
			// The equipment reference is fixed at construction and cannot be reassigned.
			get
			{
				return this.equipment;
			}
		}

		/// <summary>
		/// 6、信号类型。
		/// </summary>
		public SignalKinds SignalKind
		{
			get
			{
				return this.signalKind;
			}
		}

		/// <summary>
		/// 7、访问类型。
		/// </summary>
		public AccessKinds AccessKind
		{
			get
			{
				return this.accessKind;
			}
		}

		/// <summary>
		/// 8、操作模式。
		/// </summary>
		public AccessModes AccessMode
		{
			get
			{
				return this.accessMode;
			}
		}

		/// <summary>
		/// 9、判断是否具有指定的操作模式。
		/// </summary>
		/// <param name="accessMode">要检测是否具有的操作模式。</param>
		/// <returns>如果具有指定的操作模式时，返回true；否则返回false。</returns>
		public bool HasAccessMode(AccessModes accessMode)
		{
			// This returns true when any flag in the argument is present. Passing
			// SyncWriteChn|AsyncWriteChn returns true if either one is set, and passing a zero
			// mask always returns false.
			return(this.accessMode&accessMode)!=0;
		}

		/// <summary>
		/// 10、附加数据(用户自由数据)。
		/// </summary>
		public object Tag
		{
			get
			{
				return this.tag;
			}
			set
			{
				this.tag=value;
			}
		}
		#endregion
	}
}
