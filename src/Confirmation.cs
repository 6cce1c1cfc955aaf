/*
 * Holds a confirmation panel that starts hidden and appears through ShowDialog; Ok erases every
 * PlayerPrefs key before hiding it, while No only hides it.
 */
using UnityEngine;

public class Confirmation : MonoBehaviour
{
    [SerializeField]
    private GameObject confirmationPlane;
    [SerializeField]
    private ScrollListManager _scrollListManager;
	// Use this for initialization
	void Start () 
	{
        confirmationPlane.SetActiveRecursively(false);
	}
    private void ShowDialog()
    {
        confirmationPlane.SetActiveRecursively(true);
    }

    private void Ok_Clicked()
    {
        PlayerPrefs.DeleteAll();
        confirmationPlane.SetActiveRecursively(false);
    }

    private void No_Clicked()
    {
        confirmationPlane.SetActiveRecursively(false);
    }
}
