/*
 * Records one drive: its id, elapsed time, start time and the position snapshots taken during it.
 * Drives are compared by elapsed time alone. ElapsedTime is capped at
 * DriveTimeLimits.MaxTimeOfDrive whenever it is set.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TelteZo.CoreObjects.Drives
{
    [DataContract]
    public class Drive
    {
        TimeSpan _elapsedTime;

        public Drive()
        {
            // Starts with an empty list, so a new drive can take snapshots straight away.
            Transforms = new List<TransformSnapshot>();
        }

        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public TimeSpan ElapsedTime
        {
            get { return _elapsedTime; }
            set
            {
                var maxSpan = DriveTimeLimits.MaxTimeOfDrive;
                // Values of 23 hours or more are stored as exactly 23 hours, so 25 hours becomes
                // 23. Only the upper limit is applied in this setter.
                if (value < maxSpan)
                    _elapsedTime = value;
                else
                    _elapsedTime = maxSpan;
            }
        }

        [DataMember]
        public DateTime StartTime { get; set; }

        [DataMember]
        public List<TransformSnapshot> Transforms { get; set; }

        /// <summary>
        /// Not a data member, so it is not serialized with the drive.
        /// </summary>
        public bool IsValidForOpponent { get; set; }

        public bool IsBetterThan(Drive other)
        {
            // A null other counts as beaten, so any drive beats having none. Equal times return
            // false, so a tie does not replace the earlier best.
            if (other == null)
                return true;

            return ElapsedTime < other.ElapsedTime;
        }
    }

    public static class DriveTimeLimits
    {
        public static TimeSpan MinTimeOfDrive { get { return TimeSpan.Zero; } }

        public static TimeSpan MaxTimeOfDrive { get { return TimeSpan.FromHours(23); } }
    }
}
