namespace TelteZo.CoreObjects.Players
{
    /// <summary>
    /// An immutable amount whose equality and hash depend only on TotalMoney.
    /// </summary>
    public class Money
    {
        private const int Million = 1000000;
        private const int Thousand = 1000;

        public Money(int totalMoney)
        {
            TotalMoney = totalMoney;
        }

        /// <summary>
        /// A new instance on every access.
        /// </summary>
        public static Money Zero => new Money(0);

        public int TotalMoney { get; }

        /// <summary> Determines whether the specified object is equal to the current object. </summary>
        /// <returns> true if the specified object  is equal to the current object; otherwise, false. </returns>
        /// <param name="obj"> The object to compare with the current object. </param>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((Money) obj);
        }

        /// <summary> Serves as a hash function for a particular type. </summary>
        /// <returns> A hash code for the current object. </returns>
        public override int GetHashCode()
        {
            return TotalMoney;
        }

        public static bool operator ==(Money left, Money right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(Money left, Money right)
        {
            return !Equals(left, right);
        }

        public static Money operator -(Money first, Money second)
        {
            // Subtraction is addition of the negation, so a null operand counts as zero.
            return first + -second;
        }

        public static Money operator +(Money first, Money second)
        {
            // A null operand counts as zero. In the default unchecked context, a sum past int
            // range wraps.
            var firstTotal = first != null ? first.TotalMoney : 0;
            var secondTotal = second != null ? second.TotalMoney : 0;
            return new Money(firstTotal + secondTotal);
        }

        public static Money operator -(Money money)
        {
            return new Money(money != null ? -money.TotalMoney : 0);
        }

        public static bool operator >=(Money left, Money right)
        {
            // With nulls, > is false and == is true only when both are null, so null >= null is
            // true and null >= x is false.
            return left > right || left == right;
        }

        public static bool operator <=(Money left, Money right)
        {
            return left < right || left == right;
        }

        public static bool operator >(Money left, Money right)
        {
            // Any comparison with null is false in both directions.
            if (left == null || right == null) return false;

            return left.TotalMoney > right.TotalMoney;
        }

        public static bool operator <(Money left, Money right)
        {
            if (left == null || right == null) return false;

            return left.TotalMoney < right.TotalMoney;
        }

        public override string ToString()
        {
            // The thresholds are strict: 1000000 shows as "$1000K" and 1000 as "$1000", while
            // 1500000 shows as "$1.5M" and 2500 as "$2.5K". Negative amounts always take the plain
            // form.
            if (TotalMoney > Million)
            {
                var million = TotalMoney / (double)Million;
                return $"${million:0.##}M";
            }

            if (TotalMoney > Thousand)
            {
                var thousand = TotalMoney / (double)Thousand;
                return $"${thousand:0.##}K";
            }

            return $"${TotalMoney}";
        }

        protected bool Equals(Money other)
        {
            return TotalMoney == other.TotalMoney;
        }
    }
}
