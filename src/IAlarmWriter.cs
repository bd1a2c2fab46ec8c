/*
 * Contract for storing one alarm group and its alarms.
 */
namespace IAlarm
{
    public interface IAlarmWriter
    {
        void Write(EventArgsAlarmGroupInfo eventGroup);
    }
}
