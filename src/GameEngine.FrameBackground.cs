using UnityEngine;

public partial class GameEngine : MonoBehaviour {
	
	  /// <summary>
	  /// Builds the whole background layer for the current stage in one pass over the grid. Every
	  /// object is parented to _backgroundPanel. Most are also stored in the per-kind arrays
	  /// indexed [row, column], so those arrays must be sized at least row by colum before this
	  /// runs. Each feature test below is independent, so one cell can receive borders, an arrow, a
	  /// mask, swirls, sand and bubbles together.
	  /// </summary>
	  private void GenerateGameFrameBackground () {
		
		    // i0 is the row and drives the y position, i1 is the column and drives x. With a 64 by
		    // 64 tile, cell (3, 2) has its centre at x = 128, y = 192 in panel space. All pieces
		    // use z = 1.0, so draw order between them comes only from the NGUI depth values.
		    for (int i0 = 0; i0 < row; i0++) {
			      for (int i1 = 0; i1 < colum; i1++) {
				        // These locals are reused by every block in the cell. Each block assigns
				        // them before reading them, so nothing from one feature carries into the
				        // next.
				        UISprite sprite ;
				        GameObject frame ;
				
				        // ---------------------------------------------------------------------------
				        //   borderBottom
				        // ---------------------------------------------------------------------------

				        if (StageManager.GetInstance().BackgroundFrameBorderBottom1( i0, i1 )) {
					
					          // All five bottom-border variants go into the same
					          // _backgroundFrameBorderBottom slot. If the stage flags more than
					          // one variant for a cell, every sprite is still created, but the
					          // array keeps only the last one written, in the order 1, 2, 3, 4,
					          // Fix.
					          frame = GameObject.Instantiate( cubeBackgroundPrefab ) ;
					          _backgroundFrameBorderBottom[ i0, i1 ] = frame ;
					
					          // Parenting happens before localScale and localPosition are set, so
					          // both values are read relative to the panel rather than to world
					          // space. Setting them first would let the reparent step change the
					          // result.
					          frame.transform.parent = _backgroundPanel.transform ;
					
					          frame.transform.localScale = new Vector3( tileWidth, tileHeight, 1.0f ) ;
					          // The y value is shifted down by half a tile so the piece sits on
					          // the cell's lower edge. With tileHeight 64 and i0 = 3 it is 192 -
					          // 32 = 160. That is also the upper edge of row 2.
					          frame.transform.localPosition = new Vector3(i1 * tileWidth, i0 * tileHeight - tileHeight / 2, 1.0f );
					          frame.name = "Frame_Border_" + i0 + "_" + i1 ;
					
					          // The prefab must carry a UISprite. The "as" cast yields null
					          // otherwise, and the next line would then throw.
					          sprite = frame.GetComponent( typeof ( UISprite ) ) as UISprite ;
					          sprite.spriteName = "CubeBlockBorder1-A" ;
					          // Depth 82 draws the borders above the colour masks (80), the arrows
					          // (11) and the sand (8), but below the bubble blocks (300).
					          sprite.depth = 82 ;
				        }

				        if (StageManager.GetInstance().BackgroundFrameBorderBottom2( i0, i1 )) {
					
					          frame = GameObject.Instantiate( cubeBackgroundPrefab ) ;
					          _backgroundFrameBorderBottom[ i0, i1 ] = frame ;
					
					          frame.transform.parent = _backgroundPanel.transform ;
					
					          frame.transform.localScale = new Vector3( tileWidth, tileHeight, 1.0f ) ;
					          frame.transform.localPosition = new Vector3(i1 * tileWidth, i0 * tileHeight - tileHeight / 2, 1.0f );
					          frame.name = "Frame_Border_" + i0 + "_" + i1 ;
					
					          sprite = frame.GetComponent( typeof ( UISprite ) ) as UISprite ;
					          sprite.spriteName = "CubeBlockBorder2-A" ;
					          sprite.depth = 82 ;
				        }

				        if (StageManager.GetInstance().BackgroundFrameBorderBottom3( i0, i1 )) {
					
					          frame = GameObject.Instantiate( cubeBackgroundPrefab ) ;
					          _backgroundFrameBorderBottom[ i0, i1 ] = frame ;
					
					          frame.transform.parent = _backgroundPanel.transform ;
					
					          frame.transform.localScale = new Vector3( tileWidth, tileHeight, 1.0f ) ;
					          frame.transform.localPosition = new Vector3(i1 * tileWidth, i0 * tileHeight - tileHeight / 2, 1.0f );
					          frame.name = "Frame_Border_" + i0 + "_" + i1 ;
					
					          sprite = frame.GetComponent( typeof ( UISprite ) ) as UISprite ;
					          sprite.spriteName = "CubeBlockBorder3-A" ;
					          sprite.depth = 82 ;
				        }

				        if (StageManager.GetInstance().BackgroundFrameBorderBottom4( i0, i1 )) {
					
					          frame = GameObject.Instantiate( cubeBackgroundPrefab ) ;
					          _backgroundFrameBorderBottom[ i0, i1 ] = frame ;
					
					          frame.transform.parent = _backgroundPanel.transform ;
					
					          frame.transform.localScale = new Vector3( tileWidth, tileHeight, 1.0f ) ;
					          frame.transform.localPosition = new Vector3(i1 * tileWidth, i0 * tileHeight - tileHeight / 2, 1.0f );
					          frame.name = "Frame_Border_" + i0 + "_" + i1 ;
					
					          sprite = frame.GetComponent( typeof ( UISprite ) ) as UISprite ;
					          sprite.spriteName = "CubeBlockBorder4-A" ;
					          sprite.depth = 82 ;
				        }

				        if (StageManager.GetInstance().BackgroundFrameBorderBottomFix( i0, i1 )) {
					
					          frame = GameObject.Instantiate( cubeBackgroundPrefab ) ;
					          _backgroundFrameBorderBottom[ i0, i1 ] = frame ;
					
					          frame.transform.parent = _backgroundPanel.transform ;
					
					          frame.transform.localScale = new Vector3( tileWidth, tileHeight, 1.0f ) ;
					          frame.transform.localPosition = new Vector3(i1 * tileWidth, i0 * tileHeight - tileHeight / 2, 1.0f );
					          frame.name = "Frame_Border_" + i0 + "_" + i1 ;
					
					          sprite = frame.GetComponent( typeof ( UISprite ) ) as UISprite ;
					          sprite.spriteName = "CubeBlockBorderFix-A" ;
					          sprite.depth = 82 ;
				        }

				        // ---------------------------------------------------------------------------
				        //   borderRight
				        // ---------------------------------------------------------------------------

				        if (StageManager.GetInstance().BackgroundFrameBorderRight1( i0, i1 )) {
					
					          frame = GameObject.Instantiate( cubeBackgroundPrefab ) ;
					          // The right borders share one slot per cell in the same way as the
					          // bottom ones. The last variant written, in the order 1, 2, 3, 4,
					          // Fix, is the one kept in _backgroundFrameBorderRight.
					          _backgroundFrameBorderRight[ i0, i1 ] = frame ;
					
					          frame.transform.parent = _backgroundPanel.transform ;
					
					          frame.transform.localScale = new Vector3( tileWidth, tileHeight, 1.0f ) ;
					          // The x value is shifted right by half a tile so the piece sits on
					          // the cell's right edge. With tileWidth 64 and i1 = 2 it is 128 + 32
					          // = 160, the same x as the left edge of column 3.
					          frame.transform.localPosition = new Vector3(i1 * tileWidth + tileWidth/2, i0 * tileHeight, 1.0f );
					          // Bottom and right borders both use the "Frame_Border_" name
					          // pattern, so the name alone does not tell the two kinds apart.
					          frame.name = "Frame_Border_" + i0 + "_" + i1 ;
					
					          sprite = frame.GetComponent( typeof ( UISprite ) ) as UISprite ;
					          sprite.spriteName = "CubeBlockBorder1" ;
					          sprite.depth = 82 ;
				        }

				        if (StageManager.GetInstance().BackgroundFrameBorderRight2( i0, i1 )) {
					
					          frame = GameObject.Instantiate( cubeBackgroundPrefab ) ;
					          _backgroundFrameBorderRight[ i0, i1 ] = frame ;
					
					          frame.transform.parent = _backgroundPanel.transform ;
					
					          frame.transform.localScale = new Vector3( tileWidth, tileHeight, 1.0f ) ;
					          frame.transform.localPosition = new Vector3(i1 * tileWidth + tileWidth/2, i0 * tileHeight, 1.0f );
					          frame.name = "Frame_Border_" + i0 + "_" + i1 ;
					
					          sprite = frame.GetComponent( typeof ( UISprite ) ) as UISprite ;
					          sprite.spriteName = "CubeBlockBorder2" ;
					          sprite.depth = 82 ;
				        }

				        if (StageManager.GetInstance().BackgroundFrameBorderRight3( i0, i1 )) {
					
					          frame = GameObject.Instantiate( cubeBackgroundPrefab ) ;
					          _backgroundFrameBorderRight[ i0, i1 ] = frame ;
					
					          frame.transform.parent = _backgroundPanel.transform ;
					
					          frame.transform.localScale = new Vector3( tileWidth, tileHeight, 1.0f ) ;
					          frame.transform.localPosition = new Vector3(i1 * tileWidth + tileWidth/2, i0 * tileHeight, 1.0f );
					          frame.name = "Frame_Border_" + i0 + "_" + i1 ;
					
					          sprite = frame.GetComponent( typeof ( UISprite ) ) as UISprite ;
					          sprite.spriteName = "CubeBlockBorder3" ;
					          sprite.depth = 82 ;
				        }

				        if (StageManager.GetInstance().BackgroundFrameBorderRight4( i0, i1 )) {
					
					          frame = GameObject.Instantiate( cubeBackgroundPrefab ) ;
					          _backgroundFrameBorderRight[ i0, i1 ] = frame ;
					
					          frame.transform.parent = _backgroundPanel.transform ;
					
					          frame.transform.localScale = new Vector3( tileWidth, tileHeight, 1.0f ) ;
					          frame.transform.localPosition = new Vector3(i1 * tileWidth + tileWidth/2, i0 * tileHeight, 1.0f );
					          frame.name = "Frame_Border_" + i0 + "_" + i1 ;

					          sprite = frame.GetComponent( typeof ( UISprite ) ) as UISprite ;
					          sprite.spriteName = "CubeBlockBorder4" ;
					          sprite.depth = 82 ;
				        }

				        if (StageManager.GetInstance().BackgroundFrameBorderRightFix( i0, i1 )) {
					
					          frame = GameObject.Instantiate( cubeBackgroundPrefab ) ;
					          _backgroundFrameBorderRight[ i0, i1 ] = frame ;
					
					          frame.transform.parent = _backgroundPanel.transform ;
					
					          frame.transform.localScale = new Vector3( tileWidth, tileHeight, 1.0f ) ;
					          frame.transform.localPosition = new Vector3(i1 * tileWidth + tileWidth/2, i0 * tileHeight, 1.0f );
					          frame.name = "Frame_Border_" + i0 + "_" + i1 ;
					
					          sprite = frame.GetComponent( typeof ( UISprite ) ) as UISprite ;
					          sprite.spriteName = "CubeBlockBorderFix" ;
					          sprite.depth = 82 ;
				        }

				        // ---------------------------------------------------------------------------
				        //   arrow
				        // ---------------------------------------------------------------------------

				        int outRow, outCol ;

				        // A cell gets the arrow body if it is a plain arrow cell, a flow start or
				        // a flow end. The Start and End tests are repeated inside the block
				        // because the outer condition does not say which one matched.
				        if (StageManager.GetInstance().BackgroundFrameArrowDown( i0, i1 ) ||
				            StageManager.GetInstance().BackgroundFrameArrowDownStart( i0, i1, out outRow, out outCol ) ||
				            StageManager.GetInstance().BackgroundFrameArrowDownEnd( i0, i1, out outRow, out outCol )) {
					
					          frame = GameObject.Instantiate( cubeBackgroundPrefab ) ;
					          // All four arrow directions write into the same
					          // _backgroundFrameArrow slot. If a cell were flagged for several
					          // directions, each body would be created, and the array would keep
					          // the one from the last block, in the order down, up, left, right.
					          _backgroundFrameArrow[ i0, i1 ] = frame ;
					
					          frame.transform.parent = _backgroundPanel.transform ;
					
					          frame.transform.localScale = new Vector3( tileWidth, tileHeight, 1.0f ) ;
					          frame.transform.localPosition = new Vector3(i1 * tileWidth, i0 * tileHeight, 1.0f );
					          frame.name = "Frame_Arrow_" + i0 + "_" + i1 ;
					
					          sprite = frame.GetComponent( typeof ( UISprite ) ) as UISprite ;
					          sprite.spriteName = "CubeArrowDown" ;
					          // The starting alpha equals maxAlpha below, so the blink begins from
					          // the bright end of its range.
					          sprite.alpha = 0.8f ;
					          // Depth 11 keeps the arrows above the sand (8) and below the colour
					          // masks, borders and bubbles.
					          sprite.depth = 11 ;

					          // Only the arrow body blinks, between 0.2 and 0.8 at
					          // FRAME_ARROW_ALPHA_STEP. The start and end caps get no
					          // AlphaSplashScript and stay at a fixed alpha of 0.8.
					          AlphaSplashScript alpha= frame.AddComponent<AlphaSplashScript>();   
					          alpha.minAlpha = 0.2f;
					          alpha.maxAlpha = 0.8f;
					          alpha.alphaStep = FRAME_ARROW_ALPHA_STEP ;
					
					          // The caps are not stored in any array. Once created, they are
					          // reachable only through the panel's children or their names.
					          if (StageManager.GetInstance().BackgroundFrameArrowDownStart( i0, i1, out outRow, out outCol )) {
						
						            frame = GameObject.Instantiate( cubeBackgroundPrefab ) ;
						
						            frame.transform.parent = _backgroundPanel.transform ;
						
						            frame.transform.localScale = new Vector3( tileWidth, tileHeight, 1.0f ) ;
						            // For a downward flow, the start cap is placed half a tile
						            // above the cell centre and the end cap half a tile below.
						            // With tileHeight 64 and i0 = 3 these are y = 224 and y = 160.
						            frame.transform.localPosition = new Vector3(i1 * tileWidth, i0 * tileHeight + tileHeight / 2, 1.0f );
						            frame.name = "Frame_ArrowStart_" + i0 + "_" + i1 ;
						
						            sprite = frame.GetComponent( typeof ( UISprite ) ) as UISprite ;
						            sprite.spriteName = "CubeArrowStart1" ;
						            sprite.alpha = 0.8f ;
						            sprite.depth = 11 ;
					          }
					
					          if (StageManager.GetInstance().BackgroundFrameArrowDownEnd( i0, i1, out outRow, out outCol )) {
						
						            frame = GameObject.Instantiate( cubeBackgroundPrefab ) ;
						
						            frame.transform.parent = _backgroundPanel.transform ;
						
						            frame.transform.localScale = new Vector3( tileWidth, tileHeight, 1.0f ) ;
						            frame.transform.localPosition = new Vector3(i1 * tileWidth, i0 * tileHeight - tileHeight / 2, 1.0f );
						            // The end cap uses the "Frame_ArrowStart_" name pattern, the
						            // same as the start cap, so the two caps of one cell cannot be
						            // told apart by name.
						            frame.name = "Frame_ArrowStart_" + i0 + "_" + i1 ;
						
						            sprite = frame.GetComponent( typeof ( UISprite ) ) as UISprite ;
						            sprite.spriteName = "CubeArrowEnd1" ;
						            sprite.alpha = 0.8f ;
						            sprite.depth = 11 ;
					          }
				        }

				        // ---------------------------------------------------------------------------
				        // arraw up
				        // ---------------------------------------------------------------------------

				        if (StageManager.GetInstance().BackgroundFrameArrowUp( i0, i1 ) ||
				            StageManager.GetInstance().BackgroundFrameArrowUpStart( i0, i1, out outRow, out outCol ) ||
				            StageManager.GetInstance().BackgroundFrameArrowUpEnd( i0, i1, out outRow, out outCol ) ) {
					
					          frame = GameObject.Instantiate( cubeBackgroundPrefab ) ;
					          _backgroundFrameArrow[ i0, i1 ] = frame ;
					
					          frame.transform.parent = _backgroundPanel.transform ;
					
					          frame.transform.localScale = new Vector3( tileWidth, tileHeight, 1.0f ) ;
					          frame.transform.localPosition = new Vector3(i1 * tileWidth, i0 * tileHeight, 1.0f );
					          frame.name = "Frame_Arrow_" + i0 + "_" + i1 ;
					
					          sprite = frame.GetComponent( typeof ( UISprite ) ) as UISprite ;
					          sprite.spriteName = "CubeArrowUp" ;
					          sprite.alpha = 0.8f ;
					          sprite.depth = 11 ;

					          AlphaSplashScript alpha= frame.AddComponent<AlphaSplashScript>();   
					          alpha.minAlpha = 0.2f;
					          alpha.maxAlpha = 0.8f;
					          alpha.alphaStep = FRAME_ARROW_ALPHA_STEP ;
					
					          if (StageManager.GetInstance().BackgroundFrameArrowUpStart( i0, i1, out outRow, out outCol )) {
						
						            frame = GameObject.Instantiate( cubeBackgroundPrefab ) ;
						
						            frame.transform.parent = _backgroundPanel.transform ;
						
						            frame.transform.localScale = new Vector3( tileWidth, tileHeight, 1.0f ) ;
						            // The upward caps mirror the downward ones. The start cap sits
						            // half a tile below the centre and the end cap half a tile
						            // above, so each cap lies on the side the flow enters or
						            // leaves.
						            frame.transform.localPosition = new Vector3(i1 * tileWidth, i0 * tileHeight - tileHeight / 2, 1.0f );
						            frame.name = "Frame_ArrowStart_" + i0 + "_" + i1 ;
						
						            sprite = frame.GetComponent( typeof ( UISprite ) ) as UISprite ;
						            // Vertical arrows use the "CubeArrowStart1" and
						            // "CubeArrowEnd1" sprites, while horizontal arrows use
						            // "CubeArrowStart" and "CubeArrowEnd".
						            sprite.spriteName = "CubeArrowStart1" ;
						            sprite.alpha = 0.8f ;
						            sprite.depth = 11 ;
					          }
					
					          if (StageManager.GetInstance().BackgroundFrameArrowUpEnd( i0, i1, out outRow, out outCol )) {
						
						            frame = GameObject.Instantiate( cubeBackgroundPrefab ) ;
						
						            frame.transform.parent = _backgroundPanel.transform ;
						
						            frame.transform.localScale = new Vector3( tileWidth, tileHeight, 1.0f ) ;
						            frame.transform.localPosition = new Vector3(i1 * tileWidth, i0 * tileHeight + tileHeight / 2, 1.0f );
						            frame.name = "Frame_ArrowStart_" + i0 + "_" + i1 ;
						
						            sprite = frame.GetComponent( typeof ( UISprite ) ) as UISprite ;
						            sprite.spriteName = "CubeArrowEnd1" ;
						            sprite.alpha = 0.8f ;
						            sprite.depth = 11 ;
					          }
				        } 
				        // ---------------------------------------------------------------------------
				        // arraw left
				        // ---------------------------------------------------------------------------

				        if (StageManager.GetInstance().BackgroundFrameArrowLeft( i0, i1 ) ||
				            StageManager.GetInstance().BackgroundFrameArrowLeftStart( i0, i1, out outRow, out outCol ) ||
				            StageManager.GetInstance().BackgroundFrameArrowLeftEnd( i0, i1, out outRow, out outCol ) ) {
					
					          frame = GameObject.Instantiate( cubeBackgroundPrefab ) ;
					          _backgroundFrameArrow[ i0, i1 ] = frame ;
					
					          frame.transform.parent = _backgroundPanel.transform ;
					
					          frame.transform.localScale = new Vector3( tileWidth, tileHeight, 1.0f ) ;
					          frame.transform.localPosition = new Vector3(i1 * tileWidth, i0 * tileHeight, 1.0f );
					          frame.name = "Frame_Arrow_" + i0 + "_" + i1 ;
					
					          sprite = frame.GetComponent( typeof ( UISprite ) ) as UISprite ;
					          sprite.spriteName = "CubeArrowLeft" ;
					          sprite.alpha = 0.8f ;
					          sprite.depth = 11 ;

					          AlphaSplashScript alpha= frame.AddComponent<AlphaSplashScript>();   
					          alpha.minAlpha = 0.2f;
					          alpha.maxAlpha = 0.8f;
					          alpha.alphaStep = FRAME_ARROW_ALPHA_STEP ;
					
					          if (StageManager.GetInstance().BackgroundFrameArrowLeftStart( i0, i1, out outRow, out outCol )) {
						
						            frame = GameObject.Instantiate( cubeBackgroundPrefab ) ;
						
						            frame.transform.parent = _backgroundPanel.transform ;
						            
						            frame.transform.localScale = new Vector3( tileWidth, tileHeight, 1.0f ) ;
						            // For a leftward flow, the start cap sits half a tile to the
						            // right of the cell centre and the end cap half a tile to the
						            // left. With tileWidth 64 and i1 = 2 these are x = 160 and x =
						            // 96.
						            frame.transform.localPosition = new Vector3(i1 * tileWidth + tileWidth / 2, i0 * tileHeight, 1.0f );
						            frame.name = "Frame_ArrowStart_" + i0 + "_" + i1 ;
						            
						            sprite = frame.GetComponent( typeof ( UISprite ) ) as UISprite ;
						            sprite.spriteName = "CubeArrowStart" ;
						            sprite.alpha = 0.8f ;
						            sprite.depth = 11 ;
					          }
					
					          if (StageManager.GetInstance().BackgroundFrameArrowLeftEnd( i0, i1, out outRow, out outCol )) {
						
						            frame = GameObject.Instantiate( cubeBackgroundPrefab ) ;
						
						            frame.transform.parent = _backgroundPanel.transform ;
						
						            frame.transform.localScale = new Vector3( tileWidth, tileHeight, 1.0f ) ;
						            frame.transform.localPosition = new Vector3(i1 * tileWidth - tileWidth / 2, i0 * tileHeight, 1.0f );
						            frame.name = "Frame_ArrowStart_" + i0 + "_" + i1 ;
						
						            sprite = frame.GetComponent( typeof ( UISprite ) ) as UISprite ;
						            sprite.spriteName = "CubeArrowEnd" ;
						            sprite.alpha = 0.8f ;
						            sprite.depth = 11 ;
					          }
				        } 

				        // ---------------------------------------------------------------------------
				        // arraw Right
				        // ---------------------------------------------------------------------------

				        if (StageManager.GetInstance().BackgroundFrameArrowRight( i0, i1 )  ||
				            StageManager.GetInstance().BackgroundFrameArrowRightStart( i0, i1, out outRow, out outCol ) ||
				            StageManager.GetInstance().BackgroundFrameArrowRightEnd( i0, i1, out outRow, out outCol )) {
					
					          frame = GameObject.Instantiate( cubeBackgroundPrefab ) ;
					          _backgroundFrameArrow[ i0, i1 ] = frame ;
					
					          frame.transform.parent = _backgroundPanel.transform ;
					
					          frame.transform.localScale = new Vector3( tileWidth, tileHeight, 1.0f ) ;
					          frame.transform.localPosition = new Vector3(i1 * tileWidth, i0 * tileHeight, 1.0f );
					          frame.name = "Frame_Arrow_" + i0 + "_" + i1 ;
					
					          sprite = frame.GetComponent( typeof ( UISprite ) ) as UISprite ;
					          sprite.spriteName = "CubeArrowRight" ;
					          sprite.alpha = 0.8f ;
					          sprite.depth = 11 ;

					          AlphaSplashScript alpha= frame.AddComponent<AlphaSplashScript>();   
					          alpha.minAlpha = 0.2f;
					          alpha.maxAlpha = 0.8f;
					          alpha.alphaStep = FRAME_ARROW_ALPHA_STEP ;
					
					          if (StageManager.GetInstance().BackgroundFrameArrowRightStart( i0, i1, out outRow, out outCol )) {
						
						            frame = GameObject.Instantiate( cubeBackgroundPrefab ) ;
						
						            frame.transform.parent = _backgroundPanel.transform ;

						            frame.transform.localScale = new Vector3( tileWidth, tileHeight, 1.0f ) ;
						            // The rightward caps mirror the leftward ones. The start cap
						            // is on the left at -tileWidth/2 and the end cap is on the
						            // right at +tileWidth/2.
						            frame.transform.localPosition = new Vector3(i1 * tileWidth - tileWidth / 2, i0 * tileHeight, 1.0f );
						            frame.name = "Frame_ArrowStart_" + i0 + "_" + i1 ;
						
						            sprite = frame.GetComponent( typeof ( UISprite ) ) as UISprite ;
						            sprite.spriteName = "CubeArrowStart" ;
						            sprite.alpha = 0.8f ;
						            sprite.depth = 11 ;
					          }
					
					          if (StageManager.GetInstance().BackgroundFrameArrowRightEnd( i0, i1, out outRow, out outCol )) {
						
						            frame = GameObject.Instantiate( cubeBackgroundPrefab ) ;
						
						            frame.transform.parent = _backgroundPanel.transform ;
						
						            frame.transform.localScale = new Vector3( tileWidth, tileHeight, 1.0f ) ;
						            frame.transform.localPosition = new Vector3(i1 * tileWidth + tileWidth / 2, i0 * tileHeight, 1.0f );
						            frame.name = "Frame_ArrowStart_" + i0 + "_" + i1 ;
						
						            sprite = frame.GetComponent( typeof ( UISprite ) ) as UISprite ;
						            sprite.spriteName = "CubeArrowEnd" ;
						            sprite.alpha = 0.8f ;
						            sprite.depth = 11 ;
					          }
				        }


				        // ---------------------------------------------------------------------------
				        //   color
				        // ---------------------------------------------------------------------------

				        if (StageManager.GetInstance().BackgroundFrameColor( i0, i1 )) {

					          frame = GameObject.Instantiate( cubeBackgroundPrefab ) ;
					          _backgroundFrameColor[ i0, i1 ] = frame ;
					
					          frame.transform.parent = _backgroundPanel.transform ;

					          frame.transform.localScale = new Vector3( tileWidth, tileHeight, 1.0f ) ;
					          // The colour mask sits exactly on the cell centre, with no edge
					          // offset.
					          frame.transform.localPosition = new Vector3(i1 * tileWidth, i0 * tileHeight, 1.0f) ;
					          // Every colour mask gets the same name, "CubeColorMusk1". Use
					          // _backgroundFrameColor, not the name, to find the mask for a given
					          // cell.
					          frame.name = "CubeColorMusk1" ;
					
					          sprite = frame.GetComponent( typeof ( UISprite ) ) as UISprite ;
					          sprite.spriteName = "CubeColorMusk" ;
					          sprite.alpha = 1.0f ;
					          // Depth 80 places the mask just under the borders (82) and above the
					          // arrows and sand.
					          sprite.depth = 80 ;
					
					          CubeColorMuskScript crt = frame.AddComponent<CubeColorMuskScript>();
					          // SetXY receives the row first and the column second, matching the
					          // [i0, i1] order used by the arrays here.
					          crt.SetXY( i0, i1 );
				        }
				        
				        
				        //---------------------------------------------------------------------------
				        //   volum In
				        //---------------------------------------------------------------------------

				        if (StageManager.GetInstance().BackgroundFrameVolumIn( i0, i1, out outRow, out outCol )) {
					
					          // The swirl pieces come from their own prefabs and keep a unit scale
					          // rather than the tile scale. Their size therefore comes from the
					          // prefab itself, not from tileWidth or tileHeight.
					          frame = GameObject.Instantiate( volutionInPrefab ) ;
					          _backgroundFrameVolutionIn[ i0, i1 ] = frame ;
					
					          frame.transform.parent = _backgroundPanel.transform ;
					
					          frame.transform.localScale = new Vector3(1, 1, 1.0f) ;
					          // The inlet is centred on the cell's right edge at x + tileWidth/2,
					          // and placed high in the cell at y + 0.9 * tileHeight. With a 64
					          // tile and cell (3, 2) that is (160, 249.6).
					          frame.transform.localPosition = new Vector3(i1 * tileWidth + tileWidth / 2, i0 * tileHeight + tileHeight * 0.9f, 1.0f );
					          // The inlet and the outlet both use the "Frame_Volution_" name
					          // pattern. Their separate arrays are the way to tell them apart.
					          frame.name = "Frame_Volution_" + i0 + "_" + i1 ;
				        }
				
				        //---------------------------------------------------------------------------
				        //   volum Out
				        //---------------------------------------------------------------------------
				        if (StageManager.GetInstance().BackgroundFrameVolumOut( i0, i1, out outRow, out outCol)) {
					
					          frame = GameObject.Instantiate( volutionOutPrefab ) ;
					          _backgroundFrameVolutionOut[ i0, i1 ] = frame ;
					
					          frame.transform.parent = _backgroundPanel.transform ;
					
					          frame.transform.localScale = new Vector3(1, 1, 1.0f) ;
					          // The outlet shares the inlet's x but sits low in the cell at y +
					          // 0.2 * tileHeight. With a 64 tile and cell (3, 2) that is (160,
					          // 204.8).
					          frame.transform.localPosition =new Vector3(i1 * tileWidth + tileWidth / 2,  i0 * tileHeight + tileHeight * 0.2f, 1.0f );
					          frame.name = "Frame_Volution_" + i0 + "_" + i1 ;
				        }
				        
				        // ---------------------------------------------------------------------------
				        //   Sand
				        // ---------------------------------------------------------------------------

				        if (StageManager.GetInstance().BackgroundFrameSand2( i0, i1 )) {
					
					          // Sand and bubble blocks use cubeFramePrefab rather than
					          // cubeBackgroundPrefab. That prefab must carry both
					          // GameCubeBackgroundFrame and UISprite, because both are used
					          // without a null check.
					          frame = GameObject.Instantiate( cubeFramePrefab ) ;
					          GameCubeBackgroundFrame bgFrame = frame.GetComponent( typeof ( GameCubeBackgroundFrame ) ) as GameCubeBackgroundFrame ;
					          _backgroundFrameSand[ i0, i1 ] = frame ;
					
					          frame.transform.parent = _backgroundPanel.transform ;
					
					          frame.transform.localScale = new Vector3( tileWidth, tileHeight, 1.0f ) ;
					          frame.transform.localPosition = new Vector3(i1 * tileWidth, i0 * tileHeight, 1.0f );
					          frame.name = "Frame_Sand_" + i0 + "_" + i1 ;
					
					          // The coordinate is set before the type, and both are set while the
					          // object is placed. The type values passed here are used only as
					          // given in this method.
					          bgFrame.SetCordinate( i0, i1 );
					          bgFrame.SetType( 665 );
					
					          sprite = frame.GetComponent( typeof ( UISprite ) ) as UISprite ;
					          sprite.spriteName = "CubeSand2" ;
					          // Depth 8 is the lowest in this layer, so sand draws beneath the
					          // arrows, masks and borders.
					          sprite.depth = 8;
				        }

				        // Sand2 is tested before Sand1. If both are flagged, both objects are
				        // created and _backgroundFrameSand keeps the Sand1 one.
				        if (StageManager.GetInstance().BackgroundFrameSand1( i0, i1 )) {
					
					          frame = GameObject.Instantiate( cubeFramePrefab ) ;
					          GameCubeBackgroundFrame bgFrame = frame.GetComponent( typeof ( GameCubeBackgroundFrame ) ) as GameCubeBackgroundFrame ;
					          _backgroundFrameSand[ i0, i1 ] = frame ;
					
					          frame.transform.parent = _backgroundPanel.transform ;
					
					          frame.transform.localScale = new Vector3( tileWidth, tileHeight, 1.0f ) ;
					          frame.transform.localPosition = new Vector3(i1 * tileWidth, i0 * tileHeight, 1.0f );
					          frame.name = "Frame_Sand_" + i0 + "_" + i1 ;
					
					          bgFrame.SetCordinate( i0, i1 );
					          bgFrame.SetType( 664 );
					
					          sprite = frame.GetComponent( typeof ( UISprite ) ) as UISprite ;
					          sprite.spriteName = "CubeSand1" ;
					          sprite.depth = 8;
				        }
				        
				        
				        // ---------------------------------------------------------------------------
				        // Pao
				        // ---------------------------------------------------------------------------
				        if (StageManager.GetInstance().BackgroundFramePao4( i0, i1 )) {
					
					          frame = GameObject.Instantiate( cubeFramePrefab ) ;
					          GameCubeBackgroundFrame bgFrame = frame.GetComponent( typeof ( GameCubeBackgroundFrame ) ) as GameCubeBackgroundFrame ;
					         _backgroundFramePao[ i0, i1 ] = frame ;
					
					          frame.transform.parent = _backgroundPanel.transform ;
					
					          frame.transform.localScale = new Vector3( tileWidth, tileHeight, 1.0f ) ;
					          frame.transform.localPosition = new Vector3(i1 * tileWidth, i0 * tileHeight, 1.0f );
					          frame.name = "Frame_Pao_" + i0 + "_" + i1 ;
					
					          bgFrame.SetCordinate( i0, i1 );
					          bgFrame.SetType ( 21 );
					
					          sprite = frame.GetComponent( typeof ( UISprite ) ) as UISprite ;
					          sprite.spriteName = "CubePao4" ;
					          // Depth 300 is far above every other piece built here, so the bubble
					          // blocks always cover the borders, masks, arrows and sand in the
					          // same cell.
					          sprite.depth = 300;
				        }

				        if (StageManager.GetInstance().BackgroundFramePao3( i0, i1 )) {
					
					          frame = GameObject.Instantiate( cubeFramePrefab ) ;
					          GameCubeBackgroundFrame bgFrame = frame.GetComponent( typeof ( GameCubeBackgroundFrame ) ) as GameCubeBackgroundFrame ;
					          _backgroundFramePao[ i0, i1 ] = frame ;
					
					          frame.transform.parent = _backgroundPanel.transform ;
					
					          frame.transform.localScale = new Vector3( tileWidth, tileHeight, 1.0f ) ;
					          frame.transform.localPosition = new Vector3(i1 * tileWidth, i0 * tileHeight, 1.0f );
					          frame.name = "Frame_Pao_" + i0 + "_" + i1 ;
					
					          bgFrame.SetCordinate( i0, i1 );
					          bgFrame.SetType ( 20 );
					
					          sprite = frame.GetComponent( typeof ( UISprite ) ) as UISprite ;
					          sprite.spriteName = "CubePao3" ;
					          sprite.depth = 300;
				        }

				        if (StageManager.GetInstance().BackgroundFramePao2( i0, i1 )) {
                            frame = GameObject.Instantiate(cubeFramePrefab);
                            GameCubeBackgroundFrame bgFrame = frame.GetComponent(typeof(GameCubeBackgroundFrame)) as GameCubeBackgroundFrame;
                            _backgroundFramePao[i0, i1] = frame;

                            frame.transform.parent = _backgroundPanel.transform;

                            frame.transform.localScale = new Vector3(tileWidth, tileHeight, 1.0f);
                            frame.transform.localPosition = new Vector3(i1 * tileWidth, i0 * tileHeight, 1.0f);
                            frame.name = "Frame_Pao_" + i0 + "_" + i1;

                            bgFrame.SetCordinate(i0, i1);
                            // Each bubble level passes its own type value, 21 down to 18 for Pao4
                            // to Pao1. Keep each value paired with its sprite name when editing
                            // these blocks.
                            bgFrame.SetType(19);

                            sprite = frame.GetComponent(typeof(UISprite)) as UISprite;
                            sprite.spriteName = "CubePao2";
                            sprite.depth = 300;
                        }

				        if (StageManager.GetInstance().BackgroundFramePao1( i0, i1 )) {
					
					          frame = GameObject.Instantiate( cubeFramePrefab ) ;
					          GameCubeBackgroundFrame bgFrame = frame.GetComponent( typeof ( GameCubeBackgroundFrame ) ) as GameCubeBackgroundFrame ;
					          _backgroundFramePao[ i0, i1 ] = frame ;
					
					          frame.transform.parent = _backgroundPanel.transform ;
					
					          frame.transform.localScale = new Vector3( tileWidth, tileHeight, 1.0f ) ;
					          frame.transform.localPosition = new Vector3(i1 * tileWidth, i0 * tileHeight, 1.0f );
					          frame.name = "Frame_Pao_" + i0 + "_" + i1 ;
					
					          bgFrame.SetCordinate( i0, i1 );
					          bgFrame.SetType ( 18 );
					
					          sprite = frame.GetComponent( typeof ( UISprite ) ) as UISprite ;
					          sprite.spriteName = "CubePao1" ;
					          sprite.depth = 300;
				        }
			      }
		    }
	  }
}
