using UnityEngine;


/// <summary>
/// One day tile in the daily bonus window. Its index comes from the object name.
/// </summary>
public class JMDailyBonusItemScript : MonoBehaviour
{
	private UILabel _amountLabel;
	private UISprite _bgSprite;
	private UILabel _dayLabel;
	private UISprite _buttonSprite;
	private UISprite _iconSprite;
	private UILabel _buttonTextLabel;
	private UISprite _handSprite;
	private UISprite _claimSprite;
	
	private int itemIndex = 1;
	
	void Start ()
	{
		_amountLabel = transform.Find("Amount-Label").GetComponent(typeof(UILabel)) as UILabel;
		_bgSprite = transform.Find("background").GetComponent(typeof(UISprite)) as UISprite;
		_dayLabel = transform.Find("day-Label").GetComponent(typeof(UILabel)) as UILabel;
		_buttonSprite = transform.Find("buttonBg").GetComponent(typeof(UISprite)) as UISprite;
		_iconSprite = transform.Find("icon").GetComponent(typeof(UISprite)) as UISprite;
		_buttonTextLabel = transform.Find("buttonText").GetComponent(typeof(UILabel)) as UILabel;
		_handSprite = transform.Find("hand").GetComponent(typeof(UISprite)) as UISprite;
		_claimSprite = transform.Find("claimed").GetComponent(typeof(UISprite)) as UISprite;

		// The name must be four characters followed by a number, e.g. "Item3" gives 3. Any other
		// name makes int.Parse throw.
		itemIndex = int.Parse(name.Substring(4));
		UpdateStatus();
	}
	
	void OnClick()
	{
		DailyBonusManager.GetInstance().NotifyBonusItemClicked(itemIndex, this);
	}
	
	public void UpdateStatus()
	{
		/*
		 * 0 = can't collect yet
		 * 1 = collected already
		 * 2 = can collect now
		 */
		
		switch(DailyBonusManager.GetInstance().GetBonusItemStatus(itemIndex))
		{
		// Not yet collectable: no button, hand or claimed mark.
		case 0:
			_buttonSprite.gameObject.SetActive(false);
			_buttonTextLabel.alpha = 0.0f;
			_handSprite.alpha = 0.0f;
			_claimSprite.alpha = 0.0f;
			_bgSprite.spriteName = "PopWindowDailyItemBg2";
			break;
		// Already collected: only the claimed mark shows, on the alternate background.
		case 1:
			_buttonSprite.gameObject.SetActive(false);
			_buttonTextLabel.alpha = 0.0f;
			_handSprite.alpha = 0.0f;
			_claimSprite.alpha = 1.0f;
			_bgSprite.spriteName = "PopWindowDailyItemBg1";
			break;
		// Collectable now: the button, text and hand hint are visible.
		case 2:
			_buttonSprite.gameObject.SetActive(true);
			_buttonTextLabel.alpha = 1.0f;
			_handSprite.alpha = 1.0f;
			_claimSprite.alpha = 0.0f;
			_bgSprite.spriteName = "PopWindowDailyItemBg2";
			break;
		// Any other status leaves the tile as it was.
		default:
			break;
			
		}
	}
}
