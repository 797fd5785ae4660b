/*
 * Bundles what startup needs: every division and the player, which are serialized, plus flags for
 * division change and online state, which are not.
 */
using TelteZo.CoreObjects.Divisioning;
using TelteZo.CoreObjects.Players;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TelteZo.CoreObjects
{
    [DataContract]
    public class StartupData
    {
        public StartupData(IList<Division> allDivisions, Player player)
        {
            AllDivisions = allDivisions;
            Player = player;
        }

        [DataMember]
        public IList<Division> AllDivisions { get; set; }

        [DataMember]
        public Player Player { get; set; }

        /// <summary>
        /// Not data members, so after deserialization these keep their defaults: Unchanged, false
        /// and false.
        /// </summary>
        public DivisionChangingStatus DivisionChangingStatus { get; set; }

        public bool IsOffline { get; set; }

        public bool WasOnlineBeforeStartedLoading { get; set; }
    }
}
