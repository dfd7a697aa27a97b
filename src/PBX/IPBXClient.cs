namespace TELRAVIK.Hardware.PBX
{
    #region PBX的枚举
    /// <summary>
    /// 来电类型
    /// </summary>
    [Explanation("来电类型")]
    public enum CallInTypes
    {
        /// <summary>
        /// 外线来电
        /// </summary>
        [Explanation("外线来电")]
        ExteriorLine = 0,
        /// <summary>
        /// 内线来电
        /// </summary>
        [Explanation("内线来电")]
        InnerLine = 1
    }

    /// <summary>
    /// 话路状态
    /// </summary>
    [Explanation("话路状态")]
    public enum TelStates
    {
        /// <summary>
        /// 未签入
        /// </summary>
        [Explanation("未签入")]
        NoSignIn = 0,
        /// <summary>
        /// 空闲
        /// </summary>
        [Explanation("空闲")]
        Idle = 1,
        /// <summary>
        /// 通话中
        /// </summary>
        [Explanation("通话中")]
        Talking = 2
    }

    /// <summary>
    /// 坐席状态
    /// </summary>
    [Explanation("坐席状态")]
    public enum SeatStates
    {
        /// <summary>
        /// 未签入
        /// </summary>
        [Explanation("未签入")]
        NoSignIn = 0,
        /// <summary>
        /// 已签入
        /// </summary>
        [Explanation("已签入")]
        SignIn = 1,
        /// <summary>
        /// 暂时离开
        /// </summary>
        [Explanation("暂时离开")]
        Leave = 2
    }

    /// <summary>
    /// 分机的呼叫方向
    /// </summary>
    [Explanation("呼叫方向")]
    public enum TelCallDirections
    {
        /// <summary>
        /// 来电应答
        /// </summary>
        [Explanation("来电应答")]
        CallIn = 0,
        /// <summary>
        /// 去电
        /// </summary>
        [Explanation("去电")]
        CallOut = 1,
        /// <summary>
        /// 来电应答和去电
        /// </summary>
        [Explanation("来电应答和去电")]
        CallInOrOut = 2
    }

    /// <summary>
    /// 中继线类型
    /// </summary>
    [Explanation("中继线类型")]
    public enum TrunkLineTypes
    {
        /// <summary>
        /// E1数字中继
        /// </summary>
        [Explanation("E1")]
        E1 = 0,
        /// <summary>
        /// 模拟线
        /// </summary>
        [Explanation("模拟线")]
        M = 1
    }
    #endregion

    /// <summary>
    /// PBX客户端接口，事件参数用它指明产生事件的客户端
    /// </summary>
    public interface IPBXClient
    {
    }
}
