/*
 * Draws a fading textured trail behind its object and destroys its own GameObject once the trail
 * has had time to fade. Initialize must follow AddComponent to create the TrailRenderer and its
 * material. EndSwipe starts the countdown that Update checks each frame.
 */
using UnityEngine;

public class SwipeTrail : MonoBehaviour {
	public TrailRenderer m_renderer = null;

	public TrailRenderer Renderer
	{
		get { return this.m_renderer; }
		set { this.m_renderer = value; }
	}
	
	private float endSwipeTime = 0.0f;
	private bool drawing = true;
	private float lingerTime = 1.0f;
	
	private void Awake()
	{
	}
	
	private void Update()
	{
		if (!drawing && Time.time - endSwipeTime >= lingerTime)
		{
			Destroy(this.gameObject);
		}
	}
	
	public void EndSwipe()
	{
		drawing = false;
		endSwipeTime = Time.time;
	}

	private void OnDestroy()
	{
		// The trail's material was created in Initialize, so it is destroyed together with the
		// trail.
		Destroy(m_renderer.material);
	}
	
	public void Initialize(Vector3 initialPosition, float lifetime, float width, Texture swipeImage)
	{
		this.transform.position = initialPosition;
		
		Material material = new Material(Shader.Find("Sprite/Cutout"));
		material.mainTexture = swipeImage;

		m_renderer = this.gameObject.AddComponent<TrailRenderer>();
		m_renderer.castShadows = false;
		m_renderer.receiveShadows = false;
		m_renderer.material = material;
		m_renderer.time = lifetime;
		m_renderer.startWidth = width;
		m_renderer.endWidth = 0.0f;
		
		// The linger time matches the trail lifetime, so the object lasts until the last trail
		// point has faded.
		lingerTime = lifetime;
	}
}
