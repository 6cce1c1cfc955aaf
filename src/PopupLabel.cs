using UnityEngine;
using System.Collections;

/// <summary>
/// PopupLabel.cs
/// 
/// This class is a simple primitive design to show an entrance, hold and exit animation for a
/// sprite from the Sprite Text library.
/// </summary>
/// 
public class PopupLabel : MonoBehaviour, IPausable
{
    //The two animation names that will be called to show the entrance animation and the exit.
    private static string ENTRANCEANIMNAME = "level_display_expand";
    private static string EXITANIMNAME = "SimpleFadeAndHide";

    private SpriteText m_spriteText;
    
    public string[] displayStrings;
    //This is the time until the "fade out" animation is played. So this is the time the entrance & displaying the text
    //will take before fade out.
    public float displayTime = 1f;
    //The time between the fade out and the next message.
    public float betweenTime = 0.3f;

    private AnimationState asEntrance;
    private AnimationState asExit;


    // Use this for initialization
    void Awake()
    {
        m_spriteText = GetComponent<SpriteText>();

        //Find the animations 
        asEntrance = m_spriteText.animation[ENTRANCEANIMNAME];
        asEntrance.speed = 1f;
        asEntrance.wrapMode = WrapMode.Once;

        asExit = m_spriteText.animation[EXITANIMNAME];
        asExit.speed = 1.3f;
        asExit.wrapMode = WrapMode.Once;

        GameManager.RegisterInterface(this);
    }

    private void OnDestroy()
    {
        GameManager.UnregisterInterface(this);
    }

    public void OnPauseChanged(bool paused, float timeSinceLastPause)
    {
        asEntrance.speed = paused ? 0f : 1f;
        asExit.speed = paused ? 0f : 1.3f;
    }

    public void Display(string[] displayText)
    {
        StartCoroutine(DisplayAsync(displayText, displayTime, betweenTime));
    }

    IEnumerator DisplayAsync(string[] DisplayText, float textDisplayTime, float timeBetweenText)
    {
        
        for (int i = 0; i < DisplayText.Length; i++)
        {            
            yield return _sync();
            m_spriteText.Text = DisplayText[i].ToUpper();
            animation.CrossFade(ENTRANCEANIMNAME, 0.01f);
            yield return _sync();

            yield return new WaitForSeconds(textDisplayTime);
            yield return _sync();
            animation.CrossFade(EXITANIMNAME, 0.01f);
            yield return _sync();

            yield return new WaitForSeconds(timeBetweenText);

            yield return _sync();
        }
    }

    public Coroutine _sync()
    {
        return StartCoroutine(PauseRoutine());
    }

    public IEnumerator PauseRoutine()
    {
        while (GameManager.Paused)
        {
            yield return new WaitForFixedUpdate();
        }

        yield return new WaitForEndOfFrame();
    }
}
