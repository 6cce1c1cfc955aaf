// Stand-in for the EZ GUI plug-in: SpriteText labels that tell the host when their text changes,
// sprites, buttons that invoke their script's method when clicked while active and enabled, and
// scroll lists that hold their items under a mover child.
using System;
using System.Collections.Generic;
using UnityEngine;

public class SpriteText : MonoBehaviour
{
    [SerializeField] private string m_text = string.Empty;
    [SerializeField] private Color m_color = Color.white;

    /// <summary>Raised whenever a label's text changes.</summary>
    public static event Action<SpriteText> TextChanged;

    public string Text
    {
        get { return m_text; }
        set
        {
            if (m_text == value) return;
            m_text = value ?? string.Empty;
            if (TextChanged != null) TextChanged(this);
        }
    }

    public Color Color { get { return m_color; } set { m_color = value; } }
}

public class Sprite : MonoBehaviour { }

public class UIButton : MonoBehaviour
{
    public enum CONTROL_STATE { OVER = 1, ACTIVE }

    public MonoBehaviour scriptWithMethodToInvoke;
    public string methodToInvoke = string.Empty;
    [SerializeField] private bool m_controlIsEnabled = true;

    public bool controlIsEnabled { get { return m_controlIsEnabled; } set { m_controlIsEnabled = value; } }
    public CONTROL_STATE controlState { get; private set; }
    public void SetControlState(CONTROL_STATE state) { controlState = state; }

    /// <summary>A tap on the button: invokes the script's method, as EZ GUI does, when the button is active and enabled.</summary>
    public bool Click()
    {
        if (!this || !gameObject.active || !m_controlIsEnabled || !scriptWithMethodToInvoke) return false;
        scriptWithMethodToInvoke.Invoke(methodToInvoke, 0f);
        return true;
    }
}

public interface IUIListObject
{
    GameObject gameObject { get; }
}

public class UIListItemContainer : MonoBehaviour, IUIListObject { }

public class UIScrollList : MonoBehaviour
{
    private readonly List<GameObject> m_items = new List<GameObject>();
    private Transform m_mover;
    [SerializeField] private bool m_controlIsEnabled = true;

    public bool controlIsEnabled { get { return m_controlIsEnabled; } set { m_controlIsEnabled = value; } }
    public int Count { get { return m_items.Count; } }

    private Transform Mover
    {
        get
        {
            if (m_mover == null)
            {
                m_mover = new GameObject("Mover").transform;
                m_mover.parent = transform;
                m_mover.localPosition = Vector3.zero;
            }
            return m_mover;
        }
    }

    public void AddItem(GameObject item)
    {
        item.transform.parent = Mover;
        item.transform.localPosition = new Vector3(0f, -m_items.Count, 0f);
        m_items.Add(item);
    }

    public IUIListObject GetItem(int index)
    {
        if (index < 0 || index >= m_items.Count) return null;
        IUIListObject item = m_items[index].GetComponent(typeof(UIListItemContainer)) as IUIListObject;
        return item;
    }

    public void ScrollToItem(int index, float scrollTime) { } // nothing is drawn, so there is nothing to scroll

    public void ClearList(bool destroy)
    {
        foreach (GameObject item in m_items) if (destroy) Destroy(item);
        m_items.Clear();
    }
}
