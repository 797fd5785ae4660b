namespace TelteZo.CoreObjects.Divisioning
{
    using System;
    using System.Runtime.Serialization;

    using Drives;

    using System.Collections.Generic;

    /// <summary>
    /// Only members marked [DataMember] are in the contract. Name, PractiseModePrice,
    /// RewardConfiguration, Missions and ActiveMissionId are not.
    /// </summary>
    [DataContract]
    public class Division
    {
        [DataMember]
        public int Id { get; set; }

        public string Name { get; set; }

        [DataMember]
        public DateTime NextShareTime { get; set; }

        [DataMember]
        public Drive AllTimeBestDrive { get; set; }

        [DataMember]
        public string NameOfAllTimeBestPlayer { get; set; }

        [DataMember]
        public bool TimeLimitsAreCalculated { get; set; }

        [DataMember]
        public TimeSpan DropLimitTime { get; set; }

        [DataMember]
        public TimeSpan AdvanceLimitTime { get; set; }

        public int PractiseModePrice { get; set; }

        public DivisionRewardConfiguration RewardConfiguration { get; set; }

        public List<Mission> Missions { get; set; }
        public int ActiveMissionId { get; set; }

        public void CopyTimeLimits(Division other)
        {
            // The flag is copied along with both limits, so it always describes the values that
            // were copied.
            AdvanceLimitTime = other.AdvanceLimitTime;
            DropLimitTime = other.DropLimitTime;
            TimeLimitsAreCalculated = other.TimeLimitsAreCalculated;
        }

        protected bool Equals(Division other)
        {
            // Identity is the Id alone. Player uses this to skip duplicate practise divisions.
            return Id == other.Id;
        }

        /// <summary> Determines whether the specified object is equal to this instance. </summary>
        /// <param name="obj">The object to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified object is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // An exact type match is required, so a derived division never equals a base one.
            if (obj.GetType() != GetType()) return false;
            return Equals((Division)obj);
        }

        /// <summary> Returns a hash code for this instance. </summary>
        /// <returns> A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. </returns>
        public override int GetHashCode()
        {
            return Id;
        }

        public static bool operator ==(Division left, Division right)
        {
            // The static object.Equals handles nulls, so two null divisions are equal.
            return Equals(left, right);
        }

        public static bool operator !=(Division left, Division right)
        {
            return !Equals(left, right);
        }
    }
}
