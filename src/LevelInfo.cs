/*
 * Scene singleton that publishes the inspector-set levels and six zombie prefabs to GameManager in
 * Awake. It can also build levels from a pipe-separated text file.
 */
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
        Levels = new List<Level>();

        foreach (string line in System.IO.File.ReadAllLines(filePath))
        {
            if (line.Trim().Length == 0 || line.StartsWith("#")) continue;

            // Line format is name|graphic path|wave|wave…, where each wave is a spawn rate
            // followed by one count per zombie group. For example, 1.5 0 3 1 0 0 0 gives rate 1.5
            // with 3 Basic and 1 Speedy.
            string[] fields = line.Split('|');
            Level level = new Level();
            level.Name = fields[0];
            level.GraphicPath = fields[1];
            level.Waves = new List<EnemyWave>();

            for (int i = 2; i < fields.Length; i++)
            {
                string[] numbers = fields[i].Split(' ');
                EnemyWave wave = new EnemyWave();
                // Invariant culture keeps the decimal point fixed regardless of the device locale.
                wave.SpawnRate = float.Parse(numbers[0], System.Globalization.CultureInfo.InvariantCulture);

                for (int j = 0; j < wave.ZombieGroups.Length; j++)
                {
                    // Needs a count for each of the six default groups; fewer numbers throw
                    // IndexOutOfRangeException.
                    wave.ZombieGroups[j].CountStageRight = int.Parse(numbers[j + 1]);
                }

                level.Waves.Add(wave);
            }

            Levels.Add(level);
        }
    }
}
