/*
 * Trunk line record mapped to TPBXTRUNKS, with the trunk id as primary key. oldTrunkId remembers
 * the key as stored, so Update can find the row even after TrunkId has been changed.
 */
using System;
using TELRAVIK.Data;

namespace TELRAVIK.Hardware.PBX
{
	/// <summary>
	/// PBXTrunk 的摘要说明。
	/// </summary>
	[TableName("TPBXTRUNKS")]
	public class PBXTrunk
	{
		/// <summary>
		/// Set by the constructor and reset after each Update, so it always holds the id under
		/// which the row is currently stored.
		/// </summary>
		internal string oldTrunkId;

		[BrokerConstructor("通过中继线号创建",new string[]{"trunkId"})]
		public PBXTrunk(string trunkId)
		{
			this.trunkId=trunkId;
			oldTrunkId=trunkId;
		}

		[TableColumn("FTRUNKID",IsNotNull=true)]
		[PrimaryKey]
		private string trunkId;

		/// <summary>
		/// 中继线编号。
		/// </summary>
		public string TrunkId
		{
            // Trim is called on the field, so it must be non-null before it is read; the same
            // holds for TelCode and Remark.
            get { return this.trunkId.Trim(); }
			set {trunkId=value;}
		}
		
				
		[TableColumn("FTELCODE")]
		private string telCode;

		/// <summary>
		/// 电话号码。
		/// </summary>
		public string TelCode
		{
			get {return telCode.Trim();}
			set {telCode=value;}
		}

		[TableColumn("FREMARK")]
		private string remark;

		/// <summary>
		/// 备注说明。
		/// </summary>
		public string Remark
		{
			get {return remark.Trim();}
			set {remark=value;}
		}
		
		/// <summary>
		/// 更新数据。
		/// </summary>
		public void Update()
		{
			// Finds the row by its previous id and writes the new values, including a renamed id.
			// The old id is then moved forward so that the next Update finds the row.
			PBXSysInfo.DbSource.ObjectBroker.UpdateWithPrimaryKey(this,new Key(true,"trunkId",oldTrunkId));
			oldTrunkId=trunkId;
		}
	}
}
