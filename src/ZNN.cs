/*
 * Scrolls a ticker of messages leftward in world space and wraps it back to startPos's x once it
 * nears endPos. AddToMessage appends uppercased messages with a spacer, and ClearMessage empties
 * the ticker. The ticker is hidden when the stored LEVEL is 0. The singleton is set in Awake, so
 * Instance is usable from other scripts' Start.
 */
using UnityEngine;

public class ZNN : MonoBehaviour {

    static ZNN instance = null;

    #region Public Members
    public static ZNN Instance { get { return instance; } }
    #endregion

    [SerializeField]
    private SpriteText msg;
    [SerializeField]
    private SpriteText heading;
    [SerializeField]
    private Transform startPos;
    [SerializeField]
    private Transform endPos;
    [SerializeField]
    private float speed = 5.0f;

    private string _message = string.Empty;

    private void Awake()
    {
        instance = this;
    }
    // Use this for initialization
    void Start()
    {
        // Reads the LEVEL key from PlayerPrefs, which is 0 when it is absent.
        int currentLevel = PlayerPrefs.GetInt("LEVEL", 0);

        if (currentLevel == 0)
        {
            SetVisibility(false);
        }
        else
        {
            SetVisibility(true);
        }

        msg.gameObject.transform.position = new Vector3(startPos.position.x, msg.gameObject.transform.position.y, msg.gameObject.transform.position.z);
	}
	
	// Update is called once per frame
	void Update () {

        // Wraps early by 10 units; for example, with endPos x = -50, the text jumps back once its
        // x is -40 or less.
        if (msg.gameObject.transform.position.x <= endPos.position.x + 10.0f)
        {
            msg.gameObject.transform.position = new Vector3(startPos.position.x, msg.gameObject.transform.position.y, msg.gameObject.transform.position.z);
        }

        // Moves speed world units per second, independent of frame rate.
        msg.gameObject.transform.Translate(Vector3.left *  (Time.deltaTime * speed), Space.World);
	}

    public void AddToMessage(string message)
    {
        // Messages only ever accumulate here until ClearMessage resets the ticker.
        _message += "             " + message.ToUpper();
        msg.Text = _message;
    }

    public void ClearMessage()
    {
        _message = string.Empty;
        msg.Text = string.Empty;
    }

    public void SetVisibility(bool visible)
    {
        // Only the children are toggled; this object stays active, so Update keeps scrolling even
        // while the ticker is hidden.
        for (int i = 0; i < transform.childCount; i++)
            transform.GetChild(i).gameObject.SetActiveRecursively(visible);
    }
}
