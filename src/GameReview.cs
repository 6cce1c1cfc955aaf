/*
 * Runs the end-of-level summary screen as a scene singleton. Awake hides the panel and its camera.
 * Show hides the in-game controls, reveals the panel, picks the failure or completion music and
 * title, and on a win stores the special weapon's ammo. It then derives a medical bill and a
 * full-health bonus from the pending wallet amount, writes them to the labels and commits the
 * wallet. Continue leads on to LoadingManager.LoadStore.
 */
using UnityEngine;

public class GameReview : MonoBehaviour 
{
	#region Editor Fields
	[SerializeField] private SpriteText _labelLvlComplete;
	[SerializeField] private SpriteText _zombiesKilled;
	[SerializeField] private SpriteText _moneyEarned;
	[SerializeField] private SpriteText _medicalBill;
	[SerializeField] private SpriteText _totalCollected;
	[SerializeField] private GameObject _meleeButton;
	[SerializeField] private GameObject _specialButton;
	[SerializeField] private GameObject _handButton;
	[SerializeField] private GameObject _pauseButton;
	[SerializeField] private GameObject _weaponDisplay;
	[SerializeField] private GameObject _levelLabel;
	[SerializeField] private AudioSource _audioSource;
	[SerializeField] private SpriteText _labelBonus;
	[SerializeField] private SpriteText _bonus;
	[SerializeField] private GameObject _bonusContainer;
	[SerializeField] private GameObject _gameReviewContainer;
	public MusicManager musicManager;
	#endregion Editor Fields
	
	#region Private Fields
	private Vector3 posLvlComplete;
	private Vector3 posZombiesKilled;
	private Vector3 posMoneyEarned;
	private Vector3 posWeaponsUnlocked;
	private Vector3 posMedicalBill;
	private Vector3 posTotalCollected;
	private System.Collections.Generic.List<MeshRenderer> weaponImages; 
	private Color REDTAG = Color.red;
	private Color WHITETAG = Color.white;
	#endregion Private Fields
	
	#region Singleton
	private static GameReview instance = null;
	public static GameReview Instance
	{
		get { return instance; }
	}
	#endregion Singleton
	
	#region MonoBehaviour Methods
	private void Awake()
	{
		instance = this;
		
		// The panel stays hidden until Show, which reactivates the container and this object's
		// camera.
		_gameReviewContainer.SetActiveRecursively(false);
		_bonusContainer.SetActiveRecursively(false);
		camera.enabled = false;
	}
	#endregion MonoBehaviour Methods
	
	#region Public Methods
	public void Show()
	{
		SetupInGameReviewObjects();
		if(IsPlayerDead())//player is dead
		{
			musicManager.PlayMusic(MusicTrack.GAME_OVER_MUSIC);
			// LevelID is zero-based, so index 4 shows as LEVEL 5.
			_labelLvlComplete.Text = REDTAG + "LEVEL " + (GameManager.LevelID + 1) + " FAILED";
		}
		else//player has won
		{
			musicManager.PlayMusic(MusicTrack.GAME_COMPLETE_MUSIC);
			_labelLvlComplete.Text = REDTAG + "LEVEL " + (GameManager.LevelID + 1) + " COMPLETE";
			
			int amountLeftInMagazine = MainPlayer.Instance.EquippedSpecialWeapon.BulletsInMagazine;
			int amountLeft = MainPlayer.Instance.EquippedSpecialWeapon.BulletsRemaining;
			int specialWeaponID = MainPlayer.Instance.EquippedSpecialWeapon.Properties.ID;
			
			// Rounds in the magazine are folded into the reserve, so the stored amount covers
			// both.
			amountLeft += amountLeftInMagazine;
			ItemsOwnedList.Instance.SetWeaponAmmo(specialWeaponID, amountLeft);
			
			ItemsOwnedList.Instance.Save();
		}
		
		//add calculations to the pending value
		int medicalBill = GetMedicalBill(MainPlayer.Instance == null ? 0f : MainPlayer.Instance.Health.CurrentHealth);
		int bonus = GetLevelBonus();
		if(bonus > 0)
			AnimateBonus(bonus);
		
		// The bill, the bonus and the labels are all computed from PendingTransaction before
		// CommitWallet runs.
		SetupInGameReview(Wallet.PendingTransaction, medicalBill, bonus);
		CommitWallet(medicalBill, bonus); //the earnings are already pending; the bonus is added here
	}
	#endregion Public Methods
	
