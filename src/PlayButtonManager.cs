/*
 * Animates two foot pivots on the play button. While idle, they turn back toward the rotations
 * recorded in Start. After PlayClicked switches to OPEN, they turn toward +25° and -25° at _speed
 * degrees per second. When the pivot rotation reports arrival, the saved level is read and the
 * store is loaded.
 */
using UnityEngine;

public class PlayButtonManager : MonoBehaviour {

    private enum AnimationState
    {
        OPEN,
        IDLE
    }

    [SerializeField]
    private UIButton playButton;
    [SerializeField]
    private GameObject leftFootPivot;
    [SerializeField]
    private GameObject rightFootPivot;

    /// <summary>
    /// These are z Euler angles as Unity reports them, in the range 0–360, so MoveTowardsAngle is
    /// used to take the short way round.
    /// </summary>
    private float _startingLeftDeg;
    private float _startingRightDeg;
    private float _leftDeg = 25f;
    private float _rightDeg = -25f;
    /// <summary>
    /// The turn rate in degrees per second, shared by both the open and the reset motions.
    /// </summary>
    public float _speed = 60f;
    private AnimationState animState = AnimationState.IDLE;

    private bool shouldStartGame;
	// Use this for initialization
	void Start () {
        _startingLeftDeg = leftFootPivot.transform.eulerAngles.z;
        _startingRightDeg = rightFootPivot.transform.eulerAngles.z;
	}
	
	// Update is called once per frame
	void Update () {

	    switch(animState)
        {
            case AnimationState.IDLE:
                ResetRotation();
                break;
            case AnimationState.OPEN:
                // The second assignment replaces the first, so only the right pivot's arrival
                // decides whether LoadStore runs this frame.
                shouldStartGame = StartObjectRotation(leftFootPivot, _leftDeg, _speed);
                shouldStartGame = StartObjectRotation(rightFootPivot, _rightDeg, _speed);

                if(shouldStartGame)
                {
                    LoadStore();
                }
				break;
        }
	}

    private void ResetRotation()
    {
        StartObjectRotation(leftFootPivot, _startingLeftDeg, _speed);
        StartObjectRotation(rightFootPivot, _startingRightDeg, _speed);
    }

    /// <summary>
    /// Returns true only when this step changed nothing, that is, the pivot was already at the
    /// target. Example: at 20° with a target of 25, speed 60 and deltaTime 0.016, the step is 0.96,
    /// giving 20.96 and false. Once the pivot sits at 25 the step moves nothing and the result is
    /// true, so arrival is reported one frame after the pivot reaches the target.
    /// </summary>
    private bool StartObjectRotation(GameObject obj, float rotation, float speed)
    {
        bool shouldStartGame = false;
        float newRotation = Mathf.MoveTowardsAngle(obj.transform.eulerAngles.z, rotation, (speed * Time.deltaTime));
        float currRotation = obj.transform.eulerAngles.z;
        if (Mathf.DeltaAngle(currRotation, newRotation) == 0)
        {
            shouldStartGame = true;
        }
        // x and y rotation are forced to 0; only z is kept.
        obj.transform.eulerAngles = new Vector3(0, 0, newRotation);
        
        return shouldStartGame;
    }

    private void LoadStore()
    {
        Wallet.Load();
        // LEVEL defaults to 0 when no level has been saved.
        GameManager.LevelID = PlayerPrefs.GetInt("LEVEL", 0);
        LoadingManager.LoadStore(false);
    }

    private void PlayClicked()
    {
        animState = AnimationState.OPEN;
    }

}
