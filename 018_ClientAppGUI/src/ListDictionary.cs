using System.Collections.Generic;

namespace ClientAppGUI
{
    /// <summary>
    /// Lists of values by key (job guids by server name). The UI thread adds, the worker reads and
    /// removes, so every call takes the lock.
    /// </summary>
    class ListDictionary
    {
        private readonly Dictionary<string, List<string>> lists = new Dictionary<string, List<string>>();

        public void Add(string key, string value)
        {
            lock (lists)
            {
                List<string> list;
                if (!lists.TryGetValue(key, out list))
                {
                    list = new List<string>();
                    lists.Add(key, list);
                }
                list.Add(value);
            }
        }

        public void Remove(string key, string value)
        {
            lock (lists)
            {
                List<string> list;
                if (lists.TryGetValue(key, out list) && list.Remove(value) && list.Count == 0)
                {
                    lists.Remove(key);
                }
            }
        }

        /// <summary>
        /// A copy of the key's list, empty when there is none, so the caller may remove while it
        /// walks the copy.
        /// </summary>
        public List<string> GetList(string key)
        {
            lock (lists)
            {
                List<string> list;
                return lists.TryGetValue(key, out list) ? new List<string>(list) : new List<string>();
            }
        }
    }
}
