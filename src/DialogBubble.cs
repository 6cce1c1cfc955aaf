/*
 * Places a speech bubble. Start records each child object's world position once. PlaceBubble then
 * sets the text and colour, shows the pointer for the requested side, and moves every child to its
 * recorded position plus a side shift and the caller's offset. Because each position is rebuilt
 * from the recorded one, repeated calls do not pile up offsets.
 */
using UnityEngine;

public class DialogBubble : MonoBehaviour
{
	public SpriteText Text;
	public MeshRenderer PointerLeft;
	public MeshRenderer PointerRight;
	public float horizontalOffset;
		
	public Transform[] ChildObjects;
	private Vector3[] m_childOriginalPositions;
	
	// Cached for efficiency
    private Transform m_transform;
	
	void Start()
	{
		m_transform = transform;
	
		m_childOriginalPositions = new Vector3[ChildObjects.Length];		
		for (int i = 0; i < ChildObjects.Length; i++)
		{
			m_childOriginalPositions[i] = ChildObjects[i].position;
		}
	}
	
	public void PlaceBubble(string message, Color textColor, BubbleLocation location, Vector3 offset)
	{
		Text.Color = textColor;
		Text.Text = message.ToUpper();
	
		Vector3 positionOffset = Vector3.zero;
		switch (location)
		{
		case BubbleLocation.Left:
			positionOffset = new Vector3(horizontalOffset, 0, 0);
			
			PointerLeft.enabled = true;
			PointerRight.enabled = false;
			break;
		case BubbleLocation.Right:
			positionOffset = new Vector3(-horizontalOffset, 0, 0);
			
			PointerLeft.enabled = false;
			PointerRight.enabled = true;
			break;
		// Any other location adds no side shift and leaves both pointers as they were.
		default:
			break;
		}
		
		for (int i = 0; i < ChildObjects.Length; i++)
		{
			// Example: with horizontalOffset 40, a child recorded at (100,0,0), location Right and
			// offset (0,10,0), the child ends up at (60,10,0).
			ChildObjects[i].position = m_childOriginalPositions[i] + positionOffset + offset;
		}
	}
	
	public void Hide()
	{
		m_transform.position = new Vector3(10000f,2000f,0f);
	}
	
	void OnDrawGizmos()
	{
		Gizmos.color = Color.red;
		GizmoEx.Crosshair3D(transform.position + new Vector3(horizontalOffset, 0, 0), Vector3.one * 10f);
		GizmoEx.Crosshair3D(transform.position + new Vector3(-horizontalOffset, 0, 0), Vector3.one * 10f);
	}
}
