/*
 * Checks the core game objects through their public members: Money arithmetic and display, change
 * events that fire only when a value really differs, which drive counts as best, how divisions
 * find their active mission, how tasks and rewards are counted, and what survives serialization.
 * RoundTrip is internal and static so ServerInterfacesTests can reuse it for the service data
 * types. Each test builds its own objects, so no state is shared between tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using TelteZo.CoreObjects;
using TelteZo.CoreObjects.Divisioning;
using TelteZo.CoreObjects.Drives;
using TelteZo.CoreObjects.Players;
using Xunit;
using TaskType = TelteZo.CoreObjects.Divisioning.MissionTaskTypeConfiguration.MissionTaskType;

namespace TelteZo.Tests
{
    public class CoreObjectsTests
    {
        /// <summary>
        /// Writes and reads back a value with the serializer that WCF uses for data contracts.
        /// </summary>
        internal static T RoundTrip<T>(T value)
        {
            var serializer = new DataContractSerializer(typeof(T));
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, value);
                // WriteObject leaves the position at the end; without rewinding, ReadObject would
                // start after the written data.
                stream.Position = 0;
                return (T)serializer.ReadObject(stream);
            }
        }

        [Fact]
        public void MoneyCalculatesComparesAndDisplaysAmounts()
        {
            var five = new Money(5000);
            var two = new Money(2000);
            Assert.Equal(7000, (five + two).TotalMoney);
            Assert.Equal(3000, (five - two).TotalMoney);
            Assert.Equal(-5000, (-five).TotalMoney);
            // A null operand counts as no money: 5000 + null stays 5000, and null - 2000 gives
            // -2000.
            Assert.Equal(5000, (five + null).TotalMoney);
            Assert.Equal(-2000, (null - two).TotalMoney);
            Assert.True(two < five && five > two && two <= new Money(2000) && five >= new Money(5000));
            // Every comparison with a null side is false in both directions, so null is neither
            // less nor greater than an amount.
            Assert.False(five < two || two > five || null < five || null > five || five < null || five > null);
            Assert.True(new Money(2000) == two && new Money(2000).Equals(two) && two != five);

            // These strings fix the display format exactly, including where the K and M suffixes
            // appear and that 1000 and negative amounts print in full.
            Assert.Equal("$1000K", new Money(1000000).ToString());
            Assert.Equal("$1.5M", new Money(1500000).ToString());
            Assert.Equal("$2.5K", new Money(2500).ToString());
            Assert.Equal("$1000", new Money(1000).ToString());
            Assert.Equal("$-2500", new Money(-2500).ToString());
        }

        [Fact]
        public void PlayerRaisesChangeEventsOnlyOnRealChanges()
        {
            // Starting values are set before any handler is attached, and SetPractiseDivisions is
            // called here for the same reason, so none of their events are counted.
            var player = new Player { Money = new Money(100), Stars = 10, RemainingRacesInCurrentShare = 5 };
            player.SetPractiseDivisions(new List<Division>());
            var raised = new List<string>();
            StarsChangedEventArgs starsArgs = null;
            player.MoneyChanged += (sender, e) => raised.Add("Money");
            player.StarsChanged += (sender, e) => { raised.Add("Stars"); starsArgs = e; };
            player.RemainingRacesChanged += (sender, e) => raised.Add("Races");
            player.HasEarnedMoneyFromRaceChanged += (sender, e) => raised.Add("Earned");
            player.PractiseDivisionsChanged += (sender, e) => raised.Add("Practise");

            // Assigning the values already held must raise no event.
            player.Money = new Money(100);
            player.Stars = 10;
            player.RemainingRacesInCurrentShare = 5;
            player.HasEarnedMoneyFromRace = false;
            Assert.Empty(raised);

            player.Money = new Money(150);
            player.Stars = 7;
            player.RemainingRacesInCurrentShare = 4;
            player.HasEarnedMoneyFromRace = true;
            // Events arrive in the order of the assignments.
            Assert.Equal(new[] { "Money", "Stars", "Races", "Earned" }, raised);
            // Changement is NewCount minus OldCount: 7 - 10 = -3.
            Assert.Equal(new[] { 7, 10, -3 }, new[] { starsArgs.NewCount, starsArgs.OldCount, starsArgs.Changement });

            // After DeleteListenersFromEvents, each change below, the added practise division
            // included, reaches no handler, so the count stays at 4.
            player.DeleteListenersFromEvents();
            player.Money = new Money(1);
            player.Stars = 1;
            player.RemainingRacesInCurrentShare = 1;
            player.HasEarnedMoneyFromRace = false;
            player.AddPractiseDivision(new Division { Id = 1 });
            Assert.Equal(4, raised.Count);
        }

        [Fact]
        public void BestDriveIsReplacedOnlyByAFasterDrive()
        {
            var player = new Player();
            var first = new Drive { ElapsedTime = TimeSpan.FromSeconds(90) };
            // A player with no best drive yet accepts any drive as better.
            Assert.True(first.IsBetterThan(player.BestDrive));
            player.BestDrive = first;
            Assert.Equal(TimeSpan.FromSeconds(90), player.ElapsedTimeOfBestDrive);
            // An equal time is not better; only a strictly shorter one is.
            Assert.False(new Drive { ElapsedTime = TimeSpan.FromSeconds(90) }.IsBetterThan(first));
            Assert.True(new Drive { ElapsedTime = TimeSpan.FromSeconds(80) }.IsBetterThan(first));
            player.BestDrive = null;
            Assert.Null(player.ElapsedTimeOfBestDrive);
            // A 30-hour time reads back as 23 hours, so elapsed times are expected to be capped
            // there.
            Assert.Equal(TimeSpan.FromHours(23), new Drive { ElapsedTime = TimeSpan.FromHours(30) }.ElapsedTime);

            // CopyRankings takes both the absolute and the relative ranking from the other player.
            player.CopyRankings(new Player { Ranking = 3, RelativeRanking = 0.25 });
            Assert.Equal(3, player.Ranking);
            Assert.Equal(0.25, player.RelativeRanking);
        }

        [Fact]
        public void PractiseDivisionsSkipAnExistingId()
        {
            var player = new Player();
            player.SetPractiseDivisions(new[] { new Division { Id = 1 } });
            // The view is read before the second division is added and still shows it afterwards,
            // so PractiseDivisions is expected to reflect later changes.
            var view = player.PractiseDivisions;
            var changes = 0;
            player.PractiseDivisionsChanged += (sender, e) => changes++;

            // Divisions are matched by Id, so a second one with Id 1 is skipped without an event
            // even though its Name differs.
            player.AddPractiseDivision(new Division { Id = 1, Name = "Same id" });
            Assert.Equal(0, changes);
            player.AddPractiseDivision(new Division { Id = 2 });
            Assert.Equal(1, changes);
            Assert.Equal(new[] { 1, 2 }, view.Select(d => d.Id));
        }

        [Fact]
        public void ComponentLevelsRaiseEventsOnlyOnRealChanges()
        {
            var levels = ComponentLevels.CreateStartStateLevels();
            // The start state has two wheels, two springs and motor power level 0.
            Assert.Equal(new[] { 2, 2, 0 }, new[] { levels.MaxWheelCount, levels.MaxSpringCount, levels.MotorPowerLevel });
            var raised = new List<string>();
            levels.MaxWheelCountChanged += (sender, e) => raised.Add("Wheels");
            levels.MaxSpringCountChanged += (sender, e) => raised.Add("Springs");
            levels.WheelImageChanged += (sender, e) => raised.Add("WheelImage");

            levels.MaxWheelCount = 2;
            levels.MaxSpringCount = 2;
            levels.MotorPowerLevel = 0;
            Assert.Empty(raised);
            levels.MaxWheelCount = 3;
            levels.MaxSpringCount = 3;
            // Changing MotorPowerLevel from 0 to 1 is expected to raise WheelImageChanged.
            levels.MotorPowerLevel = 1;
            Assert.Equal(new[] { "Wheels", "Springs", "WheelImage" }, raised);

            var player = new Player();
            // Repeated reads must return the same instance, so handlers attached through one read
            // see changes made through the next.
            Assert.Same(player.ComponentLevels, player.ComponentLevels);
        }

        [Fact]
        public void UpgradingStatusKeepsLevelsThroughJson()
        {
            var status = new UpgradingStatus();
            status.SetLevelOfUpgradeType(1, 2);
            status.SetLevelOfUpgradeType(3, 5);
            // Setting a type twice keeps the last level, 6; a type never set reads back as 0.
            status.SetLevelOfUpgradeType(3, 6);

            var copy = JsonConvert.DeserializeObject<UpgradingStatus>(JsonConvert.SerializeObject(status));
            Assert.Equal(2, copy.GetLevelOfUpgradeType(1));
            Assert.Equal(6, copy.GetLevelOfUpgradeType(3));
            Assert.Equal(0, copy.GetLevelOfUpgradeType(2));
        }

        [Fact]
        public void DivisionsCopyLimitsCompareByIdAndFindTheActiveMission()
        {
            var weightMission = new Mission { Id = 6, TaskTypesConf = new MissionTaskTypeConfiguration { TaskTypes = TaskType.WeightLimit } };
            var division = new Division { Id = 1, Missions = new List<Mission> { new Mission { Id = 5 }, weightMission }, ActiveMissionId = -1 };
            // CopyTimeLimits carries over both limit times and the calculated flag.
            division.CopyTimeLimits(new Division
            {
                AdvanceLimitTime = TimeSpan.FromSeconds(60),
                DropLimitTime = TimeSpan.FromSeconds(90),
                TimeLimitsAreCalculated = true
            });
            Assert.Equal(TimeSpan.FromSeconds(60), division.AdvanceLimitTime);
            Assert.Equal(TimeSpan.FromSeconds(90), division.DropLimitTime);
            Assert.True(division.TimeLimitsAreCalculated);
            // Divisions compare equal by Id alone; a different Name does not matter.
            Assert.True(division == new Division { Id = 1, Name = "Other" });
            Assert.NotEqual(division, new Division { Id = 2 });

            // ActiveMissionId -1 matches no mission: not active, index -1, and NoTask as the task
            // set.
            Assert.False(division.IsMissionActive());
            Assert.Equal(-1, division.GetActiveMissionIndex());
            Assert.Equal(TaskType.NoTask, division.GetActiveMissionTasks());

            division.ActiveMissionId = 6;
            Assert.True(division.IsMissionActive());
            Assert.Same(weightMission, division.CurrentMission());
            // The index is 1-based: mission 6 is second in the list, so 2.
            Assert.Equal(2, division.GetActiveMissionIndex());
            Assert.Equal(TaskType.WeightLimit, division.GetActiveMissionTasks());

            division.ActiveMissionId = 9;
            // An Id that is not in the list gives 0, unlike the -1 for the unset case.
            Assert.Equal(0, division.GetActiveMissionIndex());
        }

        [Fact]
        public void MissionTasksCountOnlyRequiredCompletedTasks()
        {
            var tasks = TaskType.TimeLimit | TaskType.HealthLimit;
            // The result maps each required task to whether it was completed: TimeLimit false,
            // HealthLimit true.
            Assert.Equal(
                new Dictionary<TaskType, bool> { { TaskType.TimeLimit, false }, { TaskType.HealthLimit, true } },
                MissionTaskTypeConfiguration.GetCompletedTasks(tasks, TaskType.HealthLimit));
            // Only flags both required and completed count: of TimeLimit and HealthLimit, only
            // HealthLimit is in the completed set, so 1.
            Assert.Equal(1, MissionTaskTypeConfiguration.GetCompletedTasksCount(tasks, TaskType.HealthLimit | TaskType.WeightLimit | TaskType.GoalReached));
        }

        [Fact]
        public void RewardsArePaidForPlacesOneToFourWithThreeOpponents()
        {
            var rewards = new DivisionRewardConfiguration { RewardOfFirst = 400, RewardOfSecond = 300, RewardOfThird = 200, RewardOfFourth = 100 };
            // With three opponents, places 1 to 4 get the four configured rewards and place 5 gets
            // 0.
            Assert.Equal(new[] { 400, 300, 200, 100, 0 }, Enumerable.Range(1, 5).Select(ranking => rewards.GetRewardForRanking(ranking, 3)));
            // With two opponents even first place pays 0, so the reward depends on the field size
            // as well as the place.
            Assert.Equal(0, rewards.GetRewardForRanking(1, 2));
        }

        [Fact]
        public void SnapshotsSortBySecondsFromStart()
        {
            var late = new TransformSnapshot { Id = 1, X = 1, SecondsFromStart = 2.5 };
            var early = new TransformSnapshot { Id = 2, X = 9, SecondsFromStart = 0.5 };
            var snapshots = new List<TransformSnapshot> { late, null, early };
            // Sorting goes by SecondsFromStart, not by Id or X, and the null entry goes first.
            snapshots.Sort();
            Assert.Equal(new[] { null, early, late }, snapshots);
            // A snapshot compares greater than null, which is what puts null at the front.
            Assert.True(early.CompareTo(null) > 0);
        }

        [Fact]
        public void StartupDataCrossesTheWireWithDataMembersOnly()
        {
            var bestDrive = new Drive { Id = 9, ElapsedTime = TimeSpan.FromSeconds(75) };
            bestDrive.Transforms.Add(new TransformSnapshot { Id = 1, X = 1.5, Y = 2, ZRotation = 90, SecondsFromStart = 0.5 });
            var division = new Division { Id = 3, Name = "Pro", AllTimeBestDrive = bestDrive, NameOfAllTimeBestPlayer = "Ace" };
            var player = new Player { Id = 4, Name = "Ace", Division = division, BestDrive = bestDrive, Stars = 12, Ranking = 2 };

            // IsOffline is set before the trip but is expected back as false, like the other
            // values that are not data members.
            var copy = RoundTrip(new StartupData(new List<Division> { division }, player) { IsOffline = true });
            Assert.Equal(new[] { 4, 3, 2 }, new[] { copy.Player.Id, copy.Player.Division.Id, copy.Player.Ranking });
            Assert.Equal("Ace", copy.Player.Name);
            Assert.Equal(TimeSpan.FromSeconds(75), copy.Player.ElapsedTimeOfBestDrive);
            var snapshot = Assert.Single(copy.Player.BestDrive.Transforms);
            Assert.Equal(new[] { 1.5, 2, 90, 0.5 }, new[] { snapshot.X, snapshot.Y, snapshot.ZRotation, snapshot.SecondsFromStart });
            Assert.Equal(3, Assert.Single(copy.AllDivisions).Id);
            // Division Name and player Stars come back empty, while the Ids, Ranking, the player's
            // Name and the best drive with its transform survive.
            Assert.Null(copy.AllDivisions[0].Name);
            Assert.Equal(0, copy.Player.Stars);
            Assert.False(copy.IsOffline);

            // DivisionInfo takes the best drive and its player's name from the Division it wraps.
            var info = new DivisionInfo { Division = copy.AllDivisions[0] };
            Assert.Equal(TimeSpan.FromSeconds(75), info.AllTimeBestDrive.ElapsedTime);
            Assert.Equal("Ace", info.AllTimeBestDrivePlayerName);
        }
    }
}
