/*
 * A tappable pickup that adds any positive m_money to Wallet's pending total, plays a sound and
 * disappears. If it is never tapped, it removes itself after m_lifeTime seconds, waiting out
 * pauses before and after that wait.
 */
using UnityEngine;
using System.Collections;

public class PickupWeaponItem : PickupBaseClass
{
    public float m_lifeTime = 3.0f;
    public int m_money;

    #region Base Class Methods
    public override void OnPickup()
    {
        // Taps are ignored while the main player is paused, and the item stays in place.
        if (GameManager.MainPlayerPaused)
            return;

        if (m_money > 0)
        {
            Wallet.AddMoney(m_money);
            ResourceBank.ShowMoneyPopup(m_money, transform.position);
        }

        AudioManager.ChUI.Play(PickupNoise, AudioPriority.High);
        Destroy(gameObject);
    }
    #endregion

    #region Private Methods
    void Start()
    {
        StartCoroutine(DestroyAfterSomeTime());
    }

    IEnumerator DestroyAfterSomeTime()
    {
        // Waits until GameManager.Paused clears, then to the end of the frame, before the lifetime
        // wait starts.
        yield return _sync();

        yield return new WaitForSeconds(m_lifeTime);

        yield return _sync();

        Destroy();
    }
    #endregion

    #region Public Methods

    public void Destroy()
    {
        // Skipped when no Animation is assigned.
        if (graphicAnimation)
        {
            graphicAnimation.Play();
        }

        // Removal is delayed one second, which leaves time for the animation to play.
        Destroy(gameObject, 1.0f);
    }
    #endregion

    #region Pausing Methods
    public Coroutine _sync()
    {
        return StartCoroutine(PauseRoutine());
    }

    public IEnumerator PauseRoutine()
    {
        while (GameManager.Paused)
        {
            yield return new WaitForFixedUpdate();
        }

        yield return new WaitForEndOfFrame();
    }
    #endregion

    public AudioClip PickupNoise;
    public Animation graphicAnimation;
}
