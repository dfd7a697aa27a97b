/*
 * One extension-number record, mapped by attributes to the TPARTTELS table with the number as
 * primary key. Because the key can be edited, oldTelCode keeps the number the row was created or
 * loaded with. Update uses it to find the row, then adopts the current number as the new lookup
 * key.
 */
namespace TELRAVIK.Hardware.PBX
{
    using System ;
    using TELRAVIK.Data;
    
    /// <summary>
    /// 分机号码类
    /// </summary>
    [TableName("TPARTTELS")]
    public class PartTel
    {
        /// <summary>
        /// Not a mapped column; it holds the key value the stored row is known by until the next
        /// Update.
        /// </summary>
        private string oldTelCode;

        #region 实例变量－－－－－－－－－－－－－－－－－－－－－－－－

        /// <summary>分机号码（与电话号码相同，强制唯一键）</summary>
        [PrimaryKey()]
		[TableColumn("FTELCODE",IsNotNull=true)]
		private string telCode ;

		/// <summary>计算机名称，顾名思义</summary>
		[TableColumn("FCOMPUTERNAME")]
		private string computerName = "" ;

		/// <summary>计算机ip，顾名思义</summary>
		[TableColumn("FCOMPUTERIP")]
		private string computerIP = "" ;

		/// <summary>呼叫方向：CallIn来电应答、CallOut去电、CallInOrOut</summary>
		[TableColumn("FCALLDIRECTION")]
		TelCallDirections callDirection = TelCallDirections.CallInOrOut ;
		
		/// <summary>备注</summary>
		[TableColumn("FREMARK")]
		private string remark = "" ;
		
        #endregion

        #region 构造函数－－－－－－－－－－－－－－－－－－－－－－－－－

		/// <summary>
		/// 私有构造函数（用于broker创建该类的实例）
		/// </summary>
		/// <param name="telCode">电话号码</param>
        [BrokerConstructor("通过电话号码创建",new string[]{"telCode"})]
        internal PartTel(string telCode)
		{
			this.telCode = telCode ;
            this.oldTelCode = telCode;
		}

        #endregion

        #region 公共属性－－－－－－－－－－－－－－－－－－－－－－－－－

        /// <summary>分机号码（与电话号码相同，强制键）</summary>
        public string TelCode
		{
			get{ return telCode ;}
			// Setters trim their value, so assigning null throws; the constructor stores its
			// argument untrimmed.
			set{ telCode = value.Trim() ;}
		}

            	
		public string ComputerName
		{
			get{ return computerName;}
			set{ computerName = value.Trim();}
		}

            	
		public string ComputerIP
		{
			get{ return computerIP;}
			set{ computerIP = value.Trim();}
		}

            	
		public TelCallDirections CallDirection
		{
			get{ return callDirection;}
			set{ callDirection = value;}
		}
		
		public string Remark
		{
			get{ return remark;}
			set{ remark = value.Trim();}
		}
        #endregion

        public void Update()
        {
            PBXSysInfo.DbSource.ObjectBroker.UpdateWithPrimaryKey(this,new Key(true, "telCode", oldTelCode));
            // Done after the update so that, for example, renaming 8001 to 8002 updates the row
            // keyed 8001, and a later Update then targets 8002.
            this.oldTelCode = this.telCode;
        }

		/// <summary>
		/// A static overload taking the enum, not an override of object.ToString; it returns the
		/// display name that Explanation gives for the direction.
		/// </summary>
		public static string ToString( TelCallDirections callDirection )
		{
			return Explanation.GetEnumValueExplanation( callDirection ).Name ;
		}
    }
}
