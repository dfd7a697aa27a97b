/*
 * Event data for a call from a blacklisted number. It holds the PBX client that saw the call, the
 * calling and called numbers, and the time the call came in.
 */
using System;
using System.IO.Ports;
using TELRAVIK.Hardware;
using System.Windows.Forms;
using TELRAVIK.Hardware.PBX;

namespace TELRAVIK.Hardware.PBX
{
    public class BlackListTelEventArgs : EventArgs
    {
        /// <summary>
        /// Every field is set once in the constructor and exposed only through a getter.
        /// </summary>
        IPBXClient pbxClient;
        string  callFromTel;
        string  callToTel;
        DateTime callInTime;
        public BlackListTelEventArgs(IPBXClient pbxClient, string callFromTel, string callToTel, DateTime  callInTime)
        {
            this.callFromTel = callFromTel;
            this.callToTel = callToTel;
            this.callInTime = callInTime;
            this.pbxClient = pbxClient;
        }

        public IPBXClient PBXClient
        {
            get { return pbxClient; }
        }

        public string CallFromTel
        {
            get { return callFromTel; }
        }

        public string CallToTel
        {
            get { return callToTel; }
        }

        public DateTime CallInTime
        {
            get { return callInTime; }
        }


    }
}
