/*
 * Unity component whose empty virtual Main derived classes can override.
 */
using UnityEngine;

[System.Serializable]
public class IAdDisplay : MonoBehaviour
{ 
    public IAdDisplay ()
	{

	}
    /// <summary>
    /// Base version does nothing.
    /// </summary>
    public virtual void  Main() 
	{

	}
}
