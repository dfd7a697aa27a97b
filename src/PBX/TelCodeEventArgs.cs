using System;

namespace TELRAVIK.Hardware.PBX
{
	/// <summary>
	/// TelCodeEventHandler事件参数。
	/// </summary>
	public class TelCodeEventArgs : EventArgs
	{
		IPBXClient pbxClient = null;
		string telCode = "";

		/// <summary>
		/// 构造方法。
		/// </summary>
		public TelCodeEventArgs(IPBXClient pbxClient, string telCode)
		{
			// Both values are stored as given with no null check, and neither can be changed once
			// the event argument is built.
			this.telCode = telCode;
			this.pbxClient = pbxClient;
		}

		/// <summary>
		/// 产生事件的PBX客户端。
		/// </summary>
		public IPBXClient PBXClient
		{
			get
			{
				return pbxClient;
			}
		}

		/// <summary>
		/// 被叫号码。
		/// </summary>
		public string TelCode
		{
			get
			{
				return telCode;
			}
		}
	}
}
