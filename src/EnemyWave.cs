/*
 * Describes one wave as a set of zombie groups, each with a spawn count and a prefab index, and
 * turns it into a shuffled queue of spawn entries. GenerateSpawnQueue fills the queue,
 * DequeueEnemy pulls entries one at a time, and DoneSpawning reports when the queue is empty. The
 * alive count is set through AliveZombies and lowered by Kill. Finished needs both the count at
 * zero and the queue drained.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic; //For queue

[System.Serializable]
public class EnemyWave
{
    [SerializeField]
    private int m_aliveEnemies = 0;
    public ZombieGroup[] ZombieGroups;
    [SerializeField]
    private float m_spawnRate = 1f;

    #region Spawn Queue

    /// Queue containing the enemy spawns
    Queue<SpawnInfo> m_spawnQueue = new Queue<SpawnInfo>();

    #endregion Spawn Queue

    public EnemyWave() 
    {
        if (ZombieGroups != null) return;

        // The default groups are one per ZombieType, with the prefab index equal to the slot. The
        // fixed-index properties below and the six counts that LevelInfo.Load reads rely on this
        // order.
        ZombieGroups = new ZombieGroup[]
        {
            new ZombieGroup(ZombieType.Tutorial, 0),
            new ZombieGroup(ZombieType.Basic, 1),
            new ZombieGroup(ZombieType.Speedy, 2),
            new ZombieGroup(ZombieType.BulletSponge, 3),
            new ZombieGroup(ZombieType.Exploder, 4),
            new ZombieGroup(ZombieType.Thrower, 5)
        };
    }

    public ZombieGroup GroupTutorial { get { return ZombieGroups[0];} set { ZombieGroups[0] = value; }}
    public ZombieGroup GroupBasic { get { return ZombieGroups[1]; } set { ZombieGroups[1] = value; } }
    public ZombieGroup GroupSpeedy { get { return ZombieGroups[2]; } set { ZombieGroups[2] = value; } }
    public ZombieGroup GroupBulletSponge { get { return ZombieGroups[3]; } set { ZombieGroups[3] = value; } }
    public ZombieGroup GroupExploder { get { return ZombieGroups[4]; } set { ZombieGroups[4] = value; } }
    public ZombieGroup GroupThrower { get { return ZombieGroups[5]; } set { ZombieGroups[5] = value; } }

    #region Methods

    public SpawnInfo DequeueEnemy()
    {
        // Queue<T>.Dequeue throws InvalidOperationException when the queue is empty, so check
        // DoneSpawning first.
        return m_spawnQueue.Dequeue();
    }
    public void Register(GameObject enemy)
    {
    }
    public void Kill(GameObject victim)
    {
        m_aliveEnemies--;
    }
    public void GenerateSpawnQueue()
    {
        // Seeds Unity's random generator from the clock. The unchecked cast keeps only the low 32
        // bits of the tick count.
        Random.seed = (int)System.DateTime.Now.Ticks;

        List<SpawnInfo> spawnList = new List<SpawnInfo>();

        // A fresh queue replaces the old one, so any entries not yet dequeued are dropped.
        m_spawnQueue = new Queue<SpawnInfo>();

        for (int i = 0; i < ZombieGroups.Length; i++)
        {
            for (int j = 0; j < ZombieGroups[i].CountStageRight; j++)
            {
                SpawnInfo si = new SpawnInfo(ZombieGroups[i].PrefabIndex);

                spawnList.Add(si);
            }
        }

        // Each pass draws a random remaining entry and removes it, which shuffles the order. For
        // example, counts of Basic 2 and Speedy 1 build the list [1, 1, 2], and these three
        // indices land in the queue in random order.
        while (spawnList.Count > 0)
        {
            int index = Random.Range(0, spawnList.Count);
            m_spawnQueue.Enqueue(spawnList[index]);
            spawnList.RemoveAt(index);
        }
    }

    #endregion Methods

    #region Properties
    public float SpawnRate { get { return m_spawnRate; } set { m_spawnRate = value; }}
    /// <summary>
    /// Before GenerateSpawnQueue runs, the queue is empty, so a wave with zero alive reads as
    /// finished.
    /// </summary>
    public bool Finished { get { return m_aliveEnemies == 0 && this.DoneSpawning; } }
    public bool DoneSpawning { get { return m_spawnQueue.Count == 0; } }
    public int AliveZombies 
    { 
        get 
        {
            return m_aliveEnemies;
        }
        set
        {
            m_aliveEnemies = value;
        }
    }
    #endregion Properties
}
public struct SpawnInfo
{
    public int PrefabIndex;

    public SpawnInfo(int prefabIndex)
    {
        PrefabIndex = prefabIndex;
    }
}

[System.Serializable]
public class ZombieGroup
{
    [SerializeField]
    private int m_countStageRight = 0;
    [SerializeField]
    private int m_prefabIndex = 0;
    [SerializeField]
    private ZombieType m_type = ZombieType.Basic;

    public ZombieGroup(ZombieType zombieType, int prefabIndex) 
    {
        this.Type = zombieType;
        this.PrefabIndex = prefabIndex;
    }

    public ZombieType Type { get { return m_type; } set { m_type = value;}}
    public int CountStageRight { get { return m_countStageRight; } set { m_countStageRight = value; } }
    public int PrefabIndex { get { return m_prefabIndex; } set { m_prefabIndex = value; } }

    public string EditorName { get { return Type.ToString(); } }
}
