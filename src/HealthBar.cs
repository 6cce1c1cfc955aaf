/*
 * Shows a fill level by resizing a mask transform along x to the Health fraction it is given, and
 * can tint the mask's material or restore its color.
 */
using UnityEngine;
 
public class HealthBar : MonoBehaviour {
	
	[SerializeField] private Transform maskBar;
	
	private float currentHealth;

	private float m_health = 1.0f;
	private Color m_initialColor;

	void Start()
	{
		currentHealth = m_health;
		// Caches the starting color so ResetColor can undo ChangeColor.
		m_initialColor = maskBar.GetComponent<MeshRenderer>().material.color;
	}
	
	private void UpdateHealthBar(){
		if (currentHealth != m_health){
			// Redraws only on change. Scale and position move together so the left edge stays at
			// -0.5: at 0.6 the mask is 0.6 wide and centred at -0.2.
			maskBar.localScale = new Vector3(m_health, maskBar.localScale.y, maskBar.localScale.z);

			maskBar.localPosition = new Vector3(m_health/2 - 0.5f, maskBar.localPosition.y, maskBar.localPosition.z);
	
			currentHealth = m_health;
		}	
	}

	public void ChangeColor ( Color color ) {
		maskBar.GetComponent<MeshRenderer>().material.color = color;
	}

	public void ResetColor () {
		maskBar.GetComponent<MeshRenderer>().material.color = m_initialColor;
	}

	#region Properties
		
		public float Health {
			get { return m_health; }
			set {
				m_health = value;
				UpdateHealthBar();
			}
		}
	
	#endregion
}
