/*
 * Base event data that carries the card channel an event concerns; the channel is set once and is
 * read-only.
 */
using System;

namespace TELRAVIK.Hardware.TelCard
{
    /// <summary>
    /// 电话卡通道事件参数
    /// </summary>
    public class MAChannelEventArgs : EventArgs
    {
        private IMACardChannel channel;
        public MAChannelEventArgs(IMACardChannel channel)
        {
            this.channel = channel;
        }

        public IMACardChannel Channel
        {
            get { return channel; }
        }
    }
}
