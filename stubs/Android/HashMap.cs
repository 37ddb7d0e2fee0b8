// Stand-in for java.util.HashMap as the Java side sees it: put stores and returns the previous value.
using System.Collections.Generic;

namespace java.util
{
    public class HashMap : Dictionary<object, object>
    {
        public object put(object key, object value)
        {
            TryGetValue(key, out object previous);
            this[key] = value;
            return previous;
        }
    }
}
