/*
 * Runs a one-time guided tour of the weapon store, in which each step shows a hint and enables or
 * highlights only the control the player should press next. Start decides whether the tour runs at
 * all, and only that check sets the continuation flag. Later steps come from calls to the public
 * PlayTutorial through the static Instance, which holds the last StoreTutorial to wake. Steps
 * assume they run in order, because each one relies on controls that earlier steps disabled.
 */
using UnityEngine;


public class StoreTutorial : MonoBehaviour 
{
	[SerializeField] private UIButton meleeWeaponButton;
	[SerializeField] private UIButton specialWeaponButton;
	[SerializeField] private UIButton mainAmmoButton;
	[SerializeField] private UIButton handgunWeaponButton;
	[SerializeField] private UIButton goButton;
	[SerializeField] private UIButton backButton;
	[SerializeField] private UIButton iapButton;
	[SerializeField] private UIButton purchaseWeaponButton;
	[SerializeField] private UIButton equipWeaponButton;
	[SerializeField] private UIButton detailBackButton;
	[SerializeField] private UIButton detailAmmoButton;
	[SerializeField] private UIScrollList specialWeaponsList;

	public GameObject labelMoney;

	[SerializeField] private AudioSource moneySound;

	#region private singleton/continuation members
	/// <summary>
	/// Only Start sets this, after the first-visit check passes. While it is false, every
	/// PlayTutorial call returns without effect.
	/// </summary>
	private bool _canContinue;
	private static StoreTutorial instance = null;

	public static StoreTutorial Instance { 
		get{ return instance; }
	}
	
#endregion

	void Awake()
	{
		instance = this;
		// Unity does not call Start on a disabled component, so the first-visit check waits until
		// this component is enabled.
		enabled = false;
	}

	 // Use this for initialization
    void Start () 
    {
		// The flag is saved before step one runs, so the tour is offered at most once even if the
		// player leaves partway. It also needs GameManager.LevelID to be 0.
		if(PlayerPrefs.GetInt("STORE_TUTORIAL_STARTED", 0) == 0  && GameManager.LevelID == 0)
        	{
			PlayerPrefs.SetInt("STORE_TUTORIAL_STARTED", 1);
			_canContinue = true;
			PlayTutorial(1);
		}		
	}

	 
		 
	 /// <summary>
	 ///This method is used to guide the player through the store,
	 ///It is here to initially setup the tutorial as well as continue to the next step of this tutorial
	 ///<param name="step">
	 ///The current location of the tutorial
	 ///</param>
	 /// </summary>
	 public void PlayTutorial(int step)
	 {
		if(!shouldContinue)
		{
			return;
		}
		 
		// Step numbers outside 1 to 5 reach the default case and do nothing.
		switch(step)
		{	
		 	
				case 1:
					ProcessStepOne();
					break;
				case 2:
					ProcessStepTwo();
					break;
				case 3:
					ProcessStepThree();
					break;
				case 4:
					ProcessStepFour();
					break;
				case 5:
					ProcessStepFive();
					break;
				default:	break;
		  }
	 }

	private void ProcessStepOne()
	{
		InfoBox.AddMessage("Click the highlighted button to purchase special weapons",InfoBoxPosition.BottomCenter);
		
		//activate/deactivate some controls
		meleeWeaponButton.controlIsEnabled = false;
		handgunWeaponButton.controlIsEnabled = false;
		goButton.controlIsEnabled = false;
		mainAmmoButton.controlIsEnabled = false;
		backButton.controlIsEnabled = false;
		iapButton.controlIsEnabled = false;
		// Only the special weapon button is highlighted, with the OVER state, while the other
		// store buttons above stay disabled.
		specialWeaponButton.SetControlState(UIButton.CONTROL_STATE.OVER);
	}

	private void ProcessStepTwo()
	{
		InfoBox.DismissMessage();
		//give the user $300 to purchase the weapon	
		InfoBox.AddMessage("You received $300 to Purchase the Chunker and some ammo.",InfoBoxPosition.BottomCenter);
		//add money and update screen
		Wallet.AddAndCommitMoney(300,labelMoney);
		moneySound.Play();
		
		//activate/deactivate some controls
		detailAmmoButton.controlIsEnabled = false;
        detailBackButton.controlIsEnabled = false;
        iapButton.controlIsEnabled = false;
        purchaseWeaponButton.controlIsEnabled = true;
        equipWeaponButton.controlIsEnabled = false;
        specialWeaponsList.controlIsEnabled = false;
		
		
		//activate the purchase button
		purchaseWeaponButton.SetControlState(UIButton.CONTROL_STATE.ACTIVE);
		
		//deactivate all others in the panel
		UIButton[] controls = specialWeaponsList.GetComponentsInChildren<UIButton>(true);
        foreach (UIButton ctl in controls)
        {
            ctl.controlIsEnabled = false;
        }
		
	}
	private void ProcessStepThree()
	{
		InfoBox.DismissMessage();
		InfoBox.AddMessage("Now purchase the ammo",InfoBoxPosition.BottomCenter);

		//activate ammo button
		detailAmmoButton.SetControlState(UIButton.CONTROL_STATE.ACTIVE);
		detailAmmoButton.controlIsEnabled = true;
	}

	private void ProcessStepFour()
	{
		InfoBox.DismissMessage();
		InfoBox.AddMessage("We are finished here lets go back",InfoBoxPosition.Center);
		// Ammo can be bought only in step three, because step three enables this button and this
		// step disables it again.
		detailAmmoButton.controlIsEnabled = false;	
		detailBackButton.SetControlState(UIButton.CONTROL_STATE.ACTIVE);
		detailBackButton.controlIsEnabled = true;
	}
	
	private void ProcessStepFive()
	{
		InfoBox.DismissMessage();
		InfoBox.AddMessage("you are now ready to fight, lets go!", InfoBoxPosition.Center);
		// Special weapons are closed off, so Go is the only control this final step enables.
		specialWeaponButton.controlIsEnabled = false;
		goButton.controlIsEnabled = true;
		goButton.SetControlState(UIButton.CONTROL_STATE.ACTIVE);
	}

	private bool shouldContinue
	{
		get
		{
			return _canContinue; 
		} 
	}
}
