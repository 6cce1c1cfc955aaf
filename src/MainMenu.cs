/*
 * Animates the main menu. Each physics step scrolls the foreground and background textures at
 * different speeds and nudges a moon up or down as the device tilt changes. PlayGame loads the
 * wallet and the saved level, then hands off to the store or story flow.
 */
using UnityEngine;
using InputManager;

public class MainMenu : MonoBehaviour
{
    [SerializeField]
    private GameObject foreground;
    [SerializeField]
    private GameObject background;
    [SerializeField]
    private GameObject moon;

    private Renderer _renderer;
    private Renderer _bgRenderer;

    private float _previousTilt;
    private Vector2 _animationRate = new Vector2(-0.05f, 0f);
    private Vector2 _offset = Vector2.zero;
    private Vector2 _bgAnimationRate = new Vector2(-0.008f, 0f);
    private Vector2 _bgOffset = Vector2.zero;
    private Vector3 _dir = Vector3.zero;
    private Vector3 _moveDown = new Vector3(0f, -0.005f, 0f);
    private Vector3 _moveUp = new Vector3(0f, 0.005f, 0f);

    // Use this for initialization
    private void Start()
    {
        _renderer = foreground.renderer;
        _bgRenderer = background.renderer;

        _previousTilt = Input.acceleration.x;
    }

    private void FixedUpdate()
    {
        // The foreground scrolls −0.05 and the background −0.008 texture units per second, which
        // gives a parallax drift.
        _offset += _animationRate * Time.deltaTime;
        UpdateRenderer(_renderer, _offset);

        _bgOffset += _bgAnimationRate * Time.deltaTime;
        UpdateRenderer(_bgRenderer, _bgOffset);

        UpdateAccelerometerObjects();
    }

    private void UpdateRenderer(Renderer rend, Vector2 offset)
    {
        if (rend.enabled)
        {
            rend.materials[0].SetTextureOffset("_MainTex", offset);
        }
    }

    private void UpdateAccelerometerObjects()
    {
        _dir.y = Input.acceleration.x;

        // Only y is ever set, so normalizing clamps the tilt to the range −1 to 1.
        if (_dir.sqrMagnitude > 1)
            _dir.Normalize();

        if (_previousTilt < _dir.y)
        {
            if (moon.transform.position.y < 0.50f)
            {
                // Lerp's t is clamped to 1 once Time.time passes about 1.67 s. After that, each
                // step moves the moon the full 0.005 up, stopping near y 0.5.
                moon.transform.position = Vector3.Lerp(moon.transform.position, moon.transform.position + _moveUp, Time.time * 0.60f);
            }
        }

        if (_previousTilt > _dir.y)
        {
            if (moon.transform.position.y > -0.40f)
            {
                moon.transform.position = Vector3.Lerp(moon.transform.position, moon.transform.position + _moveDown, Time.time * 0.60f);
            }
        }

        _previousTilt = _dir.y;
    }

    private void PlayGame()
    {
        Wallet.Load();

        // The level index is saved under LEVEL and defaults to 0, so a new game gets the story
        // intro.
        GameManager.LevelID = PlayerPrefs.GetInt("LEVEL", 0);
        LoadingManager.LoadStore(false);
    }

    private void Settings()
    {
        PlayerPrefs.DeleteAll();
    }
}
