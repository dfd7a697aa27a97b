/*
 * Read-only event data for an inbound call: the PBX client that raised it, the call type, the
 * calling and called numbers, and the line the call came in on.
 */
namespace TELRAVIK.Hardware.PBX
{
	using System;
    
    /// <summary>
	/// 来电触发事件参数类
	/// </summary>
	public class InboundCallEventArgs : EventArgs
	{
        IPBXClient pbxClient ;
		CallInTypes			callInType ;
		string				callFromTel ;
		string				callToTel ;
		string				fromLineId	;//用于还原出局方向。

		public InboundCallEventArgs(IPBXClient pbxClient, CallInTypes callInType ,string callFromTel ,string callToTel  ,string fromLineId)
		{
			this.callInType		= callInType	 ;
			this.callFromTel	= callFromTel  ;
			this.callToTel		= callToTel ;
			this.fromLineId		= fromLineId ;
            this.pbxClient      = pbxClient ;
		}
		
        public IPBXClient PBXClient
        {
            get { return pbxClient; }
        }

        public CallInTypes CallInType
		{
			get{ return callInType; }
		}

		/// <summary>
		/// Each string getter trims on every read and does not check for null, so a null passed to
		/// the constructor throws when that property is read.
		/// </summary>
		public string CallFromTel
		{
			get{ return callFromTel.Trim();}
		}

		public string CallToTel
		{
			get{ return this.callToTel.Trim();}
		}

		public string FromLineId
		{
			get{ return fromLineId.Trim();}
		}
	}
}
