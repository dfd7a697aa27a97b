/*
 * Read-only event data raised when a seat picks up the phone, carrying the same fields as
 * InboundCallEventArgs: client, call type, calling and called numbers, and source line.
 */
namespace TELRAVIK.Hardware.PBX
{
    using System ;
    
    /// <summary>
    /// 坐席摘机事件参数
    /// </summary>
    public class PickUpTelEventArgs : EventArgs
    {
        IPBXClient			pbxClient ;
		CallInTypes			callInType ;
		string				callFromTel ;
		string				callToTel ;
		string				fromLineId	;//用于还原出局方向
		
		public PickUpTelEventArgs(IPBXClient pbxClient, CallInTypes callInType ,string callFromTel ,string callToTel ,string fromLineId)
		{
			this.callInType		= callInType	 ;
			this.callFromTel	= callFromTel  ;
			this.callToTel		= callToTel ;
			this.fromLineId		= fromLineId ;
            this.pbxClient = pbxClient;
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
		/// Trimmed on every read with no null check, so a null constructor argument throws here.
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
