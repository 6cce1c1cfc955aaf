/*
 * Inspector references to the labels showing a weapon's name, description and price.
 */
using UnityEngine;

public class WeaponDetails : MonoBehaviour
{
	public SpriteText weaponNameLabel;
	public SpriteText weaponDescriptionLabel;
	public SpriteText weaponPriceLabel;
}
