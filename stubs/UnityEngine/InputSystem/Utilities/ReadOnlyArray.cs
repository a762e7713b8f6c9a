// Stand-in for the Input System package (com.unity.inputsystem, UnityEngine.InputSystem.Utilities):
// ReadOnlyArray, a read-only view of a slice of an array.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.InputSystem.Utilities
{
    public struct ReadOnlyArray<TValue> : IReadOnlyList<TValue>
    {
        readonly TValue[] m_Array;
        /// <summary>
        /// Always zero in this stub, which only wraps whole arrays; Unity's ReadOnlyArray also
        /// takes a start index and length.
        /// </summary>
        readonly int m_StartIndex;
        readonly int m_Length;

        public ReadOnlyArray(TValue[] array)
        {
            m_Array = array;
            m_StartIndex = 0;
            m_Length = array?.Length ?? 0;
        }

        public int Count => m_Length;

        public TValue this[int index]
        {
            get
            {
                if (index < 0 || index >= m_Length) throw new ArgumentOutOfRangeException(nameof(index));
                return m_Array[m_StartIndex + index];
            }
        }

        public IEnumerator<TValue> GetEnumerator()
        {
            for (int i = 0; i < m_Length; i++) yield return m_Array[m_StartIndex + i];
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public static implicit operator ReadOnlyArray<TValue>(TValue[] array) => new ReadOnlyArray<TValue>(array);
    }
}
