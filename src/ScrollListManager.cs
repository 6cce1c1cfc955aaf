/*
 * Fills a scroll list with achievements at Start. It clears the list, then for each achievement
 * clones the template container and writes the key and description in two colours into its text.
 * Incomplete achievements are greyed out through ScrollListButtonManager before the clone is
 * added.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScrollListManager : MonoBehaviour {

    [SerializeField]
    private UIScrollList _scrollList;
    [SerializeField]
    private UIListItemContainer _listItemContainer;

    void Start()
    {
        ShowAchievements();
    }

    public void ShowAchievements()
    {
        // Clearing first means that calling ShowAchievements again rebuilds the list instead of
        // adding duplicate items.
        _scrollList.ClearList(true);

        Dictionary<string, AchievementDetails> achievements = Achievement.Instance.GetAchievements();
        foreach(KeyValuePair<string, AchievementDetails> entry in achievements)
        {
            //now add content
            GameObject newObj = Instantiate(_listItemContainer.gameObject) as GameObject;
            SpriteText label = newObj.GetComponentInChildren<SpriteText>();
            ScrollListButtonManager buttonRenderer = newObj.GetComponentInChildren<ScrollListButtonManager>();

            AchievementDetails achievement = entry.Value;
            // Each Color is turned into text by string concatenation, so the key follows one
            // colour and the description, on the next line, follows another.
            label.Text = new Color(0.9766f, 0.6563f, 0.0977f) + achievement.key + "\n" + new Color(0.8f, 0.8f, 0.8f) + achievement.description;

            // achievedStatus is an int, so the enum is cast for the comparison; every status other
            // than NOTCOMPLETE leaves the button at its normal colours.
            if(achievement.achievedStatus == (int)AchievementState.NOTCOMPLETE)
            {
                buttonRenderer.Disabled = true;
            }
            _scrollList.AddItem(newObj);
        }
    }
}
