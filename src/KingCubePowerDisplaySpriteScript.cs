/*
 * Cycles a sprite through numbered frames chosen by PowerType, advancing one frame every fifth
 * Update. The names are built as prefix plus "000" plus a two-digit index, so yellow at index 3
 * gives "yellow_00003".
 */
using UnityEngine;

public class KingCubePowerDisplaySpriteScript : MonoBehaviour {

	UISprite _sprite;

	int frameIndex;
	int rateControl;

	public const int RATE_CONTROL_GAP = 5;//frame rate control
	public const int POWER_BOMB_FRAME_MAX = 15;
	public const int POWER_ROW_FRAME_MAX = 5;
	public const int POWER_COLUM_FRAME_MAX  = 6;
	public const int POWER_TYPE_FRAME_MAX  = 16;

	int powerType = 1;
	public int PowerType{
		set { powerType = value;}
	}

	// Use this for initialization
	void Start () {
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
		_sprite.MakePixelPerfect();
		_sprite.depth = 100;
	}
	
	// Update is called once per frame
	void Update () {
		rateControl++;
		// Lets through only counts 1, 6, 11 and so on, so the first frame change happens on the
		// very first Update.
		if(rateControl % RATE_CONTROL_GAP != 1){
			return;
		}

		// Type 4 and unknown types never change the sprite name, but the sprite is still made
		// pixel-perfect below.
		switch (powerType) {
		case 1:
			_sprite.spriteName = "yellow_000" + frameIndex.ToString("00");
			frameIndex++;
			if (frameIndex >= POWER_BOMB_FRAME_MAX) {
				frameIndex = 0;
			}
			break;
		case 2:
			_sprite.spriteName = "red_000" + frameIndex.ToString("00");
			frameIndex ++;
			if (frameIndex >= POWER_ROW_FRAME_MAX) {
				frameIndex = 0;
			}
			break;
		case 3:
			_sprite.spriteName = "blue_000" + frameIndex.ToString("00");
			frameIndex ++;
			if (frameIndex >= POWER_COLUM_FRAME_MAX) {
				frameIndex = 0;
			}
			break;
		case 5:
			_sprite.spriteName = "dark_000" + frameIndex.ToString("00");
			frameIndex ++;
			if (frameIndex >= POWER_TYPE_FRAME_MAX) {
				frameIndex = 0;
			}
			break;
		}


		_sprite.MakePixelPerfect();
	}



}
