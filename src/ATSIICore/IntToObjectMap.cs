using System;
using System.Collections;

namespace ATSIICore
{
    [Serializable]
    public class IntToObjectMap : SortedList
    {
        public IntToObjectMap()
        {
        }

        /// <summary>
        /// Insert a new value into the search tree for this sorted matrix
        /// </summary>
        /// <param name="iKey">integer key for insertion</param>
        /// <param name="oValue">object to associate with the key</param>
        public void Insert(int iKey, object oValue)
        {
            if (!ContainsKey(iKey))
            {
                // The ContainsKey check keeps SortedList.Add from throwing on a duplicate key.
                this.Add(iKey, oValue);
            }
        }

        /// <summary>
        /// Update the object associated with a given key
        /// </summary>
        /// <param name="iKey">key of the object to update</param>
        /// <param name="oValue">new object to associated with the key</param>
        public void Update(int iKey, object oValue)
        {
            // The SortedList indexer adds the key when it is absent, so this also inserts.
            this[iKey] = oValue;
        }

        /// <summary>
        /// Return the object associated with a given key
        /// </summary>
        /// <param name="iKey">key to fetch the object for</param>
        /// <returns></returns>
        public object Find(int iKey)
        {
            // A missing key and a key stored with null both return null.
            if (ContainsKey(iKey))
            {
                return this[iKey];
            }
            return null;
        }
    }
}
