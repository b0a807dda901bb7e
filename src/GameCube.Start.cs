using UnityEngine;

public partial class GameCube : MonoBehaviour {
    /// <summary>
    /// Runs once before the first frame. Cached original positions and rotations are read here, so
    /// every special-kind setup below depends on the background sprite being found first.
    /// </summary>
    void Start () {
        _moveSpeed = GameEngine.GetInstance().GetCubeMoveSpeed();
		
		_pendingDestroy = false;
		_pendingFall = false;
		_falling = false;
		_destroying = false;
        _fallingClear = false;

     // Throws if the prefab lacks a child named "Background". Every special-kind branch below
     // reads this sprite's local position.
     _cubeBackgroundSprite = transform.Find("Background").GetComponent(typeof(UISprite)) as UISprite;
     origRotation = _cubeBackgroundSprite.transform.localRotation;
    _press = false;
    // Resting position captured before any effect moves the tile, so later motion can return to
    // it.
    _sniffOriPosition = transform.localPosition;
	 
	// | save num item
     _outputNumSprite = transform.Find("numOutput").GetComponent(typeof(UISprite)) as UISprite;
     // Output count starts at 1 for both the current and the pending value, so they agree until
     // something changes one of them.
     OutputNum = 1;
     PendingOutput = 1;
     _selected = false;
     _selectedType = 0;
     _focus = false;

        if (testCube)
        {
            InitTestLabel ();
        }

        // | bear
		if(IsBearCube())
		{
		    // The background's starting position is stored so shake or bounce effects on this kind
		    // can restore it exactly.
		    _bearOrigPosition = _cubeBackgroundSprite.transform.localPosition;
			
			GameObject obj;

			// Each bar sits yDis higher than the last. With yPos -76 and yDis 10, bar 1 is at
			// tileHeight/2 - 66 and bar 4 at tileHeight/2 - 36, all centred horizontally on the
			// tile.
			int yPos = -76;
			int yDis = 10;
			int width = 140;
			int height = 10;

			obj = GameObject.Instantiate(FruitChainPrefab) as GameObject;
			// Setting the parent keeps the world position, so the local position must be set
			// afterwards, as it is below.
			obj.transform.parent = transform;
				_bearLifeBarBg_1 = obj.GetComponent(typeof(UISprite)) as UISprite;
				_bearLifeBarBg_1.type = UISprite.Type.Filled;
				_bearLifeBarBg_1.spriteName = "CubeBear_Bg";
                // Backgrounds use depth 16 and foregrounds depth 17, so each foreground always
                // draws over its own background at the same position.
                _bearLifeBarBg_1.depth = 16;
				_bearLifeBarBg_1.transform.localScale = new Vector3 (width,height,1f);
                _bearLifeBarBg_1.transform.localPosition = new Vector3 (GameEngine.GetInstance().tileWidth/2,GameEngine.GetInstance().tileHeight/2 + yPos + yDis,0f);
				
			obj = GameObject.Instantiate(SliderSpritePrefab) as GameObject;
			obj.transform.parent = transform;
			_bearLifeBarFg_1 = obj.GetComponent(typeof(UISprite)) as UISprite;
			_bearLifeBarFg_1.spriteName = "CubeBear_Fg_1";
            _bearLifeBarFg_1.depth = 17;
			_bearLifeBarFg_1.transform.localScale = new Vector3 (width,height,1f);
            _bearLifeBarFg_1.transform.localPosition = new Vector3 (GameEngine.GetInstance().tileWidth/2,GameEngine.GetInstance().tileHeight/2 + yPos + yDis,0f);
			_bearLifeBarFg_1.fillAmount = 1.0f;


			obj = GameObject.Instantiate(FruitChainPrefab) as GameObject;
			obj.transform.parent = transform;
				_bearLifeBarBg_2 = obj.GetComponent(typeof(UISprite)) as UISprite;
				_bearLifeBarBg_2.type = UISprite.Type.Filled;
				_bearLifeBarBg_2.spriteName = "CubeBear_Bg";
                _bearLifeBarBg_2.depth = 16;
				_bearLifeBarBg_2.transform.localScale = new Vector3 (width,height,1f);
                _bearLifeBarBg_2.transform.localPosition = new Vector3 (GameEngine.GetInstance().tileWidth/2,GameEngine.GetInstance().tileHeight/2 + yPos + yDis*2,0f);
				
			obj = GameObject.Instantiate(SliderSpritePrefab) as GameObject;
			obj.transform.parent = transform;
			_bearLifeBarFg_2 = obj.GetComponent(typeof(UISprite)) as UISprite;
			_bearLifeBarFg_2.spriteName = "CubeBear_Fg_2";
            _bearLifeBarFg_2.depth = 17;
			_bearLifeBarFg_2.transform.localScale = new Vector3 (width,height,1f);
            _bearLifeBarFg_2.transform.localPosition = new Vector3 (GameEngine.GetInstance().tileWidth/2,GameEngine.GetInstance().tileHeight/2 + yPos + yDis*2,0f);
			_bearLifeBarFg_2.fillAmount = 2.0f;
			

			obj = GameObject.Instantiate(FruitChainPrefab) as GameObject;
			obj.transform.parent = transform;
				_bearLifeBarBg_3 = obj.GetComponent(typeof(UISprite)) as UISprite;
				_bearLifeBarBg_3.type = UISprite.Type.Filled;
				_bearLifeBarBg_3.spriteName = "CubeBear_Bg";
                _bearLifeBarBg_3.depth = 16;
				_bearLifeBarBg_3.transform.localScale = new Vector3 (width,height,1f);
                _bearLifeBarBg_3.transform.localPosition = new Vector3 (GameEngine.GetInstance().tileWidth/2,GameEngine.GetInstance().tileHeight/2 + yPos  + yDis*3,0f);
				
			obj = GameObject.Instantiate(SliderSpritePrefab) as GameObject;
			obj.transform.parent = transform;
			_bearLifeBarFg_3 = obj.GetComponent(typeof(UISprite)) as UISprite;
			_bearLifeBarFg_3.spriteName = "CubeBear_Fg_3";
            _bearLifeBarFg_3.depth = 17;
			_bearLifeBarFg_3.transform.localScale = new Vector3 (width,height,1f);
            _bearLifeBarFg_3.transform.localPosition = new Vector3 (GameEngine.GetInstance().tileWidth/2,GameEngine.GetInstance().tileHeight/2 + yPos  + yDis*3,0f);
			_bearLifeBarFg_3.fillAmount = 3.0f;


			obj = GameObject.Instantiate(FruitChainPrefab) as GameObject;
			obj.transform.parent = transform;
				_bearLifeBarBg_4 = obj.GetComponent(typeof(UISprite)) as UISprite;
				_bearLifeBarBg_4.type = UISprite.Type.Filled;
				_bearLifeBarBg_4.spriteName = "CubeBear_Bg";
                _bearLifeBarBg_4.depth = 16;
				_bearLifeBarBg_4.transform.localScale = new Vector3 (width,height,1f);
                _bearLifeBarBg_4.transform.localPosition = new Vector3 (GameEngine.GetInstance().tileWidth/2,GameEngine.GetInstance().tileHeight/2 + yPos  + yDis*4,0f);
				
			obj = GameObject.Instantiate(SliderSpritePrefab) as GameObject;
			obj.transform.parent = transform;
			_bearLifeBarFg_4 = obj.GetComponent(typeof(UISprite)) as UISprite;
			_bearLifeBarFg_4.spriteName = "CubeBear_Fg_4";
            _bearLifeBarFg_4.depth = 17;
			_bearLifeBarFg_4.transform.localScale = new Vector3 (width,height,1f);
            _bearLifeBarFg_4.transform.localPosition = new Vector3 (GameEngine.GetInstance().tileWidth/2,GameEngine.GetInstance().tileHeight/2 + yPos  + yDis*4,0f);
			_bearLifeBarFg_4.fillAmount = 4.0f;
		}
		
		// | pan
		if(IsPanCube())
		{
			_panSprites = new UISprite[6];
			_panBallOrigPosition = new Vector3[6];
			
			_panOrigPosition = _cubeBackgroundSprite.transform.localPosition;
			
			GameObject obj;

			// Depth rises from 16 to 21 in creation order, so section 6 draws on top of section 1.
			int depthBegin = 16;
			int yPos = 0;
			// yDis is 0, so all six sections share one anchor and stack visually. Only depth
			// separates them.
			int yDis = 0;

			for(int i = 0;i < 6;i++)
			{
				obj = GameObject.Instantiate(FruitChainPrefab) as GameObject;
				obj.transform.parent = transform;
					_panSprites[i] = obj.GetComponent(typeof(UISprite)) as UISprite;
                    _panSprites[i].name = "CubePan-s" + (i+1);
					_panSprites[i].spriteName = "CubePan-s" + (i+1);
					// Each section is scaled to twice the tile size. The bottom pivot keeps that
					// larger image growing upward from the anchor instead of around it.
					_panSprites[i].transform.localScale = new Vector3 (GameEngine.GetInstance().tileWidth * 2,GameEngine.GetInstance().tileHeight * 2,1f);
					_panSprites[i].transform.localPosition = new Vector3 (GameEngine.GetInstance().tileWidth/2,GameEngine.GetInstance().tileHeight/2 + yPos + yDis*i,0f);
					_panSprites[i].depth = depthBegin++;
					_panSprites[i].pivot = UIWidget.Pivot.Bottom;
					// Stored per section so each piece can later be moved independently and put
					// back.
					_panBallOrigPosition[i] = _panSprites[i].transform.localPosition;
			}
		}
		
		// | bowling
		if(IsBowlingCube())
		{
			_bowlingBallSprites = new UISprite[10];
			_bowlingBallOrigPosition = new Vector3[10];
	
			_bowlingOrigPosition = _cubeBackgroundSprite.transform.localPosition;
			
			GameObject obj;


			// Ten balls form a triangle with rows of 1, 2, 3 and 4 balls, front to back. Each row
			// is 10 units higher than the one before (-3.5, 6.5, 16.5, 26.5), and columns step in
			// about 14.83 units.
			for(int i = 0;i < 10;i++)
			{
				obj = GameObject.Instantiate(FruitChainPrefab) as GameObject;
				obj.transform.parent = transform;
					_bowlingBallSprites[i] = obj.GetComponent(typeof(UISprite)) as UISprite;
					_bowlingBallSprites[i].name = "BowlingBall-" + (i+1);
					_bowlingBallSprites[i].spriteName = "CubeBowling-Ball";
					_bowlingBallSprites[i].MakePixelPerfect();

					switch(i)
					{
					case 0:
					_bowlingBallSprites[i].transform.localPosition = new Vector3 (GameEngine.GetInstance().tileWidth/2,GameEngine.GetInstance().tileHeight/2 - 3.5f,0f);
					// Front balls get higher depth (19 for the first row, down to 16 for the back
					// row), so nearer balls overlap the ones behind.
					_bowlingBallSprites[i].depth = 19;
					break;
					
					case 1:
					_bowlingBallSprites[i].transform.localPosition = new Vector3 (GameEngine.GetInstance().tileWidth/2 - 14.83f,GameEngine.GetInstance().tileHeight/2 + 6.5f,0f);
					_bowlingBallSprites[i].depth = 18;
					break;

					case 2:
					_bowlingBallSprites[i].transform.localPosition = new Vector3 (GameEngine.GetInstance().tileWidth/2 + 14.83f,GameEngine.GetInstance().tileHeight/2 + 6.5f,0f);
					_bowlingBallSprites[i].depth = 18;
					break;

					case 3:
					_bowlingBallSprites[i].transform.localPosition = new Vector3 (GameEngine.GetInstance().tileWidth/2 - 29.67f,GameEngine.GetInstance().tileHeight/2 + 16.5f,0f);
					_bowlingBallSprites[i].depth = 17;
					break;
					
					case 4:
					_bowlingBallSprites[i].transform.localPosition = new Vector3 (GameEngine.GetInstance().tileWidth/2 + 29.67f,GameEngine.GetInstance().tileHeight/2 + 16.5f,0f);
					_bowlingBallSprites[i].depth = 17;
					break;
					
					case 5:
					_bowlingBallSprites[i].transform.localPosition = new Vector3 (GameEngine.GetInstance().tileWidth/2,GameEngine.GetInstance().tileHeight/2 + 16.5f,0f);
					_bowlingBallSprites[i].depth = 17;
					break;
					
					case 6:
					_bowlingBallSprites[i].transform.localPosition = new Vector3 (GameEngine.GetInstance().tileWidth/2 - 44.50f,GameEngine.GetInstance().tileHeight/2 + 26.5f,0f);
					_bowlingBallSprites[i].depth = 16;
					break;
					
					case 7:
					_bowlingBallSprites[i].transform.localPosition = new Vector3 (GameEngine.GetInstance().tileWidth/2 + 44.50f,GameEngine.GetInstance().tileHeight/2 + 26.5f,0f);
					_bowlingBallSprites[i].depth = 16;
					break;
					
					case 8:
					_bowlingBallSprites[i].transform.localPosition = new Vector3 (GameEngine.GetInstance().tileWidth/2 + 14.83f,GameEngine.GetInstance().tileHeight/2 + 26.5f,0f);
					_bowlingBallSprites[i].depth = 16;
					break;
					
					case 9:
					_bowlingBallSprites[i].transform.localPosition = new Vector3 (GameEngine.GetInstance().tileWidth/2 - 14.83f,GameEngine.GetInstance().tileHeight/2 + 26.5f,0f);
					_bowlingBallSprites[i].depth = 16;
					break;
					}
					
					_bowlingBallSprites[i].pivot = UIWidget.Pivot.Bottom;
					// Every ball is created with the same rotation, so keeping only the last one
					// gives the shared resting rotation.
					_bowlingBallOrigRotation = _bowlingBallSprites[i].transform.localRotation;
					_bowlingBallOrigPosition[i] = _bowlingBallSprites[i].transform.localPosition;
			}
		}
		
		// | washer
		if(IsWasherCube())
		{
			GameObject obj;
			
			obj = GameObject.Instantiate(FruitChainPrefab) as GameObject;
			obj.transform.parent = transform;
				_washerSprite = obj.GetComponent(typeof(UISprite)) as UISprite;
				_washerSprite.spriteName = "CubeWasherCover";
				_washerSprite.depth = 16;
				_washerSprite.transform.localScale = new Vector3 (30,30,1f);
				// Fixed offset and size in local units, independent of tile size, unlike the bear
				// and pan pieces.
				_washerSprite.transform.localPosition = new Vector3 (-9.5f,-1.0f,0.0f);
				_washerOrigRotation = _washerSprite.transform.localRotation;
		}
		
		// Called for every kind. The method itself checks the kind and only builds the sprite when
		// it doesn't exist yet.
		InitPiggyAnimSprite();
		
		// | ballspot
		if(IsBallSpotCube())
		{
			GameObject obj;
			
			obj = GameObject.Instantiate(FruitChainPrefab) as GameObject;
			obj.transform.parent = transform;
				_ballSpotSprite = obj.GetComponent(typeof(UISprite)) as UISprite;
				_ballSpotSprite.spriteName = "CubeBallSpotFire";
				_ballSpotSprite.depth = 16;
				_ballSpotSprite.transform.localScale = new Vector3 (30,30,1f);
				_ballSpotSprite.transform.localPosition = new Vector3 (25f,17f,0f);
				_ballSpotOrigRotation = _ballSpotSprite.transform.localRotation;
				// The sprite starts at 10 units, which is the small end of the pulse started
				// below.
				_ballSpotSprite.transform.localScale = new Vector3 (10,10,1f);

                // Starts the pulse. Each completion calls the method again, so one call here keeps
                // the sprite scaling back and forth for as long as the level matches a case.
                ScaleTweenComplete();
		}

		// | eggypot
		if(IsEggyPotCube())
		{
			GameObject obj;
			
			obj = GameObject.Instantiate(FruitChainPrefab) as GameObject;
			obj.transform.parent = transform;
				_eggyPotBg= obj.GetComponent(typeof(UISprite)) as UISprite;
				_eggyPotBg.spriteName = "CubeEggyPotBg";
				// The pot background at depth 13 sits under the eggs at 14, so eggs always draw in
				// front of it.
				_eggyPotBg.depth = 13;
				_eggyPotBg.transform.localScale = new Vector3 (72,72,1f);
				_eggyPotBg.transform.localPosition = new Vector3 (0f,0f,0f);
				
			obj = GameObject.Instantiate(FruitChainPrefab) as GameObject;

			obj.transform.parent = transform;
				_eggyEgg1 = obj.GetComponent(typeof(UISprite)) as UISprite;
				_eggyEgg1.spriteName = "CubeEggy-1";
				_eggyEgg1.depth = 14;
				_eggyEgg1.transform.localScale = new Vector3 (30,30,1f);
				_eggyEgg1.transform.localPosition = new Vector3 (-15,-1.0f,0f);
				// Base positions are stored before any jitter is applied. Jitter is always
				// computed from these, so it never drifts.
				_eggyEggOrigPosition1 = _eggyEgg1.transform.localPosition;
				
			obj = GameObject.Instantiate(FruitChainPrefab) as GameObject;
			obj.transform.parent = transform;
				_eggyEgg2 = obj.GetComponent(typeof(UISprite)) as UISprite;
				_eggyEgg2.spriteName = "CubeEggy-1";
				_eggyEgg2.depth = 14;
				_eggyEgg2.transform.localScale = new Vector3 (30,30,1f);
				_eggyEgg2.transform.localPosition = new Vector3 (15f,-1.0f,0f);
				_eggyEggOrigPosition2 = _eggyEgg2.transform.localPosition;
				
			obj = GameObject.Instantiate(FruitChainPrefab) as GameObject;
			obj.transform.parent = transform;
				_eggyEgg3 = obj.GetComponent(typeof(UISprite)) as UISprite;
				_eggyEgg3.spriteName = "CubeEggy-1";
				_eggyEgg3.depth = 14;
				_eggyEgg3.transform.localScale = new Vector3 (30,30,1f);
				_eggyEgg3.transform.localPosition = new Vector3 (0f,-9.0f,0f);
				_eggyEggOrigPosition3 = _eggyEgg3.transform.localPosition;

            // Sets the initial egg visibility for the current level right after the sprites exist.
            // It would fail if called before they are created.
            UpdateEggyPotAnim();
		}
		
		// | windmill
		if(IsWindmillCube())
		{
            // The sections hang under this empty wrapper, so rotating the wrapper spins all of
            // them together as one.
            _windmillWrapperObj = new GameObject();
            _windmillWrapperObj.transform.parent = transform;
            _windmillWrapperObj.transform.localPosition = new Vector3(0, 0, 0);
            _windmillWrapperObj.transform.localScale = new Vector3(1f, 1f, 1f);

            // A section count of exactly 5 turns on the sixth-section flag. Any other count leaves
            // the flag as it was.
            if (WindmillSecNum == 5)
            {
                _windmillSec6Flag = true;  
            }

			GameObject obj;
			
			// | section1
			obj = GameObject.Instantiate(FruitChainPrefab) as GameObject;
			obj.transform.parent = _windmillWrapperObj.transform;
				_windmillSec1 = obj.GetComponent(typeof(UISprite)) as UISprite;
				_windmillSec1.spriteName = "CubeWindmill-s1";
				_windmillSec1.depth = 17;
				_windmillSec1.transform.localScale = new Vector3 (72,72,1f);
				_windmillSec1.transform.localPosition = new Vector3 (0.0f,0.0f,0f);
			
            // | 6-th section
            obj = GameObject.Instantiate(FruitChainPrefab) as GameObject;
            obj.transform.parent = _windmillWrapperObj.transform;
            _windmillSec6 = obj.GetComponent(typeof(UISprite)) as UISprite;
            _windmillSec6.spriteName = "CubeWindmill-s6";
            _windmillSec6.depth = 18;
            _windmillSec6.transform.localScale = new Vector3(72, 72, 1f);
            _windmillSec6.transform.localPosition = new Vector3(0.0f, 0.0f, 0f);
                // | section2
                obj = GameObject.Instantiate(FruitChainPrefab) as GameObject;
			obj.transform.parent = _windmillWrapperObj.transform;
				_windmillSec2 = obj.GetComponent(typeof(UISprite)) as UISprite;
				_windmillSec2.spriteName = "CubeWindmill-s2";
				_windmillSec2.depth = 19;
				_windmillSec2.transform.localScale = new Vector3 (72,72,1f);
				_windmillSec2.transform.localPosition = new Vector3 (0.0f,0.0f,0f);
				
			// | section3
			obj = GameObject.Instantiate(FruitChainPrefab) as GameObject;
			obj.transform.parent = _windmillWrapperObj.transform;
				_windmillSec3 = obj.GetComponent(typeof(UISprite)) as UISprite;
				_windmillSec3.spriteName = "CubeWindmill-s3";
				_windmillSec3.depth = 20;
				_windmillSec3.transform.localScale = new Vector3 (72,72,1f);
				_windmillSec3.transform.localPosition = new Vector3 (0.0f,0.0f,0f);
				
			// | section4
			obj = GameObject.Instantiate(FruitChainPrefab) as GameObject;
			obj.transform.parent = _windmillWrapperObj.transform;
				_windmillSec4 = obj.GetComponent(typeof(UISprite)) as UISprite;
				_windmillSec4.spriteName = "CubeWindmill-s4";
				_windmillSec4.depth = 21;
				_windmillSec4.transform.localScale = new Vector3 (72,72,1f);
				_windmillSec4.transform.localPosition = new Vector3 (0.0f,0.0f,0f);

			// | section5
			obj = GameObject.Instantiate(FruitChainPrefab) as GameObject;
			obj.transform.parent = _windmillWrapperObj.transform;
				_windmillSec5_1 = obj.GetComponent(typeof(UISprite)) as UISprite;
				_windmillSec5_1.spriteName = "CubeWindmill-s51";
				// Part 1 of section 5 (depth 16) draws behind every other section, and part 2
				// (depth 22) draws in front of them.
				_windmillSec5_1.depth = 16;
				_windmillSec5_1.transform.localScale = new Vector3 (72,72,1f);
				_windmillSec5_1.transform.localPosition = new Vector3 (0.0f,0.0f,0f);
				
			obj = GameObject.Instantiate(FruitChainPrefab) as GameObject;
			obj.transform.parent = _windmillWrapperObj.transform;
				_windmillSec5_2 = obj.GetComponent(typeof(UISprite)) as UISprite;
				_windmillSec5_2.spriteName = "CubeWindmill-s52";
				_windmillSec5_2.depth = 22;
				_windmillSec5_2.transform.localScale = new Vector3 (72,72,1f);
				_windmillSec5_2.transform.localPosition = new Vector3 (0.0f,0.0f,0f);
				
			// | wind mill ball
			obj = GameObject.Instantiate(FruitChainPrefab) as GameObject;
			// Parented to the tile rather than the wrapper, so the centre stays still while the
			// sections rotate.
			obj.transform.parent = transform;
				_windmillBall = obj.GetComponent(typeof(UISprite)) as UISprite;
				_windmillBall.spriteName = "CubeWindmill-center";
				_windmillBall.depth = 23;
				_windmillBall.transform.localScale = new Vector3 (72,72,1f);
				_windmillBall.transform.localPosition = new Vector3 (0.0f,0.0f,0f);
				
			// Applies the section flags right away. Sections whose flag is off become invisible
			// before the first frame.
			UpdateWindmillSecs();
			// Read after setup so it holds the wrapper's unrotated starting rotation.
			_windmillOrigRotation = _windmillWrapperObj.transform.localRotation;
		}
		
		if(IsSoapCube())
		{
			GameObject obj;
			
			obj = GameObject.Instantiate(soapPaoEffectPrefab) as GameObject;
			// The world position is set before parenting, and parenting keeps world position, so
			// the effect stays 0.1 units nearer along z than the tile.
			obj.transform.position = new Vector3(this.transform.position.x,this.transform.position.y,this.transform.position.z - 0.1f);
			obj.transform.parent = transform;
		}
	}

