/*
 * Collects the alarms of one group, along with its area, device, angles and analyze count. Alarm
 * IDs are kept in insertion order in a list, and the alarm objects are kept in a dictionary keyed
 * by ID. An entry can be added as null so it is loaded later: enumeration fills null entries
 * through the callback before yielding the non-null alarms. Dispose disposes every loaded alarm.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace IAlarm
{
    public sealed class EventArgsAlarmGroupInfo : EventArgs, IEnumerable<AlarmInfo>, IDisposable
    {
        public EventArgsAlarmGroupInfo(long groupID, string area, string device, short horizon, short vertical, int count)
        {
            GroupID = groupID;

            Area = area;
            Device = device;
            
            HorizonAngle = horizon;
            VerticalAngle = vertical;

            AnalyzeCount = count;
            
        }

        /// <summary>
        /// The list maps indexer positions to IDs, and the dictionary maps each ID to its alarm,
        /// where a null value means not yet loaded.
        /// </summary>
        List<long> alarmIDs = new List<long>();
        Dictionary<long, AlarmInfo> alarmInfos = new Dictionary<long, AlarmInfo>();

        public readonly long GroupID;

        public readonly string Area;
        public readonly string Device;

        public readonly short HorizonAngle;
        public readonly short VerticalAngle;

        public readonly int AnalyzeCount;
        
        AlarmOperate alarmOperate = AlarmOperate.None;
        public AlarmOperate AlarmOperate
        {
            set
            {
                this.alarmOperate = value;
            }
            get
            {
                return this.alarmOperate;
            }
        }
       
        public AlarmInfo this[int index]
        {
            get
            {
                // Never calls the callback, so an entry that has not been loaded yet reads as
                // null, the same as an index past the end.
                if (index < this.alarmIDs.Count && this.alarmInfos.ContainsKey(this.alarmIDs[index]))
                    return this.alarmInfos[this.alarmIDs[index]];
                else
                    return null;
                    
            }
        }

        public int AlarmCount
        {
            get
            {
                return this.alarmIDs.Count;
            }
        }
        
        GetAlarmInfoCallback getAlarmInfoCallback = null;
        public GetAlarmInfoCallback GetAlarmInfoCallback
        {
            set
            {
                this.getAlarmInfoCallback = value;
            }
        }

        /// <summary>
        /// A new ID is appended. For a duplicate ID, a non-null alarm only replaces a null
        /// placeholder; otherwise the call is ignored.
        /// </summary>
        public void Add(long id, AlarmInfo eventInfo)
        {
            if (!alarmInfos.ContainsKey(id))
            {
                alarmInfos.Add(id, eventInfo);
                alarmIDs.Add(id);
            }
            else
            {
                if (eventInfo != null)
                {
                    if (alarmInfos[id] == null)
                    {
                        alarmInfos[id] = eventInfo;
                    }
                }
            }
        }

        public override string ToString()
        {
            // GroupID is read as DateTime ticks.
            return new DateTime(this.GroupID).ToString();
        }

        #region IEnumerable<AlarmInfo> 成员

        public IEnumerator<AlarmInfo> GetEnumerator()
        {
            // The keys are copied to an array first, because assigning dictionary values while
            // enumerating Keys would invalidate that enumerator.
            long[] keys = new long[alarmInfos.Count];
            alarmInfos.Keys.CopyTo(keys, 0);

            for (int index = 0; index < keys.Length; index++)
            {
                if (alarmInfos[keys[index]] == null && getAlarmInfoCallback != null)
                    alarmInfos[keys[index]] = getAlarmInfoCallback(this.Area, this.Device, this.GroupID, keys[index]);
            }

            // Yields in dictionary order rather than alarmIDs order, and skips entries still null
            // because there is no callback or it returned null.
            foreach (AlarmInfo item in alarmInfos.Values)
            {
                if (item != null)
                    yield return item;
            }

            yield break;
        }

        #endregion

        #region IEnumerable 成员

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        #region IDisposable 成员

        public void Dispose()
        {
            foreach (AlarmInfo eventInfo in alarmInfos.Values)
            {
                if(eventInfo != null)
                    eventInfo.Dispose();
            }
        }

        #endregion
    }
}
