/*
 * Static helpers that insert, delete and load SeatGroup rows through the PBX data source's object
 * broker. They follow the same pattern as PBXTrunkManager. Every lookup builds seats through the
 * broker constructor named "通过坐席id创建", fed from the FSEATID column.
 */
using TELRAVIK.Data;

namespace TELRAVIK.Hardware.PBX
{
    public class SeatGroupManager
    {
        /// <summary>
        /// 新建一个坐席对象，通过构造方法，同时向数据源插入这个坐席
        /// </summary>
        public static SeatGroup NewSeat(string seatId, string group, string remark)
        {
            // Group and Remark are set before the insert, so the new row is written with them in
            // one step.
            SeatGroup seat = new SeatGroup(seatId);
            seat.Group = group;
            seat.Remark = remark;

            PBXSysInfo.DbSource.ObjectBroker.Insert(seat);
            return seat;
        }

        /// <summary>
        /// 从数据源删除指定id的坐席
        /// </summary>
        public static void DelSeat(string seatId)
        {
            // Deletes by the seatId key without loading the seat first.
            PBXSysInfo.DbSource.ObjectBroker.Delete(typeof(SeatGroup),
                new Key(true, "seatId", seatId));
        }

        /// <summary>
        /// 从数据源删除一个坐席
        /// </summary>
        public static void DelSeat(SeatGroup seat)
        {
            // A null seat is ignored.
            if (seat == null) return;
            PBXSysInfo.DbSource.ObjectBroker.Delete(seat);
        }

        /// <summary>
        /// 通过坐席id从数据源里得到这个坐席对象
        /// </summary>
        public static SeatGroup GetSeat(string seatId)
        {
            // The result is cast with as, so anything that is not a SeatGroup comes back as null.
            return PBXSysInfo.DbSource.ObjectBroker.GetObjectByConstructor(typeof(SeatGroup),
                new Key(true, "seatId", seatId), "通过坐席id创建", FieldValue.Get("FSEATID")) as SeatGroup;
            
        }

        /// <summary>
        /// 通过表达式从数据源里得到坐席对象
        /// </summary>
        protected static SeatGroup[] GetSeats(FilterSentence where, OrderBySentence sortBy)
        {
            // This filtered query is protected, so only derived classes can call it; other callers
            // have only the unfiltered overload.
            return (SeatGroup[])PBXSysInfo.DbSource.ObjectBroker.GetObjectsByConstructor(
                typeof(SeatGroup), where, sortBy, "通过坐席id创建", FieldValue.Get("FSEATID"));
        }

        /// <summary>
        /// 获得数据源里所有的坐席对象
        /// </summary>
        public static SeatGroup[] GetSeats()
        {
            // Passes empty filter and sort strings, unlike the protected overload, which takes
            // sentence objects.
            return (SeatGroup[])PBXSysInfo.DbSource.ObjectBroker.GetObjectsByConstructor(typeof(SeatGroup),
                "", "", "通过坐席id创建", FieldValue.Get("FSEATID"));
        }
    }
}
