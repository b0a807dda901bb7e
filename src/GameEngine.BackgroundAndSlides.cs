using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public partial class GameEngine : MonoBehaviour {

  void GenerateGameBackground()
  {
    GenerateGameTileBackground();

    GenerateGameDiamondTipsShadow();

    //First Background Background.
    if (_background1Panel != null)
    {
      _background1Panel.gameObject.SetActive(true);
      _backgroundTilePanel.gameObject.SetActive(true);
    }

    int rowSize = row;
    int columSize = colum;
    // The arrays get at least 10 rows and 9 columns even on smaller stages. For example, a 7x6
    // stage gets 10x9 arrays, while the tile loop below still fills only row x colum.
    if (rowSize < 10)
    {
      rowSize = 10;
    }
    if (columSize < 9)
    {
      columSize = 9;
    }

    _backgroundBlock = new GameObject[rowSize, columSize];
    
    _backgroundFrameArrow = new GameObject[rowSize, columSize];
    _backgroundFrameBorderRight = new GameObject[rowSize, columSize];
    _backgroundFrameBorderBottom = new GameObject[rowSize, columSize];
    _backgroundFrameColor = new GameObject[rowSize, columSize];
    _backgroundFrameVolutionIn = new GameObject[rowSize, columSize];
    _backgroundFrameVolutionOut = new GameObject[rowSize, columSize];
    _backgroundFrameSand = new GameObject[rowSize, columSize];
    _backgroundFramePao = new GameObject[rowSize, columSize];

    backgroundBlockDestroyFlag = new bool[rowSize, columSize];

    // The border flags are one larger in each dimension, so an index equal to the row or column
    // count stays in range. For example, 10x9 gives 11x10.
    _backgroundFrameBorderBottomDestroyFlag = new bool[rowSize + 1, columSize + 1];
    _backgroundFrameBorderRightDestroyFlag = new bool[rowSize + 1, columSize + 1];

    shadowRowFlag = new bool[rowSize];
    shadowColumFlag = new bool[columSize];

    // Runs only after every frame array and flag above has been allocated.
    GenerateGameFrameBackground();
    // The loops use the real board size, not the padded array size.
    for (int x = 0; x < row; x++)
    {
      for (int y = 0; y < colum; y++)
      {
        if(testCube)
        {
          GameObject cubeTest = (GameObject)Instantiate(cubeTestPrefab);
          cubeTest.transform.parent = _backgroundPanel.transform;
          cubeTest.transform.localScale = new Vector3(48, 48, 1);
          cubeTest.transform.localPosition = new Vector3(y * tileWidth, x * tileHeight, -4);
          CubeTestScript cubeTestScript = cubeTest.GetComponent(typeof(CubeTestScript)) as CubeTestScript;
          cubeTestScript.SetCoordinates(x, y);
        }

        //Backgrounds.

        GameObject tmpCube = (GameObject)Instantiate(cubeBackgroundPrefab);
        // The tile is stored before the type checks. For wall, gold, blank and unmatched cells the
        // object is destroyed below, so the array keeps a destroyed reference that Unity compares
        // as equal to null.
        _backgroundBlock[x, y] = tmpCube;
        tmpCube.transform.parent = _backgroundPanel.transform;
      
        tmpCube.transform.localScale = new Vector3(tileWidth, tileHeight, 1);
        tmpCube.transform.localPosition = new Vector3(y * tileWidth, x * tileHeight, 1);
        UISprite sp = tmpCube.GetComponent(typeof(UISprite)) as UISprite;
        // The first matching check wins, in this order: sun, then wall, then mud levels 1 to 4,
        // then gold, then blank. A cell that reports both Mud1 and Mud2 gets the Mud1 sprite.
        if(StageManager.GetInstance().BackgroundSun(x, y))
        {
          sp.spriteName = "cubeSun";
          sp.alpha = 1;
        }
        else if(StageManager.GetInstance().BackgroundBlockWall(x, y))
        {
          Destroy(sp.gameObject);
        }
        else if (StageManager.GetInstance().BackgroundMud1(x, y)
          || StageManager.GetInstance().BackgroundBlankNoCubeMud1(x, y) || StageManager.GetInstance().BackgroundBugMud1(x, y)
          || StageManager.GetInstance().BackgroundBlankMushroom1Mud1(x, y) || StageManager.GetInstance().BackgroundBlankMushroom2Mud1(x, y) || StageManager.GetInstance().BackgroundBlankMushroom3Mud1(x, y) || StageManager.GetInstance().BackgroundBlankMushroom4Mud1(x, y) || StageManager.GetInstance().BackgroundBlankMushroom5Mud1(x, y)
          || StageManager.GetInstance().BackgroundChain1Mud1(x, y) || StageManager.GetInstance().BackgroundChain2Mud1(x, y) || StageManager.GetInstance().BackgroundChain3Mud1(x, y) || StageManager.GetInstance().BackgroundChain4Mud1(x, y) || StageManager.GetInstance().BackgroundChain5Mud1(x, y)
          || StageManager.GetInstance().BackgroundCloudWall1Mud1(x, y) || StageManager.GetInstance().BackgroundCloudWall2Mud1(x, y) || StageManager.GetInstance().BackgroundCloudWall3Mud1(x, y)
          || StageManager.GetInstance().BackgroundMusk1Mud1(x, y) || StageManager.GetInstance().BackgroundMusk2Mud1(x, y) || StageManager.GetInstance().BackgroundMusk3Mud1(x, y)
          || StageManager.GetInstance().BackgroundDMuskMud1(x, y)
          || StageManager.GetInstance().BackgroundEnemy1Mud1(x, y) || StageManager.GetInstance().BackgroundEnemy2Mud1(x, y) || StageManager.GetInstance().BackgroundEnemy3Mud1(x, y)
          || StageManager.GetInstance().BackgroundCloudChain1Mud1(x, y) || StageManager.GetInstance().BackgroundCloudChain2Mud1(x, y) || StageManager.GetInstance().BackgroundCloudChain3Mud1(x, y)
          || StageManager.GetInstance().BackgroundKeyCloudChain1Mud1(x, y) || StageManager.GetInstance().BackgroundKeyCloudChain2Mud1(x, y) || StageManager.GetInstance().BackgroundKeyCloudChain3Mud1(x, y)
          || StageManager.GetInstance().BackgroundFrameMud1(x, y))
        {
          sp.spriteName = "CubeMud1";
          sp.alpha = 1;

          sp.transform.localPosition =
            new Vector3(sp.transform.localPosition.x, sp.transform.localPosition.y, sp.transform.localPosition.z);

          // All mud levels share depth 10.
          sp.depth = 10;
        }
        else if (StageManager.GetInstance().BackgroundMud2(x, y)
          || StageManager.GetInstance().BackgroundBlankNoCubeMud2(x, y) || StageManager.GetInstance().BackgroundBugMud2(x, y)
          || StageManager.GetInstance().BackgroundBlankMushroom1Mud2(x, y) || StageManager.GetInstance().BackgroundBlankMushroom2Mud2(x, y) || StageManager.GetInstance().BackgroundBlankMushroom3Mud2(x, y) || StageManager.GetInstance().BackgroundBlankMushroom4Mud2(x, y) || StageManager.GetInstance().BackgroundBlankMushroom5Mud2(x, y)
          || StageManager.GetInstance().BackgroundChain1Mud2(x, y) || StageManager.GetInstance().BackgroundChain2Mud2(x, y) || StageManager.GetInstance().BackgroundChain3Mud2(x, y) || StageManager.GetInstance().BackgroundChain4Mud2(x, y) || StageManager.GetInstance().BackgroundChain5Mud2(x, y)
          || StageManager.GetInstance().BackgroundCloudWall1Mud2(x, y) || StageManager.GetInstance().BackgroundCloudWall2Mud2(x, y) || StageManager.GetInstance().BackgroundCloudWall3Mud2(x, y)
          || StageManager.GetInstance().BackgroundMusk1Mud2(x, y) || StageManager.GetInstance().BackgroundMusk2Mud2(x, y) || StageManager.GetInstance().BackgroundMusk3Mud2(x, y)
          || StageManager.GetInstance().BackgroundDMuskMud2(x, y)
          || StageManager.GetInstance().BackgroundEnemy1Mud2(x, y) || StageManager.GetInstance().BackgroundEnemy2Mud2(x, y) || StageManager.GetInstance().BackgroundEnemy3Mud2(x, y)
          || StageManager.GetInstance().BackgroundCloudChain1Mud2(x, y) || StageManager.GetInstance().BackgroundCloudChain2Mud2(x, y) || StageManager.GetInstance().BackgroundCloudChain3Mud2(x, y)
          || StageManager.GetInstance().BackgroundKeyCloudChain1Mud2(x, y) || StageManager.GetInstance().BackgroundKeyCloudChain2Mud2(x, y) || StageManager.GetInstance().BackgroundKeyCloudChain3Mud2(x, y)
          || StageManager.GetInstance().BackgroundFrameMud2(x, y))
        {
          sp.spriteName = "CubeMud2";
          sp.alpha = 1;

          sp.transform.localPosition =
            new Vector3(sp.transform.localPosition.x, sp.transform.localPosition.y, sp.transform.localPosition.z);
          
          sp.depth = 10;
        }
        else if (StageManager.GetInstance().BackgroundMud3(x, y)
          || StageManager.GetInstance().BackgroundBlankNoCubeMud3(x, y) || StageManager.GetInstance().BackgroundBugMud3(x, y)
          || StageManager.GetInstance().BackgroundBlankMushroom1Mud3(x, y) || StageManager.GetInstance().BackgroundBlankMushroom2Mud3(x, y) || StageManager.GetInstance().BackgroundBlankMushroom3Mud3(x, y) || StageManager.GetInstance().BackgroundBlankMushroom4Mud3(x, y) || StageManager.GetInstance().BackgroundBlankMushroom5Mud3(x, y)
          || StageManager.GetInstance().BackgroundChain1Mud3(x, y) || StageManager.GetInstance().BackgroundChain2Mud3(x, y) || StageManager.GetInstance().BackgroundChain3Mud3(x, y) || StageManager.GetInstance().BackgroundChain4Mud3(x, y) || StageManager.GetInstance().BackgroundChain5Mud3(x, y)
          || StageManager.GetInstance().BackgroundCloudWall1Mud3(x, y) || StageManager.GetInstance().BackgroundCloudWall2Mud3(x, y) || StageManager.GetInstance().BackgroundCloudWall3Mud3(x, y)
          || StageManager.GetInstance().BackgroundMusk1Mud3(x, y) || StageManager.GetInstance().BackgroundMusk2Mud3(x, y) || StageManager.GetInstance().BackgroundMusk3Mud3(x, y)
          || StageManager.GetInstance().BackgroundDMuskMud3(x, y)
          || StageManager.GetInstance().BackgroundEnemy1Mud3(x, y) || StageManager.GetInstance().BackgroundEnemy2Mud3(x, y) || StageManager.GetInstance().BackgroundEnemy3Mud3(x, y)
          || StageManager.GetInstance().BackgroundCloudChain1Mud3(x, y) || StageManager.GetInstance().BackgroundCloudChain2Mud3(x, y) || StageManager.GetInstance().BackgroundCloudChain3Mud3(x, y)
          || StageManager.GetInstance().BackgroundKeyCloudChain1Mud3(x, y) || StageManager.GetInstance().BackgroundKeyCloudChain2Mud3(x, y) || StageManager.GetInstance().BackgroundKeyCloudChain3Mud3(x, y)
          || StageManager.GetInstance().BackgroundFrameMud3(x, y))
        {
          sp.spriteName = "CubeMud3";
          sp.alpha = 1;

          sp.transform.localPosition =
            new Vector3(sp.transform.localPosition.x, sp.transform.localPosition.y, sp.transform.localPosition.z);

          sp.depth = 10;
        }
        else if (StageManager.GetInstance().BackgroundMud4(x, y)
          || StageManager.GetInstance().BackgroundBlankNoCubeMud4(x, y) || StageManager.GetInstance().BackgroundBugMud4(x, y)
          || StageManager.GetInstance().BackgroundBlankMushroom1Mud4(x, y) || StageManager.GetInstance().BackgroundBlankMushroom2Mud4(x, y) || StageManager.GetInstance().BackgroundBlankMushroom3Mud4(x, y) || StageManager.GetInstance().BackgroundBlankMushroom4Mud4(x, y) || StageManager.GetInstance().BackgroundBlankMushroom5Mud4(x, y)
          || StageManager.GetInstance().BackgroundChain1Mud4(x, y) || StageManager.GetInstance().BackgroundChain2Mud4(x, y) || StageManager.GetInstance().BackgroundChain3Mud4(x, y) || StageManager.GetInstance().BackgroundChain4Mud4(x, y) || StageManager.GetInstance().BackgroundChain5Mud4(x, y)
          || StageManager.GetInstance().BackgroundCloudWall1Mud4(x, y) || StageManager.GetInstance().BackgroundCloudWall2Mud4(x, y) || StageManager.GetInstance().BackgroundCloudWall3Mud4(x, y)
          || StageManager.GetInstance().BackgroundMusk1Mud4(x, y) || StageManager.GetInstance().BackgroundMusk2Mud4(x, y) || StageManager.GetInstance().BackgroundMusk3Mud4(x, y)
          || StageManager.GetInstance().BackgroundDMuskMud4(x, y)
          || StageManager.GetInstance().BackgroundEnemy1Mud4(x, y) || StageManager.GetInstance().BackgroundEnemy2Mud4(x, y) || StageManager.GetInstance().BackgroundEnemy3Mud4(x, y)
          || StageManager.GetInstance().BackgroundCloudChain1Mud4(x, y) || StageManager.GetInstance().BackgroundCloudChain2Mud4(x, y) || StageManager.GetInstance().BackgroundCloudChain3Mud4(x, y)
          || StageManager.GetInstance().BackgroundKeyCloudChain1Mud4(x, y) || StageManager.GetInstance().BackgroundKeyCloudChain2Mud4(x, y) || StageManager.GetInstance().BackgroundKeyCloudChain3Mud4(x, y)
          || StageManager.GetInstance().BackgroundFrameMud4(x, y))
        {
          sp.spriteName = "CubeMud4";
          sp.alpha = 1;

          sp.transform.localPosition =
            new Vector3(sp.transform.localPosition.x, sp.transform.localPosition.y, sp.transform.localPosition.z);
          
          sp.depth = 10;
        }
        else if(StageManager.GetInstance().BackgroundBlockGold(x, y))
        {
          sp.alpha = 0;

          Destroy(sp.gameObject);
        }
        else if(StageManager.GetInstance().BackgroundBlockBlank(x, y))
        {
          sp.alpha = 0;

          Destroy(sp.gameObject);
        }
        else
        {
          sp.alpha = 0;

          Destroy(sp.gameObject);
        }
      }
    }

    // Runs once, after every tile has been created or removed.
    SetAllCubePowerUnShadow();
  }
  
  public Vector3 GetCubePosition(int x, int y)
  {
    // The cell centre in panel-local space. x is the row and maps to the vertical axis; y is the
    // column and maps to the horizontal axis. For example, with 80-unit tiles, cell (2,3) centres
    // at (280, 200).
    return new Vector3(y * tileWidth + tileWidth / 2, x * tileHeight + tileHeight / 2, -0.5f);
  }

  public Vector3 GetCubeWorldPosition(int x, int y)
  {
    // Tile size is scaled by this object's local scale and offset from the game panel's world
    // position, so the result is in world space.
    float width = tileWidth * base.transform.localScale.x;
    float height = tileHeight * base.transform.localScale.y;

    return new Vector3(
        _gamePanel.transform.position.x + y * width + width / 2, 
        _gamePanel.transform.position.y + x * height + height / 2, 
        -0.5f);
  }

  public float GetCubeMoveSpeed()
  {
    // This is the distance per frame. GetCubeFallSpeed returns the raw per-second value without
    // the frame time.
    return _cubeMoveSpeed * Time.deltaTime;
  }
  
  public float GetCubeFallSpeed()
  {
    return _cubeMoveSpeed;
  }

  /// <summary>
  /// Finds the highest row in column yCo that is neither wall nor fixed; the ascending loop keeps
  /// the last match. If the column has no such cell the result stays 0. The column value can never
  /// exceed the board-wide top, so this is true only when the two are equal, or when both are 0.
  /// </summary>
  public bool CanTouchToppestRow(int yCo)
  {
    int toppestRow = 0;
    for(int xCo = 0; xCo < row; xCo++)
    {
      if(StageManager.GetInstance().BackgroundBlockWall(xCo, yCo))
      {
        continue;
      }
      
      if(IsCubeFixed(xCo, yCo))
      {
        continue;
      }

      toppestRow = xCo;
    }
    
    if(toppestRow >= GetToppestRow())
    {
      return true;
    }
    
    return false;
  }

  /// <summary>
  /// Scans from the top row down and returns the first row holding any cell that is neither wall
  /// nor fixed. It returns 0 when nothing qualifies, which callers cannot tell apart from row 0
  /// being playable.
  /// </summary>
  public int GetToppestRow()
  {
    for(int xCo = row - 1; xCo >= 0; xCo--)
    {
      for(int yCo = 0; yCo < colum; yCo++)
      {
        if(StageManager.GetInstance().BackgroundBlockWall(xCo, yCo))
        {
          continue;
        }
        
        if(IsCubeFixed(xCo, yCo))
        {
          continue;
        }

        return xCo;
      }
    }
    
    return 0;
  }

  void DestoryCubesAboveRow()
  {
    // Cubes are collected first and removed afterwards, because removing from allCubes inside its
    // own foreach would break the enumerator.
    ArrayList delCubesArray = new ArrayList();
    foreach (GameObject objCube in allCubes)
    {
      GameCube gameCubeScript = objCube.GetComponent(typeof(GameCube)) as GameCube;
      // A row coordinate at or beyond row means the cube sits above the board.
      if (gameCubeScript.GetCOX() >= row)
      {
        delCubesArray.Add(objCube);
      }
    }

    foreach (GameObject objCube in delCubesArray)
    {
      allCubes.Remove(objCube);

      Destroy(objCube);
    }
  }
  
  void CheckEmptyCubeAll()
  {
    // Only rows from the current window start upward are refilled; rows below the window are left
    // alone.
    for (int xCo = _currentWindowStartRow; xCo < row; xCo++)
    {
      for (int yCo = 0; yCo < colum; yCo++)
      {
        if(StageManager.GetInstance().BackgroundBlockWall(xCo, yCo))
        {
          continue;
        }
        
        if(IsCubeFixed(xCo, yCo))
        {
          continue;
        }
        
        // A cell that already has a cube heading into it is skipped, so it is not pulled twice.
        if(HaveCubeWithTarget(xCo, yCo))
        {
          continue;
        }

        // Only an empty cell asks the cell above to drop into it.
        if (_cubeData[xCo, yCo] == null)
        {
          FallOneLevel(xCo, yCo);
        }
      }
    }
  }
  
  /// <summary>
  /// Performs at most one diagonal slide per call and returns true as soon as it moves a cube, so
  /// the caller repeats until it gets false. It does nothing while the view window is moving.
  /// </summary>
  bool CheckEmptyCubeSlide()
  {
    if(IsViewWindowMoving())
    {
      return false;
    }

    for (int xCo = _currentWindowStartRow; xCo < row; xCo++)
    {
      for (int yCo = 0; yCo < colum; yCo++)
      {
        if(StageManager.GetInstance().BackgroundBlockWall(xCo, yCo))
        {
          continue;
        }

        if(HaveCubeWithTarget(xCo, yCo))
        {
          continue;
        }

        // An empty cell whose cell above is a wall cannot be refilled straight down, so it takes a
        // cube diagonally from the row above.
        if (_cubeData[xCo, yCo] == null
          && StageManager.GetInstance().BackgroundBlockWall(xCo + 1, yCo))
        {
          bool leftPriority = false;
          // The integer Range excludes its maximum, so this yields 1 or 2 with even odds. The
          // result picks which diagonal side is tried first.
          int random = UnityEngine.Random.Range(1, 3);
          if(random == 1)
          {
            leftPriority = true;
          }
          else
          {
            leftPriority = false;
          }

          if(leftPriority)
          {
            if (CubeValid(xCo + 1, yCo - 1))
            {
              GameCube cubeScript = _cubeData[xCo + 1, yCo - 1].GetComponent(typeof(GameCube)) as GameCube;
              // The cube gets its new cell first; then its old cell is passed to FallOneLevel so
              // the gap it leaves is refilled in turn.
              cubeScript.SetGameCoordinate(xCo, yCo);
              cubeScript.StartMove(1);
              FallOneLevel(xCo + 1, yCo - 1);
              return true;
            }
            else if (CubeValid(xCo + 1, yCo + 1))
            {
              GameCube cubeScript = _cubeData[xCo + 1, yCo + 1].GetComponent(typeof(GameCube)) as GameCube;
              cubeScript.SetGameCoordinate(xCo, yCo);
              cubeScript.StartMove(1);
              FallOneLevel(xCo + 1, yCo + 1);
              return true;
            }
          }
          else
          {
            if (CubeValid(xCo + 1, yCo + 1))
            {
              GameCube cubeScript = _cubeData[xCo + 1, yCo + 1].GetComponent(typeof(GameCube)) as GameCube;
              cubeScript.SetGameCoordinate(xCo, yCo);
              cubeScript.StartMove(1);
              FallOneLevel(xCo + 1, yCo + 1);
              return true;
            }
            else if (CubeValid(xCo + 1, yCo - 1))
            {
              GameCube cubeScript = _cubeData[xCo + 1, yCo - 1].GetComponent(typeof(GameCube)) as GameCube;
              cubeScript.SetGameCoordinate(xCo, yCo);
              cubeScript.StartMove(1);
              FallOneLevel(xCo + 1, yCo - 1);
              return true;
            }
          }
        }
      }
    }

    return false;
  }
  
  public void CheckDisappearAfterBossAttack()
  {
    StartCoroutine("CheckDisappearAfterBossAttackCo");
  }
  
  IEnumerator CheckDisappearAfterBossAttackCo()
  {
    // Waits 0.95 s before testing for an available swap. If none is found, the game is
    // reinitialised.
    yield return new WaitForSeconds(0.95f);

    if (!CheckIfCanSwitch())
    {
      Debug.Log("There is no swich after boss attack you can do. Should restart this game!!!");
      GameReinit();
    }
  }

  /// <summary>
  /// A cell is valid only inside the window rows and the columns, and when it is neither wall nor
  /// fixed.
  /// </summary>
  bool IsValidXY(int xCo, int yCo)
  {
    //out of scope
    if (xCo < _currentWindowStartRow || xCo >= row)
      return false;

    if (yCo < 0 || yCo >= colum)
      return false;

    if(StageManager.GetInstance().BackgroundBlockWall(xCo, yCo))
      return false;

    if(IsCubeFixed(xCo, yCo))
      return false;

    return true;
  }
  
  void SyncCubeDatas()
  {
    foreach (GameObject objCube in allCubes)
    {
      GameCube gameCubeScript = objCube.GetComponent(typeof(GameCube)) as GameCube;

      gameCubeScript.OutputUpdate();
    }
  }

  bool CheckFruitCanMoveTo(int xCo, int yCo)
  {
    if (xCo < _currentWindowStartRow || xCo >= row)
      return false;
    
    if (yCo < 0 || yCo >= colum)
      return false;

    if(StageManager.GetInstance().BackgroundBlockWall(xCo, yCo)
      || IsCubeFixed(xCo, yCo))
        return false;

    // An empty cell has no partner to swap with.
    if(_cubeData[xCo, yCo] == null)
      return false;

    GameCube cube = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;
    if (cube.IsNonDraggableCube())
    {
      return false;
    }

    return true;
  }

  void MoveFruitsTo(GameObject fruitObj, int xCo, int yCo)
  {
    if (xCo < _currentWindowStartRow || xCo >= row)
      return;
    
    if (yCo < 0 || yCo >= colum)
      return;

    if(StageManager.GetInstance().BackgroundBlockWall(xCo, yCo) || IsCubeFixed(xCo, yCo))
      return;

    if(_cubeData[xCo, yCo] == null)
      return;

    GameCube cube = _cubeData[xCo, yCo].GetComponent(typeof(GameCube)) as GameCube;

    if (cube.IsNonDraggableCube())
    {
      return;
    }

    // Both coordinates are read before either cube is reassigned, so the two cubes trade cells
    // exactly.
    int c1x = cube.GetCOX();
    int c1y = cube.GetCOY();
    
    GameCube fruit = fruitObj.GetComponent(typeof(GameCube)) as GameCube;
    int c2x = fruit.GetCOX();
    int c2y = fruit.GetCOY();
    
    //Can't exchage them if one of them is trapped by chain.
    if(fruit.TrappedType == 2)
    {
      return;
    }
    
    // Each cube takes the other's cell and both animate at the slow move speed.
    cube.SetGameCoordinate(c2x, c2y);
    cube.StartMoveSlow();

    fruit.SetGameCoordinate(c1x, c1y);
    fruit.StartMoveSlow();
  }

  public bool BugDestroyed
  {
    get
    {
      return this._bugDestroyed;
    }
    set
    {
      this._bugDestroyed = value;
    }
  }

  /// <summary>
  /// Spreads a bug from (xCo, yCo) into (tX, tY). Returns true when a bug was created or converted,
  /// and false when either cell is out of range or the target refuses.
  /// </summary>
  public bool BugDuplicateToCube(int xCo, int yCo, int tX, int tY)
  {
    if (xCo < _currentWindowStartRow || xCo >= row)
      return false;

    if (yCo < 0 || yCo >= colum)
      return false;

    if (tX < _currentWindowStartRow || tX >= row)
      return false;

    if (tY < 0 || tY >= colum)
      return false;

    // An empty target is filled only when its data value is 0 and it holds no wall, mushroom,
    // foam, fixed foam or hat.
    if (_cubeData[tX, tY] == null)
    {
      if(_data[tX, tY] == 0 && !StageManager.GetInstance().BackgroundBlockWall(tX, tY)
        && !IsCubeMushroom(tX, tY) && !IsCubeFoam(tX, tY) && !IsCubeFoamFix(tX, tY) && !IsCubeHat(tX, tY))
      {
        GameObject go = (GameObject)Instantiate(cubePrefab);
        go.transform.parent = _gamePanel.transform;
        go.transform.localScale = new Vector3(1, 1, 1);
        GameCube script = go.GetComponent(typeof(GameCube)) as GameCube;
        // The new piece starts at the source cell's position and moves to its target, so it
        // visibly crawls out of the source bug.
        script.transform.localPosition = GetCubePosition(xCo, yCo);
        script.SetGameCoordinate(tX, tY);
        script.SetCubeType((int)ECubeType.BugN, false);
        script.StartMoveSlow();

        // The piece is registered in allCubes and announced only after its type and target are
        // set.
        allCubes.Add(go);

        NotifyCubeBirth(go, (int)ECubeType.BugN, tX, tY);

        return true;
      }
      else
      {
        return false;
      }
    }

    GameCube cube = _cubeData[tX, tY].GetComponent(typeof(GameCube)) as GameCube;

    // Pieces that refuse duplication stay unchanged.
    if (cube.IsNonBugCanDuplicateCube())
    {
      return false;
    }

    //If is moving, destroying or falling, can't be moved to.
    if (cube.IsMoving() || cube.IsDestroying() || cube.IsFalling())
    {
      return false;
    }

    // The existing piece jumps to the source position, converts, and slides back to its own cell,
    // so the conversion looks like the bug spreading into it.
    cube.transform.localPosition = GetCubePosition(xCo, yCo);
    cube.SetCubeType((int)ECubeType.BugN, false);
    cube.StartMoveSlow();
    
    return true;
  }
  
  public void NotifyBombAt(int xCo, int yCo, int bType, GameCube cubeScript)
  {
    // Covers the 3x3 block around the centre, the centre included.
    for (int x = xCo - 1; x <= xCo + 1; x++)
    {
      for (int y = yCo - 1; y <= yCo + 1; y++)
      {
        // Rows are limited to the nine rows starting at the window start, not to the board's row
        // count.
        if (x < _currentWindowStartRow || x >= _currentWindowStartRow + 9)
          continue;

        if (y < 0 || y >= colum)
          continue;

        // Only cells with a non-negative reflected type and a reflected script are affected.
        if(cubesTypeReflection[x, y] >= 0
          && cubesScriptReflection[x, y] != null)
        {
          switch(bType)
          {
          //UFO Step2 change cubes to the system condition.
          case (int)ECubeType.UfoGreenStep2:
            // Only untrapped pieces of type 1 to 7, excluding 6, turn into bugs.
            if(cubesScriptReflection[x, y].GetCubeType() >= 1 && cubesScriptReflection[x, y].GetCubeType() <= 7 && cubesScriptReflection[x, y].GetCubeType() != 6
              && !cubesScriptReflection[x, y].Trapped)
            {
              cubesScriptReflection[x, y].SetCubeType((int)ECubeType.BugN, false);

              // Notifies without the follow-up check; a single pending check is requested after
              // the whole block.
              NotifyCubeTypeChangedNoCheck(x, y, (int)ECubeType.BugN, cubesScriptReflection[x, y]);
            }
            break;
        
          //Chain add 1~5 point to cube.
          case (int)ECubeType.ChainX:
            if(!cubesScriptReflection[x, y].Trapped)
            {
              int num = UnityEngine.Random.Range(1, 2);
              switch (num)
              {
              case 1:
                cubesScriptReflection[x, y].EnableChain1();
                break;
              case 2:
                cubesScriptReflection[x, y].EnableChain2();
                break;
              case 3:
                cubesScriptReflection[x, y].EnableChain3();
                break;
              case 4:
                cubesScriptReflection[x, y].EnableChain4();
                break;
              case 5:
                cubesScriptReflection[x, y].EnableChain5();
                break;
              default:
                break;
              }
            }
            break;
        
          //ChainCloud add 1~3 point to cube.
          case (int)ECubeType.ChainCloudX:
            if(!cubesScriptReflection[x, y].Trapped)
            {
              int num = UnityEngine.Random.Range(1, 2);
              switch (num)
              {
              case 1:
                cubesScriptReflection[x, y].EnableChainCloud1();
                break;
              case 2:
                cubesScriptReflection[x, y].EnableChainCloud2();
                break;
              case 3:
                cubesScriptReflection[x, y].EnableChainCloud3();
                break;
              default:
                break;
              }
            }
            break;
        
          //Tank Step2 change cubes to the power up.
          case (int)ECubeType.TankStep2:
            // The same type filter as the bug case: untrapped types 1 to 7, excluding 6.
            if(cubesScriptReflection[x, y].GetCubeType() >= 1 && cubesScriptReflection[x, y].GetCubeType() <= 7 && cubesScriptReflection[x, y].GetCubeType() != 6
              && !cubesScriptReflection[x, y].Trapped)
            {
              int num = UnityEngine.Random.Range(1, 2);
              switch (num)
              {
              case 1:
                cubesScriptReflection[x, y].SetCubeType((int)ECubeType.Power1, false);
                // Each converted power piece is given an output count of 1.
                cubesScriptReflection[x, y].OutputNum = 1;
                break;
              case 2:
                cubesScriptReflection[x, y].SetCubeType((int)ECubeType.Power2, false);
                cubesScriptReflection[x, y].OutputNum = 1;
                break;
              case 3:
                cubesScriptReflection[x, y].SetCubeType((int)ECubeType.Power3, false);
                cubesScriptReflection[x, y].OutputNum = 1;
                break;
              case 4:
                cubesScriptReflection[x, y].SetCubeType((int)ECubeType.Power4, false);
                cubesScriptReflection[x, y].OutputNum = 1;
                break;
              case 5:
                cubesScriptReflection[x, y].SetCubeType(BLOCKS_POWER_COLUM, false);
                cubesScriptReflection[x, y].OutputNum = 1;
                break;
              }
              // Reports the piece's type after conversion, not the type it had before.
              NotifyCubeTypeChangedNoCheck(x, y, cubesScriptReflection[x, y].GetCubeType(), cubesScriptReflection[x, y]);
            }
            break;
          }
        }
      }
    }

    //Trigger gui-check if one cube is moving.
    NotifyPendingCheckIfCanSwitch();
  }

  /// <summary>
  /// Counts arrow pieces currently moving; IsCubeArrowMoving reads it as a flag.
  /// </summary>
  public int CubeArrowMovingNum
  {
    get
    {
      return _cubeArrowMovingNum;
    }
    set
    {
      _cubeArrowMovingNum = value;    
    }
  }
  
  /// <summary>
  /// True while at least one arrow piece is still moving.
  /// </summary>
  public bool IsCubeArrowMoving()
  {
    return CubeArrowMovingNum > 0;
  }
}
