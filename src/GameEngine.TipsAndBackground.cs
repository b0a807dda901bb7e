using UnityEngine;

public partial class GameEngine : MonoBehaviour {
		
	/// <summary>
	/// Rows are scanned from the top of the visible window down. The first cube reached in a group
	/// sizes it, and later cubes of that group copy its tip type through PowerTipsTargetCube.
	/// </summary>
	public void UpdateAllCubesPowerTips(){
		// Must run first: leftover PowerTipsTargetCube links from the last pass would otherwise
		// make CheckPowerTips stop at once and count every group as 0.
		this.ResetAllCubesPowerTipsFlag();
		for (int x = _currentWindowStartRow + 9 - 1; x >= _currentWindowStartRow; x--) {
			for (int y = 0; y < colum; y++) {
				if(this._cubeData[x, y] == null){
					continue;
				}
				GameCube cube = this._cubeData[x, y].GetComponent(typeof(GameCube)) as GameCube;
				// Power cubes do not show power tips.
				if(cube.GetCubeType() > 6) {
					continue;			
				}
				if(cube.PowerTipsTargetCube != null){
					cube.PowerTipsFlag = true;
					// A type of 0 or less means the head's group got no tip, so members hide
					// theirs too.
					if(cube.PowerTipsTargetCube.PowerTipsType > 0){
						cube.ShowPowerTips(cube.PowerTipsTargetCube.PowerTipsType);
					}
					else{
						// anyway, hide
						cube.HidePowerTips();
					}
				}
				else{
					// The cube passes itself as target, so it becomes the group's head; its own
					// count includes itself, so a lone cube gives 1.
					int targetNum = this.CheckPowerTips(x, y, this._data[x, y], cube);
					cube.PowerTipsTargetBlockNum = targetNum;
					// Thresholds are checked from the largest down, so a group of 12 at stage 5 or
					// above gets tip 6, not 5 or 1; at stage 3 the same group falls through to tip
					// 1.
					if(targetNum >= 11 && UserManager.GetInstance().Stage >= 5){
						cube.PowerTipsFlag = true;
						cube.ShowPowerTips(6);	
					}
					else if(targetNum >= 9 && UserManager.GetInstance().Stage >= 4){
						cube.PowerTipsFlag = true;
						cube.ShowPowerTips(5);
					}
					else if(targetNum >= 7 && UserManager.GetInstance().Stage >= 3){
						cube.PowerTipsFlag = true;
						cube.ShowPowerTips(1);
					}
					else if(targetNum >= 5 && UserManager.GetInstance().Stage >= 2){
						// Random.Range with int bounds excludes the upper bound, so this picks 1
						// or 2 with even odds between tips 3 and 2.
						if(Random.Range(1, 3) == 1){
							cube.PowerTipsFlag = true;
							cube.ShowPowerTips(3);
						}else{
							cube.PowerTipsFlag = true;
							cube.ShowPowerTips(2);
						}
					}
					else{
						// The flag is still set on hide so a small group's cubes are treated as
						// handled in this pass too.
						cube.PowerTipsFlag = true;
						cube.HidePowerTips();	
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Flood-fills the same-type, non-power, non-masked group around (xCo, yCo) inside the visible
	/// window of 9 rows and returns its size; every counted cube gets target as its
	/// PowerTipsTargetCube, so the group is counted once from its first cube.
	/// </summary>
	private int CheckPowerTips(int xCo, int yCo, int type, GameCube target){
		int result = 0;
		if(xCo < _currentWindowStartRow || xCo >= _currentWindowStartRow + 9){
			return result;
		}
		if(yCo < 0 || yCo >= colum){
			return result;
		}		
		if(this._cubeData[xCo, yCo] == null){
			return result;
		}
		GameCube cube = this._cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;
		if(cube.IsPowerCube()){
			return result;
		}
		if(cube.IsMusked()){
			return result;
		}
		if(this._data[xCo,yCo] != type){
			return result;
		}
		if(cube.PowerTipsTargetCube != null){
			return result;
		}
		result++;
		// Marking before recursing makes the flood fill visit each cell once; the check above
		// stops re-entry, so cycles in the group cannot loop forever.
		cube.PowerTipsTargetCube = target;
		result += this.CheckPowerTips(xCo - 1, yCo, type, target);
		result += this.CheckPowerTips(xCo + 1, yCo, type, target);
		result += this.CheckPowerTips(xCo, yCo - 1, type, target);
		result += this.CheckPowerTips(xCo, yCo + 1, type, target);
		return result;
	}

	/// <summary>
	/// The blank-cell mud checks are exclusive, at most one per cell, while each frame mud check
	/// runs on its own, so one cell may have several mud setters called, in this order.
	/// </summary>
	private void GamePostInit(){
		for(int i = 0; i < row; i++){
			for(int j = 0; j < colum; j++){
				// invalid mud 
				if(StageManager.GetInstance().BackgroundBlankNoCubeMud1(i, j)){
					StageManager.GetInstance().SetBackgroundMud1(i, j);
				}
				else if(StageManager.GetInstance().BackgroundBlankNoCubeMud2(i, j)){
					StageManager.GetInstance().SetBackgroundMud2(i, j);
				}
				else if(StageManager.GetInstance().BackgroundBlankNoCubeMud3(i, j)){
					StageManager.GetInstance().SetBackgroundMud3(i, j);
				}
				else if(StageManager.GetInstance().BackgroundBlankNoCubeMud4(i, j)){
					StageManager.GetInstance().SetBackgroundMud4(i, j);
				}
				// frame mud
				if(StageManager.GetInstance().BackgroundFrameMud1(i, j)){
					StageManager.GetInstance().SetBackgroundMud1(i, j);
				}
				if(StageManager.GetInstance().BackgroundFrameMud2(i, j)){
					StageManager.GetInstance().SetBackgroundMud2(i, j);
				}
				if(StageManager.GetInstance().BackgroundFrameMud3(i, j)){
					StageManager.GetInstance().SetBackgroundMud3(i, j);
				}
				if(StageManager.GetInstance().BackgroundFrameMud4(i, j)){
					StageManager.GetInstance().SetBackgroundMud4(i, j);
				}
			}
		}
	}
	
	/// <summary>
	/// True when every cell on at least one side of (xCo, yCo), in its row or its column, is a
	/// wall, so the cell faces the board edge that way. A cell on the board edge has an empty side
	/// and so always counts. Out-of-range coordinates give false.
	/// </summary>
	private bool IsWallOnBorder(int xCo, int yCo){
		if(xCo < 0 || xCo >= row){
			return false;
		}		
		if(yCo < 0 || yCo >= colum){
			return false;
		}
		bool leftFound = false;
		for(int x = 0; x < xCo; x++){
			if(!StageManager.GetInstance().BackgroundWallSingle(x, yCo)){
				leftFound = true;
			}
		}
		if(leftFound == false){
			return true;
		}
		
		bool rightFound = false;
		for(int x = xCo + 1; x < row; x++){
			if(!StageManager.GetInstance().BackgroundWallSingle(x, yCo)){
				rightFound = true;
			}
		}
		if(rightFound == false){
			return true;
		}
		
		bool upFound = false;
		for(int y = 0; y < yCo; y++){
			if(!StageManager.GetInstance().BackgroundWallSingle(xCo, y)){
				upFound = true;
			}
		}
		if(upFound == false){
			return true;
		}
		
		bool downFound = false;
		for(int y = yCo + 1; y < colum; y++){
			if(!StageManager.GetInstance().BackgroundWallSingle(xCo, y)){
				downFound = true;
			}
		}
		if(downFound == false){
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Off-board, wall and sun cells all count as not valid, so the border code draws an edge
	/// wherever a valid cell meets any of them.
	/// </summary>
	private bool NotValidCube(int xCo, int yCo){
		if(xCo < 0 || xCo >= row){
			return true;
		}
		if(yCo < 0 || yCo >= colum){
			return true;
		}
		if(StageManager.GetInstance().BackgroundWallSingle(xCo, yCo) || StageManager.GetInstance().BackgroundSun(xCo, yCo)){
			return true;
		}
		return false;
	}
	
	
	
	// Make it ready for GameView Handled
	private void DestroyGameTileBackground(){
		int childrenCount = this._backgroundTilePanel.transform.childCount;
		for(int n = 0; n < childrenCount; n++){
			// Children named "backgroundNot" are kept on both panels; everything else, tiles,
			// borders, shadows and diamond tips, is destroyed.
			if(this._backgroundTilePanel.transform.GetChild(n).name.Equals("backgroundNot")){
				continue;
			}
			Destroy(this._backgroundTilePanel.transform.GetChild(n).gameObject);
		}
		childrenCount = this._powerPanel.transform.childCount;
		for(int n = 0; n < childrenCount; n++){
			if(this._powerPanel.transform.GetChild(n).name.Equals("backgroundNot")){
				continue;
			}
			Destroy(this._powerPanel.transform.GetChild(n).gameObject);
		}
	}
	
	public void ShowVictoryParticle() {
		// One existing "vParticle" child means the effect is already up, so repeated calls add
		// nothing.
		if(GameView.GetInstance().transform.Find("vParticle") != null){
			return;	
		}
		// beautify the particle effect when open the dialog box
		float screenWidth = 	Screen.width*MyUIRoot.GetInstance().UICameraSize();
		float screenHeight = Screen.height*MyUIRoot.GetInstance().UICameraSize();
		// Take care of screen rect
		GameObject newObj;
		// Emitters are placed every 60 units along all four screen edges, mirrored from the
		// centre. For example, a height of 600 gives i = 0..300, 6 steps, so 24 side emitters,
		// with the two at i = 0 on each side at the same spot.
		for(int i = 0; i <= screenHeight/2; i += 60){
			newObj = (GameObject) Instantiate(this.gameVictoryParticlePrefab);
			newObj.transform.parent = GameView.GetInstance().transform;
			newObj.transform.localScale = new Vector3(1, 1, 1);
			newObj.transform.localPosition = new Vector3(-screenWidth/2, (float)i, -10);
			newObj.name = "vParticle";
			
			newObj = (GameObject) Instantiate(this.gameVictoryParticlePrefab);
			newObj.transform.parent = GameView.GetInstance().transform;
			newObj.transform.localScale = new Vector3(1, 1, 1);
			newObj.transform.localPosition = new Vector3(-screenWidth/2, -(float)i, -10);
			newObj.name = "vParticle";
			
			newObj = (GameObject) Instantiate(this.gameVictoryParticlePrefab);
			newObj.transform.parent = GameView.GetInstance().transform;
			newObj.transform.localScale = new Vector3(1, 1, 1);
			newObj.transform.localPosition = new Vector3(screenWidth/2, (float)i, -10);
			newObj.name = "vParticle";
			
			newObj = (GameObject) Instantiate(this.gameVictoryParticlePrefab);
			newObj.transform.parent = GameView.GetInstance().transform;
			newObj.transform.localScale = new Vector3(1, 1, 1);
			newObj.transform.localPosition = new Vector3(screenWidth/2, -(float)i, -10);
			newObj.name = "vParticle";
			
		}
		for(int i = 0; i < screenWidth/2; i += 60){
			newObj = (GameObject) Instantiate(this.gameVictoryParticlePrefab);
			newObj.transform.parent = GameView.GetInstance().transform;
			newObj.transform.localScale = new Vector3(1, 1, 1);
			newObj.transform.localPosition = new Vector3((float)i, -screenHeight/2, -10);
			newObj.name = "vParticle";
			
			newObj = (GameObject) Instantiate(this.gameVictoryParticlePrefab);
			newObj.transform.parent = GameView.GetInstance().transform;
			newObj.transform.localScale = new Vector3(1, 1, 1);
			newObj.transform.localPosition = new Vector3((float)i, screenHeight/2, -10);
			newObj.name = "vParticle";
			
			newObj = (GameObject) Instantiate(this.gameVictoryParticlePrefab);
			newObj.transform.parent = GameView.GetInstance().transform;
			newObj.transform.localScale = new Vector3(1, 1, 1);
			newObj.transform.localPosition = new Vector3(-(float)i, -screenHeight/2, -10);
			newObj.name = "vParticle";
			
			newObj = (GameObject) Instantiate(this.gameVictoryParticlePrefab);
			newObj.transform.parent = GameView.GetInstance().transform;
			newObj.transform.localScale = new Vector3(1, 1, 1);
			newObj.transform.localPosition = new Vector3(-(float)i, screenHeight/2, -10);
			newObj.name = "vParticle";
			
		}
	}
	
	public void HideVictoryParticle() {
	
		int childrenCount = GameView.GetInstance().transform.childCount;
		GameObject childObj;
		for(int n = 0;n<childrenCount;n++){
			childObj = GameView.GetInstance().transform.GetChild(n).gameObject;
			// Matches the name set in ShowVictoryParticle; anything renamed there would be left
			// behind here.
			if(childObj.name.Equals("vParticle")){
				Destroy(childObj);
			}
		}		
		// close touch to use dialog box window when game finish
		MessageWindow.GetInstance().CloseTouchToUseWindow();
	}
	
	public void ShowGameBackgroundParticle() {
		BackgroundSplashSprite.GetInstance().StartVictorySplash(0.4f);
		this.ShowVictoryParticle();
	}
	
	public void HideGameBackgroundParticle() {
		BackgroundSplashSprite.GetInstance().HideSplash();
		this.HideVictoryParticle();
	}
	
	private void UpdateGameDiamondTipsShadow(){
		if(!StageManager.GetInstance().IsGatherDiamond()){
			return;
		}
		this.diamondTipsFrameIndex ++;
		// One flash is spawned every 5 frames, walking the tips left to right; once showIndex
		// passes diamondTipsNum nothing spawns until the counter resets.
		if(this.diamondTipsFrameIndex % 5 == 0){
			int showIndex = this.diamondTipsFrameIndex/5;
			if(showIndex <= this.diamondTipsNum){
				GameObject newObj = (GameObject) Instantiate(this.diamondTipsPrefab);
				newObj.transform.parent = this._powerPanel.transform;
				newObj.transform.localScale = new Vector3(30f, 30f, 1);
				// diamondTipsSprites is indexed from 0 while showIndex starts at 1, hence the -1.
				// The +15 offsets centre the 30-unit flash on the tip's position.
				newObj.transform.localPosition = new Vector3(this.diamondTipsSprites[showIndex-1].transform.localPosition.x + 15f, this.diamondTipsSprites[showIndex-1].transform.localPosition.y + 15f, this.diamondTipsSprites[showIndex-1].transform.localPosition.z);
				newObj.name = "diamondTipsFlash";
			}
		}
		// With 4 tips the cycle lasts 20 frames of flashes plus DIMAOND_TIPS_FRAME_GAP_TOTAL idle
		// frames before it restarts.
		if(this.diamondTipsFrameIndex > 5 * diamondTipsNum + DIMAOND_TIPS_FRAME_GAP_TOTAL){
			this.diamondTipsFrameIndex = 0;
		}
	}
	
	private void GenerateGameDiamondTipsShadow(){
		if(!StageManager.GetInstance().IsGatherDiamond()){
			return;
		}
		this.diamondTipsFrameIndex = 0;
		this.diamondTipsNum = 0;
		// Sized by column count, the most tips the bottom row can hold; diamondTipsNum ends as the
		// number actually filled.
		this.diamondTipsSprites = new UISprite[colum];
		int btmRow = StageManager.GetInstance().GetBottomRow();
		for(int y_co = 0; y_co < colum; y_co ++){
			if(!StageManager.GetInstance().BackgroundWallSingle(btmRow, y_co) && !StageManager.GetInstance().BackgroundSun(btmRow, y_co)) {
				GameObject newObj = (GameObject) Instantiate(this.cubeBackgroundPrefab);
				newObj.transform.parent = this._powerPanel.transform;
				newObj.transform.localScale = new Vector3(30f, 30f, 1);
				// X centres the 30-unit marker inside the tile; Y puts it 30 units below the
				// bottom row.
				newObj.transform.localPosition = new Vector3((float)(y_co*this.tileWidth + (this.tileWidth - 30f)/2), (float)(btmRow*this.tileHeight - 30f), 1);
				newObj.name = "DiamondTips";
				UISprite s = newObj.GetComponent(typeof(UISprite)) as UISprite;
				s.spriteName = "CubeDiamondShadow";
				s.depth = 20;
				s.alpha = 0.9f;
				this.diamondTipsSprites[this.diamondTipsNum++] = s;
			}
		}
	}
	
	private void GenerateGameTileBackground(){
		for (int x = 0; x < row; x ++) {
			for(int y_co = 0; y_co < colum; y_co ++){
				// Add Shadow
				if(!StageManager.GetInstance().BackgroundWallSingle(x, y_co)){
					GameObject newObj = (GameObject) Instantiate(this.cubeBackgroundPrefab);
					newObj.transform.parent = this._backgroundTilePanel.transform;
					newObj.transform.localScale = new Vector3(110f, 110f, 1);
					newObj.transform.localPosition = new Vector3(y_co*this.tileWidth-15f, x*this.tileHeight -15f, 1);
					newObj.name = "BgShadow";
					UISprite s = newObj.GetComponent(typeof(UISprite)) as UISprite;
					s.spriteName = "CubeShadow";
					s.depth = -1;
					s.alpha = 0.2f;
				}
				// Add background
				if(!StageManager.GetInstance().BackgroundWallSingle(x, y_co) && !StageManager.GetInstance().BackgroundSun(x, y_co) && !StageManager.GetInstance().BackgroundCannotDestroyBlock(x, y_co)){
					GameObject newObj = (GameObject) Instantiate(this.cubeBackgroundPrefab);
					newObj.transform.parent = this._backgroundTilePanel.transform;
					newObj.transform.localScale = new Vector3(this.tileWidth, this.tileHeight, 1);
					newObj.transform.localPosition = new Vector3(y_co*this.tileWidth, x*this.tileHeight, 1);
					this._backgroundBlockObjs[x, y_co] = newObj;
					UISprite s = newObj.GetComponent(typeof(UISprite)) as UISprite;
					if(this.tileBgType == 1){
						// Checkerboard: cells where x + y is even get the first sprite of the
						// pair, odd cells the second.
						if((x + y_co)%2 == 0){
							s.spriteName = "tileBg1";
						}
						else{
							s.spriteName = "tileBg2";
						}
					}
					else if(this.tileBgType == 2){
						if((x + y_co)%2 == 0){
							s.spriteName = "tileBg3";
						}
						else{
							s.spriteName = "tileBg4";
						}
					}
					else{
						if((x + y_co)%2 == 0){
							s.spriteName = "tileBg5";
						}
						else{
							s.spriteName = "tileBg6";
						}
					}
					// The drop shadow under each tile is drawn only when the border outline is
					// off; the two looks are alternatives.
					if(!this.displayTileBgBorder){
						newObj = (GameObject) Instantiate(this.cubeBackgroundPrefab);
						newObj.transform.parent = this._backgroundTilePanel.transform;
						newObj.transform.localScale = new Vector3(this.tileWidth + 15f, this.tileHeight + 15f, 1);
						newObj.transform.localPosition = new Vector3(y_co*this.tileWidth, x*this.tileHeight - 15f, 1);
						s = newObj.GetComponent(typeof(UISprite)) as UISprite;
						if(this.tileBgType == 1){
							s.spriteName = "tileBg1-Shadow";
						}
						else if(this.tileBgType == 2){
							s.spriteName = "tileBg3-Shadow";
						}
						else{
							s.spriteName = "tileBg5-Shadow";
						}
						s.depth = -2;
					}
				}
				if(this.displayTileBgBorder && !this.NotValidCube(x, y_co)){
					// right and left pick the corner shape at each end of an edge: 3 when the
					// diagonal cell is valid, 1 when the cell beside it along the edge is valid
					// and the diagonal is not, 2 when both are not valid.
					int right = 1;
					int left = 1;
					float borderDistance = 9f;
					// An edge is drawn on each side whose neighbour is not valid. Each edge sprite
					// is rotated (180, 0, 90, 270) and shifted by borderDistance so its ends line
					// up at the corners.
					if(this.NotValidCube(x - 1, y_co)){
						if(!this.NotValidCube(x - 1, y_co + 1)){
							right = 3;
						}
						else if(!this.NotValidCube(x, y_co + 1)){
							right = 1;
						}
						else{
							right = 2;
						}
						if(!this.NotValidCube(x - 1, y_co - 1)){
							left = 3;
						}
						else if(!this.NotValidCube(x, y_co - 1)){
							left = 1;
						}
						else{
							left = 2;
						}
						GameObject newObj = (GameObject) Instantiate(this.cubeBackgroundPrefab);
						newObj.transform.parent = this._backgroundTilePanel.transform;
						newObj.name = "bottomBoarder" + x + "_" + y_co;
						// The name is overwritten here, so all borders share "GameBoarder"; the
						// coordinate name above is never kept.
						newObj.name = "GameBoarder";
						UISprite s = newObj.GetComponent(typeof(UISprite)) as UISprite;
						s.spriteName = "TileBorder_" + right + "_" + left;
						s.color = this.tileBorderColor;
						s.MarkAsChanged();
						// MakePixelPerfect resizes the sprite, so the fixed scale must be set
						// after it or it would be lost.
						s.MakePixelPerfect();
						s.transform.localScale = new Vector3(98f, 18f, 1f);
						newObj.transform.localPosition = new Vector3((y_co + 1) * this.tileWidth + borderDistance, x * this.tileHeight, 1);
						newObj.transform.Rotate(new Vector3(0, 0, 1), 180);
					}
					if(this.NotValidCube(x + 1, y_co)){
						if(!this.NotValidCube(x + 1, y_co - 1)){
							right = 3;
						}
						else if(!this.NotValidCube(x, y_co - 1)){
							right = 1;
						}
						else{
							right = 2;
						}
						if(!this.NotValidCube(x + 1, y_co + 1)){
							left = 3;
						}
						else if(!this.NotValidCube(x, y_co + 1)){
							left = 1;
						}
						else{
							left = 2;
						}
						GameObject newObj = (GameObject) Instantiate(this.cubeBackgroundPrefab);
						newObj.transform.parent = this._backgroundTilePanel.transform;
						newObj.name = "topBoarder" + x + "_" + y_co;
						newObj.name = "GameBoarder";
						UISprite s = newObj.GetComponent(typeof(UISprite)) as UISprite;
						s.spriteName = "TileBorder_" + right + "_" + left;
						s.color = this.tileBorderColor;
						s.MarkAsChanged();
						s.MakePixelPerfect();
						s.transform.localScale = new Vector3(98f, 18f, 1f);
						newObj.transform.localPosition = new Vector3(y_co * this.tileWidth - borderDistance, (x + 1) * this.tileHeight, 1);
					}
					if(this.NotValidCube(x, y_co - 1)){
						if(!this.NotValidCube(x - 1, y_co - 1)){
							right = 3;
						}
						else if(!this.NotValidCube(x - 1, y_co)){
							right = 1;
						}
						else{
							right = 2;
						}
						if(!this.NotValidCube(x + 1, y_co - 1)){
							left = 3;
						}
						else if(!this.NotValidCube(x + 1, y_co)){
							left = 1;
						}
						else{
							left = 2;
						}
						GameObject newObj = (GameObject) Instantiate(this.cubeBackgroundPrefab);
						newObj.transform.parent = this._backgroundTilePanel.transform;
						newObj.name = "leftBoarder" + x + "_" + y_co;
						newObj.name = "GameBoarder";
						UISprite s = newObj.GetComponent(typeof(UISprite)) as UISprite;
						s.spriteName = "TileBorder_" + right + "_" + left;
						s.color = this.tileBorderColor;
						s.MarkAsChanged();
						s.MakePixelPerfect();
						s.transform.localScale = new Vector3(98f, 18f, 1f);
						newObj.transform.localPosition = new Vector3(y_co * this.tileWidth, x * this.tileHeight - borderDistance, 1);
						newObj.transform.Rotate(new Vector3(0, 0, 1), 90);
					}
					if(this.NotValidCube(x, y_co + 1)){
						if(!this.NotValidCube(x + 1, y_co + 1)){
							right = 3;
						}
						else if(!this.NotValidCube(x + 1, y_co)){
							right = 1;
						}
						else{
							right = 2;
						}
						if(!this.NotValidCube(x - 1, y_co + 1)){
							left = 3;
						}
						else if(!this.NotValidCube(x - 1, y_co)){
							left = 1;
						}
						else{
							left = 2;
						}
						GameObject newObj = (GameObject) Instantiate(this.cubeBackgroundPrefab);
						newObj.transform.parent = this._backgroundTilePanel.transform;
						newObj.name = "rightBoarder" + x + "_" + y_co;
						newObj.name = "GameBoarder";
						UISprite s = newObj.GetComponent(typeof(UISprite)) as UISprite;
						s.spriteName = "TileBorder_" + right + "_" + left;
						s.color = this.tileBorderColor;
						s.MarkAsChanged();
						s.MakePixelPerfect();
						s.transform.localScale = new Vector3(98f, 18f, 1f);
						newObj.transform.localPosition = new Vector3((y_co + 1) * this.tileWidth, (x + 1) * this.tileHeight + borderDistance, 1);
						newObj.transform.Rotate(new Vector3(0, 0, 1), 270);
					}
				}
			}
		}
	}
	
	public UISprite GetBackgroundFrameColorSprite(int xCo, int yCo){
		// Returns null unless the stage marks a frame colour at this cell and a frame object has
		// been created for it.
		if(StageManager.GetInstance().BackgroundFrameColor(xCo, yCo) && this._backgroundFrameColor[xCo, yCo] != null){
			UISprite s = this._backgroundFrameColor[xCo, yCo].GetComponent(typeof(UISprite)) as UISprite;
			return s;
		}
		return null;
	}
	
	public void UpdateGameFrameColors(){
	}
}
