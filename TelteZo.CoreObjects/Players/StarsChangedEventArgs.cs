/*
 * Event data holding a star count before and after a change.
 */
using System;

namespace TelteZo.CoreObjects.Players
{
    public class StarsChangedEventArgs : EventArgs
    {
        public StarsChangedEventArgs(int newCount, int oldCount)
        {
            NewCount = newCount;
            OldCount = oldCount;
        }

        public int NewCount { get; }

        public int OldCount { get; }

        /// <summary>
        /// This is a signed difference; for example, 5 new and 8 old give -3.
        /// </summary>
        public int Changement { get { return NewCount - OldCount; } }
    }
}
