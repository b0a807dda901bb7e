using UnityEngine;

public partial class GameCube : MonoBehaviour {

	public void EnableMusk3(){
		UISprite sprite;
		if(transform.Find("MuskSprite") == null){
			GameObject go = (GameObject)Instantiate(FruitChainPrefab);
			go.transform.parent = transform;
			go.transform.localPosition = new Vector3(0,0,0);
			go.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth, GameEngine.GetInstance().tileHeight, 1);
			go.name = "MuskSprite";
			sprite = go.GetComponent(typeof(UISprite)) as UISprite;
		}
		else{
			sprite = transform.Find("MuskSprite").GetComponent(typeof(UISprite)) as UISprite;
		}
		sprite.spriteName = "CubeMusk3";
		muskType = 3;
	}

	public void EnableDMusk(){
		UISprite sprite;
		if(transform.Find("MuskSprite") == null){
			GameObject go = (GameObject)Instantiate(FruitChainPrefab);
			go.transform.parent = transform;
			go.transform.localPosition = new Vector3(0,0,0);
			go.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth, GameEngine.GetInstance().tileHeight, 1);
			go.name = "MuskSprite";
			sprite = go.GetComponent(typeof(UISprite)) as UISprite;
		}
		else{
			sprite = transform.Find("MuskSprite").GetComponent(typeof(UISprite)) as UISprite;
		}
		sprite.spriteName = "CubeDMusk";
		muskType = 4;
	}
	
	public void DisableMusk(){
		// muskType is cleared even when no sprite exists, so the flag never outlives the visual.
		muskType = 0;
		if(transform.Find("MuskSprite") == null){
			return;
		}
		GameObject go = transform.Find("MuskSprite").gameObject;
		Destroy(go);
	}
	
	public void MoveMuskToCube(GameCube targetCube){
		if(!IsMusk1() && !IsMusk2() && !IsMusk3()){
			return;
		}
		if(targetCube.IsMusked()){
			return;
		}
		if(transform.Find("MuskSprite") == null){
			return;
		}
		GameObject go = transform.Find("MuskSprite").gameObject;
		// Reparent the sprite before DisableMusk runs, so its Find no longer sees it under this
		// tile and the Destroy is skipped. The target's Enable call then finds and reuses this
		// same sprite instead of creating a new one.
		go.transform.parent = targetCube.transform;

		// The IsMusk checks must run before DisableMusk, which sets muskType to 0 and would make
		// all of them false.
		if(IsMusk1()){
			targetCube.EnableMusk1();
		}
		if(IsMusk2()){
			targetCube.EnableMusk2();
		}
		if(IsMusk3()){
			targetCube.EnableMusk3();
		}

		// This clears the musk on the source tile only. The sprite object now belongs to the
		// target.
		DisableMusk();

		// The horizontal gap is more than 1 only for a left/right neighbour. Otherwise the move is
		// treated as vertical, which sets the flip axis in UpdateMuskMove.
		Vector3 localPositionTarget = targetCube.transform.localPosition;
		//Left/right move
		if(Mathf.Abs(localPositionTarget.x - transform.localPosition.x) > 1){
			targetCube._muskMoveDirection = 1;
		}
		else{//up/down move
			targetCube._muskMoveDirection = 2;
		}
				
		// The sprite keeps its old local offset after reparenting, so StartMuskMove animates it
		// from the source tile's position back to 0.
		targetCube.StartMuskMove();

		GameEngine.GetInstance().NotifyCubeNMusked(_xCo, _yCo, this);
	}

	public void JumpPiggyToCube(GameCube targetCube){
		if(!IsPiggyCube3()){
			return;
		}
		if(targetCube.IsMusked()){
			return;
		}
		// This tile is notified as destroyed and removed only when BirthPiggyRandom reports
		// success. Otherwise nothing changes.
		if(GameEngine.GetInstance().BirthPiggyRandom(_xCo, _yCo)){
			GameEngine.GetInstance().NotifyCubeDestroyed(_xCo, _yCo, gameObject, _lastCOX, _lastCOY, false);

			Destroy(gameObject);
		}
	}

	public void MoveDMuskToCube(GameCube targetCube){
		if(!IsDMusk()){
			return;
		}
		if(targetCube.IsMusked()){
			return;
		}
		if(transform.Find("MuskSprite") == null){
			return;
		}
		GameObject go = transform.Find("MuskSprite").gameObject;
		// Same order as MoveMuskToCube: reparent first so DisableMusk does not destroy the moving
		// sprite, then reuse it on the target.
		go.transform.parent = targetCube.transform;
		
		DisableMusk();
		targetCube.EnableDMusk();
		targetCube.StartDMuskMove();
		
		GameEngine.GetInstance().NotifyCubeNMusked(_xCo, _yCo, this);
	}

	public void StartMuskMove(){
		if(transform.Find("MuskSprite") == null){
			return;
		}
		GameObject go = transform.Find("MuskSprite").gameObject;
		_muskSprite = go.GetComponent(typeof(UISprite)) as UISprite;
		_muskMoveType = 1;
		_muskMoveFrameIndex = 0;
		// The rotation is saved so the flip animation can reset to it each frame and restore it at
		// the end.
		_muskOrigRotation = _muskSprite.transform.localRotation;
		// This counts musk moves still animating. UpdateMuskMove decrements it when the move
		// finishes.
		GameEngine.GetInstance().MoveMuskNum += 1;
	}
	
	public void StartDMuskMove(){
		if(transform.Find("MuskSprite") == null){
			return;
		}
		GameObject go = transform.Find("MuskSprite").gameObject;
		_muskSprite = go.GetComponent(typeof(UISprite)) as UISprite;
		_muskMoveType = 2;
		_muskMoveFrameIndex = 0;
		GameEngine.GetInstance().MoveMuskNum += 1;
	}

	public void StartFlowerRotate(){
		_flowerRotateFrameIndex = 0;
		_flowerRotating = true;
		// The background rotation is restored so every flower rotation starts from the rest angle.
		_cubeBackgroundSprite.transform.localRotation = origRotation;
	}

	public void UpdateFlowerRotate(){
	}

	public void UpdateWasherAnim(){
		if(_type != 714){
			return;
		}
		// A higher washer level means a faster spin: 1000 and then 2000 degrees per second. Level
		// 1 resets the rotation.
		switch(_washerLevel){
		case 1:
			_washerSprite.transform.localRotation = _washerOrigRotation;
			_cubeBackgroundSprite.transform.localScale = new Vector3(80, 80, 1);
			break;
		case 2:
			_washerSprite.transform.Rotate(new Vector3(0,0,-1), 1000 * Time.deltaTime);
			// The integer Random.Range excludes its max, so the jitter is -2..1 here and -4..3 at
			// level 3. Level 1 restores a steady 80 scale.
			_cubeBackgroundSprite.transform.localScale = new Vector3(80 + Random.Range(-2, 2), 80 + Random.Range(-2, 2), 1);
			break;
		case 3:
			_washerSprite.transform.Rotate(new Vector3(0,0,-1), 2000 * Time.deltaTime);
			_cubeBackgroundSprite.transform.localScale = new Vector3(80 + Random.Range(-4, 4), 80 + Random.Range(-4, 4), 1);
			break;
		}
	}

	public void UpdateBearAnim(){
		if(_type != 773){
			return;
		}
		if(_bearShakeFlag){
			_bearFrameIndex ++;
			if(_bearFrameIndex % 2 == 0){
				_cubeBackgroundSprite.transform.localPosition = new Vector3(_bearOrigPosition.x + Random.Range(-_bearShakeGap, _bearShakeGap), _bearOrigPosition.y + Random.Range(-_bearShakeGap, _bearShakeGap), _bearOrigPosition.z);
				// The shake amplitude decays over time, and the position is only changed every
				// second frame.
				_bearShakeGap -= 1.0f * Time.deltaTime;
			}
			// After the frame limit the sprite snaps back to its rest position so the shake leaves
			// no offset.
			if(_bearFrameIndex > BEAR_SHAKE_FRAME_COUNT){
				_cubeBackgroundSprite.transform.localPosition = _bearOrigPosition;
				_bearShakeFlag = false;
			}
		}

		// Background segments appear by maximum level: over 10 shows one, 20 two, 30 three, 50
		// four.
		_bearLifeBarBg_4.alpha = (BearMaxLevel < 50 ? 0 : 1);
		_bearLifeBarBg_3.alpha = (BearMaxLevel < 30 ? 0 : 1);
		_bearLifeBarBg_2.alpha = (BearMaxLevel < 20 ? 0 : 1);
		_bearLifeBarBg_1.alpha = (BearMaxLevel < 10 ? 0 : 1);


		if(BearMaxLevel < 50){
			_bearLifeBarFg_4.alpha = 0;
		}
		if(BearMaxLevel < 30){
			_bearLifeBarFg_3.alpha = 0;
		}
		if(BearMaxLevel < 20){
			_bearLifeBarFg_2.alpha = 0;
		}

		// Each life-bar segment covers 10 levels. For _bearLevel 25 the targets are 2.5, 1.5, 0.5
		// and -0.5, so bars 1–2 stay full, bar 3 is half and bar 4 empties.
		float distance1 = (float)((float)(_bearLevel) / 10.0f);
		float distance2 = (float)((float)(_bearLevel - 10) / 10.0f);
		float distance3 = (float)((float)(_bearLevel - 20) / 10.0f);
		float distance4 = (float)((float)(_bearLevel - 30) / 10.0f);

		// Bars only drain, at 0.1 fill per second, toward their target. Nothing here raises them
		// again.
		if(_bearLifeBarFg_1.fillAmount > distance1){
			_bearLifeBarFg_1.fillAmount -= 0.1f * Time.deltaTime;
		}
		if(_bearLifeBarFg_2.fillAmount > distance2){
			_bearLifeBarFg_2.fillAmount -= 0.1f * Time.deltaTime;
		}
		if(_bearLifeBarFg_3.fillAmount > distance3){
			_bearLifeBarFg_3.fillAmount -= 0.1f * Time.deltaTime;
		}
		if(_bearLifeBarFg_4.fillAmount > distance4){
			_bearLifeBarFg_4.fillAmount -= 0.1f * Time.deltaTime;
		}

	}

	public void UpdatePanAnim(){
		if(_type != 769){
			return;
		}
		if(_panShakeFlag){
			_panFrameIndex ++;
			// The pan shakes every third frame. Pan balls jitter only in x, at half the amplitude.
			if(_panFrameIndex % 3 == 0){
				_cubeBackgroundSprite.transform.localPosition = new Vector3(_panOrigPosition.x + Random.Range(-_panShakeGap, _panShakeGap), _panOrigPosition.y + Random.Range(-_panShakeGap, _panShakeGap), _panOrigPosition.z);
				for(int ii = 0; ii < 6; ii ++){
					_panSprites[ii].transform.localPosition = new Vector3(_panBallOrigPosition[ii].x + Random.Range(-_panShakeGap / 2.0f, _panShakeGap / 2.0f), _panBallOrigPosition[ii].y, _panBallOrigPosition[ii].z);
				}
				_panShakeGap -= 1.0f * Time.deltaTime;
			}
			if(_panFrameIndex > 90){
				_cubeBackgroundSprite.transform.localPosition = _panOrigPosition;
				_panShakeFlag = false;
			}
		}

		// All six balls are shown first, then the loop below hides from index 7 - _panLevel. Level
		// 1 hides none, level 2 hides index 5, and level 7 hides all.
		for(int ii = 0; ii < 6; ii ++){
			_panSprites[ii].alpha = 1;
		}
		for(int ii = (7 - _panLevel); ii < 6; ii ++){
			_panSprites[ii].alpha = 0;
		}

	}

	public void UpdateBowlingAnim(){
		if(_type != 765){
			return;
		}
		if(_bowlingShakeFlag){
			_bowlingFrameIndex ++;
			if(_bowlingFrameIndex % 3 == 0){
				_cubeBackgroundSprite.transform.localPosition = new Vector3(_bowlingOrigPosition.x + Random.Range(-_bowlingShakeGap, _bowlingShakeGap), _bowlingOrigPosition.y + Random.Range(-_bowlingShakeGap, _bowlingShakeGap), _bowlingOrigPosition.z);
				for(int ii = 0; ii < 10; ii ++){
					_bowlingBallSprites[ii].transform.localPosition = new Vector3(_bowlingBallOrigPosition[ii].x + Random.Range(-_bowlingShakeGap / 2.0f, _bowlingShakeGap / 2.0f), _bowlingBallOrigPosition[ii].y + Random.Range(-_bowlingShakeGap / 2.0f, _bowlingShakeGap / 2.0f), _bowlingBallOrigPosition[ii].z);
					// The pin rotation is reset before the random tilt so the tilt stays within ±2
					// degrees and does not accumulate.
					_bowlingBallSprites[ii].transform.localRotation = _bowlingBallOrigRotation;
					_bowlingBallSprites[ii].transform.Rotate(new Vector3(0,0,1), Random.Range(-2.0f, 2.0f));
				}
				_bowlingShakeGap -= 1.0f * Time.deltaTime;
			}
			if(_bowlingFrameIndex > BOWLING_SHAKE_FRAME_COUNT){
				_cubeBackgroundSprite.transform.localPosition = _bowlingOrigPosition;
				_bowlingShakeFlag = false;
			}
		}

		// All pins are shown first, then level n hides the first n - 1 pins. Level 1 shows all 10.
		for(int ii = 0; ii < 10; ii ++){
			_bowlingBallSprites[ii].alpha = 1;
		}

		for(int ii = 1; ii < _bowlingLevel; ii ++){
			_bowlingBallSprites[ii - 1].alpha = 0;
		}

		switch(_bowlingLevel){
		case 1:
			break;
		case 2:
			break;
		case 3:
			break;
		}
	}

	public void UpdateWindmillAnim(){
		if(_type != 759 && _type != 790){
			return;
		}
		// The windmill slows down each frame but never drops below the minimum speed, so it keeps
		// turning.
		_windmillRotateSpeed -= WINDMILL_ROTATE_MINUSE_ACC * Time.deltaTime;
		if(_windmillRotateSpeed < WINDMILL_ROTATE_MIN_SPEED){
			_windmillRotateSpeed = WINDMILL_ROTATE_MIN_SPEED;
		}
		_cubeBackgroundSprite.transform.Rotate(new Vector3(0,0,1), _windmillRotateSpeed * Time.deltaTime);
		// The wrapper copies the background's rotation so both turn together.
		_windmillWrapperObj.transform.localRotation = _cubeBackgroundSprite.transform.localRotation;
	}

	public void UpdateUFO2Anim(){
		if(_type != 751){
			return;
		}
		// The background is looked up lazily because this can run before it is cached.
		if(_cubeBackgroundSprite == null){
			_cubeBackgroundSprite = transform.Find("Background").GetComponent(typeof(UISprite)) as UISprite;
		}
		// The rotation is reset before the random tilt, so the wobble stays within ±6 degrees
		// instead of drifting.
		_cubeBackgroundSprite.transform.localRotation = origRotation;
		_cubeBackgroundSprite.transform.Rotate(new Vector3(0,0,1), Random.Range(-6.0f, 6.0f));
	}

	public void UpdateBallSpotAnim(){
		if(_type != 746){
			return;
		}
		switch(_ballSpotLevel){
		case 1:
			_cubeBackgroundSprite.transform.localScale = new Vector3(80, 80, 1);
			_ballSpotSprite.alpha = 0;
			break;
		case 2:
			_cubeBackgroundSprite.transform.localScale = new Vector3(80 + Random.Range(-2, 2), 80 + Random.Range(-2, 2), 1);
			_ballSpotSprite.alpha = 1;
			break;
		case 3:
			_cubeBackgroundSprite.transform.localScale = new Vector3(80 + Random.Range(-4, 4), 80 + Random.Range(-4, 4), 1);
			_ballSpotSprite.alpha = 1;
			break;
		}
		// Spin speed scales with level: 120 degrees per second at level 1 and 360 at level 3. The
		// sprite is hidden at level 1.
		_ballSpotSprite.transform.Rotate(new Vector3(0,0,-1), 360 * Time.deltaTime * _ballSpotLevel / 3.0f);
	}

	public void UpdatePiggyAnim(){
		if(_type == 749){
			// Type 749 spins its piggy sprite at 90 degrees per second. Types 747/748 keep it
			// hidden.
			_piggySprite.transform.Rotate(new Vector3(0,0,-1), 90 * Time.deltaTime);
		}
		else if(_type == 747 || _type == 748){
			if(_piggySprite != null){
				_piggySprite.alpha = 0;
			}
		}
	}
	
	public void UpdateMuskMove(){
		if(_muskMoveType == 1){ //left/right
			_muskMoveFrameIndex ++;
			if(_muskMoveFrameIndex >= MUSK_MOVE_FRAME_NORMAL){
				_muskSprite.transform.localPosition = new Vector3(0,0,0);
				// The position is snapped to exactly 0 at the end so float drift from the division
				// steps does not remain.
				SniffFallJump();
				_muskMoveType = 0;
				_muskSprite.transform.localRotation = _muskOrigRotation;
				// This decrement pairs with the increment in StartMuskMove/StartDMuskMove. Every
				// started move must reach this end branch, or the counter stays above 0.
				GameEngine.GetInstance().MoveMuskNum -= 1;
				return;
			}
			else{
				// Rotation is reset to the original every frame, so the angle below is absolute.
				// It is not added to the previous frame's angle. It grows by 180/26 degrees per
				// frame.
				_muskSprite.transform.localRotation = _muskOrigRotation;

				// Each frame removes 1/(frames left) of the remaining offset, so the sprite moves
				// linearly and reaches 0 at the last frame. With 50 frames and an offset of 49:
				// 48, then 47, and so on.
				_muskSprite.transform.localPosition -= (_muskSprite.transform.localPosition / (MUSK_MOVE_FRAME_NORMAL - _muskMoveFrameIndex));
				if(_muskMoveDirection == 1){
					_muskSprite.transform.Rotate(new Vector3(0,1,0), 180.0f * _muskMoveFrameIndex / 26.0f);
				}
				else{
					_muskSprite.transform.Rotate(new Vector3(1,0,0), 180.0f * _muskMoveFrameIndex / 26.0f);
				}
			}
		}
		else if(_muskMoveType == 2){
			_muskMoveFrameIndex ++;
			if(_muskMoveFrameIndex >= 50){
				_muskSprite.transform.localPosition = new Vector3(0 ,0 , 0);
				SniffFallJump();
				_muskMoveType = 0;
				GameEngine.GetInstance().MoveMuskNum -= 1;
				return;
			}

			// This is the same linear approach to 0, over a fixed 50 frames.
			_muskSprite.transform.localPosition -= (_muskSprite.transform.localPosition / (50 - _muskMoveFrameIndex));
			// This is a hop height added on top of the linear move. It starts at 49 and shrinks by
			// 1 per frame to 0 at the end.
			float deltaShift = 1.0f * (50 - _muskMoveFrameIndex);

			// maxHeight is the y of the top row. The hop is clamped so the sprite never rises
			// above the board.
			float maxHeight = GameEngine.GetInstance().tileHeight * (GameEngine.GetInstance().row - 1);
			Vector3 localPositionMusk = _muskSprite.transform.localPosition;
			if(localPositionMusk.y + deltaShift + _muskSprite.transform.parent.localPosition.y > maxHeight){
				_muskSprite.transform.localPosition = new Vector3(_muskSprite.transform.localPosition.x, maxHeight - _muskSprite.transform.parent.localPosition.y, _muskSprite.transform.localPosition.z);
			}
			else{
				_muskSprite.transform.localPosition = new Vector3(_muskSprite.transform.localPosition.x, _muskSprite.transform.localPosition.y + deltaShift, _muskSprite.transform.localPosition.z);
			}
		}
	}

	/**
	 * musk api
	 */
	public bool IsMuskSpreadIce(){
		if(muskType == 5){
			return true;
		}
		return false;
	}
	
	public bool IsMusk1(){
		if(muskType == 1){
			return true;
		}
		return false;
	}
	
	public bool IsMusk2(){
		if(muskType == 2){
			return true;
		}
		return false;
	}
	public bool IsMusk3(){
		if(muskType == 3){
			return true;
		}
		return false;
	}
	public bool IsDMusk(){
		if(muskType == 4){
			return true;
		}
		return false;
	}
	public bool IsMusked(){
		// Type 5 (spread ice) counts as musked too. Targets holding it block MoveMuskToCube and
		// MoveDMuskToCube.
		if(muskType == 1 || muskType == 2 || muskType == 3 || muskType == 4 || muskType == 5){
			return true;
		}
		return false;
	}
	
	/**
	 * chain
	 */
	public void EnableChain1(){
		UISprite sprite;
		if(transform.Find("Chain") == null){
			GameObject go = (GameObject)Instantiate(FruitChainPrefab);
			go.transform.parent = transform;
			go.transform.localPosition = new Vector3(0,0,0);
			go.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth, GameEngine.GetInstance().tileHeight, 1);
			go.name = "Chain";
			sprite = go.GetComponent(typeof(UISprite)) as UISprite;
		}
		else{
			sprite = transform.Find("Chain").GetComponent(typeof(UISprite)) as UISprite;
		}
		// The random index is drawn only once. Integer Random.Range(1, 6) gives 1 to 5, and later
		// chain levels keep the first value.
		if(_cubeRandomIndex < 0){
			_cubeRandomIndex = Random.Range(1, 6);
		}
		
		sprite.spriteName = "Chain1";
		chainType = 1;
	}
	
	public void EnableChain2(){
		UISprite sprite;
		if(transform.Find("Chain") == null){
			GameObject go = (GameObject)Instantiate(FruitChainPrefab);
			go.transform.parent = transform;
			go.transform.localPosition = new Vector3(0,0,0);
			go.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth, GameEngine.GetInstance().tileHeight, 1);
			go.name = "Chain";
			sprite = go.GetComponent(typeof(UISprite)) as UISprite;
		}
		else{
			sprite = transform.Find("Chain").GetComponent(typeof(UISprite)) as UISprite;
		}
		if(_cubeRandomIndex < 0){
			_cubeRandomIndex = Random.Range(1, 6);
		}
		
		sprite.spriteName = "Chain2";
		chainType = 2;
	}
	
	public void EnableChain3(){
		UISprite sprite;
		if(transform.Find("Chain") == null){
			GameObject go = (GameObject)Instantiate(FruitChainPrefab);
			go.transform.parent = transform;
			go.transform.localPosition = new Vector3(0,0,0);
			go.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth, GameEngine.GetInstance().tileHeight, 1);
			go.name = "Chain";
			sprite = go.GetComponent(typeof(UISprite)) as UISprite;
		}
		else{
			sprite = transform.Find("Chain").GetComponent(typeof(UISprite)) as UISprite;
		}
		if(_cubeRandomIndex < 0){
			_cubeRandomIndex = Random.Range(1, 6);
		}
		
		sprite.spriteName = "Chain3";
		chainType = 3;
	}
	
	public void EnableChain4(){
		UISprite sprite;
		if(transform.Find("Chain") == null){
			GameObject go = (GameObject)Instantiate(FruitChainPrefab);
			go.transform.parent = transform;
			go.transform.localPosition = new Vector3(0,0,0);
			go.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth, GameEngine.GetInstance().tileHeight, 1);
			go.name = "Chain";
			sprite = go.GetComponent(typeof(UISprite)) as UISprite;
		}
		else{
			sprite = transform.Find("Chain").GetComponent(typeof(UISprite)) as UISprite;
		}
		if(_cubeRandomIndex < 0){
			_cubeRandomIndex = Random.Range(1, 6);
		}
		
		sprite.spriteName = "Chain4";
		chainType = 4;
	}
	
	public void EnableChain5(){
		UISprite sprite;
		if(transform.Find("Chain") == null){
			GameObject go = (GameObject)Instantiate(FruitChainPrefab);
			go.transform.parent = transform;
			go.transform.localPosition = new Vector3(0,0,0);
			go.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth, GameEngine.GetInstance().tileHeight, 1);
			go.name = "Chain";
			sprite = go.GetComponent(typeof(UISprite)) as UISprite;
		}
		else{
			sprite = transform.Find("Chain").GetComponent(typeof(UISprite)) as UISprite;
		}
		if(_cubeRandomIndex < 0){
			_cubeRandomIndex = Random.Range(1, 6);
		}
		
		sprite.spriteName = "Chain5";
		chainType = 5;
	}
	
	public void EnableChainHoney(){
		UISprite sprite;
		if(transform.Find("Chain") == null){
			GameObject go = (GameObject)Instantiate(FruitChainPrefab);
			go.transform.parent = transform;
			go.transform.localPosition = new Vector3(0,0,0);
			go.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth, GameEngine.GetInstance().tileHeight, 1);
			go.name = "Chain";
			sprite = go.GetComponent(typeof(UISprite)) as UISprite;
		}
		else{
			sprite = transform.Find("Chain").GetComponent(typeof(UISprite)) as UISprite;
		}
		sprite.spriteName = "CubeHoney";
		chainType = 6;
	}
	
	public void EnableChainCloud1(){
		UISprite sprite;
		GameObject go;
		if(transform.Find("Chain") == null){
			go = (GameObject)Instantiate(FruitChainPrefab);
			go.transform.parent = transform;
			go.transform.localPosition = new Vector3(0,0,0);
			go.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth, GameEngine.GetInstance().tileHeight, 1);
			go.name = "Chain";
			sprite = go.GetComponent(typeof(UISprite)) as UISprite;
		}
		else{
			sprite = transform.Find("Chain").GetComponent(typeof(UISprite)) as UISprite;
		}
		sprite.spriteName = "CloudChain1";

		// Cloud chains use a second overlay, "Chain2", for the bottom layer. Both enable calls
		// reuse existing children, so repeated calls do not stack objects.
		if(transform.Find("Chain2") == null){
			go = (GameObject)Instantiate(FruitChainPrefab);
			go.transform.parent = transform;
			go.transform.localPosition = new Vector3(0,0,0);
			go.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth, GameEngine.GetInstance().tileHeight, 1);
			go.name = "Chain2";
			sprite = go.GetComponent(typeof(UISprite)) as UISprite;
		}
		else{
			sprite = transform.Find("Chain2").GetComponent(typeof(UISprite)) as UISprite;
		}
		sprite.spriteName = "CloudChainBottom";
		// Depth 14 sets the draw order of the bottom layer relative to the other sprites on this
		// tile.
		sprite.depth = 14;
		chainType = 7;
	}
	public void EnableChainCloud2(){
		UISprite sprite;
		GameObject go;
		
		if(transform.Find("Chain") == null){
			go = (GameObject)Instantiate(FruitChainPrefab);
			go.transform.parent = transform;
			go.transform.localPosition = new Vector3(0,0,0);
			go.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth, GameEngine.GetInstance().tileHeight, 1);
			go.name = "Chain";
			sprite = go.GetComponent(typeof(UISprite)) as UISprite;
		}
		else{
			sprite = transform.Find("Chain").GetComponent(typeof(UISprite)) as UISprite;
		}
		sprite.spriteName = "CloudChain2";
		
		if(transform.Find("Chain2") == null){
			go = (GameObject)Instantiate(FruitChainPrefab);
			go.transform.parent = transform;
			go.transform.localPosition = new Vector3(0,0,0);
			go.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth, GameEngine.GetInstance().tileHeight, 1);
			go.name = "Chain2";
			sprite = go.GetComponent(typeof(UISprite)) as UISprite;
		}
		else{
			sprite = transform.Find("Chain2").GetComponent(typeof(UISprite)) as UISprite;
		}
		sprite.spriteName = "CloudChainBottom";
		sprite.depth = 14;
		
		chainType = 8;
	}
	
	public void EnableChainCloud3(){
		UISprite sprite;
		GameObject go;
		
		if(transform.Find("Chain") == null){
			go = (GameObject)Instantiate(FruitChainPrefab);
			go.transform.parent = transform;
			go.transform.localPosition = new Vector3(0,0,0);
			go.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth, GameEngine.GetInstance().tileHeight, 1);
			go.name = "Chain";
			sprite = go.GetComponent(typeof(UISprite)) as UISprite;
		}
		else{
			sprite = transform.Find("Chain").GetComponent(typeof(UISprite)) as UISprite;
		}
		sprite.spriteName = "CloudChain3";
		
		if(transform.Find("Chain2") == null){
			go = (GameObject)Instantiate(FruitChainPrefab);
			go.transform.parent = transform;
			go.transform.localPosition = new Vector3(0,0,0);
			go.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth, GameEngine.GetInstance().tileHeight, 1);
			go.name = "Chain2";
			sprite = go.GetComponent(typeof(UISprite)) as UISprite;
		}
		else{
			sprite = transform.Find("Chain2").GetComponent(typeof(UISprite)) as UISprite;
		}
		sprite.spriteName = "CloudChainBottom";
		sprite.depth = 14;
		
		chainType = 9;
	}
}
