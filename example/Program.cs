/*
 * Runs the alarm group end to end, with MakeAlarm serving both the alarm added up front and the
 * ones the callback supplies later.
 */
using System;
using System.Drawing;
using IAlarm;

namespace IAlarmExample
{
    /// <summary>
    /// Makes a group with one loaded alarm and two reserved ones, loads those through the callback,
    /// prints the alarms and the group, and disposes it.
    /// </summary>
    class Program
    {
        static AlarmInfo MakeAlarm(long groupID, long alarmID)
        {
            // The alarm time is the group's own tick count plus alarmID seconds, so alarm 2 falls
            // two seconds after the group time; the ID is narrowed to int for the frame index.
            return new AlarmInfo(groupID, (int)alarmID, new Bitmap(32, 24), new DateTime(groupID).AddSeconds(alarmID),
                new Rectangle[] { new Rectangle(1, 2, 8, 6) }, new int[] { 1 });
        }

        static void Main(string[] args)
        {
            long groupID = new DateTime(2026, 12, 13, 8, 0, 0).Ticks;
            using (EventArgsAlarmGroupInfo group = new EventArgsAlarmGroupInfo(groupID, "Gate", "Camera1", 90, 10, 3))
            {
                group.Add(0, MakeAlarm(groupID, 0));
                group.Add(1, null);
                group.Add(2, null);
                // The null entries reserve IDs 1 and 2, and the callback rebuilds those alarms
                // from the group and alarm IDs it is passed.
                group.GetAlarmInfoCallback = (area, device, id, alarmID) => MakeAlarm(id, alarmID);

                foreach (AlarmInfo alarm in group)
                {
                    Console.WriteLine("Frame {0} at {1}: {2}x{3}, {4} region(s)", alarm.FrameIndex, alarm.AlarmTime,
                        alarm.AlarmFrame.Width, alarm.AlarmFrame.Height, alarm.AlarmRegion.Length);
                }

                group.AlarmOperate = AlarmOperate.Yes;
                Console.WriteLine("Group {0} of {1} alarms, verdict {2}", group, group.AlarmCount, group.AlarmOperate);
            }
        }
    }
}
