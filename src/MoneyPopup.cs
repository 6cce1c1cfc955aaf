using System.Collections;
using UnityEngine;

/// <summary >
/// A simple controller that can be called to show UI indicators of earned cash 
/// from various in game events.
/// </summary>
public class MoneyPopup : MonoBehaviour
{
    public SpriteText text;
    public Transform transText;   
    public GameObject goText;
    public Transform trans;
    public Animation anim;
    public float displayTime = 3f;


    // Use this for initialization

    public void Start()
    {
        trans = transform;
        goText.SetActiveRecursively(false);
    }

    /// <summary>
    /// An overload of the Show function that will allow you to specify the coins and
    /// the position for display.
    /// </summary>
    /// <param name="Coins"></param>
    /// <param name="Position"></param>
    public void Show(int Coins, Vector3 Position)
    {
        StopCoroutine("HideAfterPopup");
        text.Text = "+$" + Coins;

        trans.position = Position;
        goText.SetActiveRecursively(true);

        anim.Play();

        StartCoroutine("HideAfterPopup");
    }

    /// <summary>
    /// An overload of the Show function that allows you specify a string for displaying.
    /// </summary>
    /// <param name="DisplayText"></param>
    public void Show(string DisplayText)
    {
        StopCoroutine("HideAfterPopup");
        text.Text = DisplayText;

        goText.SetActiveRecursively(true);

        anim.Play();

        StartCoroutine("HideAfterPopup");
    }

    IEnumerator HideAfterPopup()
    {
        yield return new WaitForSeconds(displayTime);
        goText.SetActiveRecursively(false);
    }
}
