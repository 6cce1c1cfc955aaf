/*
 * Greys out an achievement list button. Setting Disabled to true darkens the button, the level
 * label and the trophy materials. Setting it to false only stores the flag and leaves the colours
 * as they are.
 */
using UnityEngine;

public class ScrollListButtonManager : MonoBehaviour {
    [SerializeField]
    private MeshRenderer buttonRenderer;
    [SerializeField]
    private MeshRenderer labelLevelRenderer;
    [SerializeField]
    private MeshRenderer trophyRenderer;

    private bool _disabled;

    public bool Disabled
    {
        get
        {
            return _disabled;
        }
        set
        {
            _disabled = value;
            if(_disabled)
            {
                // Renderer.material gives each renderer its own material instance, so darkening
                // one button leaves the others that share the asset unchanged.
                buttonRenderer.material.SetColor("_Color", new Color(0.25f, 0.25f, 0.25f, 1f));
                labelLevelRenderer.material.SetColor("_Color", new Color(0.45f, 0.45f, 0.45f, 1f));
                trophyRenderer.material.SetColor("_Color", Color.black);
            }
        }
    }
}
