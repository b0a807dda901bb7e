/*
 * The label twin of SpriteUpInDownOut1: floating text ("+30", "+2 Moves") that drops in from
 * InYOffsetPos above its place over InTime, holds for LastTime, then sinks and fades out and
 * removes itself. LabelText and Depth are applied to the UILabel in Start.
 */
using UnityEngine;
using System.Collections;

public class LabelUpInDownOut : MonoBehaviour {
	public const int STATE_IN = 1;
	public const int STATE_LAST = 2;
	public const int STATE_OUT = 3;

	private string labelText;
	private int depth;
	private int currentState = STATE_IN;

	UILabel _label;
	Vector3 origPos;
	public float startAlpha = 0.05f;
	public float alphaStep = 0.05f;
	public float outAlphaStep = 0.06f;
	private float inTime = 0.8f;
	private float lastTime = 1f;
	private int inYOffsetStarPos = 400;

	public string LabelText{
		get {return labelText;}
		set {labelText = value;}
	}

	public int Depth{
		get {return depth;}
		set {depth = value;}
	}

	public int InYOffsetPos{
		get {return inYOffsetStarPos;}
		set {inYOffsetStarPos = value;}
	}

	public float InTime{
		set {inTime = value;}
	}

	public float LastTime{
		set {lastTime = value;}
	}

	// Use this for initialization
	void Start () {
		_label = GetComponent(typeof(UILabel)) as UILabel;

		_label.text = labelText;
		_label.depth = depth;
		// The spawner leaves the scale at zero; the label takes its font size.
		_label.MakePixelPerfect();
		_label.alpha = startAlpha;

		origPos = transform.localPosition;
		transform.localPosition = new Vector3(origPos.x, origPos.y + inYOffsetStarPos, origPos.z);

		iTween.MoveTo(gameObject, iTween.Hash("position", origPos, "time", inTime, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
		StartCoroutine("ProcessCo");
	}

	IEnumerator ProcessCo(){
		currentState = STATE_IN;
		yield return new WaitForSeconds(inTime);
		currentState = STATE_LAST;
		yield return new WaitForSeconds(lastTime);
		currentState = STATE_OUT;
	}

	// Update is called once per frame
	void Update () {
		switch(currentState){
		case STATE_IN:
		case STATE_LAST:
			if(_label.alpha <= 1){
				_label.alpha += alphaStep;
			}
			break;
		case STATE_OUT:
			transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y - 1, transform.localPosition.z);
			_label.alpha -= outAlphaStep;
			if(_label.alpha <= 0){
				GameObject.Destroy(gameObject);
			}
			break;
		}
	}
}
