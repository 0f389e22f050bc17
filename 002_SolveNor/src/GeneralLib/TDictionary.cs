/*
 * Keeps a dictionary for lookup and a parallel key list for insertion order, so values can be read
 * by key or by position. Add, Remove and Clear update both together, and Add throws on a duplicate
 * key before the list is touched.
 */
using System.Collections.Generic;

namespace GeneralLib
{
    /// <summary>
    /// 保持加入顺序的字典，可按键或按序号取值
    /// </summary>
    public class TDictionary<TKey, TValue>
    {
        private readonly Dictionary<TKey, TValue> dic = new Dictionary<TKey, TValue>();
        private readonly List<TKey> keys = new List<TKey>();

        public TValue this[TKey key]
        {
            get { return dic[key]; }
        }

        public TValue this[int index]
        {
            get { return dic[keys[index]]; }
        }

        public int Count
        {
            get { return keys.Count; }
        }

        public ICollection<TKey> Keys
        {
            get { return keys.AsReadOnly(); }
        }

        public bool Contains(TKey key)
        {
            return dic.ContainsKey(key);
        }

        public void Add(TKey key, TValue value)
        {
            dic.Add(key, value);
            keys.Add(key);
        }

        public void Remove(TKey key)
        {
            // The list is changed only when the key existed; removing from it is a linear search.
            if (dic.Remove(key)) keys.Remove(key);
        }

        public void Clear()
        {
            dic.Clear();
            keys.Clear();
        }
    }
}
