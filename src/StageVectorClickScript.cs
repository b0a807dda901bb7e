using UnityEngine;

/// <summary>
/// One stage button in the picker. Its stage number is parsed from the GameObject name.
/// </summary>
public class StageVectorClickScript : MonoBehaviour
{
	private void OnClick()
	{
		if (this._locked)
		{
			return;
		}
		MusicManager.GetInstance().PlayButtonClickSound();
		// The stage is set on UserManager first, because the following calls read it back from
		// there.
		UserManager.GetInstance().Stage = this._stage;
		StageManager.GetInstance().GotoStage(this._stage);
		StageManager.GetInstance().ReInitStageData(UserManager.GetInstance().Stage);
		StageDescPanel.GetInstance().PanelPreload();
		StageTargetObj.GetInstance().UpdateTarget();
		UIManager.GetInstance().ShowView(2);
	}

	private void OnPress(bool pressed)
	{
		// The grid is told about every press, even on locked stages, so dragging still halts the
		// snapping.
		StageTopGridScript.GetInstance().NotifyStageVectorPressed(pressed);
		if (this._locked)
		{
			return;
		}
		if (pressed)
		{
			this._sprite.color = new Color(0.4f, 0.4f, 0.4f, 1f);
			return;
		}
		this._sprite.color = new Color(1f, 1f, 1f, 1f);
	}

	/// <summary>
	/// Same display logic as Start. A star count of 0 or above 3 leaves the star sprites as they
	/// are.
	/// </summary>
	public void UpdateStatus()
	{
		bool locked = StageManager.StageLocked(this._stage);
		int stars = StageManager.StageStars(this._stage);
		this._locked = locked;
		this._stars = stars;
		if (this._locked)
		{
			this._sprite.spriteName = "StageVectorStageOff";
			this._label.alpha = 0f;
		}
		else
		{
			this._label.alpha = 1f;
			this._stars = StageManager.StageStars(this._stage);
			this._sprite.spriteName = "StageVectorStageOn";
			switch (this._stars)
			{
			case 1:
				this._star1.spriteName = "StageVectorStageStarOn";
				this._star2.spriteName = "StageVectorStageStarOff";
				this._star3.spriteName = "StageVectorStageStarOff";
				break;
			case 2:
				this._star1.spriteName = "StageVectorStageStarOn";
				this._star2.spriteName = "StageVectorStageStarOn";
				this._star3.spriteName = "StageVectorStageStarOff";
				break;
			case 3:
				this._star1.spriteName = "StageVectorStageStarOn";
				this._star2.spriteName = "StageVectorStageStarOn";
				this._star3.spriteName = "StageVectorStageStarOn";
				break;
			}
		}
		this._sprite.MarkAsChanged();
		this._star1.MarkAsChanged();
		this._star2.MarkAsChanged();
		this._star3.MarkAsChanged();
	}

	private void Start()
	{
		string name = base.gameObject.name;
		// The name must be five characters followed by an integer, for example "stage12".
		// Otherwise int.Parse throws.
		this._stage = int.Parse(name.Substring(5));
		this._label = (base.transform.Find("stageLabel").GetComponent(typeof(UILabel)) as UILabel);
		this._sprite = (base.transform.Find("stageBg").GetComponent(typeof(UISprite)) as UISprite);
		this._star1 = (base.transform.Find("star1").GetComponent(typeof(UISprite)) as UISprite);
		this._star2 = (base.transform.Find("star2").GetComponent(typeof(UISprite)) as UISprite);
		this._star3 = (base.transform.Find("star3").GetComponent(typeof(UISprite)) as UISprite);
		this._label.text = this._stage.ToString();
		this._locked = StageManager.StageLocked(this._stage);
		if (this._locked)
		{
			this._sprite.spriteName = "StageVectorStageOff";
			this._label.alpha = 0f;
		}
		else
		{
			this._stars = StageManager.StageStars(this._stage);
			this._sprite.spriteName = "StageVectorStageOn";
			switch (this._stars)
			{
			case 1:
				this._star1.spriteName = "StageVectorStageStarOn";
				this._star2.spriteName = "StageVectorStageStarOff";
				this._star3.spriteName = "StageVectorStageStarOff";
				break;
			case 2:
				this._star1.spriteName = "StageVectorStageStarOn";
				this._star2.spriteName = "StageVectorStageStarOn";
				this._star3.spriteName = "StageVectorStageStarOff";
				break;
			case 3:
				this._star1.spriteName = "StageVectorStageStarOn";
				this._star2.spriteName = "StageVectorStageStarOn";
				this._star3.spriteName = "StageVectorStageStarOn";
				break;
			}
		}
		this._sprite.MarkAsChanged();
		this._star1.MarkAsChanged();
		this._star2.MarkAsChanged();
		this._star3.MarkAsChanged();
	}

	private UISprite _sprite;

	private UILabel _label;

	private int _stage = 1;

	private bool _locked = true;

	private int _stars;

	private UISprite _star1;

	private UISprite _star2;

	private UISprite _star3;
}
