/*
 * Drives one booster button. Start caches its own sprite and the sibling count label and
 * background under its parent. The setters then recolor, relabel or swap the icon, and clicks go
 * to the bottom banner with boosterIndex.
 */
using UnityEngine;

public class KingBoosterItemScript : MonoBehaviour {

	public UILabel _countLabel;
	private UISprite _sprite;
	private UISprite _boostSprite;
	private UISprite _numberBgSprite;
	public int boosterIndex = 1;

	// Use this for initialization
	void Start () {
		_sprite = this.GetComponent(typeof(UISprite)) as UISprite;
		// Replaces any label assigned in the inspector, and the setters below need Start to have
		// run first.
		_countLabel = this.transform.parent.Find("countLabel").GetComponent(typeof(UILabel)) as UILabel;
		_numberBgSprite = this.transform.parent.Find("numBg").GetComponent(typeof(UISprite)) as UISprite;
		_boostSprite = this.GetComponent(typeof(UISprite)) as UISprite;
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void SetSelected(bool s) {
		if (s) {
			_sprite.color = new Color(0.4f, 0.4f, 0.4f, 1.0f);
		} else {
			_sprite.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		}
	}

	/// <summary>
	/// Locking hides the count and its background, but unlocking leaves them hidden until SetNumber
	/// restores their alpha.
	/// </summary>
	public void SetLock(bool l) {
		if (l) {
			_countLabel.alpha = 0.0f;
			_numberBgSprite.alpha = 0.0f;
			_boostSprite.spriteName = "propsLock";
		} else {
			// A boosterIndex of 3 gives the sprite "PropItem3".
			_boostSprite.spriteName = "PropItem" + boosterIndex;
		}
	}

	public void SetNumber(int n) {
		if (n > 0) {
			_countLabel.alpha = 1.0f;
			_numberBgSprite.alpha = 1.0f;
			_countLabel.text = n.ToString ();
		} else {
			// Zero or negative counts show "+" instead of a number.
			_countLabel.alpha = 1.0f;
			_numberBgSprite.alpha = 1.0f;
			_countLabel.text = "+";
		}
	}
	void OnClick() {
		GameBottomBannerView.GetInstance ().NotifyBoosterClicked (boosterIndex);
	}
	void OnPress(bool p) {
		if (p) {
			_sprite.color = new Color(0.4f, 0.4f, 0.4f, 1.0f);
		} else {
			_sprite.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		}
	}
}
