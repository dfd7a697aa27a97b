/*
 * Process-wide static PBX settings: the trunk line type, whether seat state tracking is on, and
 * the data source that PartTel and SeatGroup use when they update.
 */
namespace TELRAVIK.Hardware.PBX
{
	using TELRAVIK.Data;

    /// <summary>
    /// PBX系统信息类
    /// </summary>
    public class PBXSysInfo
    {
        #region 静态属性 －－－－－－－－－－－－－－－－－－－－－－－

        private static TrunkLineTypes trunkLineType = TrunkLineTypes.E1 ;
        private static bool isOpenPBXSeatStateSupport = true ;

        /// <summary> 中继线类型，如E1、模拟线（M）</summary>
        public static TrunkLineTypes TrunkLineType
        {
            get { return trunkLineType ;}
            set { trunkLineType = value ;}	
        }

        /// <summary> 是否打开坐席状态跟踪功能专     注意：这个属性要在PBXFactory.GetPBX()之前设置才有效</summary>
        public static bool IsOpenPBXSeatStateSupport
        {
            get { return isOpenPBXSeatStateSupport;}
            set { isOpenPBXSeatStateSupport = value ;}	
        }

        #endregion

        #region 静态属性 －－－－－－－－－－－－－－－－－－－－－－－
        private static DbSource dbSource = null ;
        /// <summary>返回数据源，未设置时返回DbSources.Default</summary>
        public static DbSource DbSource
        {
            get 
            {
                // Lazy fallback: the first read with nothing assigned stores DbSources.Default,
                // and assigning null makes the next read fall back to it again.
                if(dbSource == null)
                {
                    dbSource = DbSources.Default ;
                }
                return dbSource ;
            }
            set
            {
                dbSource = value ;
            }
        }
        #endregion
    }
}
