/*
 * Abstract base for a telephony card: it keeps the card number and a channel collection, and its
 * constructor asks the subclass to fill the channels through CreateChannels.
 */
namespace TELRAVIK.Hardware.TelCard
{
    public abstract class MACard : IMACard
	{
        private int cardNo;
        private MACardChannelCollection channels; //电话卡通道列表

        protected MACard(int chnCount)
            :this(0,chnCount)
        {
        }

        protected MACard(int cardNo,int chnCount)
        {
            this.cardNo = cardNo;
            
            this.channels = new MACardChannelCollection();

            // Called from the base constructor, so the override runs before the subclass
            // constructor body has set its own fields.
            this.CreateChannels(chnCount);
        }

        public int CardNo
        {
            get { return cardNo; }
            set { cardNo = value; }
        }

        public MACardChannelCollection Channels
        {
            get { return channels; }
        }

        public abstract string GetSerialId();

        public abstract bool Open();

		public abstract void SetReceiveCallingIDMode(int mode);

        public abstract void Close();

        protected abstract void CreateChannels(int count);
	}
}
