/*
 * Round-trips trunks, seats, extensions and message records through a SQLite file that is rebuilt
 * before each test, so every test starts with empty tables. Trunks and seats go through the static
 * methods of their managers. Extensions and messages go through ObjectBroker lookups that name a
 * constructor and a key. Each rename is checked two ways: the old key must find nothing, and the
 * new key must find the same values.
 */
using System;
using TELRAVIK.Data;
using TELRAVIK.Hardware.GSMModem;
using TELRAVIK.Hardware.PBX;
using Xunit;

namespace TELRAVIK.Hardware.Tests
{
    public class RecordTests
    {
        public RecordTests()
        {
            // Deletes and recreates the database from schema.sql, so row counts such as 2 below
            // come only from this test.
            TestDatabase.Reset();
        }

        [Fact]
        public void TrunksAreStoredRenamedAndDeleted()
        {
            PBXTrunkManager.NewTrunk("T1", "88880001", "first");
            PBXTrunkManager.NewTrunk("T2", "88880002", "second");
            PBXTrunk trunk = PBXTrunkManager.GetTrunk("T1");
            Assert.Equal("88880001", trunk.TelCode);
            Assert.Equal("first", trunk.Remark);
            Assert.Null(PBXTrunkManager.GetTrunk("T9"));
            Assert.Equal(2, PBXTrunkManager.GetTrunks().Length);
            // The filter text and order column pass through to the query, so only T2 matches its
            // telephone code.
            Assert.Equal("T2", PBXTrunkManager.GetTrunks("FTELCODE = '88880002'", "FTRUNKID")[0].TrunkId);

            // After the id changes, Update must rewrite the stored row rather than add a new one.
            // T1 disappears, and T3 keeps the code and remark.
            trunk.TrunkId = "T3";
            trunk.Update();
            Assert.Null(PBXTrunkManager.GetTrunk("T1"));
            Assert.Equal("88880001", PBXTrunkManager.GetTrunk("T3").TelCode);
            trunk.Remark = "again";
            trunk.Update();
            Assert.Equal("again", PBXTrunkManager.GetTrunk("T3").Remark);

            // Deletion works by id and by object, and a null trunk is accepted without an
            // exception, leaving the table empty.
            PBXTrunkManager.DelTrunk("T3");
            PBXTrunkManager.DelTrunk(PBXTrunkManager.GetTrunk("T2"));
            PBXTrunkManager.DelTrunk((PBXTrunk)null);
            Assert.Empty(PBXTrunkManager.GetTrunks());
        }

        [Fact]
        public void SeatsAreStoredRenamedAndDeleted()
        {
            // The group is stored trimmed, so " sales " reads back as "sales".
            SeatGroupManager.NewSeat("S1", " sales ", "day");
            SeatGroupManager.NewSeat("S2", "service", "night");
            SeatGroup seat = SeatGroupManager.GetSeat("S1");
            Assert.Equal("sales", seat.Group);
            Assert.Null(SeatGroupManager.GetSeat("S9"));
            Assert.Equal(2, SeatGroupManager.GetSeats().Length);

            // The rename keeps the remark and removes the old seat id.
            seat.SeatId = "S3";
            seat.Update();
            Assert.Null(SeatGroupManager.GetSeat("S1"));
            Assert.Equal("day", SeatGroupManager.GetSeat("S3").Remark);

            SeatGroupManager.DelSeat("S3");
            SeatGroupManager.DelSeat(SeatGroupManager.GetSeat("S2"));
            Assert.Empty(SeatGroupManager.GetSeats());
        }

