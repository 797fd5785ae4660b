/*
 * Extension methods that read a division's active mission. An ActiveMissionId of -1 means no
 * mission is active. The other helpers look up the active mission by its id in the Missions list.
 */
using TelteZo.CoreObjects.Drives;
using TelteZo.CoreObjects.Players;
using System;

namespace TelteZo.CoreObjects.Divisioning
{
    public static class DivisionHelper
    {
        public static bool IsMissionActive(this Division division)
        {
            return division.ActiveMissionId != -1;
        }

        public static Mission CurrentMission(this Division division)
        {
            return division.Missions.Find(m => m.Id == division.ActiveMissionId);
        }

        public static int GetActiveMissionIndex(this Division division)
        {
            if (!division.IsMissionActive())
                return -1;

            // Returns a 1-based position, so the first mission in the list gives 1 and no active
            // mission gives -1. If the id matches no mission, Find yields null and IndexOf(null) +
            // 1 gives 0.
            return division.Missions.IndexOf(division.CurrentMission()) + 1;
        }

        public static MissionTaskTypeConfiguration.MissionTaskType GetActiveMissionTasks(this Division division)
        {
            // With no active mission this returns NoTask instead of reading a mission.
            if (!division.IsMissionActive())
                return MissionTaskTypeConfiguration.MissionTaskType.NoTask;

            return division.CurrentMission().TaskTypesConf.TaskTypes;
        }
    }
}
