/*
 * Lets the player browse rocket models by index, shows each one's name, price and owned state, and
 * buys the current one. Ownership and money live in PlayerPrefs. RocketNumber stores the bought
 * index, which the level controllers read, and YourMoney holds the balance, which Update reloads
 * each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class Shop : MonoBehaviour {

	public GameObject[] Rockets;

	public int Price;
	public Text PriceT;
	public int NumberBuy;
	public Text Money;
	public int YourMoney;
	public GameObject Purchased;
	public int RocketNumber;
	public GameObject NextButton;
	public GameObject PreviusButton;
	public GameObject ComplexStaff;
	public bool InShop;

	public Text RocketName;

	void Start () {

		Debug.Log(PlayerPrefs.GetInt("RocketNumber"));

		YourMoney = PlayerPrefs.GetInt("YourMoney");
		RocketNumber = 0;
		Rockets[RocketNumber].SetActive(true);

	}

	public void NextRocket()
	{
		if(RocketNumber <= Rockets.Length - 2)
		{
			RocketNumber ++;
			Rockets[RocketNumber].SetActive(true);
			Rockets[RocketNumber - 1].SetActive(false);
		}
	}

	public void PreviusRocket()
	{
		if(RocketNumber >= 1)
		{
			RocketNumber --;
			Rockets[RocketNumber].SetActive(true);
			Rockets[RocketNumber + 1].SetActive(false);
		}
	}

	public void EnterShop()
	{
		InShop = !InShop;
	}


	public void Buy()
	{
		if(Price <= PlayerPrefs.GetInt("YourMoney"))
		{
			// Any rocket at or below the stored index counts as owned, so buying a lower index
			// than before shrinks that set.
			PlayerPrefs.SetInt("RocketNumber", RocketNumber);
			PlayerPrefs.SetInt("YourMoney",    PlayerPrefs.GetInt("YourMoney") - Price);
			Purchased.SetActive(true);
		}
	}

	void Update () {
	
		YourMoney = PlayerPrefs.GetInt("YourMoney");

		Money.text = YourMoney.ToString ();

		// For example, a stored 2 marks rockets 0–2 as purchased, while browsing to 3 shows the
		// 6000 price.
		if(PlayerPrefs.GetInt("RocketNumber") >= RocketNumber)
		{
			Purchased.SetActive(true);
		}
		else
		{
			Purchased.SetActive(false);
		}
		if(RocketNumber == 0)
		{
			Price = 0;
			RocketName.text = "Craven";
		}
		if(RocketNumber == 1)
		{
			Price = 500;
			RocketName.text = "Silence";
		}
		if(RocketNumber == 2)
		{
			Price = 2000;
			RocketName.text = "Tranquility";
		}
		if(RocketNumber == 3)
		{
			Price = 6000;
			RocketName.text = "Downpour";
		}
		if(RocketNumber == 4)
		{
			Price = 20000;
			RocketName.text = "Pennsylvania";
		}

		PriceT.text = Price.ToString();

		// Hides Previous at the first index, and Next together with ComplexStaff at the last. The
		// range checks that follow show them again at other indices.
		if(InShop)
		{
			if(RocketNumber == 0)
			{
				PreviusButton.SetActive(false);
			}
			if(RocketNumber == Rockets.Length - 1)
			{
				NextButton.SetActive(false);
				ComplexStaff.SetActive(false);
			}
			if(RocketNumber >= 1)
			{
				PreviusButton.SetActive(true);
			}
			if(RocketNumber <= Rockets.Length - 2)
			{
				NextButton.SetActive(true);
				ComplexStaff.SetActive(true);
			}
		}

	}
}
