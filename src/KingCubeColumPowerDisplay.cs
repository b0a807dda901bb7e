/*
 * Slides two arrow sprites apart in mirror image and fades them, repeating this in a loop to mark
 * a row or column power. Arrow1 moves from x 16 toward 30 and arrow2 sits at the negated x. For
 * example, at frameIndex 20, x = 16 + 14 * 20 / 40 = 23 and arrow2 is at -23. Both the movement
 * and the fade advance per frame, not per second.
 */
using UnityEngine;
/************************************
 * for king cube column/row motion 
 * show effect when one column/row power
 * motion display script
 * ***********************************/

public class KingCubeColumPowerDisplay : MonoBehaviour {

	UISprite _arrow1;
	UISprite _arrow2;

	int frameIndex;
	const int TOTOAL_FRAMES = 40;

	//pos
	const int POS_START = 16;
	const int POS_END = 30;

	//alpha
	const float ALPHA_START = 1.0f;
	const float ALPHA_STEP = 0.01f;

	int powerType;
	public int PowerType{
		get { return powerType;}
		set { powerType = value;}
	}

	// Use this for initialization
	void Start () {
		_arrow1 = ((GameObject)(transform.Find("arrow1").gameObject)).GetComponent(typeof(UISprite)) as UISprite;
		_arrow2 = ((GameObject)(transform.Find("arrow2").gameObject)).GetComponent(typeof(UISprite)) as UISprite;

		frameIndex = 0;

		_arrow1.depth = 100;
		_arrow2.depth = 100;

		_arrow1.alpha = ALPHA_START;
		_arrow2.alpha = ALPHA_START;

		// Type 3 turns the whole marker by 90 degrees so the horizontal slide reads as vertical;
		// PowerType must be set before Start.
		if(powerType == 3){
			transform.Rotate(new Vector3(0,0,-1),90);
		}
	}
	
	// Update is called once per frame
	void Update () {
		_arrow1.transform.localPosition =  new Vector3(POS_START + (POS_END - POS_START) * (frameIndex) * 1.0F / (TOTOAL_FRAMES)  ,_arrow1.transform.localPosition.y,_arrow1.transform.localPosition.z);
		_arrow2.transform.localPosition =  new Vector3(-_arrow1.transform.localPosition.x, _arrow2.transform.localPosition.y,_arrow2.transform.localPosition.z);
		frameIndex++;

		_arrow1.alpha -= ALPHA_STEP;
		_arrow2.alpha -= ALPHA_STEP;
		// The reset happens on the 41st update, so alpha only falls to about 0.6 before it jumps
		// back to 1.
		if (frameIndex > TOTOAL_FRAMES){
			frameIndex = 0;
			_arrow1.alpha = ALPHA_START;
			_arrow2.alpha = ALPHA_START;
		}


	}

}
