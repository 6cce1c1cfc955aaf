/*
 * Keeps a ring of ten BulletTrail objects built in Awake and hands each new shot to the next one
 * in turn, so trails are reused instead of created per shot.
 */
using UnityEngine;

public class BulletTrailRenderer : MonoBehaviour 
{
	#region Variables

	[SerializeField]
	private Transform m_bulletTrailPrefab;
	private BulletTrail[] m_lines;	
	private int m_currentLine,m_lineCount = 10;

	#region Static Variables
	
	private static BulletTrailRenderer instance = null;
    #endregion

	#region Properties
	public static BulletTrailRenderer Instance { get { return instance; } }
	public Transform BulletTrailPrefab { get { return m_bulletTrailPrefab; } set { m_bulletTrailPrefab = value; } }
	#endregion
	#endregion

	#region Unity Methods
	private void Awake()
	{
		m_lines = new BulletTrail[m_lineCount];
		for(int i = 0; i < m_lines.Length; i++)
		{
			// The prefab must carry a BulletTrail component, because the array stores the result
			// of GetComponent.
			m_lines[i] = ((Transform)Instantiate(m_bulletTrailPrefab, new Vector3(100f,100f,100f),Quaternion.identity)).GetComponent<BulletTrail>();
		}
		instance = this;
	}

	private void OnDestroy()
    {
        instance = null;
    }

	#endregion

	#region Methods

	public void SetTrail(Vector3 startPosition, Vector3 endPosition, Material lineMaterial, float width)
	{
		m_lines[m_currentLine].SetTrail(startPosition, endPosition, lineMaterial, width);
		// Wraps back to slot 0 after the tenth trail, so the eleventh shot reuses the oldest
		// streak.
		m_currentLine++;
		if(m_currentLine == m_lineCount)
		{
			m_currentLine = 0;
		}
	}
	#endregion
}
