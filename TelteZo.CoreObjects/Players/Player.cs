/*
 * Holds one player's state: the members marked for data-contract serialization (identity,
 * division, best drive, rankings, remaining races) and in-memory game state such as money, stars,
 * upgrades and practise divisions. Setters for money, stars, remaining races and the earned-money
 * flag raise their event only when the value actually changes. Equality and hashing use only Id.
 * SetPractiseDivisions must run before PractiseDivisions is read or AddPractiseDivision is called,
 * because the backing list starts out null.
 */
namespace TelteZo.CoreObjects.Players
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Runtime.Serialization;

    using Divisioning;
    using Drives;

    [DataContract]
    public class Player
    {
        public static int DefaultCountOfRacesInShare = 20;
        private ComponentLevels _componentLevels;
        private bool _hasEarnedMoneyFromRace;

        private Money _money;
        private List<Division> _practiseDivisions;

        private int _stars;
        private int _remainingRacesInCurrentShare;

        private Drive _bestDrive;

        public Player()
        {
            AlreadyPractisedDivisions = new List<Division>();
        }

        public event EventHandler MoneyChanged;
        public event EventHandler<StarsChangedEventArgs> StarsChanged;
        public event EventHandler PractiseDivisionsChanged;
        public event EventHandler HasEarnedMoneyFromRaceChanged;
        public event EventHandler RemainingRacesChanged;

        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public Division Division { get; set; }

        [DataMember]
        public Drive BestDrive
        {
            get { return _bestDrive; }
            set
            {
                _bestDrive = value;

                // Keeps the elapsed time in step with the drive. Assigning null clears it, and its
                // private setter means it can only change through this property.
                ElapsedTimeOfBestDrive = _bestDrive?.ElapsedTime;
            }
        }

        [DataMember]
        public TimeSpan? ElapsedTimeOfBestDrive { get; private set; }

        [DataMember]
        public int RemainingRacesInCurrentShare
        {
            get { return _remainingRacesInCurrentShare; }
            set
            {
                // Assigning the same count again raises no RemainingRacesChanged.
                if (_remainingRacesInCurrentShare != value)
                {
                    _remainingRacesInCurrentShare = value;
                    RemainingRacesChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        [DataMember]
        public int Ranking { get; set; }

        [DataMember]
        public double RelativeRanking { get; set; }
        public bool HasEarnedMoneyFromRace
        {
            get { return _hasEarnedMoneyFromRace; }
            set
            {
                if (_hasEarnedMoneyFromRace != value)
                {
                    _hasEarnedMoneyFromRace = value;
                    HasEarnedMoneyFromRaceChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public Money Money
        {
            get { return _money; }
            set
            {
                // The comparison uses Money's equality, which compares TotalMoney. Replacing $500
                // with a new Money(500) raises no event, and neither does null replacing null.
                if (_money != value)
                {
                    _money = value;
                    MoneyChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public int Stars
        {
            get { return _stars; }
            set
            {
                if (_stars != value)
                {
                    // The previous value is captured before overwriting so the event args carry
                    // both values, new first and previous second.
                    var prevStars = _stars;
                    _stars = value;

                    StarsChanged?.Invoke(this, new StarsChangedEventArgs(value, prevStars));
                }
            }
        }

        public UpgradingStatus UpgradingStatus { get; set; }

        /// <summary>
        /// Start-state levels are created on first read and then reused.
        /// </summary>
        public ComponentLevels ComponentLevels => _componentLevels
                                                  ?? (_componentLevels = ComponentLevels.CreateStartStateLevels());

        /// <summary>
        /// Each read makes a new read-only wrapper over the live list, so later additions show
        /// through it.
        /// </summary>
        public ReadOnlyCollection<Division> PractiseDivisions => new ReadOnlyCollection<Division>(_practiseDivisions);

        public List<Division> AlreadyPractisedDivisions { get; set; }

        public void SetPractiseDivisions(IEnumerable<Division> divisions)
        {
            // Copies the sequence into a new list. Replacing the list this way does not raise
            // PractiseDivisionsChanged.
            _practiseDivisions = divisions.ToList();
        }

        public void AddPractiseDivision(Division division)
        {
            // Contains uses Division equality, which compares Id. A division whose Id is already
            // present is ignored and raises no event.
            if (_practiseDivisions.Contains(division)) return;

            _practiseDivisions.Add(division);
            PractiseDivisionsChanged?.Invoke(this, EventArgs.Empty);
        }

        public void CopyRankings(Player other)
        {
            Ranking = other.Ranking;
            RelativeRanking = other.RelativeRanking;
        }

        /// <summary>
        /// Sets all five event fields to null, so every subscriber is dropped at once.
        /// </summary>
        public void DeleteListenersFromEvents()
        {
            StarsChanged = null;
            MoneyChanged = null;
            PractiseDivisionsChanged = null;
            HasEarnedMoneyFromRaceChanged = null;
            RemainingRacesChanged = null;
        }

        /// <summary>
        /// Only Id is compared, which matches GetHashCode returning Id.
        /// </summary>
        protected bool Equals(Player other)
        {
            return Id == other.Id;
        }

        /// <summary> Determines whether the specified object is equal to this instance. </summary>
        /// <param name="obj">The object to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified object is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // An instance of a derived type never equals a base Player, even with the same Id.
            if (obj.GetType() != GetType()) return false;
            return Equals((Player)obj);
        }

        /// <summary> Returns a hash code for this instance. </summary>
        /// <returns> A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. </returns>
        public override int GetHashCode()
        {
            return Id;
        }

        public static bool operator ==(Player left, Player right)
        {
            // The static object.Equals treats two nulls as equal and one null as unequal before
            // calling the override.
            return Equals(left, right);
        }

        public static bool operator !=(Player left, Player right)
        {
            return !Equals(left, right);
        }
    }
}
