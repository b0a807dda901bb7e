using UnityEngine;

/// <summary>
/// Pulses an arrow's alpha while Sniff(true) is active.
/// </summary>
public class ArrowSniff : MonoBehaviour
{
	float alphaLevel = 0.6f;
	float alphaStep = 0.03f;
	float tweenTime;
	UISprite _sprite;
	bool sniff;

	void Start()
	{
		tweenTime = 0.2f;
		_sprite = base.GetComponent(typeof(UISprite)) as UISprite;
		sniff = false;
	}

	void Update()
	{	
		// Ramps alpha by 0.03 per frame and wraps from above 1 back to 0.6, so the cycle is
		// frame-rate dependent.
		if (sniff) {
			_sprite.alpha += alphaStep;
			if (_sprite.alpha > 1) {
				_sprite.alpha = alphaLevel;
			}
			_sprite.MarkAsChanged();
		}
	}

	/// <summary>
	/// Each tween's onComplete starts the other one, so the ping-pong stops once sniff is false.
	/// </summary>
	void FadeInFinish()
	{
		if (!sniff) {
			return;
		}
		
		Debug.Log("Arrow sniff pang");
		iTween.ColorTo(gameObject, iTween.Hash(
			"color",
			new Color(1,1,1,1),
			"time",
			tweenTime,
			"onComplete",
			"FadeOutFinish",
			"onCompleteTarget",
			gameObject));
	}
	
	void FadeOutFinish()
	{
		if (!sniff) {
			return;
		}
		
		Debug.Log("Arrow sniff ping");
		iTween.ColorTo(gameObject, iTween.Hash(
			"color",
			new Color(1,1,1,0.6f),
			"time",
			tweenTime,
			"onComplete",
			"FadeInFinish",
			"onCompleteTarget",
			gameObject));
	}
	
	public void Sniff(bool f)
	{
		sniff = f;
		if (f) {

		} else {
			// Turning the pulse off leaves the arrow at the resting alpha of 0.6.
			_sprite.alpha = alphaLevel;
		}
	}
}
