using UnityEngine;

/// <summary>
/// Bobs a question-mark icon 5 units up and down while Sniff(true) is active.
/// </summary>
public class WenHaoSniff : MonoBehaviour
{
	Vector3 scaleMin = new Vector3(120, 84, 1);
	Vector3 scaleMax = new Vector3(130, 91, 1);
	float tweenTime;
	float rotateSpeed;
	UISprite _sprite;
	Vector3 origPosition;
	bool sniff;

	void Start()
	{
		tweenTime = 0.2f;
		rotateSpeed = 100;
		_sprite = base.GetComponent(typeof(UISprite)) as UISprite;
		origPosition = transform.localPosition;
		sniff = false;
	}

	void Update()
	{	
		if (sniff) {
			
			
		}
	}

	/// <summary>
	/// These two scale tweens chain into each other with no sniff check, so once started they keep
	/// looping.
	/// </summary>
	void FadeInFinish()
	{
		iTween.ScaleTo(gameObject, iTween.Hash(
			"scale",
			scaleMin,
			"time",
			tweenTime,
			"islocal",
			true,
			"onComplete",
			"FadeOutFinish",
			"onCompleteTarget",
			gameObject));
	}
	
	void FadeOutFinish()
	{
		iTween.ScaleTo(gameObject, iTween.Hash(
			"scale",
			scaleMax,
			"time",
			tweenTime,
			"islocal",
			true,
			"onComplete",
			"FadeInFinish",
			"onCompleteTarget",
			gameObject));
	}

	void MoveUpFinish()
	{
		// The move loop ends when sniff becomes false.
		if (!sniff) {
			transform.localPosition = origPosition;
			return;
		}

		iTween.MoveTo(gameObject, iTween.Hash(
			"position",
			origPosition,
			"time",
			tweenTime,
			"islocal",
			true,
			"onComplete",
			"MoveDownFinish",
			"onCompleteTarget",
			gameObject));
	}
	
	void MoveDownFinish()
	{
		if (!sniff) {
			return;
		}
		
		iTween.MoveTo(gameObject, iTween.Hash(
			"position",
			new Vector3(origPosition.x, origPosition.y + 5f, origPosition.z),
			"time",
			tweenTime,
			"islocal",
			true,
			"onComplete",
			"MoveUpFinish",
			"onCompleteTarget",
			gameObject));
	}
	public void Sniff(bool f)
	{
		sniff = f;
		if (f) {
			// Starts the bob; calling Sniff(true) again starts another chain of tweens.
			iTween.MoveTo(gameObject, iTween.Hash(
				"position",
				new Vector3(origPosition.x, origPosition.y + 5f, origPosition.z),
				"time",
				tweenTime,
				"islocal",
				true,
				"onComplete",
				"MoveUpFinish",
				"onCompleteTarget",
				gameObject));
		}
	}
}
