using UnityEngine;

/// <summary>
/// Swings this object between 0 and 90 degrees on z forever.
/// </summary>
public class ChuiScript : MonoBehaviour {
	
	private static ChuiScript _instance;
	
	private float tweenTime=0.2f;

	// Use this for initialization
	void Start () {
		_instance = this;
		
		iTween.RotateTo(gameObject, iTween.Hash( "rotation", new Vector3(0, 0, 90), "time", tweenTime,"islocal", true, "onComplete", "RotationFadeInComplete","onCompleteTarget",this.gameObject));
	}

	/// <summary>
	/// The two callbacks start each other, so the swing never stops while the object lives.
	/// </summary>
	void RotationFadeInComplete()
	{
		iTween.RotateTo(gameObject, iTween.Hash( "rotation", new Vector3(0, 0, 0), "time", tweenTime,"islocal", true, "onComplete", "RotationFadeOutComplete","onCompleteTarget",this.gameObject));
	}

	void RotationFadeOutComplete()
	{
		iTween.RotateTo(gameObject, iTween.Hash( "rotation", new Vector3(0, 0, 90), "time", tweenTime,"islocal", true, "onComplete", "RotationFadeInComplete","onCompleteTarget",this.gameObject));
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public static ChuiScript GetInstance(){
		return _instance;
	}

}
