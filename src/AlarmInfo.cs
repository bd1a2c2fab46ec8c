/*
 * Holds one captured alarm: its group ID, frame index, frame bitmap, time, and the region and
 * region-type arrays. Disposing it disposes the bitmap.
 */
using System;
using System.Drawing;

namespace IAlarm
{
    public sealed class AlarmInfo : IDisposable
    {
        public AlarmInfo(long groupID, int frameIndex, Bitmap alarmFrame, DateTime alarmTime, 
            Rectangle[] alarmRegion, int[] alarmRegionType)
        {
            GroupID = groupID;
            FrameIndex = frameIndex;
            AlarmFrame = alarmFrame;
            AlarmTime = alarmTime;
            AlarmRegion = alarmRegion;
            AlarmRegionType = alarmRegionType;
        }

        public readonly long GroupID;
        public readonly int FrameIndex;
        public readonly Bitmap AlarmFrame;
        public readonly DateTime AlarmTime;
        public readonly Rectangle[] AlarmRegion;
        public readonly int[] AlarmRegionType;
        #region IDisposable 成员

        public void Dispose()
        {
            // The bitmap passed to the constructor is disposed here, so any other holder of that
            // same Bitmap loses it too.
            AlarmFrame.Dispose();
        }

        #endregion
    }
}
