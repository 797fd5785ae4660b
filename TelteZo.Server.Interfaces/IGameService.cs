/*
 * Defines the WCF game contract that clients call. The id returned by CreatePlayerAndReturnId is
 * the playerId that the later lookups take, and divisionId selects which division's info and
 * opponents are fetched. After a drive, CalculateAndSavePostBuildDataOfDrive returns a
 * DrivePostBuildData holding the recalculated division, the updated player and the rankings.
 * Snapshots are attached separately, by drive id.
 */
using System.Collections.Generic;
using System.ServiceModel;
using TelteZo.CoreObjects;
using TelteZo.CoreObjects.Divisioning;
using TelteZo.CoreObjects.Drives;
using TelteZo.CoreObjects.Players;

namespace TelteZo.Server.Interfaces
{
    [ServiceContract]
    public interface IGameService
    {
        [OperationContract]
        int CreatePlayerAndReturnId(string name);
        [OperationContract]
        StartupData GetStartupData(int playerId);

        [OperationContract]
        DivisionInfo GetDivisionInfo(int playerId, int divisionId);
        [OperationContract]
        List<Player> GetOpponentsForPlayer(int playerId, int divisionId, int opponentCount);
        [OperationContract]
        List<Player> GetOpponentsUnderDroppingLimitForPlayer(int playerId, int divisionId, int opponentCount);

        /// <summary>
        /// Participants are passed in only as ids, but the result sends full Player objects back
        /// for them.
        /// </summary>
        [OperationContract]
        DrivePostBuildData CalculateAndSavePostBuildDataOfDrive(Division division, Player player, List<int> idsOfAllParticipants);
        [OperationContract]
        void InsertTransformSnapshotsToDrive(int driveId, List<TransformSnapshot> transforms);
        [OperationContract]
        void DropToLowerDivision(Player player, Division divisionToDrop);
        [OperationContract]
        void SavePrimitivePropertiesOfPlayer(Player player);

        [OperationContract]
        bool Ping();
    }
}
