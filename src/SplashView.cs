using UnityEngine;

public class SplashView : MonoBehaviour {
	
	static SplashView _instance;

	GameObject facebookLoginButton;
	
	public static SplashView GetInstance()
	{
		return _instance;
	}
	
	// Use this for initialization
	void Start () {
		// The instance is set in Start, so GetInstance is null before then.
		_instance = this;
	}
	
	// Update is called once per frame
	void Update () {

	}
}
