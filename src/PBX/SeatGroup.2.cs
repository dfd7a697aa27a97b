using TELRAVIK.Data;

namespace TELRAVIK.Hardware.PBX
{
    /// <summary>
    /// Maps to THASSEATLIST with seatId as the key. Group and remark default to empty strings.
    /// </summary>
    [TableName("THASSEATLIST")]
    public class SeatGroup
    {
        /// <summary>
        /// 主键，这个坐席的Id
        /// </summary>
        [TableColumn("FSEATID", Alias = "坐席Id", Explanation = "坐席Id")]
        string seatId;       
        public string SeatId
        {
          get { return seatId; }
          set { seatId = value; }
        }

        /// <summary>
        /// 群组Id
        /// </summary>
        [TableColumn("FGROUPID", Alias = "群组Id", Explanation = "群组Id")]
        string  group = "";
        public string Group
        {
          get { return group; }
          set { group = value; }
        }

        /// <summary>
        /// 坐席备注
        /// </summary>
        [TableColumn("FREMARK", Alias = "备注", Explanation = "")]
        string remark = "";
        public string Remark
        {
          get { return remark; }
          set { remark = value; }
        }

        /// <summary>
        /// 数据源改变时可以调用这个方法
        /// </summary>
        public void Update()
        {
            // Writes the current field values through DbSources.Default.
            DbSources.Default.ObjectBroker.Update(this);
        }

        /// <summary>
        /// 通过坐席id创建
        /// </summary>
        [BrokerConstructor("CreateByPK", new string[] { "seatId" })]
        public SeatGroup(string seatId) 
        {
            // The broker passes seatId to this constructor when it rebuilds a record.
            this.seatId = seatId;
        }
    }
}