    /// <summary>
    /// Shows one more egg per level above 1 and shakes the visible eggs around their base
    /// positions. Calling it every frame produces a continuous tremble.
    /// </summary>
    public void UpdateEggyPotAnim()
    {
        if (!IsEggyPotCube())
        {
            return;
        }

        // A level outside 1 to 4 matches no branch and leaves the eggs as they were.
        if (_eggyPotLevel == 1)
        {
            _eggyEgg1.alpha = 0.0f;
            _eggyEgg2.alpha = 0.0f;
            _eggyEgg3.alpha = 0.0f;
        }

        if (_eggyPotLevel == 2)
        {
            _eggyEgg1.alpha = 1f;
            _eggyEgg2.alpha = 0.0f;
            _eggyEgg3.alpha = 0.0f;
            // The shake range grows with level: ±0.6 at level 2, ±1.2 at level 3 and ±1.8 at level
            // 4. Z is always forced to 1.
            _eggyEgg1.transform.localPosition = new Vector3(_eggyEggOrigPosition1.x + UnityEngine.Random.Range(-0.6f, 0.6f), _eggyEggOrigPosition1.y + UnityEngine.Random.Range(-0.6f, 0.6f), 1.0f);
            
        }

        if (_eggyPotLevel == 3)
        {
            _eggyEgg1.alpha = 1f;
            _eggyEgg2.alpha = 1f;
            _eggyEgg3.alpha = 0.0f;
            _eggyEgg1.transform.localPosition = new Vector3(_eggyEggOrigPosition1.x + UnityEngine.Random.Range(-1.2f, 1.2f), _eggyEggOrigPosition1.y + UnityEngine.Random.Range(-1.2f, 1.2f), 1.0f);
            _eggyEgg2.transform.localPosition = new Vector3(_eggyEggOrigPosition2.x + UnityEngine.Random.Range(-1.2f, 1.2f), _eggyEggOrigPosition2.y + UnityEngine.Random.Range(-1.2f, 1.2f), 1.0f);
        }

        if (_eggyPotLevel == 4)
        {
            _eggyEgg1.alpha = 1f;
            _eggyEgg2.alpha = 1f;
            _eggyEgg3.alpha = 1f;
            _eggyEgg1.transform.localPosition = new Vector3(_eggyEggOrigPosition1.x + UnityEngine.Random.Range(-1.8000001f, 1.8000001f), _eggyEggOrigPosition1.y + UnityEngine.Random.Range(-1.8000001f, 1.8000001f), 1.0f);
            _eggyEgg2.transform.localPosition = new Vector3(_eggyEggOrigPosition2.x + UnityEngine.Random.Range(-1.8000001f, 1.8000001f), _eggyEggOrigPosition2.y + UnityEngine.Random.Range(-1.8000001f, 1.8000001f), 1.0f);
            _eggyEgg3.transform.localPosition = new Vector3(_eggyEggOrigPosition3.x + UnityEngine.Random.Range(-1.8000001f, 1.8000001f), _eggyEggOrigPosition3.y + UnityEngine.Random.Range(-1.8000001f, 1.8000001f), 1.0f);
        }
    }

    
    /// <summary>
    /// Sections with their flag set fade in by the constant times the frame time on each call.
    /// Sections without it snap straight to invisible, so this must be called every frame to finish
    /// a fade.
    /// </summary>
    public void UpdateWindmillSecs()
	{
        if (_windmillSec1Flag)
        {
            // The increment depends on frame time. At 60 fps, each call adds about 1/60 of the
            // constant.
            _windmillSec1.alpha += WINDMILL_ALPHA_MINUSE_ACC * Time.deltaTime;
        }
        else
        {
            _windmillSec1.alpha = 0f;
        }
        if (_windmillSec2Flag)
        {
            _windmillSec2.alpha += WINDMILL_ALPHA_MINUSE_ACC * Time.deltaTime;
        }
        else
        {
            _windmillSec2.alpha = 0f;
        }

        if (_windmillSec3Flag)
        {
            _windmillSec3.alpha += WINDMILL_ALPHA_MINUSE_ACC * Time.deltaTime;
        }
        else
        {
            _windmillSec3.alpha = 0f;
        }
        if (_windmillSec4Flag)
        {
            _windmillSec4.alpha += WINDMILL_ALPHA_MINUSE_ACC * Time.deltaTime;
        }
        else
        {
            _windmillSec4.alpha = 0f;
        }
        if (_windmillSec5Flag)
        {
            // Both parts of section 5 share one flag, so they always fade together.
            _windmillSec5_1.alpha += WINDMILL_ALPHA_MINUSE_ACC * Time.deltaTime;
            _windmillSec5_2.alpha += WINDMILL_ALPHA_MINUSE_ACC * Time.deltaTime;
        }
        else
        {
            _windmillSec5_1.alpha = 0f;
            _windmillSec5_2.alpha = 0f;
        }

        if (_windmillSec6Flag)
        {
            _windmillSec6.alpha += WINDMILL_ALPHA_MINUSE_ACC * Time.deltaTime;
        }
        else
        {
            _windmillSec6.alpha = 0f;
        }
    }
    public bool PiggyTarget
    {
        get
        {
            return _piggyTarget;
        }
        set
        {
            _piggyTarget = value;
        }
    }

