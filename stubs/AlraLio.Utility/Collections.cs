// Stand-in for the vendor library AlraLio.Utility.Collections: a set of objects (enumerated in the order
// they were added) with union and intersection; a collection, so it can fill an ArrayList.
using System.Collections;
using System.Collections.Generic;

namespace AlraLio.Utility.Collections
{
    public class Set : ICollection
    {
        private readonly List<object> _items = new List<object>();
        private readonly Hashtable _index = new Hashtable();

        public Set()
        {
        }

        public Set(IEnumerable items)
        {
            if (items != null)
            {
                foreach (object item in items)
                {
                    Add(item);
                }
            }
        }

        public int Count
        {
            get { return _items.Count; }
        }

        // Adds the item unless the set holds an equal one; true when it was added.
        public bool Add(object item)
        {
            object key = item ?? NullKey.Instance;
            if (_index.ContainsKey(key))
            {
                return false;
            }
            _index[key] = true;
            _items.Add(item);
            return true;
        }

        public IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        public void CopyTo(System.Array array, int iIndex)
        {
            ((ICollection)_items).CopyTo(array, iIndex);
        }

        public bool IsSynchronized
        {
            get { return false; }
        }

        public object SyncRoot
        {
            get { return _index.SyncRoot; }
        }

        // The items either set holds.
        public static Set operator |(Set set1, Set set2)
        {
            Set result = new Set(set1);
            if (set2 != null)
            {
                foreach (object item in set2._items)
                {
                    result.Add(item);
                }
            }
            return result;
        }

        // The items both sets hold.
        public static Set operator &(Set set1, Set set2)
        {
            Set result = new Set();
            if (set1 == null || set2 == null)
            {
                return result;
            }
            foreach (object item in set1._items)
            {
                if (set2._index.ContainsKey(item ?? NullKey.Instance))
                {
                    result.Add(item);
                }
            }
            return result;
        }

        private sealed class NullKey
        {
            public static readonly NullKey Instance = new NullKey();
        }
    }
}
