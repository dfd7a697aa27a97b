/*
 * Pairs a phone extension with a seat ID and a seat group, and tracks the current line state, the
 * seat state and free-form tags. ToString and FromString give a comma-separated text form of six
 * fields: extension, seat ID, group, line state as an int, seat state as an int, and TagString.
 * Tag and Tag2 are not carried in that text. The static ToString overloads return a state's
 * display name through Explanation.GetEnumValueExplanation.
 */
using System;

namespace TELRAVIK.Hardware.PBX
{
    public class SeatPartTel
    {
        private string seatId;
        private string partTel;
        private string group;
        private object tag;
        private object tag2;
        private string tagString = "";
        /// <summary>
        /// 对象标记字符串
        /// </summary>
        public string TagString
        {
            get { return tagString; }
            set { tagString = value; }
        }

        private SeatStates seatState;
        private TelStates partTelState;

        /// <summary>
        /// The extension comes before the seat ID here, matching the first two fields of the text
        /// form; both states start as NoSignIn.
        /// </summary>
        public SeatPartTel(string  partTel, string seatId, string group)
        {
            this.partTel = partTel;
            this.seatId = seatId;
            this.group = group;
            this.seatState = SeatStates.NoSignIn;
            this.partTelState = TelStates.NoSignIn;
        }

        public string PartTel
        {
            get { return partTel; }
        }

        public string SeatId
        {
            get { return seatId; }
        }

        /// <summary>
        /// 坐席组
        /// </summary>
        public string Group
        {
            get { return group; }
        }

        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }

        public object Tag2
        {
            get { return tag2; }
            set { tag2 = value; }
        }

        /// <summary>
        /// 话路状态
        /// </summary>
        public TelStates PartTelState
        {
            get { return partTelState; }
            set { this.partTelState = value; }
        }

        /// <summary>
        /// 坐席状态
        /// </summary>
        public SeatStates SeatState
        {
            get { return seatState; }
            set { this.seatState = value; }
        }


        public override string ToString()
        {
            string str = "";
            str += this.partTel;
            str += "," + this.seatId;
            str += "," + this.group;
            str += "," + ((int)this.partTelState).ToString();
            str += "," + ((int)this.seatState).ToString();
            // TagString goes last; a comma inside it or in any other field adds a part, and
            // FromString then returns null.
            str += "," + this.tagString;
            return str;
        }

        public static SeatPartTel FromString(string data)
        {
            string[] arrayData=data.Split(',') ;
            // Anything but exactly six parts gives null, e.g. "801,S1,G1,0,0" has five; an empty
            // TagString still yields six, the last one empty.
            if (arrayData.GetLength(0) != 6)
                return null;

            SeatPartTel spt = new SeatPartTel(arrayData[0], arrayData[1], arrayData[2]);

            // int.Parse throws on non-numeric state text, and a number with no matching enum
            // member is cast without a check.
            spt.partTelState = (TelStates)int.Parse(arrayData[3]);
            spt.seatState = (SeatStates)int.Parse(arrayData[4]);
            spt.tagString = arrayData[5];
            return spt;
        }

        public static string ToString(TelStates telState)
        {
            return Explanation.GetEnumValueExplanation(telState).Name;
        }

        public static string ToString(SeatStates seatState)
        {
            return Explanation.GetEnumValueExplanation(seatState).Name;
        }
    }
}
