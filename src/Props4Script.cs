using UnityEngine;

public class Props4Script : MonoBehaviour {
	
	private int _xCo;
	private int _yCo;
	private const float TWEEN_TIME = 0.8f;
	private const int SPEED = 600;
	private const int MAGIC_NUM = 40;
	
	public Props4Script() {
	}
	
	void Start() {
		// Counted as flying while alive; the exit branch below decrements FlyingPropsNum.
		GameEngine.GetInstance().FlyingPropsNum += 1;
	}
	
	void Update() {
		// Moves up at 600 units per second, clearing the tile under it each frame.
		transform.localPosition = new Vector3(
				transform.localPosition.x, (transform.localPosition.y + SPEED * Time.deltaTime), transform.localPosition.z);
		Vector3 lPos = transform.localPosition;
		// The exit height is nine rows plus 40 above the current window's start row. For example,
		// with tileHeight 80 and start row 2, it leaves once y > 720+40+160 = 920.
		if (lPos.y > GameEngine.GetInstance().tileHeight * 9 + MAGIC_NUM + GameEngine.GetInstance().CurrentWindowStartRow * GameEngine.GetInstance().tileHeight) {
			GameBottomBannerView.GetInstance().UseBoost(4);
			Destroy(gameObject);
			GameBottomBannerView.GetInstance().ResetAllBoosters();
			GameEngine.GetInstance().FlyingPropsNum -= 1;
			GameEngine.GetInstance().ResetBackgroundBlockFlags();
		}
		else {
			// The cell index is taken as (row from y, column from x).
			GameEngine.GetInstance().DestroyCubeByBooster(
					(int)(transform.localPosition.y / GameEngine.GetInstance().tileHeight), 
					(int)(transform.localPosition.x / GameEngine.GetInstance().tileWidth));
		}
	}
	
	public void SetXY(int xx, int yy) {
		_xCo = xx;
		_yCo = yy;
	}
}
