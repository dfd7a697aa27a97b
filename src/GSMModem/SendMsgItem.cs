/*
 * Maps a queued outgoing short message to the TSENDMSGITEM table. The parameterless constructor
 * gives a new item a fresh Guid key, while the broker constructor rebuilds an item from an
 * existing key. ToHasSendMsg turns the item into a HasSendMsg record that carries the same key.
 */
using System; 
using TELRAVIK.Data;

namespace TELRAVIK.Hardware.GSMModem
{
	/// <summary>
	/// SendMsgItem 的摘要说明。
	/// 报表模型类也称为表格类，专指根据报表模型（格式）生成的类，用于表达表格实体。
	/// 如果表格名中含有T_（数据表）则类名和表格名类似，否则类名可以自定义；
	/// 编写描述信息可便于程序查询
	/// </summary>
	[TableName("TSENDMSGITEM",Alias="",Explanation="")]
	public class SendMsgItem
	{
		/*
		 * 根据该构造函数生成数据库代理类的函数，应生成 GetByPK 模型
		 * 应根据U层命名规范取名 
		*/
		[BrokerConstructor("CreateByPK",new string[]{"iD"})]
		public SendMsgItem(string iD) 
		{
			this.id = iD;
		}

		/*
		 特殊的构造函数，用于产生主键。
		 * */
		public SendMsgItem()
		{
			// The default string form of a new Guid becomes the key.
			this.id=Guid.NewGuid ().ToString ();
		}
		//实现系统自动生成主键的机制

		//其他字段定义
		[TableColumn("TOPHONECODE",Alias="目的电话号码", Explanation="目的电话号码")]
		private string toPhoneCode="";
		public string ToPhoneCode
		{
			get{return toPhoneCode;}
			set{toPhoneCode=value;}
		}
		
		/*
		 * 主键字段，只有get属性（不允许修改主键）和基础数据声明源
		 * 主键字段还应加上TableColumn特性和Primarykey特性
		*/
		[TableColumn("ID",Alias="编号", Explanation="编号")]
		private string id="";
		public string ID
		{
			get{return id;}
		}
		
		//其他字段定义
		[TableColumn("MESSAGE",Alias="消息内容", Explanation="消息内容")]
		private string message="";
		public string Message
		{
			get{return message;}
			set{message=value;}
		}
		
		[TableColumn("APPENDTIME",Alias="发生时间，即添加缓冲的时间", Explanation="发生时间，即添加缓冲的时间")]
		private DateTime appendTime;
		public DateTime AppendTime
		{
			get{return appendTime;}
			set{appendTime=value;}
		}

		/// <summary>
		/// Unlike the mapped fields, it has no TableColumn attribute, and it can be reached only
		/// inside this assembly.
		/// </summary>
		private bool isSend=false;
		internal bool IsSend
		{
			get{return isSend;}
			set{isSend=value;}
		}

		//更新包含所有必须持久化的信息
		public void Update()
		{
			DbSources.Default.ObjectBroker.Update(this);
		}
		//忽略不必要的方法
		public override string ToString()
		{
			// For example, number "123" and message "hi" give "To 123 hi".
			return string.Format ("To {0} {1}",toPhoneCode ,message );
		}

		/// <summary>
		/// The new record reuses this item's key, and its SendTime is the local time at which this
		/// method runs.
		/// </summary>
		public HasSendMsg ToHasSendMsg()
		{
			HasSendMsg hsm=new HasSendMsg (id);
			hsm.AppendTime =this.appendTime ;
			hsm.Message =this.message ;
			hsm.SendTime =DateTime.Now;
			hsm.ToPhoneCode =this.toPhoneCode;

			return hsm;
		}
	}
}
