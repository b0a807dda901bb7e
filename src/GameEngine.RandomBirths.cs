using UnityEngine;

public partial class GameEngine : MonoBehaviour
{
	/// <summary>
	/// Launches one ball bullet from cell (xCo, yCo) toward a randomly chosen cube, and does
	/// nothing if that cube slot is empty.
	/// </summary>
	public void GrowOneBallRandom(int xCo, int yCo)
	{
		// The loop runs exactly once. It keeps the same shape as GrowEggyRandom, which makes three
		// picks.
		for (int i = 0; i < 1; i++)
		{
			int targetX;
			int targetY;
			this.GetARandomFruitForBall(out targetX, out targetY);
			// An empty cell launches nothing and leaves FlyingBeansNum unchanged, so the counter
			// only counts bullets that are really in the air.
			if (this.cubesScriptReflection[targetX, targetY] != null)
			{
				GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.ballBulletPrefab);
				// The parent has to be set before localPosition, because GetCubePosition returns
				// coordinates local to the game panel.
				gameObject.transform.parent = this._gamePanel.transform;
				gameObject.transform.localPosition = this.GetCubePosition(xCo, yCo);
				// Moving 10 units toward the camera on z keeps the bullet drawn in front of the
				// cubes it crosses.
				gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z - 10f);
				BallBulletScript ballBulletScript = gameObject.GetComponent(typeof(BallBulletScript)) as BallBulletScript;
				ballBulletScript.SetBulletType(745);
				ballBulletScript.SetTargetCube(this.cubesScriptReflection[targetX, targetY]);
				// FlyingBeansNum goes up once per launched bullet. Whatever decrements it must run
				// once per bullet, or the count never returns to its resting value.
				GameEngine.GetInstance().FlyingBeansNum++;
			}
		}
	}

	/// <summary>
	/// Launches up to three eggy bullets from cell (xCo, yCo), each toward its own random pick.
	/// </summary>
	public void GrowEggyRandom(int xCo, int yCo)
	{
		// There are three independent picks. Any pick that lands on a null cell is skipped, so
		// between zero and three bullets may fly.
		for (int i = 0; i < 3; i++)
		{
			int targetX;
			int targetY;
			this.GetARandomFruitForEggy(out targetX, out targetY);
			if (this.cubesScriptReflection[targetX, targetY] != null)
			{
				GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.eggyBulletPrefab);
				gameObject.transform.parent = this._gamePanel.transform;
				gameObject.transform.localPosition = this.GetCubePosition(xCo, yCo);
				gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z - 10f);
				EggyBulletScript eggyBulletScript = gameObject.GetComponent(typeof(EggyBulletScript)) as EggyBulletScript;
				eggyBulletScript.SetBulletType(760);
				eggyBulletScript.SetTargetCube(this.cubesScriptReflection[targetX, targetY]);
				GameEngine.GetInstance().FlyingBeansNum++;
			}
		}
	}

	/// <summary>
	/// Launches a single eggy bullet from cell (xCo, yCo). It behaves the same as GrowEggyRandom
	/// with one pick.
	/// </summary>
	public void GrowOneEggyRandom(int xCo, int yCo)
	{
		for (int i = 0; i < 1; i++)
		{
			int targetX;
			int targetY;
			this.GetARandomFruitForEggy(out targetX, out targetY);
			if (this.cubesScriptReflection[targetX, targetY] != null)
			{
				GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.eggyBulletPrefab);
				gameObject.transform.parent = this._gamePanel.transform;
				gameObject.transform.localPosition = this.GetCubePosition(xCo, yCo);
				gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z - 10f);
				EggyBulletScript eggyBulletScript = gameObject.GetComponent(typeof(EggyBulletScript)) as EggyBulletScript;
				eggyBulletScript.SetBulletType(760);
				eggyBulletScript.SetTargetCube(this.cubesScriptReflection[targetX, targetY]);
				GameEngine.GetInstance().FlyingBeansNum++;
			}
		}
	}

	/// <summary>
	/// Sends count candy tokens from the cleared cube to the banner slot that collects type 716, if
	/// this stage collects candy.
	/// </summary>
	public void BirthCandyRandom(int xCo, int yCo, Vector3 cubePos, int count, int cType)
	{
		// If this stage does not collect candy, no tokens are made and the call does nothing.
		if (!StageManager.GetInstance().IsGatherCandy())
		{
			return;
		}
		// A count of zero or less spawns no tokens. Every token from one call targets the same
		// banner slot.
		for (int i = 0; i < count; i++)
		{
			GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.gatherCandyBulletPrefab);
			// Gather tokens are parented to the panel's parent rather than the board panel, so
			// they can fly out to the top banner.
			gameObject.transform.parent = this._gamePanel.transform.parent;
			gameObject.name = "GatherCandyBullet";
			// The world position is assigned after reparenting, so the token starts exactly over
			// the cleared cube. The local z offset is then applied in the new parent's space.
			gameObject.transform.position = cubePos;
			gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z - 10f);
			// Reparenting keeps world scale and rewrites localScale to match, so localScale is
			// reset to 1 here.
			gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
			GatherCandyBulletScript gatherCandyBulletScript = gameObject.GetComponent(typeof(GatherCandyBulletScript)) as GatherCandyBulletScript;
			// Slots are checked from 1 to 4 and the first match wins. If no slot collects this
			// type, targetTransform keeps whatever the prefab holds.
			if (StageManager.GetInstance().GetGatherType(1) == 716)
			{
				gatherCandyBulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit1.transform;
			}
			else if (StageManager.GetInstance().GetGatherType(2) == 716)
			{
				gatherCandyBulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit2.transform;
			}
			else if (StageManager.GetInstance().GetGatherType(3) == 716)
			{
				gatherCandyBulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit3.transform;
			}
			else if (StageManager.GetInstance().GetGatherType(4) == 716)
			{
				gatherCandyBulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit4.transform;
			}
			// cubeType is always the gathered type, whatever cType is. cType only changes the
			// sprite.
			gatherCandyBulletScript.cubeType = 716;
			// Columns left of 4 get LeftFlag false, columns right of 4 get true, and column 4 is a
			// coin flip, so tokens arc away from the side they start on.
			if (xCo < 4)
			{
				gatherCandyBulletScript.LeftFlag = false;
			}
			else if (xCo == 4)
			{
				// Random.Range with int arguments excludes the upper bound, so this yields 1 or 2
				// and a token from column 4 curves left or right with equal odds.
				gatherCandyBulletScript.LeftFlag = (UnityEngine.Random.Range(1, 3) == 1);
			}
			else
			{
				gatherCandyBulletScript.LeftFlag = true;
			}
			// The prefab needs a child named "s" that carries a UISprite, or Find returns null and
			// this line throws.
			UISprite uisprite = gameObject.transform.Find("s").GetComponent(typeof(UISprite)) as UISprite;
			// The sprite name is built from cType, so each colour needs a matching "CandyBullet"
			// sprite in the atlas.
			uisprite.spriteName = "CandyBullet" + cType;
			// Depth 200 draws the token above lower-depth NGUI widgets in the same panel.
			uisprite.depth = 200;
		}
	}

	/// <summary>
	/// Sends one hat token to the slot that collects type 752, if this stage collects hats.
	/// </summary>
	public void BirthAHatRandom(int xCo, int yCo, Vector3 cubePos, int cType)
	{
		if (!StageManager.GetInstance().IsGatherHat())
		{
			return;
		}
		GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.gatherCandyBulletPrefab);
		gameObject.transform.parent = this._gamePanel.transform.parent;
		gameObject.name = "GatherHatBullet";
		gameObject.transform.position = cubePos;
		gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z - 10f);
		gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
		GatherCandyBulletScript gatherCandyBulletScript = gameObject.GetComponent(typeof(GatherCandyBulletScript)) as GatherCandyBulletScript;
		if (StageManager.GetInstance().GetGatherType(1) == 752)
		{
			gatherCandyBulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit1.transform;
		}
		else if (StageManager.GetInstance().GetGatherType(2) == 752)
		{
			gatherCandyBulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit2.transform;
		}
		else if (StageManager.GetInstance().GetGatherType(3) == 752)
		{
			gatherCandyBulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit3.transform;
		}
		else if (StageManager.GetInstance().GetGatherType(4) == 752)
		{
			gatherCandyBulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit4.transform;
		}
		gatherCandyBulletScript.cubeType = 752;
		if (xCo < 4)
		{
			gatherCandyBulletScript.LeftFlag = false;
		}
		else if (xCo == 4)
		{
			gatherCandyBulletScript.LeftFlag = (UnityEngine.Random.Range(1, 3) == 1);
		}
		else
		{
			gatherCandyBulletScript.LeftFlag = true;
		}
		UISprite uisprite = gameObject.transform.Find("s").GetComponent(typeof(UISprite)) as UISprite;
		// A cType of 0 uses the universal hat sprite. Any other value needs a "CubeHat_<n>Gather"
		// sprite in the atlas.
		if (cType == 0)
		{
			uisprite.spriteName = "CubeHat_universal_Gather";
		}
		else
		{
			uisprite.spriteName = "CubeHat_" + cType + "Gather";
		}
		uisprite.depth = 200;
	}

	/// <summary>
	/// Sends one bowling token to the slot that collects type 765, if this stage collects bowling.
	/// </summary>
	public void BirthABowlingRandom(int xCo, int yCo, Vector3 cubePos)
	{
		if (!StageManager.GetInstance().IsGatherBowling())
		{
			return;
		}
		GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.gatherCandyBulletPrefab);
		gameObject.transform.parent = this._gamePanel.transform.parent;
		gameObject.name = "GatherBowlingBullet";
		gameObject.transform.position = cubePos;
		gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z - 10f);
		gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
		GatherCandyBulletScript gatherCandyBulletScript = gameObject.GetComponent(typeof(GatherCandyBulletScript)) as GatherCandyBulletScript;
		if (StageManager.GetInstance().GetGatherType(1) == 765)
		{
			gatherCandyBulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit1.transform;
		}
		else if (StageManager.GetInstance().GetGatherType(2) == 765)
		{
			gatherCandyBulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit2.transform;
		}
		else if (StageManager.GetInstance().GetGatherType(3) == 765)
		{
			gatherCandyBulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit3.transform;
		}
		else if (StageManager.GetInstance().GetGatherType(4) == 765)
		{
			gatherCandyBulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit4.transform;
		}
		gatherCandyBulletScript.cubeType = 765;
		if (xCo < 4)
		{
			gatherCandyBulletScript.LeftFlag = false;
		}
		else if (xCo == 4)
		{
			gatherCandyBulletScript.LeftFlag = (UnityEngine.Random.Range(1, 3) == 1);
		}
		else
		{
			gatherCandyBulletScript.LeftFlag = true;
		}
		UISprite uisprite = gameObject.transform.Find("s").GetComponent(typeof(UISprite)) as UISprite;
		uisprite.spriteName = "CubeBowling-Gather";
		uisprite.depth = 200;
	}

	/// <summary>
	/// Sends one pan token to the slot that collects type 769, if this stage collects pans.
	/// </summary>
	public void BirthAPanRandom(int xCo, int yCo, Vector3 cubePos)
	{
		if (!StageManager.GetInstance().IsGatherPan())
		{
			return;
		}
		GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.gatherCandyBulletPrefab);
		gameObject.transform.parent = this._gamePanel.transform.parent;
		gameObject.name = "CubePanGather";
		gameObject.transform.position = cubePos;
		gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z - 10f);
		gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
		GatherCandyBulletScript gatherCandyBulletScript = gameObject.GetComponent(typeof(GatherCandyBulletScript)) as GatherCandyBulletScript;
		if (StageManager.GetInstance().GetGatherType(1) == 769)
		{
			gatherCandyBulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit1.transform;
		}
		else if (StageManager.GetInstance().GetGatherType(2) == 769)
		{
			gatherCandyBulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit2.transform;
		}
		else if (StageManager.GetInstance().GetGatherType(3) == 769)
		{
			gatherCandyBulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit3.transform;
		}
		else if (StageManager.GetInstance().GetGatherType(4) == 769)
		{
			gatherCandyBulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit4.transform;
		}
		gatherCandyBulletScript.cubeType = 769;
		if (xCo < 4)
		{
			gatherCandyBulletScript.LeftFlag = false;
		}
		else if (xCo == 4)
		{
			gatherCandyBulletScript.LeftFlag = (UnityEngine.Random.Range(1, 3) == 1);
		}
		else
		{
			gatherCandyBulletScript.LeftFlag = true;
		}
		UISprite uisprite = gameObject.transform.Find("s").GetComponent(typeof(UISprite)) as UISprite;
		uisprite.spriteName = "CubePanGather";
		uisprite.depth = 200;
	}

	/// <summary>
	/// Sends one bear token to the slot that collects type 773, if this stage collects bears.
	/// </summary>
	public void BirthABearRandom(int xCo, int yCo, Vector3 cubePos)
	{
		if (!StageManager.GetInstance().IsGatherBear())
		{
			return;
		}
		GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.gatherCandyBulletPrefab);
		gameObject.transform.parent = this._gamePanel.transform.parent;
		gameObject.name = "CubePanGather";
		gameObject.transform.position = cubePos;
		gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z - 10f);
		gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
		GatherCandyBulletScript gatherCandyBulletScript = gameObject.GetComponent(typeof(GatherCandyBulletScript)) as GatherCandyBulletScript;
		if (StageManager.GetInstance().GetGatherType(1) == 773)
		{
			gatherCandyBulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit1.transform;
		}
		else if (StageManager.GetInstance().GetGatherType(2) == 773)
		{
			gatherCandyBulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit2.transform;
		}
		else if (StageManager.GetInstance().GetGatherType(3) == 773)
		{
			gatherCandyBulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit3.transform;
		}
		else if (StageManager.GetInstance().GetGatherType(4) == 773)
		{
			gatherCandyBulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit4.transform;
		}
		gatherCandyBulletScript.cubeType = 773;
		if (xCo < 4)
		{
			gatherCandyBulletScript.LeftFlag = false;
		}
		else if (xCo == 4)
		{
			gatherCandyBulletScript.LeftFlag = (UnityEngine.Random.Range(1, 3) == 1);
		}
		else
		{
			gatherCandyBulletScript.LeftFlag = true;
		}
		UISprite uisprite = gameObject.transform.Find("s").GetComponent(typeof(UISprite)) as UISprite;
		uisprite.spriteName = "CubeBearGather";
		uisprite.depth = 200;
	}

	/// <summary>
	/// Sends one windmill token to the slot for type 759. The cType parameter does not affect the
	/// sprite.
	/// </summary>
	public void BirthAWindmillRandom(int xCo, int yCo, Vector3 cubePos, int cType)
	{
		if (!StageManager.GetInstance().IsGatherWindmill())
		{
			return;
		}
		GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.gatherCandyBulletPrefab);
		gameObject.transform.parent = this._gamePanel.transform.parent;
		gameObject.name = "GatherWindmillBullet";
		gameObject.transform.position = cubePos;
		gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z - 10f);
		gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
		GatherCandyBulletScript gatherCandyBulletScript = gameObject.GetComponent(typeof(GatherCandyBulletScript)) as GatherCandyBulletScript;
		if (StageManager.GetInstance().GetGatherType(1) == 759)
		{
			gatherCandyBulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit1.transform;
		}
		else if (StageManager.GetInstance().GetGatherType(2) == 759)
		{
			gatherCandyBulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit2.transform;
		}
		else if (StageManager.GetInstance().GetGatherType(3) == 759)
		{
			gatherCandyBulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit3.transform;
		}
		else if (StageManager.GetInstance().GetGatherType(4) == 759)
		{
			gatherCandyBulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit4.transform;
		}
		gatherCandyBulletScript.cubeType = 759;
		if (xCo < 4)
		{
			gatherCandyBulletScript.LeftFlag = false;
		}
		else if (xCo == 4)
		{
			gatherCandyBulletScript.LeftFlag = (UnityEngine.Random.Range(1, 3) == 1);
		}
		else
		{
			gatherCandyBulletScript.LeftFlag = true;
		}
		UISprite uisprite = gameObject.transform.Find("s").GetComponent(typeof(UISprite)) as UISprite;
		uisprite.spriteName = "CubeWindmill-full";
		uisprite.depth = 200;
	}

	/// <summary>
	/// Sends one piggy token to the slot for type 747, if this stage collects piggies.
	/// </summary>
	public void BirthAPiggyBulletRandom(int xCo, int yCo, Vector3 cubePos)
	{
		if (!StageManager.GetInstance().IsGatherPiggy())
		{
			return;
		}
		GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.gatherCandyBulletPrefab);
		gameObject.transform.parent = this._gamePanel.transform.parent;
		gameObject.name = "GatherPiggyBullet";
		gameObject.transform.position = cubePos;
		gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z - 10f);
		gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
		GatherCandyBulletScript gatherCandyBulletScript = gameObject.GetComponent(typeof(GatherCandyBulletScript)) as GatherCandyBulletScript;
		if (StageManager.GetInstance().GetGatherType(1) == 747)
		{
			gatherCandyBulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit1.transform;
		}
		else if (StageManager.GetInstance().GetGatherType(2) == 747)
		{
			gatherCandyBulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit2.transform;
		}
		else if (StageManager.GetInstance().GetGatherType(3) == 747)
		{
			gatherCandyBulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit3.transform;
		}
		else if (StageManager.GetInstance().GetGatherType(4) == 747)
		{
			gatherCandyBulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit4.transform;
		}
		gatherCandyBulletScript.cubeType = 747;
		if (xCo < 4)
		{
			gatherCandyBulletScript.LeftFlag = false;
		}
		else if (xCo == 4)
		{
			gatherCandyBulletScript.LeftFlag = (UnityEngine.Random.Range(1, 3) == 1);
		}
		else
		{
			gatherCandyBulletScript.LeftFlag = true;
		}
		UISprite uisprite = gameObject.transform.Find("s").GetComponent(typeof(UISprite)) as UISprite;
		uisprite.spriteName = "CubePiggyGather";
		uisprite.depth = 200;
	}

	/// <summary>
	/// Sends one spread-ice token to the slot for type 787, if this stage collects spread ice.
	/// </summary>
	public void BirthASpreadIceBulletRandom(int xCo, int yCo, Vector3 cubePos)
	{
		if (!StageManager.GetInstance().IsGatherSpreadIce())
		{
			return;
		}
		GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.gatherCandyBulletPrefab);
		gameObject.transform.parent = this._gamePanel.transform.parent;
		gameObject.name = "GatherSpreadIceBullet";
		gameObject.transform.position = cubePos;
		gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z - 10f);
		gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
		GatherCandyBulletScript gatherCandyBulletScript = gameObject.GetComponent(typeof(GatherCandyBulletScript)) as GatherCandyBulletScript;
		if (StageManager.GetInstance().GetGatherType(1) == 787)
		{
			gatherCandyBulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit1.transform;
		}
		else if (StageManager.GetInstance().GetGatherType(2) == 787)
		{
			gatherCandyBulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit2.transform;
		}
		else if (StageManager.GetInstance().GetGatherType(3) == 787)
		{
			gatherCandyBulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit3.transform;
		}
		else if (StageManager.GetInstance().GetGatherType(4) == 787)
		{
			gatherCandyBulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit4.transform;
		}
		gatherCandyBulletScript.cubeType = 787;
		if (xCo < 4)
		{
			gatherCandyBulletScript.LeftFlag = false;
		}
		else if (xCo == 4)
		{
			gatherCandyBulletScript.LeftFlag = (UnityEngine.Random.Range(1, 3) == 1);
		}
		else
		{
			gatherCandyBulletScript.LeftFlag = true;
		}
		UISprite uisprite = gameObject.transform.Find("s").GetComponent(typeof(UISprite)) as UISprite;
		uisprite.spriteName = "CubeSpreadIce";
		uisprite.depth = 200;
	}

	/// <summary>
	/// Sends one foam token to the slot for type 666, with the sprite chosen from cubeType.
	/// </summary>
	public void BirthAFoamBulletRandom(int xCo, int yCo, Vector3 cubePos, int cubeType)
	{
		if (!StageManager.GetInstance().IsGatherFoam())
		{
			return;
		}
		GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.gatherCandyBulletPrefab);
		gameObject.transform.parent = this._gamePanel.transform.parent;
		gameObject.name = "GatherFoamBullet";
		gameObject.transform.position = cubePos;
		gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z - 10f);
		gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
		GatherCandyBulletScript gatherCandyBulletScript = gameObject.GetComponent(typeof(GatherCandyBulletScript)) as GatherCandyBulletScript;
		if (StageManager.GetInstance().GetGatherType(1) == 666)
		{
			gatherCandyBulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit1.transform;
		}
		else if (StageManager.GetInstance().GetGatherType(2) == 666)
		{
			gatherCandyBulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit2.transform;
		}
		else if (StageManager.GetInstance().GetGatherType(3) == 666)
		{
			gatherCandyBulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit3.transform;
		}
		else if (StageManager.GetInstance().GetGatherType(4) == 666)
		{
			gatherCandyBulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit4.transform;
		}
		gatherCandyBulletScript.cubeType = 666;
		if (xCo < 4)
		{
			gatherCandyBulletScript.LeftFlag = false;
		}
		else if (xCo == 4)
		{
			gatherCandyBulletScript.LeftFlag = (UnityEngine.Random.Range(1, 3) == 1);
		}
		else
		{
			gatherCandyBulletScript.LeftFlag = true;
		}
		UISprite uisprite = gameObject.transform.Find("s").GetComponent(typeof(UISprite)) as UISprite;
		// A cubeType of 0 uses the normal foam sprite, and other values map to "CubeFoam_<n>_1".
		// The token's own cubeType stays 666 either way.
		if (cubeType == 0)
		{
			uisprite.spriteName = "CubeFoam_normal_1";
		}
		else
		{
			uisprite.spriteName = "CubeFoam_" + cubeType + "_1";
		}
		uisprite.depth = 200;
	}

	/// <summary>
	/// Sends one fixed-foam token to the slot for type 702, if this stage collects fixed foam.
	/// </summary>
	public void BirthAFoamFixBulletRandom(int xCo, int yCo, Vector3 cubePos)
	{
		if (!StageManager.GetInstance().IsGatherFoamFix())
		{
			return;
		}
		GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.gatherCandyBulletPrefab);
		gameObject.transform.parent = this._gamePanel.transform.parent;
		gameObject.name = "GatherFoamFixBullet";
		gameObject.transform.position = cubePos;
		gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z - 10f);
		gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
		GatherCandyBulletScript gatherCandyBulletScript = gameObject.GetComponent(typeof(GatherCandyBulletScript)) as GatherCandyBulletScript;
		if (StageManager.GetInstance().GetGatherType(1) == 702)
		{
			gatherCandyBulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit1.transform;
		}
		else if (StageManager.GetInstance().GetGatherType(2) == 702)
		{
			gatherCandyBulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit2.transform;
		}
		else if (StageManager.GetInstance().GetGatherType(3) == 702)
		{
			gatherCandyBulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit3.transform;
		}
		else if (StageManager.GetInstance().GetGatherType(4) == 702)
		{
			gatherCandyBulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit4.transform;
		}
		gatherCandyBulletScript.cubeType = 702;
		if (xCo < 4)
		{
			gatherCandyBulletScript.LeftFlag = false;
		}
		else if (xCo == 4)
		{
			gatherCandyBulletScript.LeftFlag = (UnityEngine.Random.Range(1, 3) == 1);
		}
		else
		{
			gatherCandyBulletScript.LeftFlag = true;
		}
		UISprite uisprite = gameObject.transform.Find("s").GetComponent(typeof(UISprite)) as UISprite;
		uisprite.spriteName = "CubeFoam_Fix";
		uisprite.depth = 200;
	}

	/// <summary>
	/// Sends one super-block token to the slot for type 663, if this stage collects super blocks.
	/// </summary>
	public void BirthASuperBlockBulletRandom(int xCo, int yCo, Vector3 cubePos)
	{
		if (!StageManager.GetInstance().IsGatherSuperBlock())
		{
			return;
		}
		GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.gatherCandyBulletPrefab);
		gameObject.transform.parent = this._gamePanel.transform.parent;
		gameObject.name = "GatherSuperBlockBullet";
		gameObject.transform.position = cubePos;
		gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z - 10f);
		gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
		GatherCandyBulletScript gatherCandyBulletScript = gameObject.GetComponent(typeof(GatherCandyBulletScript)) as GatherCandyBulletScript;
		if (StageManager.GetInstance().GetGatherType(1) == 663)
		{
			gatherCandyBulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit1.transform;
		}
		else if (StageManager.GetInstance().GetGatherType(2) == 663)
		{
			gatherCandyBulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit2.transform;
		}
		else if (StageManager.GetInstance().GetGatherType(3) == 663)
		{
			gatherCandyBulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit3.transform;
		}
		else if (StageManager.GetInstance().GetGatherType(4) == 663)
		{
			gatherCandyBulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit4.transform;
		}
		gatherCandyBulletScript.cubeType = 663;
		if (xCo < 4)
		{
			gatherCandyBulletScript.LeftFlag = false;
		}
		else if (xCo == 4)
		{
			gatherCandyBulletScript.LeftFlag = (UnityEngine.Random.Range(1, 3) == 1);
		}
		else
		{
			gatherCandyBulletScript.LeftFlag = true;
		}
		UISprite uisprite = gameObject.transform.Find("s").GetComponent(typeof(UISprite)) as UISprite;
		uisprite.spriteName = "CubeSuperPower";
		uisprite.depth = 200;
	}

	/// <summary>
	/// Sends one bomb5 token to the slot for type 786, if this stage collects bomb5.
	/// </summary>
	public void BirthABomb5BulletRandom(int xCo, int yCo, Vector3 cubePos)
	{
		if (!StageManager.GetInstance().IsGatherBomb5())
		{
			return;
		}
		GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.gatherCandyBulletPrefab);
		gameObject.transform.parent = this._gamePanel.transform.parent;
		gameObject.name = "GatherBomb5Bullet";
		gameObject.transform.position = cubePos;
		gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z - 10f);
		gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
		GatherCandyBulletScript gatherCandyBulletScript = gameObject.GetComponent(typeof(GatherCandyBulletScript)) as GatherCandyBulletScript;
		if (StageManager.GetInstance().GetGatherType(1) == 786)
		{
			gatherCandyBulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit1.transform;
		}
		else if (StageManager.GetInstance().GetGatherType(2) == 786)
		{
			gatherCandyBulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit2.transform;
		}
		else if (StageManager.GetInstance().GetGatherType(3) == 786)
		{
			gatherCandyBulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit3.transform;
		}
		else if (StageManager.GetInstance().GetGatherType(4) == 786)
		{
			gatherCandyBulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit4.transform;
		}
		gatherCandyBulletScript.cubeType = 786;
		if (xCo < 4)
		{
			gatherCandyBulletScript.LeftFlag = false;
		}
		else if (xCo == 4)
		{
			gatherCandyBulletScript.LeftFlag = (UnityEngine.Random.Range(1, 3) == 1);
		}
		else
		{
			gatherCandyBulletScript.LeftFlag = true;
		}
		UISprite uisprite = gameObject.transform.Find("s").GetComponent(typeof(UISprite)) as UISprite;
		uisprite.spriteName = "CubePowerBomb5";
		uisprite.depth = 200;
	}

	/// <summary>
	/// Sends one UFO token to the slot for type 751. Otherwise it plays the UFO destroy effect at
	/// the cube.
	/// </summary>
	public void BirthAUFOBulletRandom(int xCo, int yCo, Vector3 cubePos)
	{
		// Unlike the other gather types, a UFO that is not a goal still plays its destroy effect,
		// so clearing it is always shown.
		if (!StageManager.GetInstance().IsGatherUFO())
		{
			this.PlayUFODestroyEffect(cubePos);
			return;
		}
		GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.gatherCandyBulletPrefab);
		gameObject.transform.parent = this._gamePanel.transform.parent;
		gameObject.name = "GatherUFOBullet";
		gameObject.transform.position = cubePos;
		gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z - 10f);
		gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
		GatherCandyBulletScript gatherCandyBulletScript = gameObject.GetComponent(typeof(GatherCandyBulletScript)) as GatherCandyBulletScript;
		if (StageManager.GetInstance().GetGatherType(1) == 751)
		{
			gatherCandyBulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit1.transform;
		}
		else if (StageManager.GetInstance().GetGatherType(2) == 751)
		{
			gatherCandyBulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit2.transform;
		}
		else if (StageManager.GetInstance().GetGatherType(3) == 751)
		{
			gatherCandyBulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit3.transform;
		}
		else if (StageManager.GetInstance().GetGatherType(4) == 751)
		{
			gatherCandyBulletScript.targetTransform = GameTopBannerView.GetInstance()._gatherFruit4.transform;
		}
		gatherCandyBulletScript.cubeType = 751;
		if (xCo < 4)
		{
			gatherCandyBulletScript.LeftFlag = false;
		}
		else if (xCo == 4)
		{
			gatherCandyBulletScript.LeftFlag = (UnityEngine.Random.Range(1, 3) == 1);
		}
		else
		{
			gatherCandyBulletScript.LeftFlag = true;
		}
		UISprite uisprite = gameObject.transform.Find("s").GetComponent(typeof(UISprite)) as UISprite;
		uisprite.spriteName = "CubeUFOGather";
		uisprite.depth = 200;
	}
}
