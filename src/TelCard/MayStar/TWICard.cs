/*
 * Drives the card through the Tw16vidAPIs functions. Open checks that the card is installed and
 * initializes it, and Close disables it. CreateChannels rebuilds the channel list with one
 * TWIChannel for each index.
 */
using System;
using System.Text;
using TELRAVIK.Hardware.TelCard;

namespace TELRAVIK.Hardware.TelCard.MayStar
{
	/// <summary>
	/// TWICard 的摘要说明。
	/// </summary>
	public class TWICard : MACard
	{
		public TWICard(int chnCount) : base(chnCount) { }
		public TWICard(int cardNo, int chnCount) : base(cardNo, chnCount) { }
		public override string GetSerialId()
		{
			// The serial number is read into a buffer of capacity 24 and trimmed of surrounding
			// whitespace.
			StringBuilder strbuf = new StringBuilder(24);
			Tw16vidAPIs.TV_GetSerialEx(CardNo, strbuf);
			return strbuf.ToString().Trim();
		}
		
		public override bool Open()
		{
			// A result of zero or less makes Open return false without initializing.
			if( Tw16vidAPIs.TV_Installed() <=0 )
				return false;

			Tw16vidAPIs.TV_Initialize();
			return true;
		}
		
		public override void SetReceiveCallingIDMode( int mode )
		{
			Tw16vidAPIs.TV_SetAdapterParam(1,mode);
		}
		
		public override void Close()
		{
			Tw16vidAPIs.TV_Disable();
		}
		
		protected override void CreateChannels( int count )
		{
			// Existing channels are dropped first, so calling this again still yields exactly
			// count channels, numbered 0 to count-1.
			Channels.Clear();
			TWIChannel chn;
			for ( int i=0 ; i<count ; i++ )
			{
				chn = new TWIChannel( this, i );
				Channels.Add( chn );
			}
		}
	}
}
