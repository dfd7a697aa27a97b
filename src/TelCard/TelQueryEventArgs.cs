/*
 * Event data for one step of collecting keypad digits on a channel. It carries the digits
 * received, a phase number and a tag the handler can use to keep its own state. The handler
 * decides what happens next by setting IsOver, NextPlaySoundFile and NextDTMFLenght. The
 * constructors are internal, so only this assembly creates instances.
 */
namespace TELRAVIK.Hardware.TelCard
{
    /// <summary>
    /// 电话按键事件参数对象
    /// </summary>
    public class TelQueryEventArgs : MAChannelEventArgs
    {
        /// <summary>
        /// 开始前调用教育下位
        /// </summary>
        public readonly string TelQueryBegin = "$Begin";
        /// <summary>
        /// 播放声音出错的标志
        /// </summary>
        public readonly string TelQueryPlaySoundError = "$PlaySoundError";

        /// <summary>
        /// Defaults for a fresh step: not over, no sound file, a digit length of 0, phase 0 and no
        /// tag.
        /// </summary>
        private bool isOver = false;
        private string nextPlaySoundFile = string.Empty;
        private int nextDTMFLenght = 0;
        private string recieveDTMF = "";
        private int phase = 0;
        private object tag = null;

        /// <summary>
        /// Leaves phase at 0 and tag at null.
        /// </summary>
        internal TelQueryEventArgs(IMACardChannel channel, string recieveDTMF):base(channel)
        {
            this.recieveDTMF = recieveDTMF;
        }
        /// <summary>
        /// Sets the initial phase and tag along with the received digits.
        /// </summary>
        internal TelQueryEventArgs(IMACardChannel channel, string recieveDTMF, int phase, object tag)
            : base(channel)
        {
            this.recieveDTMF = recieveDTMF;
            this.phase = phase;
            this.tag = tag;
        }
        /// <summary>
        /// 最近一次收到的DTMF字符
        /// </summary>
        public string RecieveDTMF
        {
            get { return recieveDTMF; }
        }

        /// <summary>
        /// 是否满足收码结束条件
        /// </summary>
        public bool IsOver
        {
            get { return isOver; }
            set { isOver = value; }
        }

        /// <summary>
        /// 下一个要播放的声音文件路径名
        /// </summary>
        public string NextPlaySoundFile
        {
            get { return nextPlaySoundFile; }
            set { nextPlaySoundFile = value; }
        }

        /// <summary>
        /// 下一步应收码的长度
        /// </summary>
        public int NextDTMFLenght
        {
            get { return nextDTMFLenght; }
            set { nextDTMFLenght = value; }
        }

        /// <summary>
        /// 表示当前的状态阶段
        /// </summary>
        public int Phase
        {
            get { return phase; }
            set { phase = value; }
        }

        /// <summary>
        /// 状态标签，键盘应用程序可以设置这个属性以保存自定义的状态信息
        /// </summary>
        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }
    }
}
