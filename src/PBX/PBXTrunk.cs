using TELRAVIK.Data;

namespace TELRAVIK.Hardware.PBX
{
    /// <summary>
    /// Maps to THASPBXTRUNKTABLE with trunkId as the key. The broker rebuilds records through the
    /// CreateByPK constructor.
    /// </summary>
    [TableName("THASPBXTRUNKTABLE")]
    public class PBXTrunk
    {
        /// <summary>
        /// 主键，中继线id(即中继线1, 中继线2等)
        /// </summary>
        [TableColumn("FTRUNKID", Alias = "中继线Id", Explanation = "中继线Id")]
        string  trunkId = "";       //主键 
        public string TrunkId
        {
          get { return trunkId; }
          set { trunkId = value; }
        }

        /// <summary>
        /// 中继线电话号码
        /// </summary>
        [TableColumn("FTELCODE", Alias = "电话号码", Explanation = "电话号码")]
        string telCode;
        public string TelCode
        {
          get { return telCode; }
          set { telCode = value; }
        }

        /// <summary>
        /// 中继线备注
        /// </summary>
        [TableColumn("FREMARK", Alias = "备注", Explanation = "")]
        string remark;
        public string Remark
        {
          get { return remark; }
          set { remark = value; }
        }

        /// <summary>
        /// 通过中继线号创建
        /// </summary>
        [BrokerConstructor("CreateByPK", new string[]{"trunkId"})]
        public PBXTrunk(string trunkId)
        {
            // Only the key is set here; the phone number and remark stay null until assigned.
            this.trunkId = trunkId;
        }

        /// <summary>
        /// 数据源改变可调用这个方法更新数据源
        /// </summary>
        public void Update()
        {
            // Writes the current field values through DbSources.Default.
            DbSources.Default.ObjectBroker.Update(this);
        }
    }
}
