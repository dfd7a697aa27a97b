/*
 * Keeps a card's channels in an untyped ArrayList in the order they are added, so a channel's
 * index is its position in that order.
 */
using System.Collections;

namespace TELRAVIK.Hardware.TelCard
{
    /// <summary>
    /// 语音卡通道列表，序号即通道号
    /// </summary>
    public class MACardChannelCollection
    {
        private ArrayList channels = new ArrayList();

        /// <summary>
        /// 添加通道
        /// </summary>
        public void Add(IMACardChannel channel)
        {
            channels.Add(channel);
        }

        /// <summary>
        /// 清空
        /// </summary>
        public void Clear()
        {
            channels.Clear();
        }

        /// <summary>
        /// 通道个数
        /// </summary>
        public int Count
        {
            get { return channels.Count; }
        }

        /// <summary>
        /// 指定序号的通道
        /// </summary>
        public IMACardChannel this[int index]
        {
            // The as cast gives null for an item that is not an IMACardChannel, and an index out
            // of range throws from ArrayList.
            get { return channels[index] as IMACardChannel; }
        }
    }
}
