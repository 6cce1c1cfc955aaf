/*
 * Queues messages in a static queue and shows them one at a time on the scene's InfoBox singleton,
 * moving its transform to one of three inspector-set positions and pausing the game while a
 * message is up. AddMessage uppercases and enqueues, then displays at once if an instance exists
 * and nothing is showing. DismissMessage moves the box off screen and shows the next message;
 * DisplayNextMessage unpauses the game when the queue is empty. AllowDismissOnTap arms Update to
 * dismiss on the first mouse press after a wait.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Simple info box to display a message and pause the game
/// </summary>
public class InfoBox : MonoBehaviour
{
    #region Variables
    /// <summary>
    /// The center position of the screen
    /// </summary>
    public Vector2 PositionCenter = Vector2.zero;

    public Vector2 PositionBottomCenter = Vector2.zero;

    public Vector2 PositionOffScreen = Vector2.zero;

    /// <summary>
    /// Is a message displayed
    /// </summary>
    private bool m_displayed = false;

    /// <summary>
    /// Store the local transform
    /// </summary>
    private Transform m_transform;

    /// <summary>
    /// The size of the gizmos that we want to draw
    /// </summary>
    private Vector3 m_gizmoSize = Vector3.one * 10;

    /// <summary>
    /// Instance to set in inspector
    /// </summary>
    public SpriteText Text;

    #endregion  
    private bool m_allowTapToDismiss = false;
    private float m_waitTime = 0f;
    private float m_startWaitTime = 0f;

    #region Properties
    private static InfoBox instance = null;
    public static InfoBox Instance
    {
        get { return instance; }
    }

    /// <summary>
    /// Pairs the inspector's 2D x and y with the transform's current z, so moving the box never
    /// changes its depth.
    /// </summary>
    private Vector3 PositionCenter3D
    {
        get { return new Vector3(PositionCenter.x, PositionCenter.y, transform.position.z); }
    }

    private Vector3 PositionBottomCenter3D
    {
        get { return new Vector3(PositionBottomCenter.x, PositionBottomCenter.y, transform.position.z); }
    }

    private Vector3 PositionOffScreen3D
    {
        get { return new Vector3(PositionOffScreen.x, PositionOffScreen.y, transform.position.z); }
    }
    #endregion

    /// <summary>
    /// Static, so messages added while no InfoBox has started stay queued until one does.
    /// </summary>
    private static Queue<InfoBoxRecord> m_messages = new Queue<InfoBoxRecord>();

    void OnDrawGizmos()
    {
        Gizmos.color = Color.green;
        // Green marks the centre position, yellow the bottom-centre one and red the off-screen
        // one.
        GizmoEx.Crosshair3D(PositionCenter3D, m_gizmoSize);

        Gizmos.color = Color.yellow;
        GizmoEx.Crosshair3D(PositionBottomCenter3D, m_gizmoSize);

        Gizmos.color = Color.red;
        GizmoEx.Crosshair3D(PositionOffScreen3D, m_gizmoSize);
    }

    // Use this for initialization
    private void Start()
    {
        instance = this;
        
        m_transform = transform;
        // The box starts off screen before the queue is checked.
        m_transform.position = PositionOffScreen3D;

        // Shows any messages queued before this instance existed, or unpauses the game if there
        // are none.
        DisplayNextMessage();
    }

    private void Update()
    {
        // The wait is counted with Time.time from the arming call; for example, WaitTime 2 armed
        // at t = 10 ignores taps before t = 12.
        if (m_allowTapToDismiss && (Time.time - m_startWaitTime >= m_waitTime) && InputManager.InputController.GetKeyDown(KeyCode.Mouse0))
        {
            DismissMessage();
            // Disarms after one dismissal, so each later message needs its own AllowDismissOnTap
            // call.
            m_allowTapToDismiss = false;
        }
    }

    public static void AddMessage(string message, InfoBoxPosition position)
    {
        m_messages.Enqueue(new InfoBoxRecord()
        {
            Message = message.ToUpper(),
            Position = position
        });

        // Unity's bool conversion treats a destroyed instance as absent, so the message just stays
        // queued.
        if (instance && !instance.m_displayed)
            instance.DisplayNextMessage();
    }

    public static void AllowDismissOnTap(float WaitTime)
    {
        if (instance)
        {
            instance.m_waitTime = WaitTime;
            instance.m_startWaitTime = Time.time;
            instance.m_allowTapToDismiss = true;
        }
        else
        {
            Debug.LogError("An InfoBox is not in this scene! Could not set it to allow a dismiss on tap.");
        }
    }

    public static void DismissMessage()
    {
        if (instance)
        {
            instance.m_transform.position = instance.PositionOffScreen3D;
            instance.m_displayed = false;
            
            // Shows the next queued message; if none is left, this also unpauses the game.
            instance.DisplayNextMessage();
        }
        else
        {
            Debug.LogError("An InfoBox is not in this scene! Could not dismiss message.");
        }
    }

    private void DisplayNextMessage()
    {
        if (m_messages.Count == 0)
        {
            m_transform.position = PositionOffScreen3D;
            m_displayed = false;
            GameManager.Paused = false;
            return;
        }

        // Pauses while a message is on screen; only the empty-queue branch above clears this
        // pause.
        GameManager.Paused = true;

        //If there is a message but not current, display
        InfoBoxRecord record = m_messages.Dequeue();

        Text.Text = record.Message;

        switch (record.Position)
        {
            case InfoBoxPosition.BottomCenter:
                m_transform.position = PositionBottomCenter3D;
                break;
            case InfoBoxPosition.Center:
                m_transform.position = PositionCenter3D;
                break;
            // Any other position keeps the box off screen while it still counts as displayed and
            // the game stays paused.
            default:
                m_transform.position = PositionOffScreen3D;
                break;
        }

        m_displayed = true;
    }
}
