/*
 * Sent-message record mapped to table THASSENDMSG. The object broker reads and writes the private
 * fields through their TableColumn attributes. ID comes only from the constructor, which the
 * broker knows as "CreateByPK". Update writes the current field values through the default data
 * source.
 */
using System;
using TELRAVIK.Data;

namespace TELRAVIK.Hardware.GSMModem
{
    [TableName("THASSENDMSG", Alias = "", Explanation = "")]
    public class HasSendMsg
    {
        /// <summary>
        /// 主键：编号
        /// </summary>
        [TableColumn("ID", Alias = "编号", Explanation = "编号")]
        private string iD = "";

        /// <summary>
        /// There is no setter, so code outside the class can supply the id only through the
        /// constructor.
        /// </summary>
        public string ID
        {
            get { return iD; }            
        }

        /// <summary>
        /// 消息内容
        /// </summary>
        [TableColumn("MESSAGE", Alias = "消息内容", Explanation = "消息内容")]
        private string message = "";
        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        /// <summary>
        /// 目的电话号码
        /// </summary>
        [TableColumn("TOPHONECODE", Alias = "目的电话号码", Explanation = "目的电话号码")]
        private string toPhoneCode = "";
        public string ToPhoneCode
        {
            get { return toPhoneCode; }
            set { toPhoneCode = value; }
        }

        /// <summary>
        /// 发送消息的号码
        /// </summary>
        [TableColumn("FROMPHONECODE", Alias = "发送消息的号码", Explanation = "发送消息的号码")]
        private string fromPhoneCode = "";
        public string FromPhoneCode
        {
            get { return fromPhoneCode; }
            set { fromPhoneCode = value; }
        }

        /// <summary>
        /// 发生时间，即添加缓冲的时间
        /// </summary>
        [TableColumn("APPENDTIME", Alias = "发生时间，即添加缓冲的时间", Explanation = "发生时间，即添加缓冲的时间")]
        private DateTime appendTime;
        /// <summary>
        /// Holds DateTime.MinValue until it is set.
        /// </summary>
        public DateTime AppendTime
        {
            get { return appendTime; }
            set { appendTime = value; }
        }
       

        /// <summary>
        /// 实际发送的时间
        /// </summary>
        [TableColumn("SENDTIME", Alias = "实际发送的时间", Explanation = "实际发送的时间")]
        private DateTime sendTime;
        /// <summary>
        /// Holds DateTime.MinValue until it is set.
        /// </summary>
        public DateTime SendTime
        {
            get { return sendTime; }
            set { sendTime = value; }
        }
       
        /// <summary>
        /// Registers this constructor with the broker as "CreateByPK" and maps its argument to the
        /// iD field.
        /// </summary>
        [BrokerConstructor("CreateByPK", new string[] { "iD" })]
        public HasSendMsg(string iD)
        {
            this.iD = iD;
        }       

        public void Update()
        {
            // Uses DbSources.Default, not the PBX data source that the trunk and seat classes use.
            DbSources.Default.ObjectBroker.Update(this);
        }

        public override string ToString()
        {
            // Joins the number and the message with no separator; "123" and "hello" give
            // "123hello".
            return toPhoneCode + message;
        }
    }
}
