/*
 * Creates pools of entrance poofs, swipe particles, grenades and money popups in Start and hands
 * them out in turn; it also holds shared blood and coin particle systems and zombie sound clips.
 * Start sets the static instance that every static method reads, so those calls work only after
 * this component's Start has run. Each pool keeps its own index, which moves on after each use and
 * wraps to zero at the pool's count, so once more effects are requested than the pool holds, the
 * oldest object is reused.
 */
using UnityEngine;

/// <summary>
/// This class is used instatiate objects so we do not lag.
/// Objects that we use once or twice is instantiated at start.
/// </summary>
public class ResourceBank : MonoBehaviour {

	private static ResourceBank instance;
	
	public ParticleSystem EntrancePoofPrefab;
	public int EntrancePoofCount = 3;
	private ParticleSystem[] m_entrancePoofs;
	private int m_entrancePoofIterater;
	
	public SwipeParticles SwipeParticlesPrefab;
	public int SwipeParticleCount = 3;
	private SwipeParticles[] m_swipeParticles;
	private int m_swipeParticleIterater;
	
	public AudioClip SpawnPoof;
	
	public Grenade GrenadePrefab;
	public int GrenadeCount = 5;
	private Grenade[] m_grenades;
	private int m_grenadeIterater;
	
	public MoneyPopup MoneyPopupPrefab;
	public int MoneyPopupCount = 5;
	private MoneyPopup[] m_moneyPopup;
	private int m_moneyPopupIterater;

	public AudioClip[] ZombieGroans;
	public AudioClip[] ZombieNoms;
	
	public static float POOFXOFFSET = -0.8f;
	public static float POOFYOFFSET = 30f;
	public static float POOFZOFFSET = 3f;
	
	public static ResourceBank Instance { get { return instance; } }
	public ParticleSystem psBlood;
	public int psBloodCount=0;
	public ParticleSystem psCoins;
	
	private void Start () {
		instance = this;
		
		m_entrancePoofs = new ParticleSystem[EntrancePoofCount];
		for (int i = 0; i < m_entrancePoofs.Length; i++) {
			// Parked far off at x 10000 until PlaceEntrancePoof moves it into place.
			m_entrancePoofs[i] = Instantiate(EntrancePoofPrefab, new Vector3(10000, 30, 0), Quaternion.identity) as ParticleSystem;
			m_entrancePoofs[i].playOnAwake = false;
		}

		m_swipeParticles = new SwipeParticles[SwipeParticleCount];
		for (int i = 0; i < m_swipeParticles.Length; i++) {
			m_swipeParticles[i] = Instantiate(SwipeParticlesPrefab, new Vector3(10000, 30, 0), Quaternion.identity) as SwipeParticles;
		}

		m_grenades = new Grenade[GrenadeCount];
		for (int i = 0; i < m_grenades.Length; i++) {
			m_grenades[i] = Instantiate(GrenadePrefab, new Vector3(10000, 30, 0), Quaternion.identity) as Grenade;
		}

		m_moneyPopup = new MoneyPopup[MoneyPopupCount];
		
		for (int i = 0; i < MoneyPopupCount; i++) {
			MoneyPopup m = Instantiate(MoneyPopupPrefab, Vector3.zero, Quaternion.identity) as MoneyPopup;
			m_moneyPopup[i] = m;
		}
	}
	public static void PlaceBloodPool(Vector3 position){
		// The check runs before the increment, so the first emit comes on the 4th call (count 3).
		// That call resets the count to 0 and then raises it to 1, so every third call after it
		// emits: the 7th, the 10th and so on.
		if (instance.psBloodCount==3) {	//only instatiate blood pools every 3 shots per magazine
			instance.psBloodCount = 0;
			// The pool is placed at a fixed height of 9 below the hit point.
			instance.psBlood.transform.position = new Vector3(position.x,9,position.z);
			instance.psBlood.Emit (1);
		}
		instance.psBloodCount++;
	}
	
	public static void ShowMoneyPopup(int coins, Vector3 location) {
		// With a count of 5, successive calls use indexes 0 to 4, then 0 again.
		instance.m_moneyPopup[instance.m_moneyPopupIterater].transform.position = location;
		instance.m_moneyPopup[instance.m_moneyPopupIterater].Show(coins, location);
		instance.m_moneyPopupIterater++;
		
		if (instance.m_moneyPopupIterater >= instance.MoneyPopupCount)
			instance.m_moneyPopupIterater = 0;

		instance.psCoins.transform.position = new Vector3(location.x,9,location.z);
		// Emits one coin particle for each coin awarded.
		instance.psCoins.Emit(coins);
	}
	
	public void PlaceEntrancePoof(Vector3 origin) {
		// The offsets are static, so changing them affects every later poof.
		m_entrancePoofs[m_entrancePoofIterater].transform.position = new Vector3(origin.x + POOFXOFFSET, POOFYOFFSET, origin.z + POOFZOFFSET);
		m_entrancePoofs[m_entrancePoofIterater].Play();
		m_entrancePoofIterater++;
		if (m_entrancePoofIterater >= EntrancePoofCount)
			m_entrancePoofIterater = 0;
		AudioManager.ChZombies.Play(SpawnPoof, AudioPriority.Low);
	}
	
	public static void PlaceSwipeParticles(Vector3 startLocation, Vector3 endLocation, Vector3 spawnLocation, float deltaTime) {
		
		instance.m_swipeParticles[instance.m_swipeParticleIterater].Show(startLocation, endLocation, spawnLocation, deltaTime);
		instance.m_swipeParticleIterater++;
		
		if (instance.m_swipeParticleIterater >= instance.SwipeParticleCount)
			instance.m_swipeParticleIterater = 0;
	}
	
	public static void PlaceGrenade(Vector3 position) {
		// Larger depth scales push the blast further along z: at scale 2 it lands 5 units past the
		// given z.
		float s = DepthPositioner.GetScale (position).x;
		Vector3 p = new Vector3(position.x, 30f, position.z + 2.5f * s);
		instance.m_grenades[instance.m_grenadeIterater].Explode(p);
		instance.m_grenadeIterater++;
		
		if (instance.m_grenadeIterater >= instance.GrenadeCount)
			instance.m_grenadeIterater = 0;
	}
	
	public static void PlayZombieGroan() {
		// Picks a clip at random; the int overload of Random.Range excludes its upper bound.
		AudioManager.ChZombies.Play(instance.ZombieGroans[Random.Range(0, instance.ZombieGroans.Length)], AudioPriority.Medium);
	}
	
	public static void PlayZombieNoms() {
		AudioManager.ChZombies.Play(instance.ZombieNoms[Random.Range(0, instance.ZombieNoms.Length)], AudioPriority.Medium);
	}
}
