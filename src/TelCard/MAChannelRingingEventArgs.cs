/*
 * Ringing-event arguments that add nothing of their own and pass the channel to the base.
 */
namespace TELRAVIK.Hardware.TelCard
{
    /// <summary>
    /// 通道振铃事件参数
    /// </summary>
    public class MAChannelRingingEventArgs : MAChannelEventArgs
    {
        public MAChannelRingingEventArgs(IMACardChannel channel) : base(channel)
        {
        }
    }
}
