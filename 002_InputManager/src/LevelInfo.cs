using UnityEngine;
using System.Collections.Generic;

public class LevelInfo : MonoBehaviour
{
    public List<Level> Levels;
    public ZombieBase[] m_zombiePrefabs = new ZombieBase[6];

    #region Singleton
    private static LevelInfo instance = null;
    public static LevelInfo Instance
    {
        get { return instance; }
    }
    #endregion Singleton

    #region MonoBehaviour Methods
    private void Awake()
    {
        instance = this;

        GameManager.Levels = Levels;
        GameManager.ZombiePrefabs = m_zombiePrefabs;
    }
    #endregion MonoBehaviour Methods

    public void Load(string filePath)
    {
    }
}
