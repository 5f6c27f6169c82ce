using System.Collections.Concurrent;

namespace Prog
{
    /// <summary>
    /// A queue that holds at most the number of items it was made with: adding to a full queue
    /// drops the oldest item (the indicators keep their last N quotes or values this way).
    /// </summary>
    public class FixedSizeQueue<T> : ConcurrentQueue<T>
    {
        private readonly int _limit;

        public FixedSizeQueue(int limit)
        {
            _limit = limit;
        }

        public new void Enqueue(T item)
        {
            base.Enqueue(item);
            while (Count > _limit && TryDequeue(out _))
            {
            }
        }

        /// <summary>First in, first out: the same bounded add, named for the sliding windows.</summary>
        public void EnqueueFiFo(T item)
        {
            Enqueue(item);
        }
    }
}
