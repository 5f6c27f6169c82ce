using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Symbols
{
    /// <summary>
    /// Lets a file saved as a Dictionary&lt;TKey, TValue&gt; bring back only that dictionary and
    /// the types it is written with: its keys, values, pairs and the key comparer.
    /// </summary>
    internal sealed class DictionaryBinder<TKey, TValue> : SerializationBinder
    {
        private static readonly Type[] Allowed =
        {
            typeof(Dictionary<TKey, TValue>), typeof(TKey), typeof(TValue),
            typeof(KeyValuePair<TKey, TValue>), typeof(KeyValuePair<TKey, TValue>[]),
            EqualityComparer<TKey>.Default.GetType()
        };

        public override Type BindToType(string assemblyName, string typeName)
        {
            var type = Type.GetType(typeName + ", " + assemblyName);
            if (type == null || !Allowed.Contains(type))
                throw new SerializationException("Unexpected type in " + typeof(Dictionary<TKey, TValue>).Name + " data: " + typeName);
            return type;
        }
    }
}
