using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class Night
{
    public List<EnemyWave> waves;

    /// <summary>
    /// Starts with an empty list, not null, so waves can be added immediately.
    /// </summary>
    public Night()
    {
        waves = new List<EnemyWave>();
    }
}

[System.Serializable]
public class EnemyGroup
{
    public GameObject EnemyPrefab;
    public int count;
}

/// <summary>
/// One wave of a night: the groups of enemies it sends.
/// </summary>
[System.Serializable]
public class EnemyWave
{
    public List<EnemyGroup> groups;
}
