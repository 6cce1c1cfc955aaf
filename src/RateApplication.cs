/*
 * Counts launches in the RATE_APP preference and shows the rating prompt on the launch whose
 * previous count equals showRateWindowAt. While the prompt is open, the play and settings buttons
 * are disabled; either answer hides it and turns them back on.
 */
using UnityEngine;

public class RateApplication : MonoBehaviour {

    public int showRateWindowAt = 1;

    public string iPhoneAppRateURL = string.Empty;
    public string androidAppRateURL = string.Empty;

    public UnityEngine.GameObject container;

    public UIButton playButton;
    public UIButton settingsButton;

    void Start()
    {
        int numGames = PlayerPrefs.GetInt("RATE_APP", 0);
        PlayerPrefs.SetInt("RATE_APP", numGames + 1);

        // The count is read before it is incremented. With showRateWindowAt = 1, the first launch
        // reads 0 and stores 1, so the prompt appears on the second launch. The counter keeps
        // rising after that, so it does not match again.
        if(numGames == showRateWindowAt)
        {
            container.SetActiveRecursively(true);
            DeactivateControls();
        }

    }

    void YesClicked()
    {
        // The Yes button opens androidAppRateURL on every platform; iPhoneAppRateURL is not read
        // in this class.
        Application.OpenURL(androidAppRateURL);
        DissmissAndActivateControls();
    }

    void NoClicked()
    {
        DissmissAndActivateControls();
    }

    private void DeactivateControls()
    {
        playButton.controlIsEnabled = false;
        settingsButton.controlIsEnabled = false;

    }

    private void DissmissAndActivateControls()
    {
        container.SetActiveRecursively(false);
        playButton.controlIsEnabled = true;
        settingsButton.controlIsEnabled = true;
    }
}