	#region Private Methods
	private int GetMedicalBill(float currentHealth)
	{
		// The bill is up to 40 percent of pending earnings, scaled by damage taken and rounded up.
		// Health 75 with pending 200 gives 0.25 × 200 × 0.4 = 20. Health 99 with pending 10 gives
		// 0.04, which rounds up to 1.
		float percentDamage = 1.0f - (currentHealth / 100f);
		return Mathf.CeilToInt(percentDamage * Wallet.PendingTransaction * 0.4f);
	}
	private int GetMoneyEarned(int medicalBill)
	{
		return Wallet.PendingTransaction - medicalBill;
	}
	private bool IsPlayerDead()
	{
		// No player instance is treated as a loss.
		if(MainPlayer.Instance == null)
		{
			return true;
		}
		else if(MainPlayer.Instance.Health.CurrentHealth <= 0)
		{
			return true;
		}
		
		return false;
	}		
	private void SetupInGameReview(int totalEarned, int medicalBill, int levelBonus)
	{
		// For example, earned 200, bill 20 and bonus 10 show 190 collected.
		int totalCollected = totalEarned - medicalBill + levelBonus;
		
		_totalCollected.Text = WHITETAG + "$" + REDTAG + totalCollected; 
		_medicalBill.Text = WHITETAG + "$" + REDTAG + medicalBill;
		_moneyEarned.Text = WHITETAG + "$" + REDTAG + totalEarned;
		_zombiesKilled.Text = PlayerStatistics.LevelZombiesKilled.ToString();
	}
	private void SetupInGameReviewObjects()
	{
		_meleeButton.SetActiveRecursively(false);
		_specialButton.SetActiveRecursively(false);
		_handButton.SetActiveRecursively(false);
		_pauseButton.SetActiveRecursively(false);
		_weaponDisplay.SetActiveRecursively(false);
		_levelLabel.SetActiveRecursively(false);
		
		_gameReviewContainer.SetActiveRecursively(true);
		
		camera.enabled = true;
	}
	private void CommitWallet(int medicalBill, int levelBonus)
	{
		// The bonus and the bill are applied before CommitPending, and Save runs last, after all
		// three wallet calls.
		Wallet.AddMoney(levelBonus);
		Wallet.SubtractMoney(medicalBill);
		Wallet.CommitPending();
		Wallet.Save();
	}
	#region Animation Methods
	private int GetLevelBonus()
	{
		int bonus = 0;
		// A bonus is paid only at exactly 100 health, scaled by the ten-level band of the
		// displayed level number. LevelID 14 is level 15, in band 11 to 20, so the bonus is 20.
		// Levels above 50 get 0.
		if(MainPlayer.Instance != null && MainPlayer.Instance.Health.CurrentHealth == 100)
		{
			int levelNumber = GameManager.LevelID + 1;
			if(levelNumber >= 0 && levelNumber <= 10)
				bonus = 10;
			else if(levelNumber >= 11 && levelNumber <= 20)
				bonus = 20;
			else if(levelNumber >= 21 && levelNumber <= 30)
				bonus = 30;
			else if(levelNumber >= 31 && levelNumber <= 40)
				bonus = 40;
			else if(levelNumber >= 41 && levelNumber <= 50)
				bonus = 50;
		}
		return bonus;
	}
	private void AnimateBonus(int bonus)
	{
		// Shows the bonus panel that Awake hid; this is called only when the bonus is positive.
		_bonusContainer.SetActiveRecursively(true);
		_bonus.Text = WHITETAG + "$" + REDTAG + bonus;
	}
	private void MakeTransparent(GameObject go)
	{
		Color color = go.renderer.material.color;
		go.renderer.material.color = new Color(color.r, color.g, color.b, 0);
	}
	#endregion Animation Methods
	#endregion Private Methods
	
	private void Continue_clicked()
	{
		// Passing false lets LoadStore route through the story scenes, using the LevelID that
		// LevelManager has already advanced.
		LoadingManager.LoadStore(false);
	}
	
	void PlayShwoopSound()
	{
	}

	void PlayShwing()
	{
	}
}
