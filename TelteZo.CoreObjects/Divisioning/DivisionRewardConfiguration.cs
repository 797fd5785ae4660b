/*
 * Holds the reward amounts for the top four rankings and for a mission task, and maps a ranking to
 * its reward.
 */
namespace TelteZo.CoreObjects.Divisioning
{
    public class DivisionRewardConfiguration
    {
        public int RewardOfFirst { get; set; }

        public int RewardOfSecond { get; set; }

        public int RewardOfThird { get; set; }

        public int RewardOfFourth { get; set; }

        public int RewardOfMissionTask { get; set; }

        public int GetRewardForRanking(int ranking, int opponentCount)
        {
            // With fewer than three opponents, no ranking earns anything. For example, ranking 1
            // with 2 opponents returns 0, but with 3 it returns RewardOfFirst. Rankings outside 1
            // to 4 also return 0.
            if (opponentCount < 3)
                return 0;

            switch (ranking)
            {
                case 1: return RewardOfFirst;
                case 2: return RewardOfSecond;
                case 3: return RewardOfThird;
                case 4: return RewardOfFourth;
                default: return 0;
            }
        }
    }
}
