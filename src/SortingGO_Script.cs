using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Orders objects by name. Checkpoints are named so that name order is track order, so after
/// sorting index n-1 holds checkpoint n.
/// </summary>
public class SortingGO_Script
{
    public static GameObject[] SortArray(GameObject[] objects)
    {
        return objects.OrderBy(o => o.name, StringComparer.Ordinal).ToArray();
    }
}
