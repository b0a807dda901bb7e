using UnityEngine;

public class Props1Script : MonoBehaviour {
	
	private int _xCo;
	private int _yCo;
	private const float TWEEN_TIME = 0.8f;
	
	public Props1Script() {
	}
	
	/// <summary>
	/// Two chained local moves: up-left by (-40,+50), then back by (+30,-40), each taking 0.8
	/// seconds, before the booster hits.
	/// </summary>
	void Start() {
		iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(transform.localPosition.x-40, transform.localPosition.y+50, transform.localPosition.z),"time",TWEEN_TIME,"islocal",true, "easyType",iTween.EaseType.linear, "onComplete", "propsAnimFinish1", "onCompleteTarget", gameObject));
	}
	
	void propsAnimFinish1() {
		iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(transform.localPosition.x+30, transform.localPosition.y-40, transform.localPosition.z),"time",TWEEN_TIME,"islocal",true, "onComplete", "propsAnimFinish2", "onCompleteTarget", gameObject));
	}

	/// <summary>
	/// Clears the tile given by SetXY only after both moves end, then removes itself and resets the
	/// background block flags.
	/// </summary>
	void propsAnimFinish2() {
		GameEngine.GetInstance().DestroyCubeByBooster(_xCo, _yCo);
		Destroy(gameObject);
		GameEngine.GetInstance().ResetBackgroundBlockFlags();
	}
	
	void Update() {
	}
	
	public void SetXY(int xx, int yy) {
		_xCo = xx;
		_yCo = yy;
	}
}
