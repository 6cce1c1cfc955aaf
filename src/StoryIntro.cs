/*
 * Plays a comic-panel story sequence in a coroutine, then loads levelToLoad. DialogInfo is one
 * serializable line of dialogue: speaker, text and how long it stays shown. For each cell,
 * PlayStorySequence plays its sound, shake and animation, waits, shows each of its dialogue lines
 * in turn, hides the dialogue box, then tweens the camera's position, z rotation and orthographic
 * size to the next cell and waits for the tween to finish. Skip loads the next scene at once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class DialogInfo
{
    public Actor Speaker;
    public string Dialog;
    public float DisplayTime;

    /// <summary>
    /// Default values for entries created in the inspector.
    /// </summary>
    public DialogInfo()
    {
        Speaker = Actor.Red;
        Dialog = "Blah blah blah...";
        DisplayTime = 3.0f;
    }

    public DialogInfo(Actor speaker, string dialog, float displaytime)
    {
        Speaker = speaker;
        Dialog = dialog;
        DisplayTime = displaytime;
    }
}

public class StoryIntro : MonoBehaviour
{
    public DialogBox dialogDisplay;
    public AudioSource asource;

    public List<ComicPanelInfo> Cells = new List<ComicPanelInfo>();
    public bool isFinalScene = false;
    private Camera cam;
    private Transform trans;

    public string levelToLoad = "WeaponStore";

    private Vector3 GizSize = new Vector3(25, 25, 25);

    void Start()
    {
        cam = camera;
        trans = transform;

        if (isFinalScene)
        {
        }

        dialogDisplay.ChangeVisibility(false);

        StartCoroutine(PlayStorySequence());
    }

    IEnumerator PlayStorySequence()
    {
        // Snaps to the first cell without a tween, so Cells needs at least one entry.
        trans.position = Cells[0].CameraPosition;
        trans.eulerAngles = new Vector3(0, 0, Cells[0].Rotation);
        trans.camera.orthographicSize = Cells[0].CameraScale;

        for (int index = 0; index < Cells.Count; index++)
        {
            if (Cells[index].ActivateNoise) asource.PlayOneShot(Cells[index].ActivateNoise);

            // The shake is applied to the main camera, not necessarily to this object's camera.
            if (Cells[index].ShakeAmount != 0)
            {
                iTween.ShakePosition(Camera.mainCamera.gameObject, new Vector3(Cells[index].ShakeAmount, Cells[index].ShakeAmount, Cells[index].ShakeAmount), Cells[index].ShakeDuration);
            }

            if (Cells[index].anim)
            {
                // Plays the animation's default clip by name.
                Cells[index].anim.Play(Cells[index].anim.clip.name);
            }

            // The cell's own display time passes before its dialogue starts.
            yield return new WaitForSeconds(Cells[index].DisplayTime);

            if (Cells[index].DialogueItems.Count > 0)
            {
                for (int dialogIndex = 0; dialogIndex < Cells[index].DialogueItems.Count; dialogIndex++)
                {
                    dialogDisplay.UpdateDialog(Cells[index].DialogueItems[dialogIndex]);

                    // For example, a cell with DisplayTime 2, two lines of 3 s each and a next
                    // cell with AnimateToTime 1.5 takes 9.5 s before the next cell begins.
                    yield return new WaitForSeconds(Cells[index].DialogueItems[dialogIndex].DisplayTime);
                }
            }

            dialogDisplay.ChangeVisibility(false);

            // The last cell has no tween; the loop ends and the next scene is loaded.
            if (index + 1 < Cells.Count)
            {
                iTween.MoveTo(this.gameObject, iTween.Hash(
                    "position", Cells[index + 1].CameraPosition,
                    "time", Cells[index + 1].AnimateToTime,
                    "easetype", "easeOutExpo"
                    ));
                iTween.RotateTo(this.gameObject, iTween.Hash(
                    "rotation", new Vector3(0, 0, Cells[index + 1].Rotation),
                    "time", Cells[index + 1].AnimateToTime,
                    "easetype", "easeOutExpo"
                    ));
                // iTween calls UpdateCameraSize with each value between the two orthographic
                // sizes.
                iTween.ValueTo(this.gameObject, iTween.Hash(
                    "from", Cells[index].CameraScale,
                    "to", Cells[index+ 1].CameraScale,
                    "time", Cells[index + 1].AnimateToTime,
                    "onupdate", "UpdateCameraSize",
                    "easetype", "easeOutExpo"
                    ));

                 // Waits for the next cell's AnimateToTime, which all three tweens use.
                 yield return new WaitForSeconds(Cells[index + 1].AnimateToTime);
            }
        }

        Skip();
    }

    public void Skip()
    {
        // levelToLoad is passed for both arguments.
        LoadingManager.LoadScene(levelToLoad, levelToLoad);
    }

    void UpdateCameraSize(float newValue)
    {
        cam.orthographicSize = newValue;
    }

    void OnDrawGizmos()
    {
        for (int i = 0; i < Cells.Count; i++)
        {
            // Marks each cell's camera position in the scene view.
            GizmoEx.Crosshair(Cells[i].CameraPosition, GizSize);
        }
    }
}
