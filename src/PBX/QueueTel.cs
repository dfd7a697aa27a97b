/*
 * Holds one queued incoming call as five values fixed when it is built; only the caller's number
 * is exposed as a property, and ToString flattens all five into one comma-separated line.
 */
using System;

namespace TELRAVIK.Hardware.PBX
{
    /// <summary>
    /// 队列来电（排队等待应答的一个来电）
    /// </summary>
    public class QueueTel
    {
        private CallInTypes callInType;
        private string callFromTel;
        private string callToTel;
        private string fromLineId;
        private DateTime callInTime;

        public QueueTel(CallInTypes callInType, string callFromTel, string callToTel, string fromLineId, DateTime callInTime)
        {
            this.callInType = callInType;
            this.callFromTel = callFromTel;
            this.callToTel = callToTel;
            this.fromLineId = fromLineId;
            this.callInTime = callInTime;
        }

        /// <summary>
        /// 主叫号码
        /// </summary>
        public string CallFromTel
        {
            get { return callFromTel; }
        }

        /// <summary>
        /// 五项属性以逗号分隔：来电类型数值、主叫号码、被叫号码、来电线路、来电时间；
        /// QueueTelCollection.SetFromString按同样的顺序读回。
        /// </summary>
        public override string ToString()
        {
            // An inner-line call from 8001 to 200 on line L3 gives "1,8001,200,L3," followed by
            // the time, because the call type is written as its number rather than its name.
            return ((int)callInType).ToString() + "," + callFromTel + "," + callToTel + "," + fromLineId
                + "," + callInTime.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
