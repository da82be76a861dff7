using System;
#if !NO_RUNTIME

namespace ProtoBuf.Meta
{
    /// <summary>
    /// Event arguments describing a lock that was contended.
    /// </summary>
    public class LockContentedEventArgs : EventArgs
    {

        private readonly string ownerTypeName;
        private readonly int ownerId;
        private readonly double milliseconds;

        /// <summary>
        /// The identity of the object whose lock was contended (this is the same object as "sender", boxed)
        /// </summary>
        public int OwnerId { get { return ownerId; } }
        /// <summary>
        /// The (best available) type-name of the object whose lock was contended (this is the same object as "sender", boxed)
        /// </summary>
        public string OwnerTypeName { get { return ownerTypeName; } }
        /// <summary>
        /// The duration (in ms) spent waiting to acquire the lock.
        /// </summary>
        public double Milliseconds { get { return milliseconds; } }
        /// <summary>
        /// Creates a new instance of the event-args.
        /// </summary>
        public LockContentedEventArgs(string ownerTypeName, int ownerId, double milliseconds)
        {
            this.ownerTypeName = ownerTypeName;
            this.ownerId = ownerId;
            this.milliseconds = milliseconds;
        }
    }
    /// <summary>
    /// Delegate type used to report lock contention.
    /// </summary>
    public delegate void LockContentedEventHandler(object sender, LockContentedEventArgs args);
}
#endif
