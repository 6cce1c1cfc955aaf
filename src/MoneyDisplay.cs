/*
 * Keeps a money label in step with the wallet, rewriting the text only on frames where the balance
 * differs from the last value shown.
 */
using UnityEngine;

public class MoneyDisplay : MonoBehaviour {

    [SerializeField] private SpriteText _labelMoney;
    private float _myMoney;

	// Use this for initialization
	void Start () {
        _myMoney = Wallet.Money;
        _labelMoney.Text = Wallet.FormattedMoney;
	}

    void Update()
    {
        if (_myMoney != Wallet.Money)
        {
            _myMoney = Wallet.Money;
            _labelMoney.Text = Wallet.FormattedMoney;
        }
    }
}
