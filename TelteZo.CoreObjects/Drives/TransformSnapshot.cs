/*
 * One timestamped sample of a 2D position and rotation, ordered by its seconds since the start.
 */
using System;
using System.Runtime.Serialization;

namespace TelteZo.CoreObjects.Drives
{
	[DataContract]
	public class TransformSnapshot : IComparable<TransformSnapshot>
	{
        [DataMember]
        public int Id { get; set; }

		[DataMember]
		public double X { get; set; }
		
		[DataMember]
		public double Y { get; set; }

		[DataMember]
		public double ZRotation { get; set; }

		[DataMember]
		public double SecondsFromStart { get; set; }

        public int CompareTo(TransformSnapshot other)
        {
            // The same instance compares equal, and null sorts before any snapshot. Otherwise the
            // order follows SecondsFromStart, so sorting a list puts its samples in time order.
            if (this == other)
                return 0;

            if(other == null)
                return 1;

            return SecondsFromStart.CompareTo(other.SecondsFromStart);
        }
    }
}
