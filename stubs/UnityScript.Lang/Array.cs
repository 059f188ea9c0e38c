// Stand-in for the engine's UnityScript.Lang.Array: a list of objects that grows when an index past
// its end is set, and sorts ascending.
using System.Collections.Generic;

namespace UnityScript.Lang
{
    public class Array
    {
        readonly List<object> items = new List<object>();

        public object this[int index]
        {
            get { return items[index]; }
            set
            {
                while (items.Count <= index)
                    items.Add(null);
                items[index] = value;
            }
        }

        public void sort()
        {
            items.Sort(Comparer<object>.Default);
        }
    }
}
