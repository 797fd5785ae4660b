/*
 * Walks one player through a race the way the client and the server would. It builds a division
 * with one active mission and a reward table, then pays the reward for the finishing place, adds
 * stars, keeps the faster drive as the best one and reports which mission tasks were completed. It
 * then round-trips the upgrade levels through Json.NET and the startup data through
 * DataContractSerializer, and lists the operations WCF finds on IGameService. All steps share one
 * player and one division, and the handlers attached early print each later money and star change.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.ServiceModel.Description;
using Newtonsoft.Json;
using TelteZo.CoreObjects;
using TelteZo.CoreObjects.Divisioning;
using TelteZo.CoreObjects.Drives;
using TelteZo.CoreObjects.Players;
using TelteZo.Server.Interfaces;

namespace TelteZo.Example
{
    /// <summary>
    /// One race of one player, as the game client and the game server handle it through the two
    /// libraries.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            // The flags combine two required tasks; the division below points ActiveMissionId at
            // this mission's Id 7, which is what makes it the active one.
            var mission = new Mission
            {
                Id = 7,
                DivisionId = 1,
                TaskTypesConf = new MissionTaskTypeConfiguration
                {
                    TaskTypes = MissionTaskTypeConfiguration.MissionTaskType.TimeLimit
                                | MissionTaskTypeConfiguration.MissionTaskType.HealthLimit
                }
            };
            var division = new Division
            {
                Id = 1,
                Name = "Rookie",
                RewardConfiguration = new DivisionRewardConfiguration
                {
                    RewardOfFirst = 1500,
                    RewardOfSecond = 800,
                    RewardOfThird = 400,
                    RewardOfFourth = 100
                },
                Missions = new List<Mission> { mission },
                ActiveMissionId = 7
            };

            var player = new Player { Id = 42, Name = "Driver", Division = division, Money = new Money(2500) };
            player.BestDrive = new Drive { Id = 1, ElapsedTime = TimeSpan.FromSeconds(95) };
            player.MoneyChanged += (sender, e) => Console.WriteLine($"Money changed: {player.Money}");
            // The format string prints the change with its sign, so a gain of three shows as +3
            // and a loss of three as -3.
            player.StarsChanged += (sender, e) =>
                Console.WriteLine($"Stars changed: {e.OldCount} -> {e.NewCount} ({e.Changement:+0;-0})");

            // The race: second place against three opponents, with only the health task completed.
            const int ranking = 2;
            const int opponentCount = 3;
            var drive = new Drive { Id = 2, ElapsedTime = TimeSpan.FromSeconds(88.5) };
            // As the reward test expects, three opponents make places one to four paid, so place 2
            // yields RewardOfSecond, 800.
            var reward = new Money(division.RewardConfiguration.GetRewardForRanking(ranking, opponentCount));
            Console.WriteLine($"Reward for place {ranking} against {opponentCount} opponents: {reward}");
            // 2500 plus 800 gives 3300, a real change, so the MoneyChanged handler prints.
            player.Money += reward;
            player.Stars += 3;
            // 88.5 seconds beats the stored 95, so the new drive replaces the best one.
            if (drive.IsBetterThan(player.BestDrive))
                player.BestDrive = drive;
            Console.WriteLine($"Best drive: {player.ElapsedTimeOfBestDrive}");

            var tasks = division.GetActiveMissionTasks();
            const MissionTaskTypeConfiguration.MissionTaskType completedTasks = MissionTaskTypeConfiguration.MissionTaskType.HealthLimit;
            // Mission 7 is the only mission in the list, and the index is 1-based as the division
            // test expects, so the printed number is 1.
            Console.WriteLine($"Mission {division.CurrentMission().Id} active: {division.IsMissionActive()}, "
                              + $"number {division.GetActiveMissionIndex()}, tasks: "
                              + string.Join(", ", MissionTaskTypeConfiguration.GetCompletedTasks(tasks, completedTasks)));
            // Of the two required tasks only HealthLimit is completed, so the count is 1.
            Console.WriteLine($"Mission tasks completed: {MissionTaskTypeConfiguration.GetCompletedTasksCount(tasks, completedTasks)}");

            player.UpgradingStatus = new UpgradingStatus();
            player.UpgradingStatus.SetLevelOfUpgradeType(0, 3);
            var json = JsonConvert.SerializeObject(player.UpgradingStatus);
            var upgrades = JsonConvert.DeserializeObject<UpgradingStatus>(json);
            Console.WriteLine($"Upgrades as JSON: {json}; level of type 0 read back: {upgrades.GetLevelOfUpgradeType(0)}");

            // GetStartupData sends this through WCF's DataContractSerializer.
            var serializer = new DataContractSerializer(typeof(StartupData));
            var stream = new MemoryStream();
            serializer.WriteObject(stream, new StartupData(new List<Division> { division }, player));
            // WriteObject leaves the stream at its end, so it must be rewound before ReadObject
            // can read what was written.
            stream.Position = 0;
            var startupData = (StartupData)serializer.ReadObject(stream);
            Console.WriteLine($"Startup data read back: {startupData.Player.Name}, best drive "
                              + $"{startupData.Player.BestDrive.ElapsedTime}, {startupData.AllDivisions.Count} division(s)");

            var contract = ContractDescription.GetContract(typeof(IGameService));
            Console.WriteLine($"{contract.Name} operations:");
            foreach (var operation in contract.Operations)
                Console.WriteLine($"  {operation.Name}");
        }
    }
}
