using UnityEngine;

public class NumberLabel : MonoBehaviour {

	private int _number;
	private int _targetNumber;

	private UILabel _label;

	// Use this for initialization
	void Start () {
		_label = (GetComponent(typeof(UILabel)) as UILabel);
	}
	
	// Update is called once per frame
	void Update () {

		// Step grows with distance so large jumps catch up quickly: over 1000 moves 1000 per
		// frame, 301 to 1000 moves 50.
		int step = 1;
		if( Mathf.Abs( _targetNumber - _number) > 1000 ) {
			step = 1000;
		}
		else if(Mathf.Abs( _targetNumber - _number) > 300 ) {
			step = 50;
		}
		else if( Mathf.Abs( _targetNumber - _number) > 150 ) {
			step = 10;
		}
		else if( Mathf.Abs( _targetNumber - _number) > 10 ) {
			step = 4;
		}
		else {
			step = 1;
		}

		// Stars update on every changed frame while counting.
		if (_number > _targetNumber) {
			_number -= step;
			_label.text = _number.ToString ();

			GameTopBannerView.GetInstance().UpdateStars(_number);
		} else if (_number < _targetNumber) {
			_number += step;
			_label.text = _number.ToString ();

			GameTopBannerView.GetInstance().UpdateStars(_number);
		} else {
			_label.text = _number.ToString ();
		}
	}

	/// <summary>
	/// Only sets the target; Update counts toward it.
	/// </summary>
	public void SetNumber( int number ) {

		_targetNumber = number;
	}

	// imimedately
	public void SetNumberIm( int number ) {

		// Jumps straight to the value with no counting and no star update.
		_number = _targetNumber = number;

		_label.text = _number.ToString();
	}
}
