/*
 * Sets the frame-rate target, loads player statistics, then opens the main menu after delay
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class SplashScreen : MonoBehaviour
{
    public int delay = 10;
    public int targetFPS = 60;

    void Awake()
    {
        // Runs in Awake so the target applies before Start.
        Application.targetFrameRate = targetFPS;
    }

	void Start () 
    {
        PlayerStatistics.Load();

        StartCoroutine("ShowSplashScreen");
	}

    IEnumerator ShowSplashScreen()
    {
        yield return new WaitForSeconds(delay);

        LoadingManager.LoadMainMenu();
    }
}
