/*
 * Animates one pooled bullet streak: SetTrail aims and places it, then Update slides it along its
 * local x axis at 300 units per second for two seconds.
 */
using UnityEngine;

public class BulletTrail : MonoBehaviour
{
	#region Variables
	private bool m_animating;
	private float m_shotTime;

	#region Static Variables
	private static float m_speed = 300f;
	#endregion
	#endregion

	#region Unity Methods

	void Update()
	{
		if (GameManager.Paused) 
		{
			return;
		}

		if(m_animating)
		{			
			transform.Translate(Vector3.right * m_speed * Time.deltaTime,Space.Self);
			if(Time.time - m_shotTime > 2f)
				 m_animating = false;
		}
	}
	#endregion

	#region Methods

	public void SetTrail(Vector3 startPosition, Vector3 endPosition, Material lineMaterial, float width )
	{
		Vector3 lookAtPos = endPosition- startPosition;

		// Atan2(x, z) gives the yaw measured from +z, and subtracting 90 degrees turns local +x
		// toward the target. For a target straight along +x, atan2(1, 0) - π/2 = 0.
		float angle = (Mathf.Atan2(lookAtPos.x,lookAtPos.z)-Mathf.PI/2)*Mathf.Rad2Deg;
		transform.eulerAngles = new Vector3(0,angle,0);
		transform.position = startPosition;
		transform.localScale = new Vector3( 7, 1 ,width*0.05f);
		m_shotTime = Time.time;
		m_animating = true;
	}

	#endregion

}
