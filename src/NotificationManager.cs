/*
 * Passes the two prefabs to Notification.Init, then pumps one message every delay seconds.
 */
using UnityEngine;
using System.Collections;

public class NotificationManager : MonoBehaviour
{
    [SerializeField]
    GameObject achievement;

    [SerializeField]
    GameObject statusMessage;

    [SerializeField]
    float delay = 0.5f;

    bool isWaiting;

    void Awake()
    {
        Notification.Init(achievement, statusMessage);
    }

    void Update()
    {
        if (!isWaiting)
        {
            Notification.MessagePump();
            // The coroutine sets isWaiting before its first yield, so later frames skip pumping
            // until the wait ends.
            StartCoroutine("DoDelay");
        }
    }

    IEnumerator DoDelay()
    {
        isWaiting = true;

        yield return new WaitForSeconds(delay);

        isWaiting = false;
    }
}
