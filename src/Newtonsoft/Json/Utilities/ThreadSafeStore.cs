/*
 * Caches one value per key and creates it on the first request with the supplied function. Reads
 * go to the dictionary without locking. Writes happen under a lock: they copy the dictionary, add
 * the key and swap in the copy, so a reader never sees a dictionary while it is being changed.
 */
using System;
using System.Collections.Generic;

namespace Newtonsoft.Json.Utilities
{
    internal class ThreadSafeStore<TKey, TValue>
    {
        private Dictionary<TKey, TValue> _store;
        private readonly object _lock = new object();
        private readonly Func<TKey, TValue> _creator;

        public ThreadSafeStore(Func<TKey, TValue> creator)
        {
            // A null creator is rejected up front, since every cache miss calls it.
            if (creator == null)
                throw new ArgumentNullException("creator");

            this._creator = creator;
        }

        public TValue Get(TKey key)
        {
            if (_store == null)
                return AddValue(key);

            TValue value;
            if (!_store.TryGetValue(key, out value))
                return AddValue(key);

            return value;
        }

        private TValue AddValue(TKey key)
        {
            // The creator runs outside the lock, so two threads missing the same key may both run
            // it, and only the first stored value is kept and returned.
            TValue value = _creator(key);

            lock (_lock)
            {
                if (_store == null)
                {
                    _store = new Dictionary<TKey, TValue>();
                    _store[key] = value;
                }
                else
                {
                    // double check locking
                    TValue check;
                    if (_store.TryGetValue(key, out check))
                        return check;

                    Dictionary<TKey, TValue> newStore = new Dictionary<TKey, TValue>(_store);
                    newStore[key] = value;

                    _store = newStore;
                }

                return value;
            }
        }
    }
}
