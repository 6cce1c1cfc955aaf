/*
 * Plays a short timed dialog scene when the store opens on certain levels, then hands control to
 * the store tutorial and social dialog. Start picks a script by level. Each PlayScript* method
 * builds a list of lines with display times and starts the PlayScript coroutine. That coroutine
 * hides the store UI, steps through the lines on the dialog box and restores the UI at the end. On
 * any other level the social dialog is initialised straight away with no scene.
 */
using System.Collections.Generic;
using UnityEngine;

public class CutScene : MonoBehaviour
{
  [SerializeField] private GameObject uiContainer;
  [SerializeField] private GameObject detailContainer;
  [SerializeField] private CameraController camerraController;
  [SerializeField] private Camera guiCamera;
  public SocialConnection socialDialog;
  public DialogBox dbox;
  public DialogBubble Bubble;
  // Use this for initialization
  void Start()
  {
      // Level 0 plays the intro only while the saved tutorial flag is still 0, which is also the
      // default when the key is absent; once it is set, level 0 falls through to the final branch.
      if(GameManager.LevelID == 0 && PlayerPrefs.GetInt("STORE_TUTORIAL_STARTED", 0) == 0)
        PlayScriptIntro();
      else if(GameManager.LevelID == 10)
        PlayScriptSet2();
      else if(GameManager.LevelID == 20)
        PlayScriptSet3();      
      else if(GameManager.LevelID == 30)
        PlayScriptSet4();                      
      else if(GameManager.LevelID == 40) 
        PlayScriptSet5();
      else
        socialDialog.Init();
  }
  
  void PlayScriptIntro()
  {
      // Each entry's last argument is how many seconds the line stays up; the intro totals
      // 5+2+3+7+2 = 19 seconds.
      List<DialogInfo> infos = new List<DialogInfo>();
      infos.Add(new DialogInfo(Actor.Moz, "Uh... hello? Did you see who broke my window?", 5f));
      infos.Add(new DialogInfo(Actor.Red, "... nope.", 2f));
      infos.Add(new DialogInfo(Actor.Red, "No idea.", 3f));
      infos.Add(new DialogInfo(Actor.Moz, "Oh, okay. I'm here behind the counter if you need me. I'm not cowering in fear if that is what you were wondering.", 7f));
      infos.Add(new DialogInfo(Actor.Red, "Good to know.", 2f));      
      
      StartCoroutine(PlayScript(infos));
  }
  
  void PlayScriptSet2()
  {
      List<DialogInfo> infos = new List<DialogInfo>();
      infos.Add(new DialogInfo(Actor.Moz, "Hey Red! I found a bunch of new weapons. Handguns, melee weapons, and some even more of them special weapons.", 6f));
      infos.Add(new DialogInfo(Actor.Moz, "You'd be amazed at what I am finding while I am hid... I mean cleaning", 5f));
      
      StartCoroutine(PlayScript(infos));
  }
  
  void PlayScriptSet3()
  {
      List<DialogInfo> infos = new List<DialogInfo>();
      infos.Add(new DialogInfo(Actor.Moz, "Oh, hey! So I was down in the basement and found some more weapons down there.", 6f));
      infos.Add(new DialogInfo(Actor.Moz, "The basement is definitely a good place to hide ... ammo.", 5.5f));
      
      StartCoroutine(PlayScript(infos));
  }
  
  void PlayScriptSet4()
  {
      List<DialogInfo> infos = new List<DialogInfo>();
      infos.Add(new DialogInfo(Actor.Moz, "Why am I so dirty? Well I was... I was... OK! I was up in the vents. Not important.", 7f));
      infos.Add(new DialogInfo(Actor.Moz, "But I found these new weapons you might be interested in", 5.5f));
      
      StartCoroutine(PlayScript(infos));
  }
  
  void PlayScriptSet5()
  {
      List<DialogInfo> infos = new List<DialogInfo>();
      infos.Add(new DialogInfo(Actor.Moz, "Oh, hi Red. ", 4f));
      infos.Add(new DialogInfo(Actor.Moz, "I can continue lying to you about not being a coward, OR I could just sell you some weapons that were just sent when I called for help", 7.5f));
      StartCoroutine(PlayScript(infos));
  }
  
  IEnumerator<WaitForSeconds> PlayScript(List<DialogInfo> infos)
  {
      // The store panels and camera control are switched off for the whole scene, so nothing in
      // the store responds while lines play.
      detailContainer.SetActiveRecursively(false);
      uiContainer.SetActiveRecursively(false);
      
      camerraController.enabled = false;
      guiCamera.enabled = false;
      
      for(int i = 0; i < infos.Count; i++)
      {
          dbox.UpdateDialog(infos[i]);
          // Each line waits its own DisplayTime before the next replaces it, and the last line's
          // wait also delays the UI restore below.
          yield return new WaitForSeconds(infos[i].DisplayTime);
      }
      
      dbox.ChangeVisibility(false);
      uiContainer.SetActiveRecursively(true);
      detailContainer.SetActiveRecursively(true);
      camerraController.enabled = true;
      
    // The tutorial component is enabled only after the scene ends, so its steps begin with the
    // store UI visible again.
    GetComponent<StoreTutorial>().enabled = true;
      socialDialog.Init();
  }
}
