using UnityEngine;
using System;

/// <summary>
/// Counts quick successful actions; a gap over COMBO_TIME_GAP ms resets the count.
/// </summary>
public class ComboManager {
	private static ComboManager _instance;
	
	private const int COMBO_TIME_GAP=3000;
	
	private int _combo = 0;
	private DateTime lastComboTime;
	
	private ComboManager(){
		_combo = 0;
	}
	
	
	public static ComboManager GetInstance(){
		if(_instance == null)
		{
			_instance = new ComboManager();
		}
		return _instance;
	}
	
	public void Start()
	{
		_combo = 0;
		lastComboTime = System.DateTime.Now;
	}
	
	public void Wrong()
	{
		_combo = 0;
	}
	
	public void Action()
	{
		
		// Longer than 3000 ms since the last action restarts the combo at 0.
		if(System.DateTime.Now.Subtract(lastComboTime).TotalMilliseconds > COMBO_TIME_GAP)
		{
			_combo = 0;
			ComboSlider.GetInstance().UpdateAmt(0);
		}
		else
		{
			_combo ++;
		}
		
		lastComboTime = System.DateTime.Now;
		
		ComboSlider.GetInstance().UpdateAmt(1);
		
		// Score bonus is combo times 10, e.g. combo 4 gives 40.
		GameView.GetInstance().AddScoreByCombo(_combo * 10);
	}
	
	public int GetCombo()
	{
		DateTime n = System.DateTime.Now;
		TimeSpan ts = n.Subtract(lastComboTime);
		if(ts.TotalMilliseconds > COMBO_TIME_GAP)
		{
			_combo = 0;
			ComboSlider.GetInstance().UpdateAmt(0);
		}
		else
		{
			// Slider shows time left in the window, e.g. 750 ms elapsed gives 0.75.
			ComboSlider.GetInstance().UpdateAmt(1-(float)(n.Subtract(lastComboTime).TotalMilliseconds / COMBO_TIME_GAP));
		}
		
		return _combo;
	}
}
