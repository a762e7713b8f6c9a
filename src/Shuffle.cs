using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Random orderings (Fisher-Yates with UnityEngine.Random). The collection passed in is left as
/// it was; a new one holding the same items in a random order is returned.
/// </summary>
public static class Shuffle
{
    /// <summary>
    /// The queue's items in a new queue, in a random order.
    /// </summary>
    public static Queue<T> ShuffleItem<T>(this Queue<T> queue)
    {
        return new Queue<T>(ShuffleArray(queue.ToArray()));
    }

    /// <summary>
    /// The stack's items in a new stack, in a random order.
    /// </summary>
    public static Stack<T> ShuffleItem<T>(this Stack<T> stack)
    {
        return new Stack<T>(ShuffleArray(stack.ToArray()));
    }

    /// <summary>
    /// The list's items in a new queue, in a random order.
    /// </summary>
    public static Queue<T> ShuffleListItem<T>(List<T> list)
    {
        return new Queue<T>(ShuffleArray(list.ToArray()));
    }

    private static T[] ShuffleArray<T>(T[] items)
    {
        for (int i = items.Length - 1; i > 0; i--)
        {
            int j = Random.Range(0, i + 1);
            T temp = items[i];
            items[i] = items[j];
            items[j] = temp;
        }
        return items;
    }
}
