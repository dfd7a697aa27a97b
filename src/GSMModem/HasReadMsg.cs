/*
 * Maps a read short message to the THASREADMSG table through attributes. Each persisted field
 * carries a TableColumn naming its column, and the constructor marked BrokerConstructor takes the
 * key. Update passes the whole object to the default data source's object broker.
 */
using System; 
using TELRAVIK.Data;

namespace TELRAVIK.Hardware.GSMModem
{
	/// <summary>
	/// HasReadMsg 的摘要说明。
	/// 报表模型类也称为表格类，专指根据报表模型（格式）生成的类，用于表达表格实体。
	/// 如果表格名中含有T_（数据表）则类名和表格名类似，否则类名可以自定义；
	/// 编写描述信息可便于程序查询
	/// </summary>
	[TableName("THASREADMSG",Alias="",Explanation="")]
	public class HasReadMsg
	{
		/*
		 * 根据该构造函数生成数据库代理类的函数，应生成 GetByPK 模型
		 * 应根据U层命名规范取名 
		*/
		[BrokerConstructor("CreateByPK",new string[]{"iD"})]
		public HasReadMsg(string iD) 
		{
			// The key is assigned only here, because ID has no setter.
			this.iD = iD;
		}

		//其他字段定义
		[TableColumn("FROMPHONECODE",Alias="来源电话号码", Explanation="来源电话号码")]
		private string fromPhoneCode="";
		public string FromPhoneCode
		{
			get{return fromPhoneCode;}
			set{fromPhoneCode=value;}
		}
		
		/*
		 * 主键字段，只有get属性（不允许修改主键）和基础数据声明源
		 * 主键字段还应加上TableColumn特性和Primarykey特性
		*/
		[TableColumn("ID",Alias="编号", Explanation="编号")]
		private string iD="";
		public string ID
		{
			get{return iD;}
		}
		
		//其他字段定义
		[TableColumn("MESSAGE",Alias="消息内容", Explanation="消息内容")]
		private string message="";
		public string Message
		{
			get{return message;}
			set{message=value;}
		}
		
		//其他字段定义
		[TableColumn("READTIME",Alias="读取时间", Explanation="读取时间")]
		private DateTime readTime;
		/// <summary>
		/// Left unset, this and ReceviceTime keep the default DateTime value.
		/// </summary>
		public DateTime ReadTime
		{
			get{return readTime;}
			set{readTime=value;}
		}
		
		//其他字段定义
		[TableColumn("RECEVICEPHONECODE",Alias="接收的电话号码", Explanation="接收的电话号码")]
		private string recevicePhoneCode="";
		public string RecevicePhoneCode
		{
			get{return recevicePhoneCode;}
			set{recevicePhoneCode=value;}
		}
		
		//其他字段定义
		[TableColumn("RECEVICETIME",Alias="接收时间", Explanation="接收时间")]
		private DateTime receviceTime;
		public DateTime ReceviceTime
		{
			get{return receviceTime;}
			set{receviceTime=value;}
		}

		//更新包含所有必须持久化的信息
		public void Update()
		{
			DbSources.Default.ObjectBroker.Update(this);
		}
		//忽略不必要的方法
		public override string ToString()
		{
			// The sender and the text are joined with no separator; for example, "123" and "hi"
			// give "123hi".
			return fromPhoneCode + message;
		}
	}
}
