/*
 * Event data for a call transfer: it carries the PBX client, the calling and called numbers, the
 * time the call came in and the number it is transferred to. All values are set once in the
 * constructor and exposed through read-only properties.
 */
using System;

namespace TELRAVIK.Hardware.PBX
{
    public class TransferEventArgs : EventArgs
    {
        private IPBXClient pbxClient;
        private string callFromTel;
        private string callToTel;
        private DateTime callInTime;
        private string transferTel;

        /// <summary>
        /// The three numbers are all strings, so arguments passed in the wrong order still compile;
        /// keep the order from, to, then transfer.
        /// </summary>
        public TransferEventArgs(IPBXClient pbxClient ,string callFromTel, string callToTel, DateTime callInTime, string transferTel)
        {
            this.callFromTel = callFromTel;
            this.callToTel = callToTel;
            this.callInTime = callInTime;
            this.transferTel = transferTel;
            this.pbxClient = pbxClient;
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

        public string TransferTel
        {
            get { return transferTel; }
        }
        public IPBXClient PBXClient
        {
            get { return pbxClient; }
        }
    }
}
