/*
 * Event data for a change in a call queue: it carries the PBX client that raised the event and the
 * queue's telephone collection. Both are fixed at construction and are read-only afterwards.
 */
using System;

namespace TELRAVIK.Hardware.PBX
{
    /// <summary>
    /// 电话队列发生变化事件
    /// </summary>
    public class TelQueueChangedEventArgs : EventArgs
    {
        private IPBXClient pbxClient;
        private QueueTelCollection queueTels ;

        public TelQueueChangedEventArgs(IPBXClient pbxClient, QueueTelCollection queueTels)
        {
            this.queueTels = queueTels ;
            this.pbxClient = pbxClient;
        }

       
        public QueueTelCollection QueueTels
        {
            get { return queueTels; }
        }

        public IPBXClient PBXClient
        {
            get { return pbxClient; }
        }
    }
}
