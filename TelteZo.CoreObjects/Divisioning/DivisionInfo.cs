/*
 * Serializable bundle of one division, two player lists and the requesting player.
 */
using TelteZo.CoreObjects.Drives;
using TelteZo.CoreObjects.Players;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TelteZo.CoreObjects.Divisioning
{
    [DataContract]
    public class DivisionInfo
    {
        [DataMember]
        public Division Division { get; set; }

        [DataMember]
        public List<Player> TopPlayers { get; set; }

        [DataMember]
        public List<Player> OverviewPlayers { get; set; }

        [DataMember]
        public Player Self { get; set; }

        /// <summary>
        /// These two are not data members and read through Division, so Division must be set before
        /// they are used.
        /// </summary>
        public Drive AllTimeBestDrive { get { return Division.AllTimeBestDrive; } }

        public string AllTimeBestDrivePlayerName { get { return Division.NameOfAllTimeBestPlayer; } }
    }
}
