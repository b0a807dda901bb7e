using UnityEngine;

public class Props3Script : MonoBehaviour {
	
	private int _xCo;
	private int _yCo;
	private const float TWEEN_TIME = 0.8f;
	private const int SPEED = 450;
	private const int MAGIC_NUM = 40;
	
	public Props3Script() {
	}
	
	void Start() {
		// Counted as flying while alive; every exit path must decrement FlyingPropsNum or the
		// count stays high.
		GameEngine.GetInstance().FlyingPropsNum += 1;
	}
	
	void Update() {
		// Moves right at 450 units per second; each frame clears whichever tile lies under its
		// current position.
		transform.localPosition = new Vector3(transform.localPosition.x + SPEED * Time.deltaTime, transform.localPosition.y, transform.localPosition.z);
		Vector3 lPos = transform.localPosition;
		// Leaves once past the board's right edge plus 40 units, e.g. 9 columns of 80 gives x >
		// 760.
		if (lPos.x > GameEngine.GetInstance().tileWidth * GameEngine.GetInstance().colum + MAGIC_NUM) {
			GameBottomBannerView.GetInstance().UseBoost(2);
			Destroy(gameObject);
			GameBottomBannerView.GetInstance().ResetAllBoosters();
			GameEngine.GetInstance().FlyingPropsNum -= 1;
			GameEngine.GetInstance().ResetBackgroundBlockFlags();
		}
		else {
			// Row comes from y and column from x, the reverse of the on-screen axis order.
			GameEngine.GetInstance().DestroyCubeByBooster(
					(int)(transform.localPosition.y / GameEngine.GetInstance().tileHeight), 
					(int)(transform.localPosition.x / GameEngine.GetInstance().tileWidth)
			);
		}
	}
	
	public void SetXY(int xx, int yy) {
		_xCo = xx;
		_yCo = yy;
	}
}
