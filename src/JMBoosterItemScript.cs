using UnityEngine;

/// <summary>
/// One booster slot on the booster panel. bIndex (1 to 4) picks the icon name and is the index
/// reported to the panel.
/// </summary>
public class JMBoosterItemScript : MonoBehaviour
{
	private UISprite _sprite;
	private UISprite _numSprite;
	private UISprite _duihaoSprite;
	
	public int bIndex = 1;
	
	/// <summary>
	/// Each child must exist with a UISprite, or Start throws.
	/// </summary>
	void Start()
	{
		_sprite = transform.Find("background").GetComponent(typeof(UISprite)) as UISprite;
		_numSprite = transform.Find("numIcon").GetComponent(typeof(UISprite)) as UISprite;
		_duihaoSprite = transform.Find("duihao").GetComponent(typeof(UISprite)) as UISprite;
	}
	
	void Update()
	{
	}
	
	/// <summary>
	/// l = locked, e = enabled. Locked shows only the lock icon. Enabled shows the check mark
	/// instead of the "+" badge.
	/// </summary>
	public void SetLocked(bool l, bool e)
	{
		if(l)
		{
			_sprite.spriteName = "BoosterLock";
			_numSprite.alpha = 0.0f;
			_duihaoSprite.alpha = 0.0f;
		}
		else
		{
			_sprite.spriteName = "BoosterItem" + bIndex.ToString();
			_numSprite.alpha = 1.0f;
			_duihaoSprite.alpha = 0.0f;
			
			if(e)
			{
				_numSprite.spriteName = "BoosterItem+";
				_numSprite.alpha = 0.0f;
				_duihaoSprite.alpha = 1.0f;
			}
			else
			{
				_numSprite.spriteName = "BoosterItem+";
				_numSprite.alpha = 1.0f;
				_duihaoSprite.alpha = 0.0f;
			}
		}
	}
	
	void OnClick()
	{
		JMBoosterPanel.GetInstance().NotifyBoosterItemClicked(bIndex);
	}
}
