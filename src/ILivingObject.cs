/*
 * Declares hurt and death callbacks for any object that implements it.
 */
using UnityEngine;

public interface ILivingObject
{
	
	void OnHurt();
	
	void OnDeath();
	
}
