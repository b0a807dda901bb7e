/*
 * Once product data has loaded, Start copies each pack's local price from the engine into the
 * label with the same index, so label order must match product order.
 */
using UnityEngine;

public class JMPurchaseDiamondWindow : MonoBehaviour {
	
	public UILabel[] priceLabels;
	public GameObject firstPurchaseItemObj;
	public UIGrid itemsGrid;
	
	// Use this for initialization
	void Start () {
		if (GameEngine.GetInstance().ProductLoaded)
		{
			for (int i=0; i < priceLabels.Length; i++)
			{
				string localPrice = GameEngine.GetInstance().GetProductPrice(i) ;
				// Empty or CNY prices are skipped, so that label keeps whatever text it already
				// had.
				if (!localPrice.Equals(string.Empty) && !localPrice.StartsWith("CNY")) 
				{
					priceLabels[i].text = localPrice;
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
