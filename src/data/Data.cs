/*
 * Wraps values in a non-generic base so that lists of different element types can each be held as
 * a List<Data>.
 */
using System.Collections.Generic;
using UnityEngine;

namespace data
{
    public class Data
    {
        /// <summary>
        /// Produces one Data&lt;T&gt; per element, in order; an empty list gives an empty result.
        /// </summary>
        public static List<Data> ConvertToContent<T>(List<T> list)
        {
            List<Data> temp = new List<Data>();

            foreach (var l in list)
            {
                temp.Add(new Data<T>(l));
            }

            return temp;
        }
    }

    public class Data<T> : Data
    {
        public T value;

        public Data(T value)
        {
            this.value = value;
        }
    }
}
