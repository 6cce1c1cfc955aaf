using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class AchievementDisplay : MonoBehaviour
{
    /// <summary>
    /// The singleton member
    /// </summary>
    static AchievementDisplay instance = null;
    #region Public Members
    /// <summary>
    /// The gameobjects that are shown while an achievement is displayed
    /// </summary>
    public GameObject[] UItoHide;
    /// <summary>
    /// The sprite text that will have the achievement name inside it
    /// </summary>
    public SpriteText text;
    /// <summary>
    /// The animation name to call to start the achievement animation.
    /// </summary>
    public string AnimShow = "achievement_show";
    /// <summary>
    /// The animation name to call to end the achievement animation.
    /// </summary>
    public string AnimHide = "achievement_hide";
    /// <summary>
    /// How long you want to keep the achievement displayed before hiding it.
    /// </summary>
    public float DisplayTime = 3.0f;
    #endregion

    #region Private Members
    private Animation anim;
    /// <summary>
    /// Flag to check if an achievement is being displayed.
    /// </summary>
    private bool Displaying;
    /// <summary>
    /// Achievement queue to store the achievements that should be displayed
    /// </summary>
    private Queue<string> AchievementQueue = new Queue<string>();
    #endregion
    #region Properties
    public static AchievementDisplay Instance { get { return instance; } }
    #endregion
    // Use this for initialization
    void Start()
    {
        instance = this;
        anim = animation;
        //Hide the achievements.
        Hide();
    }

    // Update is called once per frame
    void Update()
    {
        //for testing
#if UNITY_EDITOR
        if (Input.GetKeyDown(KeyCode.Alpha5))
        {
            Show("Test Achievement");
        }
#endif
    }
    /// <summary>
    /// This starts and controls the animations of an achievement completion.
    /// </summary>
    /// <returns></returns>
    IEnumerator ShowAchievement()
    {
        // If there are any achievements in the queue.
        if (AchievementQueue.Count != 0)
        {
            Displaying = true;
            //Show the achievement UI items.
            foreach (GameObject go in UItoHide)
            {
                go.SetActiveRecursively(true);
            }
            //Grab the achievement and set it as the displayed text.
            text.Text = AchievementQueue.Dequeue().ToUpper();
            //Start the overlay animation
            anim.Play(AnimShow);
            yield return new WaitForSeconds(DisplayTime);
            //Play the overlay animation to hide it.
            anim.Play(AnimHide);
        }
    }
    /// <summary>
    /// This method gets called when a new achievement is to be displayed on the screen.
    /// </summary>
    /// <param name="AchievementName"></param>
    public void Show(string AchievementName)
    {
        //Add the new achievement to the queue.
        AchievementQueue.Enqueue(AchievementName);
        if (!Displaying)
        {
            StartCoroutine(ShowAchievement());
        }
    }
    /// <summary>
    /// This method gets called when an achievement is finished displaying.
    /// </summary>
    public void Hide()
    {
        Displaying = false;
        //Hide the achievement UI items.
        foreach (GameObject go in UItoHide)
        {
            go.SetActiveRecursively(false);
        }
        //If there are any more achievements in the queue, show those ones too.
        if (AchievementQueue.Count != 0)
        {
            StartCoroutine(ShowAchievement());
        }
    }
}
