namespace TELRAVIK.Hardware.TelCard
{
    /// <summary>
    /// 模块化的模拟语音卡接口
    /// </summary>
    public interface IMACard
    {
        /// <summary>
        /// 卡号
        /// </summary>
        int CardNo { get; set; }

        /// <summary>
        /// 语音卡的通道列表
        /// </summary>
        MACardChannelCollection Channels { get; }

        /// <summary>
        /// 读取语音卡的序列号
        /// </summary>
        string GetSerialId();

        /// <summary>
        /// 打开语音卡
        /// </summary>
        /// <returns>返回false表示没有找到语音卡</returns>
        bool Open();

        /// <summary>
        /// 设置来电显示的接收方式
        /// </summary>
        void SetReceiveCallingIDMode(int mode);

        /// <summary>
        /// 关闭语音卡
        /// </summary>
        void Close();
    }
}
