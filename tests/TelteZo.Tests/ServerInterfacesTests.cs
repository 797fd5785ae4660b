/*
 * Checks that the WCF service contracts load through ContractDescription with exactly the expected
 * operations, and that DrivePostBuildData keeps its recalculated limits and rankings through the
 * data-contract serializer that WCF uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.Description;
using TelteZo.CoreObjects.Divisioning;
using TelteZo.CoreObjects.Players;
using TelteZo.Server.Interfaces;
using Xunit;

namespace TelteZo.Tests
{
    public class ServerInterfacesTests
    {
        [Fact]
        public void GameServiceContractLoadsWithItsOperations()
        {
            var contract = ContractDescription.GetContract(typeof(IGameService));
            // The names are compared as an ordered sequence, so an added, removed or renamed
            // operation fails the test, and so does a change in the order the contract reports
            // them.
            Assert.Equal(
                new[]
                {
                    "CreatePlayerAndReturnId", "GetStartupData", "GetDivisionInfo", "GetOpponentsForPlayer",
                    "GetOpponentsUnderDroppingLimitForPlayer", "CalculateAndSavePostBuildDataOfDrive",
                    "InsertTransformSnapshotsToDrive", "DropToLowerDivision", "SavePrimitivePropertiesOfPlayer", "Ping"
                },
                contract.Operations.Select(o => o.Name));

            // Reuses the round trip from CoreObjectsTests to check that the recalculated limits
            // and each participant's ranking cross the wire.
            var copy = CoreObjectsTests.RoundTrip(new DrivePostBuildData
            {
                DivisionWithRecalculatedTimeLimits = new Division { Id = 2, TimeLimitsAreCalculated = true, DropLimitTime = TimeSpan.FromSeconds(80) },
                UpdatedPlayer = new Player { Id = 5, Ranking = 1 },
                AllParticipantsWithRecalculatedRankings = new List<Player> { new Player { Id = 5, Ranking = 1 }, new Player { Id = 6, Ranking = 2 } }
            });
            Assert.True(copy.DivisionWithRecalculatedTimeLimits.TimeLimitsAreCalculated);
            Assert.Equal(TimeSpan.FromSeconds(80), copy.DivisionWithRecalculatedTimeLimits.DropLimitTime);
            Assert.Equal(1, copy.UpdatedPlayer.Ranking);
            Assert.Equal(new[] { 1, 2 }, copy.AllParticipantsWithRecalculatedRankings.Select(p => p.Ranking));
        }

        [Theory]
        [InlineData(typeof(IDivisionSharingService), "ShareDivisionsIfCorrectHour")]
        [InlineData(typeof(IDatabaseCleaningService), "CleanDatabase")]
        public void MaintenanceContractsLoadWithTheirOneOperation(Type contractType, string operation)
        {
            // Each maintenance contract must expose exactly one operation with the given name;
            // Assert.Single fails on zero or several.
            Assert.Equal(operation, Assert.Single(ContractDescription.GetContract(contractType).Operations).Name);
        }
    }
}