    public bool PumpkinTarget
    {
        get
        {
            return _pumpkinTarget;
        }
        set
        {
            _pumpkinTarget = value;
        }
    }

    private void InitPiggyAnimSprite()
    {
        // The null check makes repeated calls safe and prevents a second sprite from being
        // created.
        if (IsPiggyCube3() && _piggySprite == null)
        {
            GameObject obj;
            obj = GameObject.Instantiate(FruitChainPrefab) as GameObject;
            obj.transform.parent = transform;
            _piggySprite = obj.GetComponent(typeof(UISprite)) as UISprite;
            _piggySprite.spriteName = "CubePiggy_dot";
            _piggySprite.depth = 16;
            _piggySprite.transform.localScale = new Vector3(18f, 20f, 1f);
            _piggySprite.transform.localPosition = new Vector3(10f, 8f, 0f);
        }
    }

    /// <summary>
    /// Reached first from Start and then from each tween's onComplete. The flag flips every time,
    /// so each tween runs opposite to the previous one.
    /// </summary>
    private void ScaleTweenComplete()
    {
        _ballScaleDirectionFlag = !_ballScaleDirectionFlag;

        // A level outside 1 to 3 starts no tween, which ends the loop at the current scale.
        switch(_ballSpotLevel)
        {
            case 1:
                // Levels 1 and 2 pulse between 10 and 20 units, one leg lasting the tween time.
                iTween.ScaleTo(_ballSpotSprite.gameObject, iTween.Hash("scale", !_ballScaleDirectionFlag ? new Vector3(10f, 10f, 1f) : new Vector3(20f, 20f, 1f), "time", BALL_SPOT_SCALE_TWEEN_TIME, "islocal", true, "easetype", iTween.EaseType.linear, "onComplete", "ScaleTweenComplete", "onCompleteTarget", this.gameObject));
                break;
            case 2:
                iTween.ScaleTo(_ballSpotSprite.gameObject, iTween.Hash("scale", !_ballScaleDirectionFlag ? new Vector3(10f, 10f, 1f) : new Vector3(20f, 20f, 1f), "time", BALL_SPOT_SCALE_TWEEN_TIME, "islocal", true, "easetype", iTween.EaseType.linear, "onComplete", "ScaleTweenComplete", "onCompleteTarget", this.gameObject));
                break;
            case 3:
                iTween.ScaleTo(_ballSpotSprite.gameObject, iTween.Hash("scale", !_ballScaleDirectionFlag ? new Vector3(WINDMILL_ROTATE_MIN_SPEED, WINDMILL_ROTATE_MIN_SPEED, 1f) : new Vector3(50f, 50f, 1f), "time", BALL_SPOT_SCALE_TWEEN_TIME, "islocal", true, "easetype", iTween.EaseType.linear, "onComplete", "ScaleTweenComplete", "onCompleteTarget", this.gameObject));
                break;
        }

    }

    public bool Focus
    {
        get
        {
            return _focus;
        }
        set
        {
            _focus = value;
        }
    }
}
