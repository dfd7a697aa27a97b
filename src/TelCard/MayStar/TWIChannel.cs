/*
 * Channel of a card driven through the native Tw16vidAPIs functions; nearly every override
 * forwards to the matching call with this channel's number and returns its raw result. It keeps
 * two pieces of state. isOffHookEL is set by OffHookCtrlEL and HangUpCtrlEL. recordHandle pins a
 * managed buffer from StartRecord(byte[], int) until StopRecord or the next start. The
 * file-recording calls check IsUsing first and return -1 when the channel is idle.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace TELRAVIK.Hardware.TelCard.MayStar
{
	/// <summary>
	///	天微版本的通道
	/// </summary>
	public class TWIChannel : MACardChannel
	{
        /// <summary> 记录是否发生了呼叫（仅用于外线模块，因为天微的接口提供不了是否摘机功能）</summary>
        private bool isOffHookEL = false;
        /// <summary>The buffer pinned for the card by StartRecord(byte[], int), freed by StopRecord or the next start.</summary>
        private GCHandle recordHandle;

		public TWIChannel(IMACard telCard, int channelNo):base(telCard, channelNo)
		{}

        public override bool IsOffHook
        {
            get 
            { 
                // For an exterior-line channel the answer is only what this object last commanded:
                // false until OffHookCtrlEL is called, and never a hardware reading.
                if (Module == MACardModules.ExteriorLine)
                    return isOffHookEL;

                // Any non-zero detect result counts as off hook.
                if(Tw16vidAPIs.TV_OffHookDetect(ChanelNo) != 0)
                    return true;
                else
                    return false;
            }
        }

		public override int StartRecordFile(string recFile)
		{
            // An idle channel returns -1 without calling the card.
            if (IsUsing)
                return Tw16vidAPIs.TV_StartRecordFile(ChanelNo, recFile, 0, Int32.MaxValue);
            else
                return -1;
		}

		public override void StopRecordFile()
		{
            if (IsUsing)
                Tw16vidAPIs.TV_StopRecordFile(ChanelNo);
		}

		public override long RecordFileRest()
		{
            if (IsUsing)
                return Tw16vidAPIs.TV_RecordFileRest(ChanelNo);
            else
                return -1;
		}

		public override int RingDetectEL()
		{
			return Tw16vidAPIs.TV_RingDetect(ChanelNo);
		}

		public override void HangUpCtrlEL()
		{
			Tw16vidAPIs.TV_HangUpCtrl(ChanelNo);
            // No native result is checked here, so the flag follows the command sent, not the
            // line's actual state.
            isOffHookEL = false;
		}

        public override void OffHookCtrlEL()
        {
			Tw16vidAPIs.TV_OffHookCtrl(ChanelNo);
            isOffHookEL = true;
        }

		public override void RingCtrlIL()
		{
			Tw16vidAPIs.TV_RingCtrl(ChanelNo);
		}
		
		public override void PowerCtrlIL()
		{
			Tw16vidAPIs.TV_PowerCtrl(ChanelNo);
		}

		public override string ReceiveCallingID()
		{
			// The capacity and the length passed to the card are the same constant, so the card is
			// never told of more room than the builder has.
			StringBuilder buffer = new StringBuilder(Tw16vidAPIs.MAX_CALLINGID_LEN);
			// The card returns 1 when it has received a calling number and 0 when it has not.
			int result = Tw16vidAPIs.TV_ReceiveCallingID(ChanelNo, buffer, Tw16vidAPIs.MAX_CALLINGID_LEN);
			return result == 1 ? buffer.ToString() : "";
		}

		/// <summary>
		/// Drains the card's DTMF queue until it reports 0 (no key pressed); with no digits pending
		/// this returns an empty string.
		/// </summary>
		public override string GetDTMFStr()
		{
			int ch;
			string dtmf = "";
			ch = Tw16vidAPIs.TV_GetDTMFChar(ChanelNo);
			while(ch>0)
			{
				// Each positive code becomes one character; for example, codes for 1, 2 and #
				// followed by 0 give "12#". The final Trim drops any whitespace at the ends.
				dtmf += Convert.ToChar(ch);
				ch = Tw16vidAPIs.TV_GetDTMFChar(ChanelNo);
			}
			return dtmf.Trim();
		}

		public override void StartTimer(int secondCount)
		{
			Tw16vidAPIs.TV_StartTimer(ChanelNo, secondCount);
		}

		public override long TimerElapsed()
		{
			return Tw16vidAPIs.TV_TimerElapsed(ChanelNo);
		}

		/// <summary>
		/// Maps raw card signal codes to MACardSignals; both busy codes mean busy, and unlisted
		/// codes become Unknown.
		/// </summary>
		public override MACardSignals CheckSignalEL(out int signalNum, out int signalLenght)
		{
			int result = Tw16vidAPIs.TV_CheckSignal(ChanelNo, out signalNum, out signalLenght);
			switch(result)
			{
				case Tw16vidAPIs.SIG_BUSY1:
					return MACardSignals.Busy;
				case Tw16vidAPIs.SIG_BUSY2:
					return MACardSignals.Busy;
				case Tw16vidAPIs.SIG_DIAL:
					return MACardSignals.Dial;
				case Tw16vidAPIs.SIG_NOBODY:
					return MACardSignals.NoBody;
				case Tw16vidAPIs.SIG_OFFHOOK:
					return MACardSignals.OffHook;
				case Tw16vidAPIs.SIG_RING:
					return MACardSignals.Ring;
				case Tw16vidAPIs.SIG_SILENCE:
					return MACardSignals.Silence;
				case Tw16vidAPIs.SIG_TIMEOUT:
					return MACardSignals.TimeOut;
				case Tw16vidAPIs.SIG_UNKNOWN:
					return MACardSignals.Unknown;
				default:
					return MACardSignals.Unknown;
			}
		}

		public override int StartDialEL(string telCode)
		{
			return Tw16vidAPIs.TV_StartDial(ChanelNo, telCode);
		}

		public override int DialRestEL()
		{
			return Tw16vidAPIs.TV_DialRest(ChanelNo);
		}

		public override int StopDialEL()
		{
			return Tw16vidAPIs.TV_StopDial(ChanelNo);
		}

		public override int MonitorOffHookEL()
		{
            return Tw16vidAPIs.TV_MonitorOffHook(ChanelNo, 25);
		}

		public override void StartMonitorEL()
		{
			Tw16vidAPIs.TV_StartMonitor(ChanelNo);
		}

		public override void FlushDTMF()
		{
			Tw16vidAPIs.TV_FlushDTMF(ChanelNo);
		}

		public override int StartRecord(byte[] buffer, int size)
		{
			// The buffer stays pinned for the card to write into until StopRecord or the next start.
			if (recordHandle.IsAllocated) recordHandle.Free();
			// Pinning stops the garbage collector from moving the array while the card holds the
			// address from AddrOfPinnedObject. Freeing the earlier handle first keeps at most one
			// buffer pinned by this channel.
			recordHandle = GCHandle.Alloc(buffer,GCHandleType.Pinned);
			return Tw16vidAPIs.TV_StartRecord( ChanelNo,recordHandle.AddrOfPinnedObject(),size);
		}

		public override int StartRecord(IntPtr buffer, int size)
		{
			// The caller owns this memory and recordHandle is not touched, so StopRecord frees
			// nothing for it.
			return Tw16vidAPIs.TV_StartRecord( ChanelNo, buffer , size );
		}

		public override int RecordRest()
		{
			return Tw16vidAPIs.TV_RecordRest( ChanelNo );
		}

		public override int StopRecord()
		{
			// The card is stopped before the handle is freed, so the array stays fixed while
			// recording can still write to it.
			int result = Tw16vidAPIs.TV_StopRecord(ChanelNo);
			if (recordHandle.IsAllocated) recordHandle.Free();
			return result;
		}

		public override int StartPlayFile(string fileName)
		{
			return Tw16vidAPIs.TV_StartPlayFile( ChanelNo, fileName, 0, int.MaxValue);
		}

		public override int PlayFileRest()
		{
			return Tw16vidAPIs.TV_PlayFileRest( ChanelNo );
		}

		public override int StopPlayFile()
		{
			return Tw16vidAPIs.TV_StopPlayFile( ChanelNo );
		}

		public override int MonitorBusyEL(int busySingalCount)
		{
			int num, len;
			MACardSignals signal;
			// For example, with busySingalCount 3, a Busy signal counted 2 gives 0 and one counted
			// 4 gives 4; any other signal gives 0.
			signal = CheckSignalEL(out num,out len);
			if(signal==MACardSignals.Busy && num>=busySingalCount)
				return num;
			else 
				return 0;
		}

	}
}
