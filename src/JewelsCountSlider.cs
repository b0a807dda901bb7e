using UnityEngine;

public class JewelsCountSlider : MonoBehaviour {

	private UISlider _slider;
	private const float step = 0.001f;
	
	void Start () {
		_slider = (GetComponent(typeof(UISlider)) as UISlider);
		_slider.sliderValue = 0;
	}

	void Update () {
		float v = CaculateValue();
		// Moves at most 0.001 per frame toward the computed value, snapping once within one step.
		if(Mathf.Abs(_slider.sliderValue - v) <= step) {
			_slider.sliderValue = v;
		}
		else if(_slider.sliderValue > v ) {
			_slider.sliderValue -= step;
		}
		else {
			_slider.sliderValue += step;
		}
	}
	
	/// <summary>
	/// Progress within the current factor band: band ends at factor² × ScoreFactorMagic. E.g.
	/// factor 2, magic 100, 250 jewels: (250-100)/(400-100) = 0.5.
	/// </summary>
	private float CaculateValue() {
		int totalJewels = GameEngine.GetInstance().TotalJewels;
		int currFactor = GameEngine.GetInstance().ScoreFactor + 1;
		int prevTotal = (currFactor-1) * (currFactor-1) * GameEngine.GetInstance().ScoreFactorMagic;
		
		// For the first band, progress counts from zero jewels.
		if(currFactor == 2) {
			prevTotal = 0;
		}
		
		return (1.0f* (totalJewels - prevTotal)) / (currFactor * currFactor * GameEngine.GetInstance().ScoreFactorMagic - prevTotal);
	
	}

}
