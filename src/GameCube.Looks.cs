/*
 * Sets how one board tile looks, using the UISprite on a child named Background and a second
 * overlay child named MuskSprite. SetCubeType picks the background image. Any special power flag
 * wins and returns early. Otherwise the tile kind is matched to an image, every non-power tile
 * gets a fixed scale, and the large powder kinds are doubled and shifted. ChangeToMushroom and
 * ChangeToCloudWall change the tile's kind through ChangeCubeType and report it to the GameEngine
 * singleton. The overlay methods share muskType and _spreadIceSprite: enabling spread ice creates
 * the overlay at zero alpha with muskType 5, UpdateSpreadIceAnim fades it in while muskType stays
 * 5 and fades and destroys it otherwise, and DisableMuskSpreadIce sets muskType to 0 to start that
 * fade-out.
 */
using UnityEngine;

/// <summary>
/// 游戏方块脚本
/// </summary>
public partial class GameCube : MonoBehaviour
{
	#region 功能函数
	/// <summary>
	/// 设置方块类型
	/// </summary>
	/// <param name="type">方块类型</param>
	public void SetCubeType(int type, bool selected = false)
	{		
		// The kind is stored before any branch, so a tile with a power flag still records the kind
		// it was given, even though its image comes from the flag. The power flags must already be
		// set before this call, because they are only read here.
		_type = type;
		// The tile needs a direct child named Background. Transform.Find returns null otherwise,
		// and reading .gameObject on that result throws. Every image change in this method goes to
		// this child, never to the MuskSprite overlay.
		GameObject backgroundChild = transform.Find("Background").gameObject;
		// The as cast yields null if Background carries no UISprite, which is the state the
		// default branch below leaves after its removal has taken effect.
		UISprite sprite = backgroundChild.GetComponent(typeof(UISprite)) as UISprite;

		// The power flags are tested in a fixed order and the first one set wins: a tile flagged
		// both for row and bomb shows the row image. Every power branch returns at once. Power
		// tiles therefore skip the kind switch, the pixel-perfect calls and the scaling at the
		// end, and keep whatever scale the sprite already had.
		if (_powerDestroyThisType || _powerDestroyAll)
		{
			sprite.spriteName = "CubePowerSuper";
			sprite.depth = 15;
			return;
		}
		else if (_powerDestroyRow)	
		{
			// The row and column images both sit at depth 15, the same depth every kind below
			// uses.
			sprite.spriteName = "CubePowerRow";
			sprite.depth = 15;
			// Random.Range with int bounds excludes the upper bound, so this gives 1 or 2. On
			// about half the calls the row image is turned 180 degrees about the z axis.
			if (Random.Range(1,3) == 1)
				sprite.transform.Rotate(new Vector3(0, 0, 1), 180);
			return;
		}
		else if (_powerDestroyColum)
		{
			// This uses the same coin flip as the row case, so the column image also shows one of
			// two facings.
			sprite.spriteName = "CubePowerColum";
			sprite.depth = 15;
			if (Random.Range(1,3) == 1)
				sprite.transform.Rotate(new Vector3(0, 0, 1), 180);
			return;
		}
		else if (_powerBomb)
		{
			// The three-wide and five-wide bombs use separate images. If both flags are set, the
			// three-wide image shows because it is tested first.
			sprite.spriteName = "CubePowerBomb3";
			sprite.depth = 15;
			return;
		}
		else if (_powerBomb5)
		{
			sprite.spriteName = "CubePowerBomb5";
			sprite.depth = 15;
			return;
		}
		else
		{
			
			// A negative value means no index has been chosen yet. The index is drawn once from 1
			// to 5 (the int upper bound is excluded) and kept across later calls, so giving the
			// tile a new kind does not draw it again. Nothing else in this method reads it.
			if (_cubeRandomIndex < 0)
			{
				_cubeRandomIndex = Random.Range(1, 6);
			}
				
			// Each listed kind sets its image name and, almost always, depth 15. Whatever scale
			// MakePixelPerfect leaves on the sprite is then replaced by the fixed scale set after
			// the switch, for every kind that reaches it.
			switch (_type)
			{
				// The seven plain kinds map to Cube1 through Cube7 with no pixel-perfect call, so
				// their size comes only from the fixed scale below.
				case MagicCubeProtocol.MAP_NORMAL_1:
					sprite.spriteName = "Cube1";
					sprite.depth = 15;
					break;
				case MagicCubeProtocol.MAP_NORMAL_2:
					sprite.spriteName = "Cube2";
					sprite.depth = 15;
					break;
				case MagicCubeProtocol.MAP_NORMAL_3:
					sprite.spriteName = "Cube3";
					sprite.depth = 15;
					break;
				case MagicCubeProtocol.MAP_NORMAL_4:
					sprite.spriteName = "Cube4";
					sprite.depth = 15;
					break;
				case MagicCubeProtocol.MAP_NORMAL_5:
					sprite.spriteName = "Cube5";
					sprite.depth = 15;
					break;
				case MagicCubeProtocol.MAP_NORMAL_6:
					sprite.spriteName = "Cube6";
					sprite.depth = 15;
					break;
				case MagicCubeProtocol.MAP_NORMAL_7:
					sprite.spriteName = "Cube7";
					sprite.depth = 15;
					break;

				case MagicCubeProtocol.MAP_ENEMY_1:
					sprite.spriteName = "CubeEnemy1";
					sprite.depth = 15;
					// From the enemy kinds on, nearly every case calls MakePixelPerfect after
					// changing the image.
					sprite.MakePixelPerfect();
					break;
				case MagicCubeProtocol.MAP_ENEMY_2:
					sprite.spriteName = "CubeEnemy2";
					sprite.depth = 15;
					sprite.MakePixelPerfect();
					break;
				case MagicCubeProtocol.MAP_ENEMY_3:
					sprite.spriteName = "CubeEnemy3";
					sprite.depth = 15;
					sprite.MakePixelPerfect();
					break;
                // This is the only kind in the switch that also sets OutputNum. It sets it to 1,
                // the same value the mushroom, cloud wall and spread-ice changes below assign.
                case MagicCubeProtocol.MAP_COMROMIS:
                    sprite.spriteName = "CubeBug";
                    sprite.depth = 15;
					sprite.MakePixelPerfect();
                    OutputNum = 1;
                    break;
				case MagicCubeProtocol.MAP_FRUIT1:
					sprite.spriteName = "FruitPig";
					sprite.depth = 15;
					sprite.MakePixelPerfect();
					break;
				//蛋黄方块
	            case MagicCubeProtocol.MAP_EGG1:
	                // The numbered kinds in each family map one to one onto numbered image names.
	                // Adding a stage means adding both a case here and an image with that exact
	                // name to the atlas this sprite uses.
	                sprite.spriteName = "cubeEgg1";
	                sprite.depth = 15;
	                sprite.MakePixelPerfect();
	                break;
	            case MagicCubeProtocol.MAP_EGG2:
	                sprite.spriteName = "cubeEgg2";
	                sprite.depth = 15;
	                sprite.MakePixelPerfect();
	                break;
	            case MagicCubeProtocol.MAP_EGG3:
	                sprite.spriteName = "cubeEgg3";
	                sprite.depth = 15;
	                sprite.MakePixelPerfect();
	                break;
	            case MagicCubeProtocol.MAP_EGG4:
	                sprite.spriteName = "cubeEgg4";
	                sprite.depth = 15;
	                sprite.MakePixelPerfect();
	                break;
	            //五格炸弹
					case MagicCubeProtocol.MAP_BOMB_1_1:
						// Bomb kinds 1, 2 and 3 show CubeBomb1, CubeBomb2 and CubeBomb3, while the
						// fourth kind shows the image named CubeBomb5.
						sprite.spriteName = "CubeBomb1";
	                sprite.depth = 15;
	                sprite.MakePixelPerfect();
	                break;
					case MagicCubeProtocol.MAP_BOMB_2_1:
	                sprite.spriteName = "CubeBomb2";
	                sprite.depth = 15;
	                sprite.MakePixelPerfect();
	                break;
					case MagicCubeProtocol.MAP_BOMB_3_1:
	                sprite.spriteName = "CubeBomb3";
	                sprite.depth = 15;
	                sprite.MakePixelPerfect();
	                break;
					case MagicCubeProtocol.MAP_BOMB_4_1:
	                sprite.spriteName = "CubeBomb5";
	                sprite.depth = 15;
	                sprite.MakePixelPerfect();
	                break;
	            //南瓜
	            case MagicCubeProtocol.MAP_PUMPKIN_1:
	                sprite.spriteName = "cubePumpkin1";
	                sprite.depth = 15;
	                sprite.MakePixelPerfect();
	                break;
	            case MagicCubeProtocol.MAP_PUMPKIN_2:
	                sprite.spriteName = "cubePumpkin2";
	                sprite.depth = 15;
	                sprite.MakePixelPerfect();
	                break;
	            case MagicCubeProtocol.MAP_PUMPKIN_3:
	                sprite.spriteName = "cubePumpkin3";
	                sprite.depth = 15;
	                sprite.MakePixelPerfect();
	                break;
	            case MagicCubeProtocol.MAP_PUMPKIN_4:
	                sprite.spriteName = "cubePumpkin4";
	                sprite.depth = 15;
	                sprite.MakePixelPerfect();
	                break;
	            //蜜罐
	            case MagicCubeProtocol.MAP_HONEYPOT_1:
	                sprite.spriteName = "CubeHoneyPot1";
	                sprite.depth = 15;
	                sprite.MakePixelPerfect();
	                break;
	            case MagicCubeProtocol.MAP_HONEYPOT_2:
	                sprite.spriteName = "CubeHoneyPot2";
	                sprite.depth = 15;
	                sprite.MakePixelPerfect();
	                break;
	            case MagicCubeProtocol.MAP_HONEYPOT_3:
	                sprite.spriteName = "CubeHoneyPot3";
	                sprite.depth = 15;
	                sprite.MakePixelPerfect();
	                break;
	          
	            //云墙
	            case MagicCubeProtocol.MAP_CLOUDWALL_1:
	                // ChangeToCloudWall below moves a tile to the first of these three stages.
	                sprite.spriteName = "CloudWall1";
	                sprite.depth = 15;
	                sprite.MakePixelPerfect();
	                break;
	            case MagicCubeProtocol.MAP_CLOUDWALL_2:
	                sprite.spriteName = "CloudWall2";
	                sprite.depth = 15;
	                sprite.MakePixelPerfect();
	                break;
	            case MagicCubeProtocol.MAP_CLOUDWALL_3:
	                sprite.spriteName = "CloudWall3";
	                sprite.depth = 15;
	                sprite.MakePixelPerfect();
	                break;
//蘑菇
				case MagicCubeProtocol.MAP_MUSHROOM_1:
	                // ChangeToMushroom below moves a tile to the first of these five stages.
	                sprite.spriteName = "CubeMushroom1";
	                sprite.depth = 15;
	                sprite.MakePixelPerfect();                
	                break;
	            case MagicCubeProtocol.MAP_MUSHROOM_2:
	                sprite.spriteName = "CubeMushroom2";
	                sprite.depth = 15;
	                sprite.MakePixelPerfect();
	                break;
	            case MagicCubeProtocol.MAP_MUSHROOM_3:
	                sprite.spriteName = "CubeMushroom3";
	                sprite.depth = 15;
	                sprite.MakePixelPerfect();
	                break;
	            case MagicCubeProtocol.MAP_MUSHROOM_4:
	                sprite.spriteName = "CubeMushroom4";
	                sprite.depth = 15;
	                sprite.MakePixelPerfect();
	                break;
	            case MagicCubeProtocol.MAP_MUSHROOM_5:
	                sprite.spriteName = "CubeMushroom5";
	                sprite.depth = 15;
	                sprite.MakePixelPerfect();
	                break;
	            //鲜花
	            case MagicCubeProtocol.MAP_FLOWER_1:
	                sprite.spriteName = "cubeFlower1";
	                sprite.depth = 15;
	                sprite.MakePixelPerfect();
	                break;
	            case MagicCubeProtocol.MAP_FLOWER_2:
	                sprite.spriteName = "cubeFlower2";
	                sprite.depth = 15;
	                sprite.MakePixelPerfect();
	                break;
	            case MagicCubeProtocol.MAP_FLOWER_3:
	                sprite.spriteName = "cubeFlower3";
	                sprite.depth = 15;
	                sprite.MakePixelPerfect();
	               break;
			// Unlike the cases around it, this one sets neither depth nor pixel-perfect size, so
			// the diamond keeps whatever depth the sprite last had.
			case MagicCubeProtocol.MAP_DIAMOND:
				sprite.spriteName = "CubeDiamond";
				break;
			//冰片
			case MagicCubeProtocol.MAP_BOWLING_1:
				// Four kinds share the CubeBowling image. Only the base kind is visible. The _H,
				// _L and _M kinds load the same image but set alpha to 0, leaving the Background
				// sprite fully transparent. No case in this switch raises alpha again, so that
				// transparency stays on this sprite until other code changes it.
				sprite.spriteName = "CubeBowling";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.MAP_BOWLING_1_H:			
				sprite.spriteName = "CubeBowling";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				sprite.alpha = 0;
				break;
			case MagicCubeProtocol.MAP_BOWLING_1_L:			
				sprite.spriteName = "CubeBowling";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				sprite.alpha = 0;
				break;
			case MagicCubeProtocol.MAP_BOWLING_1_M:			
				sprite.spriteName = "CubeBowling";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				sprite.alpha = 0;
				break;
			//前2关盘子换类型
			case MagicCubeProtocol.BLOCK_PAN_1:
				// The plate kinds follow the same pattern: one visible base kind and three kinds
				// drawn at alpha 0, all sharing CubePanBase.
				sprite.spriteName = "CubePanBase";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_PAN_1_H:
				sprite.spriteName = "CubePanBase";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				sprite.alpha = 0;
				break;
			case MagicCubeProtocol.BLOCK_PAN_1_L:
				sprite.spriteName = "CubePanBase";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				sprite.alpha = 0;
				break;
			case MagicCubeProtocol.BLOCK_PAN_1_M:
				sprite.spriteName = "CubePanBase";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				sprite.alpha = 0;
				break;
			//棕熊
			case MagicCubeProtocol.BLOCK_BEAR_1:
				// The bear kinds repeat the plate pattern with the CubeBear image: only the base
				// kind is visible.
				sprite.spriteName = "CubeBear";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_BEAR_1_H:			
				sprite.spriteName = "CubeBear";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				sprite.alpha = 0;
				break;
			case MagicCubeProtocol.BLOCK_BEAR_1_L:			
				sprite.spriteName = "CubeBear";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				sprite.alpha = 0;
				break;
			case MagicCubeProtocol.BLOCK_BEAR_1_M:			
				sprite.spriteName = "CubeBear";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				sprite.alpha = 0;
				break;
			case MagicCubeProtocol.BLOCK_EGGYPOT:
				sprite.spriteName = "CubeEggyPot";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			
			case MagicCubeProtocol.BLOCK_EGGY_1:
				sprite.spriteName = "CubeEggy-1";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_EGGY_2:
				sprite.spriteName = "CubeEggy-2";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_EGGY_3:
				sprite.spriteName = "CubeEggy-3";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_WINDMILL:
			// The windmill kind and the literal kind value 790 share the empty windmill image.
			case 790:
				sprite.spriteName = "CubeWindmill-empty";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_HAT_UNIVERSAL:
				// The universal hat and hats 1 to 6 each have their own image, and both UFO kinds
				// follow.
				sprite.spriteName = "CubeHat_universal";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_HAT_1:
				sprite.spriteName = "CubeHat_1";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_HAT_2:
				sprite.spriteName = "CubeHat_2";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_HAT_3:
				sprite.spriteName = "CubeHat_3";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_HAT_4:
				sprite.spriteName = "CubeHat_4";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_HAT_5:
				sprite.spriteName = "CubeHat_5";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_HAT_6:
				sprite.spriteName = "CubeHat_6";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_UFO_1:
				sprite.spriteName = "CubeUFO_1";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_UFO_2:
				sprite.spriteName = "CubeUFO_2";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			//小猪
			case MagicCubeProtocol.BLOCK_PIGGY_1:			
				sprite.spriteName = "CubePiggy1";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_PIGGY_2:			
				sprite.spriteName = "CubePiggy2";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_PIGGY_3:			
				sprite.spriteName = "CubePiggy3";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			//舞会地图
			case MagicCubeProtocol.BLOCK_BALL_SPOT:
				sprite.spriteName = "CubeBallSpot";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_BALL:
				sprite.spriteName = "CubeBall";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			//糖果工厂地图
			case MagicCubeProtocol.BLOCK_CANDY_BOX_1_1:
				// Candy pot images are named with two indices, CubeCandyPot_a_b, matching the
				// constant's suffix. Six groups of four cover every pot kind.
				sprite.spriteName = "CubeCandyBox1";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_CANDY_BOX_2_1:
				sprite.spriteName = "CubeCandyBox2";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_CANDY_BOX_3_1:
				sprite.spriteName = "CubeCandyBox3";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_CANDY_BOX_4_1:
				sprite.spriteName = "CubeCandyBox4";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_CANDY_POT_1_1:
				sprite.spriteName = "CubeCandyPot_1_1";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_CANDY_POT_1_2:
				sprite.spriteName = "CubeCandyPot_1_2";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_CANDY_POT_1_3:
				sprite.spriteName = "CubeCandyPot_1_3";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_CANDY_POT_1_4:
				sprite.spriteName = "CubeCandyPot_1_4";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_CANDY_POT_2_1:
				sprite.spriteName = "CubeCandyPot_2_1";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_CANDY_POT_2_2:
				sprite.spriteName = "CubeCandyPot_2_2";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_CANDY_POT_2_3:
				sprite.spriteName = "CubeCandyPot_2_3";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_CANDY_POT_2_4:
				sprite.spriteName = "CubeCandyPot_2_4";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_CANDY_POT_3_1:
				sprite.spriteName = "CubeCandyPot_3_1";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_CANDY_POT_3_2:
				sprite.spriteName = "CubeCandyPot_3_2";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_CANDY_POT_3_3:
				sprite.spriteName = "CubeCandyPot_3_3";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_CANDY_POT_3_4:
				sprite.spriteName = "CubeCandyPot_3_4";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_CANDY_POT_4_1:
				sprite.spriteName = "CubeCandyPot_4_1";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_CANDY_POT_4_2:
				sprite.spriteName = "CubeCandyPot_4_2";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_CANDY_POT_4_3:
				sprite.spriteName = "CubeCandyPot_4_3";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_CANDY_POT_4_4:
				sprite.spriteName = "CubeCandyPot_4_4";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_CANDY_POT_5_1:
				sprite.spriteName = "CubeCandyPot_5_1";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_CANDY_POT_5_2:
				sprite.spriteName = "CubeCandyPot_5_2";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_CANDY_POT_5_3:
				sprite.spriteName = "CubeCandyPot_5_3";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_CANDY_POT_5_4:
				sprite.spriteName = "CubeCandyPot_5_4";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_CANDY_POT_6_1:
				sprite.spriteName = "CubeCandyPot_6_1";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_CANDY_POT_6_2:
				sprite.spriteName = "CubeCandyPot_6_2";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_CANDY_POT_6_3:
				sprite.spriteName = "CubeCandyPot_6_3";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_CANDY_POT_6_4:
				sprite.spriteName = "CubeCandyPot_6_4";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_SOAP:
				sprite.spriteName = "CubeSoap";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_WASHER:
				sprite.spriteName = "CubeWasher";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;

			//冷灰泡沫墙
			case MagicCubeProtocol.BLOCK_FOAM_NORMAL_1:
				// The foam kinds use the same naming: CubeFoam_normal_1 to _6, then CubeFoam_a_b
				// with a and b each from 1 to 6, then the Fix variants further down.
				sprite.spriteName = "CubeFoam_normal_1";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_FOAM_NORMAL_2:
				sprite.spriteName = "CubeFoam_normal_2";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_FOAM_NORMAL_3:
				sprite.spriteName = "CubeFoam_normal_3";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_FOAM_NORMAL_4:
				sprite.spriteName = "CubeFoam_normal_4";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_FOAM_NORMAL_5:
				sprite.spriteName = "CubeFoam_normal_5";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_FOAM_NORMAL_6:
				sprite.spriteName = "CubeFoam_normal_6";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;

			case MagicCubeProtocol.BLOCK_FOAM_1_1:
				sprite.spriteName = "CubeFoam_1_1";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_FOAM_1_2:
				sprite.spriteName = "CubeFoam_1_2";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_FOAM_1_3:
				sprite.spriteName = "CubeFoam_1_3";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_FOAM_1_4:
				sprite.spriteName = "CubeFoam_1_4";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_FOAM_1_5:
				sprite.spriteName = "CubeFoam_1_5";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_FOAM_1_6:
				sprite.spriteName = "CubeFoam_1_6";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			
			case MagicCubeProtocol.BLOCK_FOAM_2_1:
				sprite.spriteName = "CubeFoam_2_1";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_FOAM_2_2:
				sprite.spriteName = "CubeFoam_2_2";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_FOAM_2_3:
				sprite.spriteName = "CubeFoam_2_3";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_FOAM_2_4:
				sprite.spriteName = "CubeFoam_2_4";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_FOAM_2_5:
				sprite.spriteName = "CubeFoam_2_5";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_FOAM_2_6:
				sprite.spriteName = "CubeFoam_2_6";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			
			case MagicCubeProtocol.BLOCK_FOAM_3_1:
				sprite.spriteName = "CubeFoam_3_1";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_FOAM_3_2:
				sprite.spriteName = "CubeFoam_3_2";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_FOAM_3_3:
				sprite.spriteName = "CubeFoam_3_3";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_FOAM_3_4:
				sprite.spriteName = "CubeFoam_3_4";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_FOAM_3_5:
				sprite.spriteName = "CubeFoam_3_5";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_FOAM_3_6:
				sprite.spriteName = "CubeFoam_3_6";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			
			case MagicCubeProtocol.BLOCK_FOAM_4_1:
				sprite.spriteName = "CubeFoam_4_1";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_FOAM_4_2:
				sprite.spriteName = "CubeFoam_4_2";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_FOAM_4_3:
				sprite.spriteName = "CubeFoam_4_3";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_FOAM_4_4:
				sprite.spriteName = "CubeFoam_4_4";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_FOAM_4_5:
				sprite.spriteName = "CubeFoam_4_5";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_FOAM_4_6:
				sprite.spriteName = "CubeFoam_4_6";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			
			case MagicCubeProtocol.BLOCK_FOAM_5_1:
				sprite.spriteName = "CubeFoam_5_1";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_FOAM_5_2:
				sprite.spriteName = "CubeFoam_5_2";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_FOAM_5_3:
				sprite.spriteName = "CubeFoam_5_3";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_FOAM_5_4:
				sprite.spriteName = "CubeFoam_5_4";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_FOAM_5_5:
				sprite.spriteName = "CubeFoam_5_5";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_FOAM_5_6:
				sprite.spriteName = "CubeFoam_5_6";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			
			case MagicCubeProtocol.BLOCK_FOAM_6_1:
				sprite.spriteName = "CubeFoam_6_1";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_FOAM_6_2:
				sprite.spriteName = "CubeFoam_6_2";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_FOAM_6_3:
				sprite.spriteName = "CubeFoam_6_3";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_FOAM_6_4:
				sprite.spriteName = "CubeFoam_6_4";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_FOAM_6_5:
				sprite.spriteName = "CubeFoam_6_5";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_FOAM_6_6:
				sprite.spriteName = "CubeFoam_6_6";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			
			case MagicCubeProtocol.BLOCK_FOAM_FIX:
				// The fixed foam variants are Fix and Fix2, then Fix_3 to Fix_6 and Fix2_1 to
				// Fix2_6, each with an image of the same name.
				sprite.spriteName = "CubeFoam_Fix";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_FOAM_FIX2:
				sprite.spriteName = "CubeFoam_Fix2";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			
			case MagicCubeProtocol.BLOCK_FOAM_FIX_3:
				sprite.spriteName = "CubeFoam_Fix_3";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_FOAM_FIX_4:
				sprite.spriteName = "CubeFoam_Fix_4";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_FOAM_FIX_5:
				sprite.spriteName = "CubeFoam_Fix_5";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_FOAM_FIX_6:
				sprite.spriteName = "CubeFoam_Fix_6";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;

			case MagicCubeProtocol.BLOCK_FOAM_FIX2_1:
				sprite.spriteName = "CubeFoam_Fix2_1";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_FOAM_FIX2_2:
				sprite.spriteName = "CubeFoam_Fix2_2";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;

			case MagicCubeProtocol.BLOCK_FOAM_FIX2_3:
				sprite.spriteName = "CubeFoam_Fix2_3";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_FOAM_FIX2_4:
				sprite.spriteName = "CubeFoam_Fix2_4";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_FOAM_FIX2_5:
				sprite.spriteName = "CubeFoam_Fix2_5";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;
			case MagicCubeProtocol.BLOCK_FOAM_FIX2_6:
				sprite.spriteName = "CubeFoam_Fix2_6";
				sprite.depth = 15;
				sprite.MakePixelPerfect();
				break;


			case MagicCubeProtocol.BIG_POWDER_BLUE:
			case MagicCubeProtocol.BIG_POWDER_PINK:
			case MagicCubeProtocol.BIG_POWDER_GREEN:
				break;

				default:
					// Any kind not listed ends up here. Destroy removes only the UISprite
					// component, not the Background object, and Unity carries it out after the
					// current frame's update, so the transform lines below still run in this call.
					Destroy(sprite);
					break;
			}

		}
		

		
		// Every non-power kind reaches this line, the default branch included. The fixed 80 by 80
		// scale replaces any scale set inside the switch.
		sprite.transform.localScale = new Vector3(80, 80, 1);
		// The three large powder kinds cover a 2 by 2 block, so their scale becomes twice the
		// engine's tile width and height. With 80 by 80 tiles, for example, the scale becomes 160
		// by 160.
		if (_type == MagicCubeProtocol.BIG_POWDER_BLUE || _type == MagicCubeProtocol.BIG_POWDER_PINK || _type == MagicCubeProtocol.BIG_POWDER_GREEN)
		{
			//大粉球方块缩放为原方块的2倍
			sprite.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth * 2, GameEngine.GetInstance().tileHeight * 2, 1);
			// The centre then moves half a tile right and up, onto the corner this cell shares
			// with its neighbours. With 80 by 80 tiles that is an offset of (+40, +40). The offset
			// is added to the sprite's current local position, so each call moves it again by the
			// same amount.
			sprite.transform.localPosition = new Vector3(sprite.transform.localPosition.x + (GameEngine.GetInstance().tileWidth / 2), sprite.transform.localPosition.y + (GameEngine.GetInstance().tileHeight / 2), sprite.transform.localPosition.z);
		}
	}

	/// <summary>
	/// 改变成蘑菇的姿态
	/// </summary>
	public void ChangeToMushroom()
	{
        // The guard runs first. For tiles it rejects, the kind, the engine notification and
        // OutputNum are all left unchanged.
        if (IsNonCanChangeToMushroom())
        {
            return;
        }
        // The tile's kind is changed through ChangeCubeType. The change is then reported to the
        // engine with the tile's grid coordinates and game object, and OutputNum is set last.
        ChangeCubeType(MagicCubeProtocol.MAP_MUSHROOM_1);
        GameEngine.GetInstance().NotifyCubeChangeToMushroom(_xCo, _yCo, gameObject);
        OutputNum = 1;
    }

    /// <summary>
    /// 改变成云墙的姿态
    /// </summary>
    public void ChangeToCloudWall()
    {
        // There is no guard here like the one in ChangeToMushroom, so any tile can become the
        // first cloud wall stage. The change is reported through the same
        // NotifyCubeChangeToMushroom call the mushroom change uses, so the engine receives both
        // changes the same way.
        ChangeCubeType(MagicCubeProtocol.MAP_CLOUDWALL_1);
        GameEngine.GetInstance().NotifyCubeChangeToMushroom(_xCo, _yCo, gameObject);
        OutputNum = 1;
    }

    public void UpdateSpreadIceAnim()
    {
        // Nothing happens until EnableMuskSpreadIce has created the overlay, and nothing happens
        // again after a fade-out has destroyed it. The fade is scaled by Time.deltaTime, so it
        // runs at the set rate only if this is called once per frame.
        if (_spreadIceSprite == null)
        {
            return;
        }
        // muskType 5 is the value EnableMuskSpreadIce sets. While it holds, alpha rises by
        // MUSK_ALPHA_SPEED per second and is capped at 1. For example, with a speed of 2 at 60
        // frames per second, each frame adds about 0.033, and the ice is fully shown after half a
        // second.
        if (muskType == 5)
        {
            _spreadIceSprite.alpha += MUSK_ALPHA_SPEED * Time.deltaTime;
            if (_spreadIceSprite.alpha > 1f)
            {
                _spreadIceSprite.alpha = 1f;
            }
        }
        else
        {
            // Any other muskType fades the overlay out at the same rate: 0 from
            // DisableMuskSpreadIce, or 1 or 2 from the EnableMusk methods. Once alpha reaches 0,
            // the whole overlay object is destroyed and the field cleared. The early return above
            // then stops further work, and a later EnableMuskSpreadIce builds a fresh overlay.
            _spreadIceSprite.alpha -= MUSK_ALPHA_SPEED * Time.deltaTime;
            if (_spreadIceSprite.alpha <= 0f)
            {
                Destroy(_spreadIceSprite.gameObject);
                _spreadIceSprite = null;
            }
        }
    }    

    public void DisableMuskSpreadIce()
    {
        // Clearing muskType is what starts the fade-out: the next UpdateSpreadIceAnim calls see a
        // value other than 5 and remove the overlay. The overlay itself is not touched here.
        muskType = 0;
		// The engine is then flagged and asked to spawn a spread-ice bullet. It receives both the
		// grid coordinates and this tile's world position.
		GameEngine.GetInstance().SpreadIceDestroyed = true;
		GameEngine.GetInstance().BirthASpreadIceBulletRandom (_xCo, _yCo, this.transform.position);
    }

    public void EnableMuskSpreadIce()
    {
        // The overlay is created only once per tile. Later calls reuse it and only restart it from
        // invisible.
        if (_spreadIceSprite == null)
        {
            // The overlay is instantiated from FruitChainPrefab, parented to this tile, centred on
            // it and scaled to one tile. It is named MuskSprite, the same name EnableMusk1 and
            // EnableMusk2 search for, so those methods reuse this child instead of creating a
            // second one.
            GameObject iceSprite = Instantiate(FruitChainPrefab) as GameObject;
            iceSprite.transform.parent = gameObject.transform;
            iceSprite.transform.localPosition = new Vector3(0, 0, 0);
            iceSprite.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth, GameEngine.GetInstance().tileHeight, 1);
            iceSprite.name = "MuskSprite";
            _spreadIceSprite = iceSprite.GetComponent(typeof(UISprite)) as UISprite;
        }
        _spreadIceSprite.spriteName = "CubeSpreadIce";
        // Starting at alpha 0 with muskType 5 makes UpdateSpreadIceAnim fade the ice in over the
        // following frames instead of showing it at once.
        _spreadIceSprite.alpha = 0f;
        muskType = 5;
        OutputNum = 1;
    }

    public void EnableMusk1()
    {
        // Transform.Find looks only at direct children. An existing MuskSprite child is reused,
        // and it may be the spread-ice overlay. If _spreadIceSprite still points at it, then once
        // muskType becomes 1 below, the per-frame update fades that same child out and destroys
        // it.
        var sprite = transform.Find("MuskSprite");
        UISprite spriteChild;
        if (sprite == null)
        {
            // A new overlay is built the same way as in EnableMuskSpreadIce, but its alpha is left
            // at whatever the prefab gives and _spreadIceSprite is not set. The per-frame fade
            // therefore never touches this one.
            GameObject numChild = Instantiate(FruitChainPrefab) as GameObject;
            numChild.transform.parent = gameObject.transform;
            numChild.transform.localPosition = new Vector3(0, 0, 0);
            numChild.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth, GameEngine.GetInstance().tileHeight, 1);
            numChild.name = "MuskSprite";
            spriteChild = numChild.GetComponent(typeof(UISprite)) as UISprite;
        }
        else
        {
            spriteChild = sprite.transform.GetComponent(typeof(UISprite)) as UISprite;
        }

        // Only the image and muskType change here. OutputNum keeps its current value, unlike the
        // spread-ice case.
        spriteChild.spriteName = "CubeMusk1";
        
        muskType = 1;
    }

    public void EnableMusk2()
    {
        // The steps match EnableMusk1, with the CubeMusk2 image and muskType 2. Reuse of an
        // existing MuskSprite child, and its effect on the spread-ice fade, work the same way.
        var sprite = transform.Find("MuskSprite");
        UISprite spriteChild;
        if (sprite == null)
        {
            GameObject numChild = Instantiate(FruitChainPrefab) as GameObject;
            numChild.transform.parent = gameObject.transform;
            numChild.transform.localPosition = new Vector3(0, 0, 0);
            numChild.transform.localScale = new Vector3(GameEngine.GetInstance().tileWidth, GameEngine.GetInstance().tileHeight, 1);
            numChild.name = "MuskSprite";
            spriteChild = numChild.GetComponent(typeof(UISprite)) as UISprite;
        }
        else
        {
            spriteChild = sprite.transform.GetComponent(typeof(UISprite)) as UISprite;
        }

        spriteChild.spriteName = "CubeMusk2";
        
        muskType = 2;
    }
	#endregion

}
