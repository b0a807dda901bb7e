using UnityEngine;

/// <summary>
/// Holds its instance from Start for GetInstance; null before then.
/// </summary>
public class GameWindow : MonoBehaviour {
	
	private static GameWindow _instance;

	void Start()
	{
		_instance = this;
	}

	public static GameWindow GetInstance() {
		return _instance;
	}
	
	public void DisplaySystemMenuPanel(bool flag) {
		if (flag) {
		}
	}
}
