/*
 * Queues notices in a shared static FIFO and displays at most one per MessagePump call. Init must
 * supply both prefabs before pumping; Show only enqueues. MessagePump dequeues an entry, spawns
 * the matching prefab under the main camera, sets its text, and schedules iTween slides and a fade
 * before destroying it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class Notification {

    /*
     * singleton definition
    */

    static Notification instance;

    Notification() {}

    /// <summary>
    /// Lazily creates the instance; every other member is static, so the instance holds no state.
    /// </summary>
    public static Notification Instance {
	    get {
		    if (instance == null) {
			    instance = new Notification();
		    }
		    return instance;
	    }
    }

    static GameObject _achievement = null;
    static GameObject _statusMessage = null;

    /// <summary>
    /// Drained one entry per MessagePump call, so notices appear in the order Show queued them.
    /// </summary>
    static readonly Queue<QueuedMessage> _notificationQueue = new Queue<QueuedMessage>();

    class QueuedMessage
    {
        public Texture2D Icon
        { get; set; }
        public string Message
        { get; set; }
        public NotificationType MsgType
        { get; set; }
    }

    public static void Init(GameObject achievementMsg, GameObject statusMsg)
    {
        _achievement = achievementMsg;
        _statusMessage = statusMsg;
    }

    public static void Show(Texture2D icon, string msg, NotificationType type) 
    {
        QueuedMessage message = new QueuedMessage();
        message.Icon = icon;
        message.Message = msg;
        message.MsgType = type;
        _notificationQueue.Enqueue(message);    
    }

    public static void Show(string msg) 
    {
        // A message without an icon gets the achievement style.
        Notification.Show(null, msg, NotificationType.Achievement);
    }

    public static void MessagePump()
    {
        // An empty queue makes the call do nothing.
        if (_notificationQueue.Count > 0)
        {
            QueuedMessage message = _notificationQueue.Dequeue();
            Vector3 spawnPoint = new Vector3();
            Vector3 slideIn = new Vector3();
            Vector3 slideOut = new Vector3();
            GameObject prefab = null;            
            bool playSound = false;

            switch (message.MsgType)
            {
                case NotificationType.Achievement:
                    // Top centre, half a unit past the near plane; it moves down 1 unit, later up
                    // 3, ending 2 above the spawn.
                    spawnPoint = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height, Camera.main.nearClipPlane + 0.5f));
                    slideIn = new Vector3(0, -1f, 0);
                    slideOut = new Vector3(0, 3f, 0);
                    prefab = _achievement;
                    playSound = true;
                    break;
                case NotificationType.StatusMessage:
                    // Left edge, 12 pixels below the top; it moves right 6, later left 12, ending
                    // 6 left of the spawn.
                    spawnPoint = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height - 12, Camera.main.nearClipPlane + 0.5f));
                    slideIn = new Vector3(6f, 0, 0);
                    slideOut = new Vector3(-12f, 0, 0);
                    prefab = _statusMessage;
                    playSound = false;
                    break;
            }


            GameObject messageBox = Object.Instantiate(prefab, spawnPoint, Camera.main.transform.rotation) as GameObject;
            SpriteText spriteText = messageBox.GetComponentInChildren<SpriteText>();
            spriteText.Text = message.Message;
            // Parenting keeps the box fixed relative to the moving camera.
            messageBox.transform.parent = Camera.main.transform;
            if (playSound)
            {
                messageBox.audio.Play(10000);
            }

            Object.Destroy(messageBox, 4f);
            // Slide in runs from 0 to 0.5 s, the fade from 1 to 3.5 s and the slide away from 2 to
            // 2.5 s, all before the 4-second Destroy.
            iTween.MoveAdd(messageBox, iTween.Hash("amount", slideIn, "time", 0.5f, "easetype", iTween.EaseType.easeInQuad));
            iTween.FadeTo(messageBox, iTween.Hash("alpha", 0f, "time", 2.5f, "delay", 1f, "easetype", iTween.EaseType.easeInQuad));
            iTween.MoveAdd(messageBox, iTween.Hash("amount", slideOut, "time", 0.5f, "delay", 2f, "easetype", iTween.EaseType.easeInQuad));
        }
    }
}
