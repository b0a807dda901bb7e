/*
 * Reacts, cell by cell, to pieces being cleared on the board. CheckDestroyTypeWall takes one cell,
 * checks its bounds and passes it to every obstacle handler; each handler looks for its own kind
 * of cube there and damages it through DestroyMeByPower. The Play…Effect methods spawn a prefab
 * under _gamePanel at a given world position, and most of them also play a sound through
 * MusicManager. Two counters of gather bullets in flight are exposed for other code to raise and
 * lower. NotifyFalling, NotifyDestroying and the falling list keep _cubeData, _data and
 * fallingCubes in step with moving pieces, and the CanSlide checks decide whether a piece may move
 * diagonally into a gap.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

/// <summary>
/// 3消ゲームの本体クラス
/// </summary>
public partial class GameEngine : MonoBehaviour
{
	// 各ソープパネルに対し、上下左右に伝播させます
	void DestroySoapWithTarget(int xCo, int yCo)
	{
		// There are two lookup paths. When _userCubesReflection is false, every cube in allCubes
		// is scanned. When it is true, the cell is read directly from the reflection grids.
		if(!_userCubesReflection) {
			foreach(GameObject obj in allCubes) {
				GameCube cube = obj.GetComponent(typeof(GameCube)) as GameCube;
				// Cubes are matched on their previous position (GetPrevX/GetPrevY), not their
				// current one, and the scan stops at the first matching soap cube.
				if(cube.GetPrevX() == xCo && cube.GetPrevY() == yCo && cube.IsSoapCube()) {
					cube.DestroyMeByPower(false);
					return;
				}
			}
		}
		else {
			// Only the grid path checks bounds, because it indexes arrays. x runs over 0..row-1
			// and y over 0..colum-1, so with row = 9 an xCo of 9 or -1 returns at once. In the
			// scan path an out-of-range coordinate simply matches no cube.
			if(xCo < 0 || xCo >= row) {
				return;
			}
			if(yCo < 0 || yCo >= colum) {
				return;
			}
			// A cell counts as occupied only when its type entry is positive and a script is
			// stored. If either is missing, there is nothing to damage.
			if(cubesTypeReflection[xCo, yCo] > 0 && cubesScriptReflection[xCo, yCo] != null) {
				GameCube cube = cubesScriptReflection[xCo, yCo];
				if(cube.IsSoapCube()) {
					cube.DestroyMeByPower(false);
				}
			}
		}
	}

	// 各クラウド壁パネルに対し、上下左右に伝播させます
	void DestroyCloudWallWithTarget(int xCo, int yCo)
	{
		// Uses the same two-path lookup as the soap handler but matches cloud wall cubes.
		// CheckDestroyTypeWall calls it after the cloud key and cloud cube6 handlers.
		if(!_userCubesReflection) {
			foreach(GameObject obj in allCubes) {
				GameCube cube = obj.GetComponent(typeof(GameCube)) as GameCube;
				if(cube.GetPrevX() == xCo && cube.GetPrevY() == yCo && cube.IsCloudWallCube()) {
					cube.DestroyMeByPower(false);
					return;
				}
			}
		}
		else {
			if(xCo < 0 || xCo >= row) {
				return;
			}
			if(yCo < 0 || yCo >= colum) {
				return;
			}
			if(cubesTypeReflection[xCo, yCo] > 0 && cubesScriptReflection[xCo, yCo] != null) {
				GameCube cube = cubesScriptReflection[xCo, yCo];
				if(cube.IsCloudWallCube()) {
					cube.DestroyMeByPower(false);
				}
			}
		}
	}

	// 隣で玉を消した球に対し、上下左右に伝播させます
	void DestroyBallWithTarget(int xCo, int yCo)
	{
		// Always scans allCubes, with no grid path. It matches on the cube type value 745 rather
		// than on a type query, and only the first match is hit.
		foreach(GameObject obj in allCubes) {
			GameCube cube = obj.GetComponent(typeof(GameCube)) as GameCube;
			if(cube.GetPrevX() == xCo && cube.GetPrevY() == yCo && cube.GetCubeType() == 745) {
				cube.DestroyMeByPower(false);
				return;
			}
		}
	}

	// 隣で消したスペースにいる敵を削除させます
	void DestroyEnemyWithTarget(int xCo, int yCo)
	{
		foreach(GameObject obj in allCubes) {
			GameCube cube = obj.GetComponent(typeof(GameCube)) as GameCube;
			// Objects in allCubes that carry no GameCube component are skipped.
			if(cube == null) {
				continue;
			}
			if(cube.GetPrevX() == xCo && cube.GetPrevY() == yCo && cube.IsEnemyCube()) {
				cube.DestroyMeByPower(false);
				return;
			}
		}
	}

	/// <summary>
	/// Counts gather bullets in flight. Callers raise and lower it through the setter, and nothing
	/// here clamps it.
	/// </summary>
	public int FlyingGatherBulletNum
	{
		get { return flyingGatherBulletNum; }
		set { flyingGatherBulletNum = value; }
	}
	public bool HaveGatherBulletFlying()
	{
		// Either counter being positive is enough. With 0 bullets and 1 sprite in flight this
		// still returns true, so it turns false only once both counters are zero or below.
		return flyingGatherBulletNum > 0 || flyingGatherBulletSpriteNum > 0;
	}
	public bool HaveGatherBulletSpriteFlying()
	{
		// Looks at the sprite counter alone and ignores flyingGatherBulletNum.
		return flyingGatherBulletSpriteNum > 0;
	}
	/// <summary>
	/// Second counter, for bullet sprites. It is kept apart from FlyingGatherBulletNum and combined
	/// with it only in HaveGatherBulletFlying.
	/// </summary>
	public int FlyingGatherBulletSpriteNum
	{
		get { return flyingGatherBulletSpriteNum; }
		set { flyingGatherBulletSpriteNum = value; }
	}

	private void PlayMudowngradeEffect(Vector3 worldPos)
	{
		// Every Play method spawns its effect the same way: instantiate, parent under _gamePanel,
		// reset local scale to 1, then place at worldPos with z reduced by SPEED_FACTOR_ACC.
		GameObject effObj = (GameObject)Instantiate(mudDowngradePrefab);
		// The parent is set first, so the scale reset is relative to the panel and the later
		// localPosition read is in panel space.
		effObj.transform.parent = _gamePanel.transform;
		effObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		effObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - SPEED_FACTOR_ACC);
		// Must run after the world position is set, because it reads the resulting localPosition.
		// It adds half a tile on local x and y, so with tileWidth and tileHeight of 80 the effect
		// moves +40 on each axis from worldPos.
		effObj.transform.localPosition = new Vector3(effObj.transform.localPosition.x + tileWidth/2f, effObj.transform.localPosition.y + tileHeight/2f, effObj.transform.localPosition.z);
		
		MusicManager.GetInstance().PlaySE(5, 100, 2);
	}

	private void PlayBorderDowngradeEffect(Vector3 worldPos)
	{
		GameObject effObj = (GameObject)Instantiate(borderDowngradePrefab);
		effObj.transform.parent = _gamePanel.transform;
		effObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		effObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - SPEED_FACTOR_ACC);
		effObj.transform.localPosition = new Vector3(effObj.transform.localPosition.x + tileWidth/2f, effObj.transform.localPosition.y + tileHeight/2f, effObj.transform.localPosition.z);

		MusicManager.GetInstance().PlaySE(45, 100, 4);
	}
	private void PlaySandDowngradeEffect(Vector3 worldPos)
	{
		// Applies the same half-tile shift as the mud and border effects, using
		// DestroySandEffectPrefab.
		GameObject effObj = (GameObject)Instantiate(DestroySandEffectPrefab);
		effObj.transform.parent = _gamePanel.transform;
		effObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		effObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - SPEED_FACTOR_ACC);
		effObj.transform.localPosition = new Vector3(effObj.transform.localPosition.x + tileWidth/2f, effObj.transform.localPosition.y + tileHeight/2f, effObj.transform.localPosition.z);
		
		MusicManager.GetInstance().PlaySE(20, 100, 3);
	}

	private void PlayPaoDowngradeEffect(Vector3 worldPos)
	{
		GameObject effObj = (GameObject)Instantiate(DestroyPaoEffectPrefab);
		effObj.transform.parent = _gamePanel.transform;
		effObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		effObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - SPEED_FACTOR_ACC);
		effObj.transform.localPosition = new Vector3(effObj.transform.localPosition.x + tileWidth/2f, effObj.transform.localPosition.y + tileHeight/2f, effObj.transform.localPosition.z);
		
		// Differs from PlayMudowngradeEffect only in its prefab; the layout and sound arguments
		// are the same.
		MusicManager.GetInstance().PlaySE(5, 100, 2);
	}

	public void PlayStarEffect(Vector3 worldPos)
	{
		// Spawns the star prefab held by GameTopBannerView rather than one of this class's fields.
		// There is no half-tile shift and no sound.
		GameObject effObj = (GameObject)Instantiate(GameTopBannerView.GetInstance().gatherStarPrefab);
		effObj.transform.parent = _gamePanel.transform;
		effObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		effObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - SPEED_FACTOR_ACC);
	}
	
	public void PlayCandyPotBreakEffect(Vector3 worldPos, int potType)
	{
		// The plain break prefab is always spawned first. A cover prefab is added on top only for
		// potType 1 to 6, so any other potType gives the base effect alone.
		GameObject effObj = (GameObject)Instantiate(candyPotBreakPrefab);
		effObj.transform.parent = _gamePanel.transform;
		effObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		effObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - SPEED_FACTOR_ACC);
		
		switch(potType) {
		case 1:
			// effObj is reused for the cover. The base instance stays in the scene; only the local
			// reference to it is replaced.
			effObj = (GameObject)Instantiate(candyPotCoverBreakPrefab1);
			effObj.transform.parent = _gamePanel.transform;
			effObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			effObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - SPEED_FACTOR_ACC);
			break;
		case 2:
			effObj = (GameObject)Instantiate(candyPotCoverBreakPrefab2);
			effObj.transform.parent = _gamePanel.transform;
			effObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			effObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - SPEED_FACTOR_ACC);
			break;
		case 3:
			effObj = (GameObject)Instantiate(candyPotCoverBreakPrefab3);
			effObj.transform.parent = _gamePanel.transform;
			effObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			effObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - SPEED_FACTOR_ACC);
			break;
		case 4:
			effObj = (GameObject)Instantiate(candyPotCoverBreakPrefab4);
			effObj.transform.parent = _gamePanel.transform;
			effObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			effObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - SPEED_FACTOR_ACC);
			break;
		case 5:
			effObj = (GameObject)Instantiate(candyPotCoverBreakPrefab5);
			effObj.transform.parent = _gamePanel.transform;
			effObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			effObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - SPEED_FACTOR_ACC);
			break;
		case 6:
			effObj = (GameObject)Instantiate(candyPotCoverBreakPrefab6);
			effObj.transform.parent = _gamePanel.transform;
			effObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			effObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - SPEED_FACTOR_ACC);
			break;
		}

		// The sound plays for every potType, including those with no cover prefab.
		MusicManager.GetInstance().PlaySE(52, 100, 4);
	}
	
	public void PlayFlowerDowngradeEffect(Vector3 worldPos)
	{
		GameObject effObj = (GameObject)Instantiate(flowerDowngradePrefab);
		effObj.transform.parent = _gamePanel.transform;
		effObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		effObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - SPEED_FACTOR_ACC);

		MusicManager.GetInstance().PlaySE(52, 100, 4);
	}
	
	public void PlaySpreadIceBreakEffect(Vector3 worldPos)
	{
		// Visual only. This effect and the foam, UFO and foam-fix spawns below play no sound.
		GameObject effObj = (GameObject)Instantiate(spreadIceBreakPrefab);
		effObj.transform.parent = _gamePanel.transform;
		effObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		effObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - SPEED_FACTOR_ACC);
	}

	public void PlayFoamDowngradeEffect(Vector3 worldPos)
	{
		GameObject effObj = (GameObject)Instantiate(downgradeFoamPrefab);
		effObj.transform.parent = _gamePanel.transform;
		effObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		effObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - SPEED_FACTOR_ACC);
	}
	public void PlayUFODestroyEffect(Vector3 worldPos)
	{
		GameObject effObj = (GameObject)Instantiate(destroyUFOPrefab);
		effObj.transform.parent = _gamePanel.transform;
		effObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		effObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - SPEED_FACTOR_ACC);
	}
	public void PlayFoamFixDowngradeEffect(Vector3 worldPos)
	{
		// Uses the same downgradeFoamPrefab as PlayFoamDowngradeEffect, so the two calls produce
		// identical visuals.
		GameObject effObj = (GameObject)Instantiate(downgradeFoamPrefab);
		effObj.transform.parent = _gamePanel.transform;
		effObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		effObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - SPEED_FACTOR_ACC);
	}
	public void PlayFoamDestroyEffect(Vector3 worldPos, int cubeType)
	{
		GameObject effObj;
		// cubeType picks one of seven prefabs: 0 for the normal one and 1 to 6 for the numbered
		// ones. Any other value spawns nothing, and no sound plays in any case.
		switch(cubeType) {
		case 0:
			effObj = (GameObject)Instantiate(destroyFoamEffectNormalPrefab);
			effObj.transform.parent = _gamePanel.transform;
			effObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			effObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - SPEED_FACTOR_ACC);
			break;
		case 1:
			effObj = (GameObject)Instantiate(destroyFoamEffect1Prefab);
			effObj.transform.parent = _gamePanel.transform;
			effObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			effObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - SPEED_FACTOR_ACC);
			break;
		case 2:
			effObj = (GameObject)Instantiate(destroyFoamEffect2Prefab);
			effObj.transform.parent = _gamePanel.transform;
			effObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			effObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - SPEED_FACTOR_ACC);
			break;
		case 3:
			effObj = (GameObject)Instantiate(destroyFoamEffect3Prefab);
			effObj.transform.parent = _gamePanel.transform;
			effObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			effObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - SPEED_FACTOR_ACC);
			break;
		case 4:
			effObj = (GameObject)Instantiate(destroyFoamEffect4Prefab);
			effObj.transform.parent = _gamePanel.transform;
			effObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			effObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - SPEED_FACTOR_ACC);
			break;
		case 5:
			effObj = (GameObject)Instantiate(destroyFoamEffect5Prefab);
			effObj.transform.parent = _gamePanel.transform;
			effObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			effObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - SPEED_FACTOR_ACC);
			break;
		case 6:
			effObj = (GameObject)Instantiate(destroyFoamEffect6Prefab);
			effObj.transform.parent = _gamePanel.transform;
			effObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			effObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - SPEED_FACTOR_ACC);
			break;
		}
	}
	public void PlayFoamFixDestroyEffect(Vector3 worldPos)
	{
		GameObject effObj = (GameObject)Instantiate(destroyFoamFixPrefab);
		effObj.transform.parent = _gamePanel.transform;
		effObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		effObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - SPEED_FACTOR_ACC);
	}
	/// <summary>
	/// Uses the same prefab as PlayMushroomDowngradeEffect but without the half-tile shift or the
	/// sound.
	/// </summary>
	public void PlayMushroomDowngradeEffect1(Vector3 worldPos)
	{
		GameObject effObj = (GameObject)Instantiate(mushroomDowngradePrefab);
		effObj.transform.parent = _gamePanel.transform;
		effObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		effObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - SPEED_FACTOR_ACC);
	}
	public void PlayMushroomDowngradeEffect(Vector3 worldPos)
	{
		GameObject effObj = (GameObject)Instantiate(mushroomDowngradePrefab);
		effObj.transform.parent = _gamePanel.transform;
		effObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		effObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - SPEED_FACTOR_ACC);

		// Shifts the effect by half a tile, as in PlayMudowngradeEffect, so it must come after the
		// world position is set.
		effObj.transform.localPosition = new Vector3(effObj.transform.localPosition.x + tileWidth/2f, effObj.transform.localPosition.y + tileHeight/2f, effObj.transform.localPosition.z);
		
		MusicManager.GetInstance().PlaySE(49, 100, 4);
	}
	public void PlayBowlingBallDropEffect(Vector3 worldPos)
	{
		GameObject effObj = (GameObject)Instantiate(bowlingBallDropPrefab);
		effObj.transform.parent = _gamePanel.transform;
		effObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		effObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - SPEED_FACTOR_ACC);
		MusicManager.GetInstance().PlaySE(45, 100, 4);
	}
	public void PlayBowlingBreakEffect(Vector3 worldPos)
	{
		GameObject effObj = (GameObject)Instantiate(bowlingBreakPrefab);
		effObj.transform.parent = _gamePanel.transform;
		effObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		effObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - SPEED_FACTOR_ACC);
		MusicManager.GetInstance().PlaySE(45, 100, 4);
	}
	public void PlayPanDropEffect(Vector3 worldPos, int lv)
	{
		GameObject effObj;
		// Levels map onto the prefabs in reverse. lv 1 uses panDropEffectPrefab_6 and lv 5 uses
		// _2, while every other value, such as 0, 6 or -1, falls to the default and uses _1.
		switch(lv) {
		case 1:
			effObj = (GameObject)Instantiate(panDropEffectPrefab_6);
			effObj.transform.parent = _gamePanel.transform;
			effObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			effObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - SPEED_FACTOR_ACC);
			break;
		case 2:
			effObj = (GameObject)Instantiate(panDropEffectPrefab_5);
			effObj.transform.parent = _gamePanel.transform;
			effObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			effObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - SPEED_FACTOR_ACC);
			break;
		case 3:
			effObj = (GameObject)Instantiate(panDropEffectPrefab_4);
			effObj.transform.parent = _gamePanel.transform;
			effObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			effObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - SPEED_FACTOR_ACC);
			break;
		case 4:
			effObj = (GameObject)Instantiate(panDropEffectPrefab_3);
			effObj.transform.parent = _gamePanel.transform;
			effObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			effObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - SPEED_FACTOR_ACC);
			break;
		case 5:
			effObj = (GameObject)Instantiate(panDropEffectPrefab_2);
			effObj.transform.parent = _gamePanel.transform;
			effObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			effObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - SPEED_FACTOR_ACC);
			break;
		default:
			effObj = (GameObject)Instantiate(panDropEffectPrefab_1);
			effObj.transform.parent = _gamePanel.transform;
			effObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			effObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - SPEED_FACTOR_ACC);
			break;
		}
		// The sound plays for every lv, including the default case.
		MusicManager.GetInstance().PlaySE(45, 100, 4);
	}
	public void PlayPanBreakEffect(Vector3 worldPos)
	{
		GameObject effObj = (GameObject)Instantiate(panBreakEffectPrefab);
		effObj.transform.parent = _gamePanel.transform;
		effObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		effObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - SPEED_FACTOR_ACC);
		MusicManager.GetInstance().PlaySE(45, 100, 4);
	}
	public void PlayBearDropEffect(Vector3 worldPos)
	{
		GameObject effObj = (GameObject)Instantiate(bearDropEffectPrefab);
		effObj.transform.parent = _gamePanel.transform;
		effObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		effObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - SPEED_FACTOR_ACC);
		
		MusicManager.GetInstance().PlaySE(52, 100, 4);
	}
	public void PlayEggyDowngradeEffect(Vector3 worldPos)
	{
		GameObject effObj = (GameObject)Instantiate(eggyDowngradePrefab);
		effObj.transform.parent = _gamePanel.transform;
		effObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		effObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - SPEED_FACTOR_ACC);

		MusicManager.GetInstance().PlaySE(45, 100, 4);
	}
	
	public void PlayEnemyDowngradeEffect(Vector3 worldPos)
	{
		GameObject effObj = (GameObject)Instantiate(enemyDowngradePrefab);
		effObj.transform.parent = _gamePanel.transform;
		effObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		effObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - SPEED_FACTOR_ACC);
		
		MusicManager.GetInstance().PlaySE(45, 100, 4);
	}
	
	public void PlayPiggyDowngradeEffect(Vector3 worldPos, int magicIndex)
	{
		GameObject effObj;
		// Only magicIndex 1 and 2 have prefabs. Any other value returns before anything is spawned
		// or played.
		if(magicIndex == 1) {
			effObj = (GameObject)Instantiate(piggyDowngradePrefab1);
		}
		else if(magicIndex == 2) {
			effObj = (GameObject)Instantiate(piggyDowngradePrefab2);
		}
		else {
			return;
		}
		effObj.transform.parent = _gamePanel.transform;
		effObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		effObj.transform.position = new Vector3(worldPos.x, worldPos.y, worldPos.z - SPEED_FACTOR_ACC);

		MusicManager.GetInstance().PlaySE(45, 100, 4);
	}

	/// <summary>
	/// Applies one hit to the single cell (xCo, yCo) by offering it to every obstacle handler in a
	/// fixed order.
	/// </summary>
	void CheckDestroyTypeWall(int xCo, int yCo, int cubeType)
	{
		// The lower row bound is _currentWindowStartRow, not 0, so rows before the current window
		// are ignored. With a window start of 3, xCo 2 returns at once even though it lies inside
		// the arrays.
		if(xCo < _currentWindowStartRow || xCo >= row) {
			return;
		}
		if(yCo < 0 || yCo >= colum) {
			return;
		}
		
		// Each handler checks for its own obstacle kind at this cell, so calling all of them
		// reaches whatever occupies it. A handler that finds nothing does nothing.
		DestroyEnemyWithTarget(xCo, yCo);
		
		DestroyBallWithTarget(xCo, yCo);
		DestroyBugWithTarget(xCo, yCo);
		GrowFlowerWithTarget(xCo, yCo);
		GrowUFOWithTarget(xCo, yCo);
		GrowWasherWithTarget(xCo, yCo);
		
		GrowEggyWithTarget(xCo, yCo);
		GrowBallSpotWithTarget(xCo, yCo);
		GrowEggyPotWithTarget(xCo, yCo);
		GrowBowlingWithTarget(xCo, yCo);
		GrowBearWithTarget(xCo, yCo);
		// Only the pan, foam, candy box, candy pot, hat and windmill handlers also receive
		// cubeType.
		GrowPanWithTarget(xCo, yCo, cubeType);
		GrowPumpkinWithTarget(xCo, yCo);
		GrowHoneyPotWithTarget(xCo, yCo);

		DestroyMushroomWithTarget(xCo, yCo);
		DestroyFoamWithTarget(xCo, yCo, cubeType);
		DestroyCandyBoxWithTarget(xCo, yCo, cubeType);
		DestroyCandyPotWithTarget(xCo, yCo, cubeType);		
		GrowHatWithTarget(xCo, yCo, cubeType);
		GrowWindmillWithTarget(xCo, yCo, cubeType);

		DestroyCloudKeyWithTarget(xCo, yCo);
		DestroyCloudCube6WithTarget(xCo, yCo);
		DestroyCloudWallWithTarget(xCo, yCo);	

		DestroyMuskWithTarget(xCo, yCo);
	}

	void UpdateCubeObject(int xCo, int yCo)
	{
	
	}



	/// <summary>
	/// cubeが落下し始めたと知らせる。
	/// cubeData配列から外す。
	/// </summary>
	/// <param name="xCo">落下し始める前の列</param>
	/// <param name="yCo">行</param>
	/// <param name="cube">雲オブジェクト</param>
	public void NotifyFalling(int xCo, int yCo, GameObject cube)
	{
		// このとき呼び出した人が必ず落下する事を知っている前提で動く

		if(xCo < 0 || xCo >= row) {
			// Out-of-range coordinates are ignored instead of indexing _cubeData.
			return;
		}
		if(yCo < 0 || yCo >= colum) {
			return;
		}
		// The slot is cleared only when it still holds this same cube. If another cube has already
		// been written into the cell, that cube is left in place.
		if(((object)cube).Equals(_cubeData[xCo, yCo])) {
			_cubeData[xCo, yCo] = null;
		}
	}

	/// <summary>
	/// cubeが消滅し始めたと知らせる。
	/// それがマークされているなら削除してもよい、というフラグを付ける。
	/// </summary>
	/// <param name="xCo">消滅し始める時の列</param>
	/// <param name="yCo">行</param>
	/// <param name="cube">雲オブジェクト</param>
	public void NotifyDestroying(int xCo, int yCo, GameObject cube)
	{
		// Marks the cell with -1 in _data. There is no bounds check here, so callers must pass
		// coordinates within row and colum or the array access throws. The cube argument is not
		// read.
		_data[xCo, yCo] = -1;
	}
	

	private void birthOneCube(int colum)
	{
	}
	
	private void birthOneCubeDo(int colum)
	{
	}
	
	/// <summary>
	/// fallingCubeに登録する
	/// </summary>
	private void AddFalling(GameObject obj)
	{
		// Adds without checking whether obj is already registered.
		fallingCubes.Add(obj);
	}

	/// <summary>
	/// fallingCubeから登録を解除する
	/// </summary>
	private void RemoveFalling(GameObject obj)
	{
		// Removing an object that is not registered leaves fallingCubes unchanged.
		if(fallingCubes.Contains(obj)) {
			fallingCubes.Remove(obj);
		}
	}

	private bool CanSlideFromRight(int xCo, int yCo)
	{
		// The bounds stop one short of the last row and column, so the diagonal cell (xCo+1,
		// yCo+1) stays inside the grid. With row = 9 and colum = 9, xCo 8 or yCo 8 returns false.
		if(xCo < 0 || xCo >= row - 1) {
			return false;
		}
		if(yCo < 0 || yCo >= colum - 1) {
			return false;
		}
		// The cell and its diagonal neighbour must both be free of background walls and not fixed.
		// Either one blocked stops the slide.
		if(StageManager.GetInstance().BackgroundBlockWall(xCo, yCo) || IsCubeFixed(xCo, yCo)) {
			return false;
		}
		if(StageManager.GetInstance().BackgroundBlockWall(xCo + 1, yCo + 1) || IsCubeFixed(xCo + 1, yCo + 1)) {
			return false;
		}
		// The slide also needs cubes above the diagonal cell. If DoNotHaveCubesAbove returns true
		// there, the answer is false.
		if(DoNotHaveCubesAbove(xCo + 1, yCo + 1)) {
			return false;
		}
		return true;
	}

	private bool CanSlideFromLeft(int xCo, int yCo)
	{
		if(xCo < 0 || xCo >= row - 1) {
			return false;
		}
		// Mirrors CanSlideFromRight, using the diagonal cell (xCo+1, yCo-1). yCo starts at 1 so
		// yCo-1 is never negative, and it may reach colum-1; with colum = 9, yCo 0 is refused and
		// yCo 8 accepted.
		if(yCo < 1 || yCo >= colum) {
			return false;
		}
		if(StageManager.GetInstance().BackgroundBlockWall(xCo, yCo) || IsCubeFixed(xCo, yCo)) {
			return false;
		}
		if(StageManager.GetInstance().BackgroundBlockWall(xCo + 1, yCo - 1) || IsCubeFixed(xCo + 1, yCo - 1)) {
			return false;
		}
		if(DoNotHaveCubesAbove(xCo + 1, yCo - 1)) {
			return false;
		}
		return true;
	}
}
