using System;
using UnityEngine;

/// <summary>
/// Results panel shown after a stage is cleared. It reveals earned stars one at a time and fires
/// coin bullets toward the reward counter for each star not earned before.
/// </summary>
public class StagePassPanel : MonoBehaviour
{
	private void Start()
	{
		// The static instance is set in Start, so GetInstance returns null until this object has
		// started once.
		StagePassPanel._instance = this;
	}

	private void Update()
	{
		// Refreshed every frame so coins that arrive during the reveal show up as they land.
		this._rewardLabel.text = this.rewardCount.ToString();
	}

	/// <summary>
	/// Called as each reward coin arrives. The next-stage button stays hidden while any object
	/// named "coinsRBullet" is still a child of this panel.
	/// </summary>
	public void AddRewardCoins(int c)
	{
		this.rewardCount += c;
		// Transform.Find only checks direct children by name, and every bullet is parented here
		// under that name.
		if (base.transform.Find("coinsRBullet") == null)
		{
			this._nextStageButton.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Resets the panel before it is shown: all stars dimmed to 0.4 grey and the reward count
	/// cleared. It also stores the score for the current stage.
	/// </summary>
	public void PanelPreload()
	{
		this._star1.color = new Color(0.4f, 0.4f, 0.4f, 1f);
		this._star2.color = new Color(0.4f, 0.4f, 0.4f, 1f);
		this._star3.color = new Color(0.4f, 0.4f, 0.4f, 1f);
		StageManager.SetStageScore(UserManager.GetInstance().Stage, GameView.GetInstance().Score);
		// In stage mode 13 no coins are paid out, so nothing would reveal the button later. It is
		// shown at once.
		if (StageManager.GetInstance().StageMode == 13)
		{
			this._nextStageButton.gameObject.SetActive(true);
		}
		else
		{
			this._nextStageButton.gameObject.SetActive(false);
		}
		this.rewardCount = 0;
	}

	/// <summary>
	/// Runs after the fade to the map finishes. The old star count must be read before the new one
	/// is saved, because coins are paid only for stars above that old count.
	/// </summary>
	public void PanelLoaded()
	{
		this.prevStars = StageManager.StageStars(UserManager.GetInstance().Stage);
		StageManager.SetStageStars(UserManager.GetInstance().Stage, GameTopBannerView.GetInstance().GetStageStars());
		// With no new stars, no coin bullets are created, so the button is shown now instead of
		// when the last coin arrives.
		if (GameTopBannerView.GetInstance().GetStageStars() <= this.prevStars)
		{
			this._nextStageButton.gameObject.SetActive(true);
		}
		// Both this stage and the next are refreshed, because finishing this one may unlock the
		// next.
		MapPanel.GetInstance().UpdateStageStatus(UserManager.GetInstance().Stage);
		MapPanel.GetInstance().UpdateStageStatus(UserManager.GetInstance().Stage + 1);
		// Each StageStarScaleFinish callback reveals the star at starIndex and then starts the
		// scale-in effect for the following star.
		this.starIndex = 1;
		// Zero stars: no effect is started, so StageStarScaleFinish is never called and no stars
		// light up.
		if (GameTopBannerView.GetInstance().GetStageStars() < 1)
		{
			return;
		}
		GameObject starEffectObj = UnityEngine.Object.Instantiate<GameObject>(GameEngine.GetInstance().starScaleInPrefab);
		starEffectObj.transform.parent = this._star1.transform.parent;
		starEffectObj.transform.localScale = new Vector3(1f, 1f, 1f);
		StarScaleInEffect starScaleInEffect = starEffectObj.GetComponent(typeof(StarScaleInEffect)) as StarScaleInEffect;
		starScaleInEffect.TargetScale = this._star1.transform.localScale;
		// Sitting 0.1 closer on z keeps the effect drawn in front of the dimmed star it covers.
		starEffectObj.transform.localPosition = new Vector3(this._star1.transform.localPosition.x, this._star1.transform.localPosition.y, this._star1.transform.localPosition.z - 0.1f);
	}

	/// <summary>
	/// Callback after a star's scale-in effect ends. It lights that star and pays its coins, then
	/// chains the next star only if enough stars were earned. A star earned before (prevStars)
	/// still lights up but pays nothing.
	/// </summary>
	public void StageStarScaleFinish()
	{
		switch (this.starIndex)
		{
		case 1:
		{
			this._star1.spriteName = "BigStar";
			this._star1.color = new Color(1f, 1f, 1f, 1f);
			GameObject particle = UnityEngine.Object.Instantiate<GameObject>(this.starParticlePrefab);
			particle.transform.parent = this._star1.transform.parent;
			particle.transform.localScale = new Vector3(1f, 1f, 1f);
			particle.transform.localPosition = new Vector3(this._star1.transform.localPosition.x, this._star1.transform.localPosition.y, this._star1.transform.localPosition.z - 100f);
			MusicManager.GetInstance().PlaySE(7, 100, 2);
			// First star pays 5 coin bullets, the second 10 and the third 20. A stage replayed
			// from 1 to 3 stars therefore sends 10 + 20 = 30 bullets.
			if (StageManager.GetInstance().StageMode != 13 && this.prevStars < 1)
			{
				for (int i = 0; i < 5; i++)
				{
					GameObject coinBullet = UnityEngine.Object.Instantiate<GameObject>(this._coinsRewardPrefab);
					// Bullets must be direct children named "coinsRBullet" for the check in
					// AddRewardCoins to hold back the next-stage button.
					coinBullet.transform.parent = base.transform;
					// The parent's y is added because bullets are parented to the panel, not to
					// the star's container.
					coinBullet.transform.localPosition = new Vector3(this._star1.transform.localPosition.x, this._star1.transform.localPosition.y + this._star1.transform.parent.localPosition.y, this._star1.transform.localPosition.z);
					coinBullet.name = "coinsRBullet";
					(coinBullet.GetComponent(typeof(JMRewardCoinsBullet)) as JMRewardCoinsBullet).SetDelayFrames(i + 1);
					(coinBullet.GetComponent(typeof(JMRewardCoinsBullet)) as JMRewardCoinsBullet).SetTargetObj(this._rewardCoinSprite.gameObject);
				}
			}
			if (GameTopBannerView.GetInstance().GetStageStars() < 2)
			{
				return;
			}
			GameObject starEffectObj = UnityEngine.Object.Instantiate<GameObject>(GameEngine.GetInstance().starScaleInPrefab);
			starEffectObj.transform.parent = this._star2.transform.parent;
			starEffectObj.transform.localScale = new Vector3(1f, 1f, 1f);
			StarScaleInEffect starScaleInEffect = starEffectObj.GetComponent(typeof(StarScaleInEffect)) as StarScaleInEffect;
			starScaleInEffect.TargetScale = this._star2.transform.localScale;
			starEffectObj.transform.localPosition = new Vector3(this._star2.transform.localPosition.x, this._star2.transform.localPosition.y, this._star2.transform.localPosition.z - 0.1f);
			// This increment must follow the new effect's creation so the next callback handles
			// star 2.
			this.starIndex++;
			return;
		}
		case 2:
		{
			this._star2.spriteName = "BigStar";
			this._star2.color = new Color(1f, 1f, 1f, 1f);
			GameObject particle = UnityEngine.Object.Instantiate<GameObject>(this.starParticlePrefab);
			particle.transform.parent = this._star1.transform.parent;
			particle.transform.localScale = new Vector3(1f, 1f, 1f);
			particle.transform.localPosition = new Vector3(this._star2.transform.localPosition.x, this._star2.transform.localPosition.y, this._star2.transform.localPosition.z - 100f);
			MusicManager.GetInstance().PlaySE(7, 100, 2);
			if (StageManager.GetInstance().StageMode != 13 && this.prevStars < 2)
			{
				for (int j = 0; j < 10; j++)
				{
					GameObject coinBullet = UnityEngine.Object.Instantiate<GameObject>(this._coinsRewardPrefab);
					coinBullet.transform.parent = base.transform;
					coinBullet.transform.localPosition = new Vector3(this._star2.transform.localPosition.x, this._star2.transform.localPosition.y + this._star2.transform.parent.localPosition.y, this._star2.transform.localPosition.z);
					coinBullet.name = "coinsRBullet";
					(coinBullet.GetComponent(typeof(JMRewardCoinsBullet)) as JMRewardCoinsBullet).SetDelayFrames(j + 1);
					(coinBullet.GetComponent(typeof(JMRewardCoinsBullet)) as JMRewardCoinsBullet).SetTargetObj(this._rewardCoinSprite.gameObject);
				}
			}
			if (GameTopBannerView.GetInstance().GetStageStars() < 3)
			{
				return;
			}
			GameObject starEffectObj = UnityEngine.Object.Instantiate<GameObject>(GameEngine.GetInstance().starScaleInPrefab);
			starEffectObj.transform.parent = this._star3.transform.parent;
			starEffectObj.transform.localScale = new Vector3(1f, 1f, 1f);
			StarScaleInEffect starScaleInEffect = starEffectObj.GetComponent(typeof(StarScaleInEffect)) as StarScaleInEffect;
			starScaleInEffect.TargetScale = this._star3.transform.localScale;
			starEffectObj.transform.localPosition = new Vector3(this._star3.transform.localPosition.x, this._star3.transform.localPosition.y, this._star3.transform.localPosition.z - 0.1f);
			this.starIndex++;
			return;
		}
		case 3:
		{
			this._star3.spriteName = "BigStar";
			this._star3.color = new Color(1f, 1f, 1f, 1f);
			GameObject particle = UnityEngine.Object.Instantiate<GameObject>(this.starParticlePrefab);
			particle.transform.parent = this._star1.transform.parent;
			particle.transform.localScale = new Vector3(1f, 1f, 1f);
			particle.transform.localPosition = new Vector3(this._star3.transform.localPosition.x, this._star3.transform.localPosition.y, this._star3.transform.localPosition.z - 100f);
			MusicManager.GetInstance().PlaySE(7, 100, 2);
			// After the third star there is nothing left to chain, so the method ends here whether
			// or not coins were paid.
			if (StageManager.GetInstance().StageMode != 13 && this.prevStars < 3)
			{
				for (int k = 0; k < 20; k++)
				{
					GameObject coinBullet = UnityEngine.Object.Instantiate<GameObject>(this._coinsRewardPrefab);
					coinBullet.transform.parent = base.transform;
					coinBullet.transform.localPosition = new Vector3(this._star3.transform.localPosition.x, this._star3.transform.localPosition.y + this._star3.transform.parent.localPosition.y, this._star3.transform.localPosition.z);
					coinBullet.name = "coinsRBullet";
					(coinBullet.GetComponent(typeof(JMRewardCoinsBullet)) as JMRewardCoinsBullet).SetDelayFrames(k + 1);
					(coinBullet.GetComponent(typeof(JMRewardCoinsBullet)) as JMRewardCoinsBullet).SetTargetObj(this._rewardCoinSprite.gameObject);
				}
				return;
			}
			break;
		}
		default:
			return;
		}
	}

	public static StagePassPanel GetInstance()
	{
		return StagePassPanel._instance;
	}

	private static StagePassPanel _instance;

	public UISprite _star1;

	public UISprite _star2;

	public UISprite _star3;

	public GameObject starParticlePrefab;

	public GameObject _nextStageButton;

	public UILabel _rewardLabel;

	public UISprite _rewardCoinSprite;

	private int rewardCount;

	public GameObject _coinsRewardPrefab;

	public GameObject stageUnlockParticlePrefab;

	private int starIndex;

	private int prevStars;
}
