/*
 * Checks QueueTelCollection: adding entries by fields or as objects, looking them up by caller
 * code or index, removing them, counting Changed events, and round-tripping through comma text
 * with five fields per entry.
 */
using System;
using TELRAVIK.Hardware.PBX;
using Xunit;

namespace TELRAVIK.Hardware.Tests
{
    public class QueueTelTests
    {
        [Fact]
        public void QueueAddFindRemoveAndReadBack()
        {
            QueueTelCollection queue = new QueueTelCollection();
            int changes = 0;
            // Each add and each remove raises Changed once, and a whole SetFromString raises it
            // once, giving counts of 3, 4 and 5.
            queue.Changed += (s, e) => changes++;
            DateTime at = new DateTime(2026, 12, 13, 9, 30, 15);
            queue.add(CallInTypes.ExteriorLine, "13800000001", "8001", "T1", at);
            queue.Add(new QueueTel(CallInTypes.InnerLine, "802", "8001", "L2", at));
            queue.add(CallInTypes.ExteriorLine, "13800000001", "8002", "T3", at.AddMinutes(1));
            Assert.Equal(3, changes);
            // Two entries share this caller code. The indexer returns the first one added, and
            // Remove takes that same entry, leaving the 8002 one.
            Assert.Equal("8001", queue["13800000001"].ToString().Split(',')[2]);
            Assert.Null(queue["999"]);

            queue.Remove("13800000001");
            Assert.Equal(2, queue.Count);
            Assert.Equal("8002", queue["13800000001"].ToString().Split(',')[2]);
            Assert.Equal(4, changes);

            string text = queue.ToString();
            QueueTelCollection copy = new QueueTelCollection();
            copy.Changed += (s, e) => changes++;
            copy.SetFromString(text);
            Assert.Equal(5, changes);
            Assert.Equal(text, copy.ToString());
            // After the removal, index 0 is the inner-line entry. Its type is written as 1 and its
            // time in yyyy-MM-dd HH:mm:ss form.
            Assert.Equal("1,802,8001,L2," + at.ToString("yyyy-MM-dd HH:mm:ss"), copy[0].ToString());
        }

        [Fact]
        public void FieldCountNotMultipleOfFiveLeavesQueueEmpty()
        {
            QueueTelCollection queue = new QueueTelCollection();
            queue.add(CallInTypes.ExteriorLine, "801", "8001", "T1", DateTime.Now);
            bool changed = false;
            queue.Changed += (s, e) => changed = true;
            // Four fields is not a multiple of five, so the old entry is dropped, the queue is
            // left empty, and Changed still fires.
            queue.SetFromString("0,801,8001,T1");
            Assert.Equal(0, queue.Count);
            Assert.True(changed);
        }
    }
}
