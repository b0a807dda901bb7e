using UnityEngine;

public class NumberSlider : MonoBehaviour {
	
	private UISlider _slider;
	/// <summary>
	/// -2 lies outside 0..1, marking that no value has been set yet.
	/// </summary>
	private float _value = -2;
	
	private float _targetValue = -2;

	private UISlicedSprite _foreground;

	private const float STEP = 0.01f;
	
	void Start () {
		_slider = (GetComponent(typeof(UISlider)) as UISlider);

		_foreground = (transform.Find ("Foreground").GetComponent (typeof(UISlicedSprite)) as UISlicedSprite);
	}
	
	void Update () {
		
		if (_targetValue < 0)
			return;

		// Moves 0.01 per frame, snapping within one step; sprite and slider are forced to redraw
		// every frame once a target has been set.
		if (Mathf.Abs (_targetValue - _slider.sliderValue) <= STEP) {
			_slider.sliderValue = _targetValue;

			_foreground.MarkAsChanged();
			_slider.ForceUpdate();
		} else if (_targetValue < _slider.sliderValue) {
			_slider.sliderValue -= STEP;

			_foreground.MarkAsChanged();
			_slider.ForceUpdate();
		} else if (_targetValue > _slider.sliderValue) {
			_slider.sliderValue += STEP;

			_foreground.MarkAsChanged();
			_slider.ForceUpdate();
		}
	}
	
	public void SetValue(float v) {

		// Values outside 0..1 are ignored and the previous target stays.
		if (v < 0 || v > 1)
			return;
		
		_targetValue = v;
	
	}

}
