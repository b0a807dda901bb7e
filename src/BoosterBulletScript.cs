/*
 * Flies a booster icon to the bottom bar and adds one booster of its index there when it lands.
 * Before the first Update, the spawner sets BoosterIndex and DelayFrame and calls
 * SetStartEndTarget. Start picks the sprite and hides it. Update waits out the delay, moves the
 * icon toward endObj and, on arrival, destroys it, credits the booster and drops a gather-star
 * effect at the target.
 */
using UnityEngine;

public class BoosterBulletScript : MonoBehaviour {
	
	private	int 	boosterIndex = 1;
	private	int 	delayFrame;
	
	private	GameObject		startObj;
	private	GameObject		endObj;
	
	public const	int		FLY_FRAMES = 30;
	
	private	int			frameIndex;
	
	private	UISprite	_sprite;
	
	public int BoosterIndex {
		get {
			return boosterIndex;
		}
		set {
			boosterIndex = value;
		}
	}
	
	public int DelayFrame {
		get {
			return delayFrame;
		}
		set {
			delayFrame = value;
		}
	}
	
	// Use this for initialization
	void Start () {
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
		// Only indexes 1 to 5 set a sprite name; any other index keeps the sprite the prefab
		// already has.
		switch(boosterIndex) {
		case 1:
			_sprite.spriteName = "PropItem1";
			break;
		case 2:
			_sprite.spriteName = "PropItem2";
			break;
		case 3:
			_sprite.spriteName = "PropItem3";
			break;
		case 4:
			_sprite.spriteName = "PropItem4";
			break;
		case 5:
			_sprite.spriteName = "PropItem5";
			break;
		}
		_sprite.MakePixelPerfect();
		_sprite.transform.localScale = new Vector3(60f, 60f, 1f);
		transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z - 30f);
		_sprite.depth = 200;
		// The icon stays invisible through the delay; Update sets alpha to 1 once it starts
		// moving.
		_sprite.alpha = 0f;
	}
	
	// Update is called once per frame
	void Update () {
		frameIndex ++;
		// The icon waits delayFrame * 10 frames but lands on frame FLY_FRAMES + delayFrame * 3, so
		// with delay 2 it waits until frame 20 and lands on frame 36.
		if (frameIndex < (delayFrame * 10)) {
			return;
		}

		if (frameIndex >= (FLY_FRAMES + delayFrame * 3)) {
			// Destroy only takes effect at the end of the frame, so the lines below still run and
			// endObj can still be read.
			Destroy(this.gameObject);
			GameBottomBannerView.GetInstance().AddBoostByNumberEx(boosterIndex, 1);
			
			GameObject gatherStar = Instantiate(GameTopBannerView.GetInstance().gatherStarPrefab) as GameObject;
			gatherStar.transform.parent = GameBottomBannerView.GetInstance().transform;
			gatherStar.transform.localScale = new Vector3(1f, 1f, 1f);
			gatherStar.transform.position = new Vector3(endObj.transform.position.x, endObj.transform.position.y, endObj.transform.position.z - 0.2f);
		} else {
			_sprite.alpha = 1f;
			// Each frame covers the remaining gap divided by the frames left, so it lands exactly
			// on endObj. With delay 2 at frame 34, two frames remain and it moves half the gap.
			// The divisor can't be zero because this branch runs only while frameIndex is below
			// the landing frame.
			Vector3 distance = (endObj.transform.position - this.transform.position) / (FLY_FRAMES + delayFrame * 3 - frameIndex);
			this.transform.position += distance;
		}
		
	}
	
	public void SetStartEndTarget(GameObject obj1, GameObject obj2) {
		this.startObj = obj1;
		this.endObj = obj2;
	}
}
