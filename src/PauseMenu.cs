using UnityEngine;

public class PauseMenu : MonoBehaviour {

	#region Private properties
	
	[SerializeField] private GameObject pauseButton;
	
	[SerializeField] private GameObject meleeButton;
	[SerializeField] private GameObject specialWeaponButton;
	[SerializeField] private GameObject handGunButton;
	[SerializeField] private AudioSource mainMusic;
	
	private bool _showMenu = false;
	private bool _processMovement = false;
	
	private Vector3 _startPos = Vector3.zero;
	private Vector3 _endPos = Vector3.zero;
	
	#endregion
	
	#region Private methods
	
	// Use this for initialization
	private void Start () {
		_endPos = transform.localPosition;
		_startPos = new Vector3(-786.0f,-128.0f,_endPos.z);
	}
	
	// Update is called once per frame
	private void Update () {
		if(_processMovement) {
			
			if(_showMenu) {
				// Show the pause menu
				transform.localPosition = Vector3.Lerp(transform.localPosition, _startPos, Time.deltaTime * 8.0f);
				if(transform.localPosition.x >= -786.5)
					_processMovement = false;
			} else {
				// Hide the pause menu
				transform.localPosition = Vector3.Lerp(transform.localPosition, _endPos, Time.deltaTime * 8.0f);
				if(transform.localPosition.x <= -1208.80) {
					_processMovement = false;
					pauseButton.renderer.enabled = true ;
				}
			}
		}
	}	
	
	private void ShowActionButtons(bool value) {
			meleeButton.SetActiveRecursively(value);
			specialWeaponButton.SetActiveRecursively(value);
			handGunButton.SetActiveRecursively(value);
	}		
	
	private void PauseButton_Clicked() {
		#if UNITY_IPHONE || UNITY_ANDROID
		GameManager.Pause(true, true);
		#else
		GameManager.Pause(true, false);
		#endif
		
		pauseButton.renderer.enabled = false;
		_processMovement = true;
		_showMenu = true;
		ShowActionButtons(false);
		mainMusic.volume = 0.15f;
	}
	
	private void ResumeButton_Clicked() {
		#if UNITY_IPHONE || UNITY_ANDROID
		GameManager.Pause(false, true);
		#else
		GameManager.Pause(false, false);
		#endif
		
		_processMovement = true;
		_showMenu = false;
		ShowActionButtons(true);
	
		mainMusic.volume = 1.0f;
	}
	
	private void StoreButton_Clicked() {
		#if UNITY_IPHONE || UNITY_ANDROID
		GameManager.Pause(false, true);
		#else
		GameManager.Pause(false, false);
		#endif
		
		LoadingManager.LoadStore(true);
	}
	
	private void MainMenuButton_Clicked() {
		#if UNITY_IPHONE || UNITY_ANDROID
		GameManager.Pause(false, true);
		#else
		GameManager.Pause(false, false);
		#endif
		
		LoadingManager.LoadMainMenu();
	}

	private void RestartLevelButton_Clicked() {
		#if UNITY_IPHONE || UNITY_ANDROID
		GameManager.Pause(false, true);
		#else
		GameManager.Pause(false, false);
		#endif
		
		LoadingManager.LoadBattleground();
	}
	
	#endregion
}
