/*
 * Event data reported when an asynchronous equipment operation ends: the signal channel involved,
 * the result code and a value, all set once by the constructor and exposed through read-only
 * properties.
 */
namespace TELRAVIK.Hardware.Industrial
{
    using System;

    /// <summary>
    /// EquipAsyncIOEventArgs类：设备相关操作异步结束事件参数类
    /// 这个类比较特殊，要注意在构造函数执字逐个赋值
    /// </summary>
    public class EquipAsyncIOEventArgs : System.EventArgs
    {
        #region 字段私有成员　－－－－－－－－－－－－－－－－－－－－－

        private ISignalChannel					signalChannel;		//数字信号通道
        private EquipIOResults					result;				//执行结果类型
        /// <summary>
        /// Typed as object, so handlers cast it to whatever the raising code stored; it may also be
        /// null, since the constructor stores its argument unchecked.
        /// </summary>
        private object							signalValue;		//缓冲区

        #endregion

        #region 构造函数－－－－－－－－－－－－－－－－－－－－－－－－－
        public EquipAsyncIOEventArgs(ISignalChannel signalChannel,EquipIOResults result,object signalValue)
        {
            this.signalChannel = signalChannel;
            this.result = result;
            this.signalValue = signalValue;
        }
        #endregion
        #region 公共属性成员－－－－－－－－－－－－－－－－－－－－－－－
        public ISignalChannel SignalChannel
        {
            get { return signalChannel; }
        }
        
        public EquipIOResults Result
        {
            get { return result; }
        }

        public object SignalValue
        {
            get { return signalValue; }
        }
        #endregion
    }
}
