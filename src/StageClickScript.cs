using UnityEngine;

/// <summary>
/// One stage button on the map; the GameObject must be named "stage&lt;N&gt;" with children
/// "stageLabel" and "stageBg".
/// </summary>
public class StageClickScript : MonoBehaviour
{
	int _stage = 1;
	UISprite _sprite;
	UILabel _label;
	bool _locked = true;
	int _stars;
	UISprite bossIcon;
	/// <summary>
	/// Alpha lost per stage beyond the highest stage, so stages further ahead fade out.
	/// </summary>
	float STAGE_ALPHA_STEP = 0.05f;
	
	void Start()
	{
		string _name = gameObject.name;
		// Parses the number after the "stage" prefix, e.g. "stage12" gives 12; any other name
		// makes int.Parse throw.
		_stage = int.Parse(_name.Substring("stage".Length));
		_label = transform.Find("stageLabel").GetComponent(typeof(UILabel)) as UILabel;
		_sprite = transform.Find("stageBg").GetComponent(typeof(UISprite)) as UISprite;
		_label.effectStyle = UILabel.Effect.None;
		_label.text = _stage.ToString();
		
		_locked = StageManager.StageLocked(_stage);
		if (_locked)
		{
			if (StageData.GetInstance().IsBosstage(_stage)) {
				_sprite.spriteName = "StageOffBoss";
			} else {
				_sprite.spriteName = "StageOff";
			}
			// Locked stages hide their number.
			_label.alpha = 0;
		} else {
			_stars = StageManager.StageStars(_stage);
			// Stars outside 1 to 3 keep whatever sprite the prefab had.
			switch (_stars)
			{
				case 1:
					if (StageData.GetInstance().IsBosstage(_stage)) {
						_sprite.spriteName = "StageStar1Boss";
					} else {
						_sprite.spriteName = "StageStar1";
					}
					break;
	
				case 2:
					if (StageData.GetInstance().IsBosstage(_stage)) {
						_sprite.spriteName = "StageStar2Boss";
					} else {
						_sprite.spriteName = "StageStar2";
					}
					break;
					
				case 3:
					if (StageData.GetInstance().IsBosstage(_stage)) {
						_sprite.spriteName = "StageStar3Boss";
					} else {
						_sprite.spriteName = "StageStar3";
					}
					break;
	
				default:
					break;
			}
		}
		
		// Example: stage 15 with highest stage 10 gives dist 5 and alpha 1 - 5 * 0.05 = 0.75;
		// stages at or below the highest give alpha 1 or more.
		int dist = _stage - StageManager.HighestStage;
		_sprite.alpha = 1.0f - dist * STAGE_ALPHA_STEP;
		// Locked stages keep the zero label alpha set above.
		_label.alpha = _locked ? 0 : 1.0f - dist * STAGE_ALPHA_STEP;
		_sprite.MarkAsChanged();
	}
	
	/// <summary>
	/// Reads the lock and star state again and redraws the sprite; does nothing while inactive or
	/// before Start has cached the sprite.
	/// </summary>
	public void UpdateStatus()
	{
		bool newLocked;
		int newStars;
		newLocked = StageManager.StageLocked(_stage);
		newStars = StageManager.StageStars(_stage);
		
		if (!gameObject.active) {
			return;
		}
		
		if (_sprite == null) {
			return;
		}
		
		_locked = newLocked;
		_stars = newStars;
		
		if (_locked)
		{
			if (StageData.GetInstance().IsBosstage(_stage)) {
				_sprite.spriteName = "StageOffBoss";
			} else {
				_sprite.spriteName = "StageOff";
			}
			_label.alpha = 0;
		} else {
			// Unlocked stages start from the "On" sprite, and the switch below replaces it when
			// the stage has 1 to 3 stars.
			if (StageData.GetInstance().IsBosstage(_stage)) {
				_sprite.spriteName = "StageOnBoss";
			} else {
				_sprite.spriteName = "StageOn";
			}
			_label.alpha = 1;
			switch (_stars)
			{
				case 1:
					if (StageData.GetInstance().IsBosstage(_stage)) {
						_sprite.spriteName = "StageStar1Boss";
					} else {
						_sprite.spriteName = "StageStar1";
					}
					break;
	
				case 2:
					if (StageData.GetInstance().IsBosstage(_stage)) {
						_sprite.spriteName = "StageStar2Boss";
					} else {
						_sprite.spriteName = "StageStar2";
					}
					break;
					
				case 3:
					if (StageData.GetInstance().IsBosstage(_stage)) {
						_sprite.spriteName = "StageStar3Boss";
					} else {
						_sprite.spriteName = "StageStar3";
					}
					break;
	
				default:
					break;
			}
		}
		
		int dist = _stage - StageManager.HighestStage;
		_sprite.alpha = 1.0f - dist * STAGE_ALPHA_STEP;
		_label.alpha = _locked ? 0 : 1.0f - dist * STAGE_ALPHA_STEP;
		_sprite.MarkAsChanged();
	}
	
	/// <summary>
	/// Only unlocked stages respond, and only while no stage-to-stage tween is running.
	/// </summary>
	private	void OnClick() 
	{
		if (_locked) {
			return;
		}
		
		if (UIManager.GetInstance().TweenToNextStageFlag) {
			return;
		}
		
		MusicManager.GetInstance().PlayButtonClickSound();
		
		// The user stage is set first because ReInitStageData reads it back.
		UserManager.GetInstance().Stage = _stage;
		StageManager.GetInstance().GotoStage(_stage);
		StageManager.GetInstance().ReInitStageData(UserManager.GetInstance().Stage);
		StageDescPanel.GetInstance().PanelPreload();
		
		StageTargetObj.GetInstance().UpdateTarget();
		
		MainView.GetInstance().ShowStageView();
		
	}
		
	/// <summary>
	/// Darkens the button while it is pressed; on release it refreshes which stages are visible on
	/// the map.
	/// </summary>
	private	void OnPress(bool pressed) 
	{
		if (_locked) {
			return;
		}
		
		if (pressed) {
			_sprite.color = new Color(0.4f, 0.4f, 0.4f, 1.0f);
		} else {
			_sprite.color = new Color(1f, 1f, 1f, 1.0f);
			MapPanel.GetInstance().UpdateStageVisibility();
		}
		
		UpdateStatus();

	}
}
