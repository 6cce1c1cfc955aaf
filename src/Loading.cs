using UnityEngine;

public class Loading : MonoBehaviour 
{	
	public int MainMenuLevelID = 1;
	// Use this for initialization
	void Start () {
			Application.LoadLevel(LoadingManager.SceneToLoad);	
	}
}
