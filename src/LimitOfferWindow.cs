using UnityEngine;

public class LimitOfferWindow : MonoBehaviour {
	
	public GameObject item1Obj;
	public GameObject item2Obj;
	public GameObject item3Obj;
	public GameObject item4Obj;
	public GameObject item5Obj;
	public GameObject item6Obj;
	public GameObject item7Obj;
	
	public UILabel itemCountLabel1;
	public UILabel itemCountLabel2;	
	public UILabel itemCountLabel3;
	public UILabel itemCountLabel4;
	public UILabel itemCountLabel5;	
	public UILabel itemCountLabel6;
	public UILabel itemCountLabel7;
	
	public UILabel timeLabel;
	
	public UILabel priceLabel;
	
	// Use this for initialization
	void Start () {
		int itemCount1;
		int itemCount2;
		int itemCount3;
		int itemCount4;
		int itemCount5;
		int itemCount6;
		int itemCount7;
		
		LimitTimeProductManager.GetInstance().GetOfferNums(out itemCount1, out itemCount2, out itemCount3, out itemCount4, out itemCount5, out itemCount6, out itemCount7);
		
		itemCountLabel1.text = "+"+itemCount1;
		itemCountLabel2.text = "+"+itemCount2;
		itemCountLabel3.text = "+"+itemCount3;
		itemCountLabel4.text = "+"+itemCount4;
		itemCountLabel5.text = "+"+itemCount5;
		itemCountLabel6.text = "+"+itemCount6;
		itemCountLabel7.text = "+"+itemCount7;		
		
		if(GameEngine.GetInstance().ProductLoaded)
		{
			string productPriceText = GameEngine.GetInstance().GetProductPrice(6);
			
			// An empty price or one starting with "CNY" is not shown; the label keeps its preset
			// text.
			if(!productPriceText.Equals(string.Empty) && !productPriceText.StartsWith("CNY"))
			{
				priceLabel.text = productPriceText;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Refreshed every frame so the countdown stays current.
		timeLabel.text = LimitTimeProductManager.GetInstance().GetTimeLeftString();
	}
}
