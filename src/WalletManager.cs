/*
 * Shows Wallet.Money, prefixed with a dollar sign, on the SpriteText of the same object and
 * refreshes it every frame.
 */
using UnityEngine;

public class WalletManager : MonoBehaviour
{
	private SpriteText labelWallet;
	
	// Use this for initialization
	void Start ()
	{
		labelWallet = this.transform.GetComponent<SpriteText>();
		
		if (labelWallet != null)
		{
			labelWallet.Text = FormatMoney(Wallet.Money);	
		}
		else
		{
			Debug.Log("error finding sprite text object");	
		}
	}
	
	void Update ()
	{
		labelWallet.Text = FormatMoney(Wallet.Money);
	}
	
	private string FormatMoney(int amount)
	{
		// For example, 1500 becomes "$1500".
		return "$" + amount.ToString();
	}
}
