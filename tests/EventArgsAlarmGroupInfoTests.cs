/*
 * Unit tests pin down the group's contract: Add reserving or filling slots, enumeration loading
 * missing alarms through the callback, the verdict default, the time-formatted ToString and
 * disposal of loaded bitmaps. Each test builds its own group, so no state passes between them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Xunit;

namespace IAlarm.Tests
{
    public class EventArgsAlarmGroupInfoTests
    {
        static EventArgsAlarmGroupInfo NewGroup()
        {
            return new EventArgsAlarmGroupInfo(DateTime.Now.Ticks, "area", "device", 0, 0, 0);
        }

        static AlarmInfo NewAlarm(int frameIndex)
        {
            return new AlarmInfo(0, frameIndex, new Bitmap(4, 4), DateTime.Now, new Rectangle[0], new int[0]);
        }

        [Fact]
        public void AddReservesIdsAndFillsEachSlotOnce()
        {
            EventArgsAlarmGroupInfo group = NewGroup();
            AlarmInfo first = NewAlarm(1);
            AlarmInfo second = NewAlarm(2);

            // Each distinct ID takes one slot in the order it was first added, and a null only
            // reserves it, so the count is 2 while slot 0 stays empty.
            group.Add(10, null);
            group.Add(20, first);
            Assert.Equal(2, group.AlarmCount);
            Assert.Null(group[0]);
            Assert.Same(first, group[1]);
            Assert.Null(group[2]);

            // Once a slot holds an alarm, later Adds for that ID leave it: the empty slot takes
            // second, and nothing after that replaces either alarm.
            group.Add(10, second);
            group.Add(10, first);
            group.Add(20, second);
            group.Add(20, null);
            Assert.Equal(2, group.AlarmCount);
            Assert.Same(second, group[0]);
            Assert.Same(first, group[1]);
        }

        [Fact]
        public void EnumerationLoadsMissingAlarmsInOrderAndSkipsUnsupplied()
        {
            EventArgsAlarmGroupInfo group = NewGroup();
            AlarmInfo loaded = NewAlarm(1);
            AlarmInfo made = NewAlarm(3);
            group.Add(3, null);
            group.Add(1, loaded);
            group.Add(2, null);
            // With no callback set, the reserved slots are skipped rather than loaded.
            Assert.Equal(new[] { loaded }, group.ToArray());

            List<long> asked = new List<long>();
            group.GetAlarmInfoCallback = (area, device, groupID, alarmID) =>
            {
                Assert.Equal(new object[] { "area", "device", group.GroupID }, new object[] { area, device, groupID });
                asked.Add(alarmID);
                return alarmID == 3 ? made : null;
            };
            // Order follows the first Add (3, 1, 2), not the ID; the callback is asked only for
            // empty slots, and 2 is dropped because it returns null.
            Assert.Equal(new[] { made, loaded }, group.ToArray());
            Assert.Equal(new long[] { 3, 2 }, asked);
        }

        [Fact]
        public void AlarmOperateIsNoneUntilSet()
        {
            EventArgsAlarmGroupInfo group = NewGroup();
            Assert.Equal(AlarmOperate.None, group.AlarmOperate);
            group.AlarmOperate = AlarmOperate.Yes;
            Assert.Equal(AlarmOperate.Yes, group.AlarmOperate);
        }

        [Fact]
        public void ToStringShowsGroupIdAsTime()
        {
            DateTime time = new DateTime(2026, 12, 13, 17, 30, 5);
            // The expected text is the default DateTime formatting, so it follows the current
            // culture.
            Assert.Equal(time.ToString(), new EventArgsAlarmGroupInfo(time.Ticks, "area", "device", 0, 0, 0).ToString());
        }

        [Fact]
        public void DisposeDisposesLoadedBitmapsAndPassesOverNulls()
        {
            EventArgsAlarmGroupInfo group = NewGroup();
            AlarmInfo loaded = NewAlarm(1);
            group.Add(1, null);
            group.Add(2, loaded);

            group.Dispose();
            // Reading the size of a disposed Bitmap throws ArgumentException, which shows that the
            // group disposed the loaded frame.
            Assert.Throws<ArgumentException>(() => loaded.AlarmFrame.Width);
        }
    }
}
