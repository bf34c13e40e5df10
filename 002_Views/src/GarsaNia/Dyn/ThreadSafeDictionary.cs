/*
 * Keeps every published Dictionary unchanged. Add, Remove and the indexer setter copy the
 * snapshot, change the copy and publish it with Interlocked.CompareExchange, retrying when another
 * thread published first. Reads use whichever snapshot `current` holds at that moment, without a
 * lock. Each such write costs a full copy of the contents. TypeComparer, further down, chains
 * Comparison delegates and returns the first nonzero result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace GARSANIA.Dyn
{
   internal class ThreadSafeDictionary<TKey, TValue> :
      ICollection<KeyValuePair<TKey, TValue>>,
      IDictionary<TKey, TValue>
   {
      /// <summary>
      /// Volatile so each read sees the latest published snapshot; a dictionary is only changed
      /// before it is stored here, never after.
      /// </summary>
      private volatile Dictionary<TKey, TValue> current;        
    	   
      public void Add(TKey key, TValue value) {
         Dictionary<TKey, TValue> head;
         Dictionary<TKey, TValue> copy;

         // CompareExchange stores copy only if current still equals head; if another writer got in
         // first, the loop rereads current and starts again on the newer snapshot.
         do {
            head = current;

            // The duplicate check repeats on each retry, since another thread may have added the
            // key in between; it throws before any copy is made.
            if (head.ContainsKey(key))
               throw new ArgumentException(gj.cig(-748043208));
               
            // Passing head.Comparer keeps the same key equality in every copy.
            copy = new Dictionary<TKey, TValue>(head, head.Comparer);

            copy.Add(key, value);
         } while (Interlocked.CompareExchange(ref current, copy, head) != head);
      }

      public bool ContainsKey(TKey key) {            
         return current.ContainsKey(key);
      }

      public ICollection<TKey> Keys {
         get {
            return current.Keys;
         }
      }

      public bool Remove(TKey key) {
         Dictionary<TKey, TValue> head;
         Dictionary<TKey, TValue> copy;
         bool result;
         bool returnValue;

         do {
            head = current;

            // A missing key returns false with no copy and nothing published.
            if (!head.ContainsKey(key))
               return false;         
               
            copy = new Dictionary<TKey, TValue>(head, head.Comparer);

            result = copy.Remove(key);
         } while (Interlocked.CompareExchange(ref current, copy, head) != head);
         // result comes from the pass whose copy was actually published.
         returnValue = result;
         return returnValue;
      }

      public bool TryGetValue(TKey key, out TValue value) {
         return current.TryGetValue(key, out value);
      }

      public ICollection<TValue> Values {
         get {
            return current.Values;
         }
      }

      public TValue this[TKey key] {
         get {
            return current[key];
         }
         set {
            Dictionary<TKey, TValue> head;
            Dictionary<TKey, TValue> copy;

            do {
               head = current;
               // No containment check here: a new key is added and an existing one overwritten.
               copy = new Dictionary<TKey, TValue>(head, head.Comparer);

               copy[key] = value;
            } while (Interlocked.CompareExchange(ref current, copy, head) != head);
         }
      }

      /// <summary>
      /// A duplicate key makes the copy's Add throw inside the loop, so nothing is published.
      /// </summary>
      void ICollection<KeyValuePair<TKey, TValue>>.Add(KeyValuePair<TKey, TValue> item)
      {
         Dictionary<TKey, TValue> head;
         Dictionary<TKey, TValue> copy;

         do
         {
            head = current;
            copy = new Dictionary<TKey, TValue>(head, head.Comparer);

            ((ICollection<KeyValuePair<TKey, TValue>>)copy).Add(item);
         } while (Interlocked.CompareExchange(ref current, copy, head) != head);
      }

      public void Clear()
      {
         // Swaps in an empty dictionary that keeps the comparer, by a plain assignment instead of
         // the CompareExchange loop.
         current = new Dictionary<TKey, TValue>(current.Comparer);
      }

      public bool Contains(KeyValuePair<TKey, TValue> item)
      {
         return current.Contains(item);
      }
     
      public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
      {
         ((ICollection<KeyValuePair<TKey, TValue>>)current).CopyTo(array, arrayIndex);
      }
      
      public int Count
      {
         get { return current.Count; }
      }
      
      public bool IsReadOnly
      {
         get { return false; }
      }
      
      /// <summary>
      /// Removes only when both key and value match, but unlike Remove(key) it copies and publishes
      /// even when nothing matched.
      /// </summary>
      bool ICollection<KeyValuePair<TKey, TValue>>.Remove(KeyValuePair<TKey, TValue> item)
      {
         Dictionary<TKey, TValue> head;
         Dictionary<TKey, TValue> copy;
         bool result;
         bool returnValue;

         do
         {
            head = current;

            copy = new Dictionary<TKey, TValue>(head, head.Comparer);

            result = ((ICollection<KeyValuePair<TKey, TValue>>)copy).Remove(item);
         } while (Interlocked.CompareExchange(ref current, copy, head) != head);
         returnValue = result;
         return returnValue;
      }

      /// <summary>
      /// Enumerates the snapshot current held at the call; later writes publish new dictionaries,
      /// so this enumeration does not see them.
      /// </summary>
      public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
      {
         return current.GetEnumerator();
      }

      IEnumerator IEnumerable.GetEnumerator()
      {
         return current.GetEnumerator();
      }
   }
}

namespace GARSANIA.Dyn
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// Sorts by several keys in turn: the first comparison decides, later ones only break ties.
    /// </summary>
    public sealed class TypeComparer<T> : IComparer<T>, IComparer
    {
        private readonly Comparison<T>[] comparisons;

        public TypeComparer(Comparison<T>[] comparisons)
        {
            this.comparisons = comparisons;
        }

        public int Compare(T x, T y)
        {
            // If the first comparison returns 0 and the second -1, the result is -1 and later ones
            // are skipped.
            for (int i = 0; i < comparisons.Length; ++i)
            {
                int result = comparisons[i](x, y);
                if (result != 0)
                {
                    return result;
                }
            }
            // Returned when every comparison ties, or when the array is empty.
            return 0;
        }

        public int Compare(object x, object y)
        {
            // Casts both arguments to T; an argument of another type throws InvalidCastException.
            int returnValue = Compare((T)x, (T)y);
            return returnValue;
        }
    }
}
