// Stand-in for UnityScript's Array (UnityScript.Lang.Array): a JavaScript-like list whose index
// grows it when written past the end. Only what the scripts of src/ and the start call.
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
    public class Array : IEnumerable
    {
        List<object> items = new List<object>();

        public object this[int index]
        {
            get { return items[index]; }
            set
            {
                while (items.Count <= index)
                {
                    items.Add(null);
                }
                items[index] = value;
            }
        }

        public int length { get { return items.Count; } }

        public void push(object value)
        {
            items.Add(value);
        }

        public object shift()
        {
            object first = items[0];
            items.RemoveAt(0);
            return first;
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }
}
