/*
 * A received text message mapped to the TRECEVICEMSGITEM table through TableColumn attributes on
 * its private fields. A new instance gets a fresh GUID string as its ID, while the constructor
 * marked CreateByPK takes an existing ID. Update writes the object back through the default data
 * source's object broker. ToHasReadMsg copies the message into a HasReadMsg with the same ID.
 */
using System;
using TELRAVIK.Data;

namespace TELRAVIK.Hardware.GSMModem
{
    [TableName("TRECEVICEMSGITEM", Alias = "", Explanation = "")]
    public class ReceviceMsgItem
    {
        [TableColumn("ID", Alias="编号",Explanation="编号")]
        private string id = "";

        [TableColumn("MESSAGE", Alias = "消息内容", Explanation = "消息内容")]
        private string message = "";

        [TableColumn("FROMPHONECODE", Alias = "来源电话号码", Explanation = "来源电话号码")]
        private string fromPhoneCode = "";

        [TableColumn("RECEVICEPHONECODE", Alias = "接收的电话号码", Explanation = "接收的电话号码")]
        private string recevicePhoneCode = "";

        [TableColumn("RECEVICETIME", Alias = "接收时间", Explanation = "接收时间")]
        private DateTime receviceTime;

        /// <summary>
        /// Only the ID is set here; every other field keeps its default, empty strings and the
        /// default DateTime.
        /// </summary>
        [BrokerConstructor("CreateByPK", "iD")]
        public ReceviceMsgItem(string iD)
        {
            this.id = iD;
        }

        public ReceviceMsgItem() {
            // The GUID in its default string form, 32 hex digits split by four hyphens, makes each
            // new message's ID distinct.
            id = Guid.NewGuid().ToString();
        }

        /// <summary>
        /// 来自的电话号码
        /// </summary>
        public string FromPhoneCode
        {
            get { return fromPhoneCode; }
            set { fromPhoneCode = value; }
        }

        public string ID
        {
            get { return this.id; }
        }

        public string Message
        {
            get { return this.message; }
            set { this.message = value; }
        }

        /// <summary>
        /// 接收的电话号码
        /// </summary>
        public string RecevicePhoneCode
        {
            get { return recevicePhoneCode; }
            set { recevicePhoneCode = value; }
        }

        /// <summary>
        /// 接收时间
        /// </summary>
        public DateTime ReceviceTime
        {
            get { return receviceTime; }
            set { receviceTime = value; }
        }

        public void Update()
        {
            DbSources.Default.ObjectBroker.Update(this);
        }

        public override string ToString()
        {
 	         // Phone number and message are joined with no separator, e.g. "100" and "hi" give
 	         // "100hi".
 	         return this.fromPhoneCode + this.message ;
        }

        public HasReadMsg ToHasReadMsg()
        {
            HasReadMsg hrm = new HasReadMsg(this.ID);
            hrm.Message = this.message;
            hrm.FromPhoneCode = this.fromPhoneCode;
            // The read time is the moment this conversion runs, not a stored value.
            hrm.ReadTime = DateTime.Now;
            hrm.RecevicePhoneCode = this.recevicePhoneCode;
            hrm.ReceviceTime = this.receviceTime;
            return hrm;
        }
    }
}
