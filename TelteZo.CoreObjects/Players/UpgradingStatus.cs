/*
 * Stores one upgrade level per upgrade type index, with 0 for any index never set.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace TelteZo.CoreObjects.Players
{
    public class UpgradingStatus
    {
        /// <summary>
        /// JsonProperty makes Json.NET include this private field, because no public member exposes
        /// the levels.
        /// </summary>
        [JsonProperty]
        readonly Dictionary<int, int> _upgradeLevelsByTypeIndexes;

        public UpgradingStatus()
        {
            _upgradeLevelsByTypeIndexes = new Dictionary<int, int>();
        }

        public int GetLevelOfUpgradeType(int upgradeTypeIndex)
        {
            if (_upgradeLevelsByTypeIndexes.ContainsKey(upgradeTypeIndex))
                return _upgradeLevelsByTypeIndexes[upgradeTypeIndex];
            return 0;
        }

        public void SetLevelOfUpgradeType(int upgradeTypeIndex, int level)
        {
            // Indexer assignment adds a missing key or overwrites an existing one, so only the
            // last level set is kept.
            _upgradeLevelsByTypeIndexes[upgradeTypeIndex] = level;
        }
    }
}
