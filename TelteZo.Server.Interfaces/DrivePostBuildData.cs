/*
 * Bundles the results returned by CalculateAndSavePostBuildDataOfDrive so that one WCF call
 * carries back the division, the player and the participants.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using TelteZo.CoreObjects.Divisioning;
using TelteZo.CoreObjects.Players;

namespace TelteZo.Server.Interfaces
{
    [DataContract]
    public class DrivePostBuildData
    {
        [DataMember]
        public Division DivisionWithRecalculatedTimeLimits { get; set; }
        [DataMember]
        public Player UpdatedPlayer { get; set; }
        [DataMember]
        public List<Player> AllParticipantsWithRecalculatedRankings { get; set; }
    }
}
