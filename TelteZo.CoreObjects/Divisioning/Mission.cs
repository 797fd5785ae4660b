/*
 * Plain data for one mission of a division: the tasks it offers and its time, health and weight
 * limits.
 */
namespace TelteZo.CoreObjects.Divisioning
{
    public class Mission
    {
        public int Id { get; set; }

        public int DivisionId { get; set; }

        public MissionTaskTypeConfiguration TaskTypesConf { get; set; }

        public float TimeLimitInSeconds { get; set; }

        public int HealthLimit { get; set; }

        public int WeightLimit { get; set; }
    }
}
