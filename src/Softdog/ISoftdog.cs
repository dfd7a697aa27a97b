namespace TELRAVIK.Hardware.Softdog
{
    /// <summary>
    /// 加密锁（软件狗）接口，由具体的加密锁驱动程序集实现。
    /// </summary>
    public interface ISoftdog
    {
    }

    /// <summary>
    /// 加密锁查找器接口。加密锁驱动程序集中实现该接口的类由SoftdogFinders加载。
    /// </summary>
    public interface ISoftdogFinder
    {
        /// <summary>
        /// 查找本机上所有能用指定读密码打开的加密锁。
        /// </summary>
        /// <param name="readPassword">读密码。</param>
        /// <returns>找到的加密锁，没有时返回空数组。</returns>
        ISoftdog[] FindSoftdogs(string readPassword);
    }
}
