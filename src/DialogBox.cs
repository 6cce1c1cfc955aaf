/*
 * Shows one dialog line on screen. UpdateDialog takes a DialogInfo, makes the box visible, stores
 * the upper-cased text in DisplayString and starts an iTween value tween. That tween calls
 * TypeOutText on each update, so the text appears one character at a time. UpdateDialog then hides
 * all four portraits and turns on only the one that matches the speaker. Passing null hides the
 * text, the background and every portrait through ChangeVisibility.
 */
using System;
using System.Linq;
using UnityEngine;

///<summary>
///             This class is used for displaying the DialogBox
///                     on screen.
///</summary>

public class DialogBox : MonoBehaviour
{
    #region Fields

    public SpriteText text;
    public Sprite background;
    public Sprite Red;
    public Sprite ScientistBlack;
    public Sprite ScientistWhite;
    public Sprite Moz;

    public string DisplayString = string.Empty;

    private static float CHARDELAY = 0.03f;

    #endregion

    /// <summary>
    ///     The data driven approach to update the dialog sequences.
    /// </summary>
    /// <param name="info">Info.</param>
    public void UpdateDialog(DialogInfo info)
    {
        if (info != null)
        {
            ChangeVisibility(true);

            DisplayString = info.Dialog.ToUpper();

            // The tween counts from 1 to the text length over length × 0.03 seconds; a
            // 40-character line takes 1.2 seconds and starts with one character shown.
            iTween.ValueTo(gameObject, iTween.Hash("from", 1,
                                                   "to", info.Dialog.Length,
                                                   "time", info.Dialog.Length * CHARDELAY,
                                                   "onupdate", "TypeOutText",
                                                   "easetype", "linear"));

            // ChangeVisibility(true) has just turned on every portrait, so all four are cleared
            // before the speaker's is set.
            Red.gameObject.active = false;
            ScientistBlack.gameObject.active = false;
            ScientistWhite.gameObject.active = false;
            Moz.gameObject.active = false;

            switch (info.Speaker)
            {
                case Actor.Moz:
                    Moz.gameObject.active = true;
                    break;
                case Actor.Red:
                    Red.gameObject.active = true;
                    break;
                case Actor.ScientistBlack:
                    ScientistBlack.gameObject.active = true;
                    break;
                case Actor.ScientistWhite:
                    ScientistWhite.gameObject.active = true;
                    break;
            }
        }

        else
        {
            ChangeVisibility(false);
        }
    }

    private void TypeOutText(float newValue)
    {
        // The float tween value is cut to a whole character count, so Substring shows that many
        // leading characters.
        text.Text = DisplayString.Substring(0, (int)newValue);
    }

    /// <summary>
    ///             Changes the visibility of the Dialog box.
    /// </summary>
    /// <param name="isVisible">If set to <c>true</c> is visible.</param>
    public void ChangeVisibility(bool isVisible)
    {
        text.gameObject.active = isVisible;
        background.gameObject.active = isVisible;
        Red.gameObject.active = isVisible;
        ScientistBlack.gameObject.active = isVisible;
        ScientistWhite.gameObject.active = isVisible;
        Moz.gameObject.active = isVisible;

    }
}
