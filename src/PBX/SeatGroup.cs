/*
 * Seat-to-group record mapped by attributes to the TSEATGROUPS table, keyed by seat id. oldSeatId
 * holds the id the stored row is known by, so Update can still find the row after SeatId has
 * changed. Update then takes the current id as the new key.
 */
namespace TELRAVIK.Hardware.PBX
{
    using System ;
    using TELRAVIK.Data;

    /// <summary>
    /// 坐席组信息类
    /// <remarks>主要用于询问坐席时的组限定</remarks>
    /// </summary>
    [TableName("TSEATGROUPS")]
    public class SeatGroup
    {
        /// <summary>
        /// Internal rather than private, so other code in the assembly can read or set the key that
        /// Update will look up.
        /// </summary>
        internal string oldSeatId;

        #region 实例变量

        /// <summary>坐席id</summary>
        [PrimaryKey()]
		[TableColumn("FSEATID",IsNotNull=true)]
		private string seatId ;

		/// <summary>组名</summary>
		[TableColumn("FGROUP")]
		private string group = "";
		
		/// <summary>备注</summary>
		[TableColumn("FREMARK")]
		private string remark = "" ;
		
        #endregion

        #region 构造函数－－－－－－－－－－－－－－－－－－－－－－－－－

        [BrokerConstructor("通过坐席id创建",new string[]{"seatId"})]
        internal SeatGroup(string seatId)
		{
			this.seatId = seatId ;
            this.oldSeatId = seatId;
		}

        #endregion

        #region 公共属性－－－－－－－－－－－－－－－－－－－－－－－－－

        /// <summary>坐席id</summary>
        public string SeatId
		{
			get{ return seatId ;}
			set{ seatId = value.Trim() ;}
		}

            	
		public string Group
		{
			get{ return group;}
			set{ group = value.Trim();}
		}
		
		public string Remark
		{
			get{ return remark;}
			set{ remark = value.Trim();}
		}
        #endregion

        public void Update()
        {
            PBXSysInfo.DbSource.ObjectBroker.UpdateWithPrimaryKey( this, new Key(true, "seatId", oldSeatId) );
            this.oldSeatId = this.seatId ;
        }
    }
}
