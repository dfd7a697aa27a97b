namespace TELRAVIK.Hardware.GSMModem
{
	/// <summary>
	/// 短信猫（GSM Modem）接口，由具体的短信猫驱动程序集实现，GSMModemLinker负责加载。
	/// </summary>
	public interface IGSMModem
	{
	}
}
