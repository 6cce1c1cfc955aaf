/*
 * Spawns a wave's zombies inside a rectangle around this object. StartCurrentWave creates every
 * zombie of GameManager.Wave up front, inactive, and queues them. SpawnZombies runs every 0.05
 * seconds and activates one zombie each time SpawnRate seconds have passed. Kill forwards deaths
 * to the wave and tells LevelManager once the wave is finished.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpawnArea : MonoBehaviour, IPausable
{
	#region Properties

    [SerializeField]
    private Vector2 m_spawnZone = new Vector2(5.0f, 5.0f);
	public Vector2 SpawnZone
	{
		get {return m_spawnZone; }
		set {m_spawnZone = value; }
	}
    // Current wave that will hold the spawn rate our function needs
    private EnemyWave m_currentWave;
	private float m_lastSpawn;
    #endregion

    /// <summary>
    /// Keyed by the renamed name of each zombie's Collider child; StartCurrentWave replaces it for
    /// every wave.
    /// </summary>
    public Dictionary<string, HealthRelayer> Zombies = new Dictionary<string, HealthRelayer>();
	private Queue<ZombieBase> m_zombies = new Queue<ZombieBase>();

    #region Singleton
    private static SpawnArea instance = null;

    public static SpawnArea Instance
    {
        get
        {
            return instance;
        }
    }
    #endregion

    void Awake()
    {
        // The last SpawnArea to wake becomes Instance.
        instance = this;

        GameManager.TryStartGame();
        GameManager.RegisterInterface(this);
        InvokeRepeating("SpawnZombies", 0.0f, 0.05f);
    }

    void OnDestroy()
    {
        GameManager.UnregisterInterface(this);
    }

	void OnDrawGizmos()
	{
		Gizmos.color = Color.white;
        GizmoEx.Square(transform.position, new Vector3(m_spawnZone.x, 0.0f, m_spawnZone.y));
	}

    public void OnPauseChanged(bool paused, float timeSinceLastPause)
    {
        if (!paused)
        {
			// Moving the last spawn time forward by the given seconds keeps paused time from
			// counting toward SpawnRate. For example, a last spawn at 10 plus 5 gives 15, so with
			// a rate of 2 the next spawn comes at 17.
			m_lastSpawn += timeSinceLastPause;
        }
    }
	
	public void SpawnZombies()
	 {
		 if(GameManager.Paused || m_currentWave == null)
		 {
			 return;
		 }
		 
		 if(m_zombies.Count > 0 &&
			Time.time - m_lastSpawn >= m_currentWave.SpawnRate)
		 {
			 m_lastSpawn = Time.time;
			 
			 ZombieBase zombieBase = m_zombies.Dequeue();

			 // Halving a range of ±size gives an offset of ±half the zone, which matches the gizmo
			 // square; a 5 by 5 zone puts x and z within 2.5 of the centre.
			 zombieBase.transform.position = new Vector3(Random.Range(-m_spawnZone.x, m_spawnZone.x)/2 + transform.position.x, 0.0f, Random.Range(-m_spawnZone.y, m_spawnZone.y)/2 + transform.position.z);
			 zombieBase.gameObject.SetActiveRecursively(true);
			 ResourceBank.Instance.PlaceEntrancePoof(zombieBase.transform.position);

			 m_currentWave.Register(zombieBase.gameObject);
		 }
	 }

    public void StartCurrentWave()
    {
        m_currentWave = GameManager.Wave;
        m_currentWave.GenerateSpawnQueue();

        Zombies = new Dictionary<string, HealthRelayer>();
		m_zombies = new Queue<ZombieBase>();

        while (!m_currentWave.DoneSpawning)
        {
            // Created far away and deactivated, so it stays hidden until SpawnZombies places it.
            ZombieBase zombie = Instantiate(GameManager.ZombiePrefabs[m_currentWave.DequeueEnemy().PrefabIndex], new Vector3(1234.0f, 5678.0f, 91011.0f), Quaternion.identity) as ZombieBase;
			zombie.gameObject.SetActiveRecursively(false);
            
			m_zombies.Enqueue(zombie);

            HealthRelayer healthRelayer = zombie.transform.FindChild("Collider").GetComponent<HealthRelayer>();
            // Appending the instance ID makes each key unique, since Dictionary.Add throws on a
            // duplicate name.
            healthRelayer.name = "Collider" + healthRelayer.GetInstanceID();
            Zombies.Add(healthRelayer.name, healthRelayer);
        }

        m_currentWave.AliveZombies = m_zombies.Count;
    }

    public void Kill(ZombieBase zombie)
    {
        m_currentWave.Kill(zombie.gameObject);
        
        if (m_currentWave.Finished)
        {
            LevelManager.Instance.WaveComplete();
        }
    }
}
