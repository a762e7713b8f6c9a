using System.Collections.Generic;
using other;
using UnityEngine;

/// <summary>
/// Small shared helpers: chances in percent, percentages, adding without duplicates, layer tests,
/// and list helpers (sorting by distance or density, a random item, fitting a list to a
/// formation).
/// </summary>
public static class Extend
{
    #region 機率與百分比

    /// <summary>
    /// True with a chance of percent in 100: 0 or less never, 100 or more always.
    /// </summary>
    public static bool RandomBy100Percent(int percent)
    {
        return Random.Range(0, 100) < percent;
    }

    /// <summary>
    /// The value read as a percentage: 20 gives 0.2.
    /// </summary>
    public static float percent(this int value)
    {
        return value / 100f;
    }

    /// <summary>
    /// The value read as a percentage: 20 gives 0.2.
    /// </summary>
    public static float percent(this float value)
    {
        return value / 100f;
    }

    /// <summary>
    /// percent percent of the value, in whole numbers rounded toward zero: 100 at 70 gives 70,
    /// 15 at 50 gives 7.
    /// </summary>
    public static int AfterPercent(this int value, int percent)
    {
        return value * percent / 100;
    }

    #endregion

    #region 集合

    /// <summary>
    /// Adds the entry when the key is not there yet; the first entry for a key stays.
    /// </summary>
    public static void CheckAdd<TKey, TValue>(Dictionary<TKey, TValue> dic, TKey key, TValue value)
    {
        if (!dic.ContainsKey(key))
        {
            dic.Add(key, value);
        }
    }

    /// <summary>
    /// Adds the item when the list does not hold it yet.
    /// </summary>
    public static void CheckAdd<T>(List<T> list, T item)
    {
        if (!list.Contains(item))
        {
            list.Add(item);
        }
    }

    /// <summary>
    /// One of the list's items, each equally likely. The list must not be empty.
    /// </summary>
    public static T RandomItem<T>(this List<T> list)
    {
        return list[Random.Range(0, list.Count)];
    }

    /// <summary>
    /// Sorts the list so the item nearest to pos comes first.
    /// </summary>
    public static void SortByDis<T>(this List<T> list, Vector3 pos) where T : Component
    {
        list.Sort((a, b) => Vector3.Distance(a.transform.position, pos).CompareTo(Vector3.Distance(b.transform.position, pos)));
    }

    /// <summary>
    /// Sorts the points so the least crowded (lowest density) comes first.
    /// </summary>
    public static void SortByDensity(this List<game.Point> points)
    {
        points.Sort((a, b) => a.density.CompareTo(b.density));
    }

    /// <summary>
    /// Fits the list to the formation's number of places: one for Single, three for Triangle and
    /// AntiTriangle (filled with empty places or cut from the end); the line (SbyS) and Wave
    /// take any number, so their list stays as it is.
    /// </summary>
    public static void ResetList<T>(this List<T> list, FormationType formationType)
    {
        int count;
        switch (formationType)
        {
            case FormationType.Single:
                count = 1;
                break;
            case FormationType.Triangle:
            case FormationType.AntiTriangle:
                count = 3;
                break;
            default:
                count = list.Count;
                break;
        }
        while (list.Count < count)
        {
            list.Add(default);
        }
        if (list.Count > count)
        {
            list.RemoveRange(count, list.Count - count);
        }
    }

    #endregion

    #region 圖層

    /// <summary>
    /// True when the layer is one of the mask's layers.
    /// </summary>
    public static bool IsInLayerMask(LayerMask layerMask, int layer)
    {
        return (layerMask.value & (1 << layer)) != 0;
    }

    #endregion
}
