/*
 * Describes a mission's optional tasks as a set of bit flags, and turns a pair of flag sets into
 * per-task completion results.
 */
using TelteZo.CoreObjects.Players;
using System;
using System.Collections.Generic;

namespace TelteZo.CoreObjects.Divisioning
{
    public class MissionTaskTypeConfiguration
    {
        /// <summary>
        /// Indicates that the missions has any optional tasks that can be completed or not.
        /// </summary>
        public MissionTaskType TaskTypes;

        /// <summary>
        /// The values are distinct powers of two, so several tasks combine with | into one value.
        /// </summary>
        public enum MissionTaskType
        {
            NoTask = 0,
            GoalReached = 1, 
            TimeLimit = 2,
            HealthLimit = 4,
            WeightLimit = 8
        }

        public static Dictionary<MissionTaskType, bool> GetCompletedTasks(MissionTaskType tasks, MissionTaskType completedTasks)
        {
            var result = new Dictionary<MissionTaskType, bool>();
            // Enum.GetValues includes NoTask, but masking with 0 always gives NoTask, so NoTask
            // never enters the result. For example, tasks = GoalReached|TimeLimit (3) and
            // completed = TimeLimit (2) give GoalReached false and TimeLimit true.
            foreach (MissionTaskType flag in Enum.GetValues(typeof(MissionTaskType)))
            {
                if((tasks & flag) != MissionTaskType.NoTask)
                    result.Add(flag, (completedTasks & flag) != MissionTaskType.NoTask);
            }
            return result;
        } 

        public static int GetCompletedTasksCount(MissionTaskType tasks, MissionTaskType completedTasks)
        {
            int counter = 0;
            // Counts only the entries marked true, so the example above yields 1. Completed flags
            // that are not among the tasks are not counted.
            foreach (var vp in GetCompletedTasks(tasks, completedTasks))
			{
                if (vp.Value)
                    counter++;
			}
            return counter;
        }
    }
}