        [Fact]
        public void ExtensionIsReadRenamedAndNamesItsDirection()
        {
            // The row is written directly with SQL, with the direction stored as its integer
            // value, to test reading a row the class did not write.
            TestDatabase.Run("INSERT INTO TPARTTELS (FTELCODE, FCOMPUTERNAME, FCOMPUTERIP, FCALLDIRECTION, FREMARK) VALUES (@p0, @p1, @p2, @p3, @p4)",
                "801", "desk1", "127.0.0.1", (int)TelCallDirections.CallOut, "front");
            ObjectBroker broker = PBXSysInfo.DbSource.ObjectBroker;
            PartTel tel = (PartTel)broker.GetObjectByConstructor(typeof(PartTel), new Key(true, "telCode", "801"),
                "通过电话号码创建", FieldValue.Get("FTELCODE"));
            Assert.Equal("desk1", tel.ComputerName);
            Assert.Equal(TelCallDirections.CallOut, tel.CallDirection);

            // The padded code " 802 " is found afterwards as "802", so it is stored trimmed. The
            // lookup by 801 must then return null.
            tel.TelCode = " 802 ";
            tel.CallDirection = TelCallDirections.CallIn;
            tel.Update();
            Assert.Null(broker.GetObjectByConstructor(typeof(PartTel), new Key(true, "telCode", "801"), "通过电话号码创建", FieldValue.Get("FTELCODE")));
            PartTel renamed = (PartTel)broker.GetObjectByConstructor(typeof(PartTel), new Key(false, "FTELCODE", "802"),
                "通过电话号码创建", FieldValue.Get("FTELCODE"));
            Assert.Equal(TelCallDirections.CallIn, renamed.CallDirection);
            Assert.Equal("front", renamed.Remark);

            // The static ToString gives the direction's display text.
            Assert.Equal("去电", PartTel.ToString(TelCallDirections.CallOut));
        }

        [Fact]
        public void SentAndReadMessagesAreRecorded()
        {
            ObjectBroker broker = DbSources.Default.ObjectBroker;
            SendMsgItem send = new SendMsgItem();
            send.ToPhoneCode = "13900000001";
            send.Message = "hello";
            send.AppendTime = new DateTime(2026, 12, 1, 8, 0, 0);
            // The row is inserted and then updated, and the change is read back with raw SQL by
            // ID.
            broker.Insert(send);
            send.Message = "hello again";
            send.Update();
            Assert.Equal("hello again", TestDatabase.Run("SELECT MESSAGE FROM TSENDMSGITEM WHERE ID = @p0", send.ID));

            DateTime before = DateTime.Now.AddSeconds(-1);
            // ToHasSendMsg keeps the ID and stamps SendTime with the current time, which is
            // checked against a time one second earlier.
            HasSendMsg sent = send.ToHasSendMsg();
            Assert.Equal(send.ID, sent.ID);
            Assert.True(sent.SendTime >= before);
            broker.Insert(sent);
            sent.FromPhoneCode = "10086";
            sent.Update();
            HasSendMsg sentBack = (HasSendMsg)broker.GetObjectByConstructor(typeof(HasSendMsg), new Key(true, "iD", send.ID),
                "CreateByPK", FieldValue.Get("ID"));
            Assert.Equal("10086", sentBack.FromPhoneCode);
            Assert.Equal(send.AppendTime, sentBack.AppendTime);
            // The times are compared at whole-second precision, so the stored value does not need
            // to keep fractions of a second.
            Assert.Equal(sent.SendTime.ToString("s"), sentBack.SendTime.ToString("s"));

            ReceviceMsgItem received = new ReceviceMsgItem();
            received.FromPhoneCode = "13900000002";
            received.Message = "hi";
            received.ReceviceTime = new DateTime(2026, 12, 2, 9, 0, 0);
            broker.Insert(received);
            HasReadMsg read = received.ToHasReadMsg();
            Assert.Equal(received.ID, read.ID);
            broker.Insert(read);
            read.Message = "hi, read";
            read.Update();
            // An empty filter and empty order fetch every record, and this test inserts only one.
            HasReadMsg readBack = ((HasReadMsg[])broker.GetObjectsByConstructor(typeof(HasReadMsg), "", "", "CreateByPK", FieldValue.Get("ID")))[0];
            // ToString joins the sender code and the message with no separator.
            Assert.Equal("13900000002hi, read", readBack.ToString());
            Assert.Equal(received.ReceviceTime, readBack.ReceviceTime);
        }
    }
}
