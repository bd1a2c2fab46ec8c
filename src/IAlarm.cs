/*
 * Declares the operator's verdict on an alarm group, the callback that loads a single alarm on
 * demand, and a reader that returns groups or one alarm.
 */
using System;

namespace IAlarm
{
    public enum AlarmOperate
    {
        Other = 0x00,
        None = 0x01,

        Yes = 0x02,
        No = 0x03,
        Unknown = 0x04,
    }

    public delegate AlarmInfo GetAlarmInfoCallback(string area, string device, long groupID, long alarmID);

    public interface IAlarmReader
    {
        EventArgsAlarmGroupInfo[] ReadGroups(string area, string device, DateTime dateTime);

        AlarmInfo ReadAlarm(string area, string device, DateTime groupTime, DateTime alarmTime);
    }
}
