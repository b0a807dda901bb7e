using UnityEngine;

public class PauseWindow : MonoBehaviour {
	
	public GameObject pauseWindowPrefab;
	private GameObject _currentWindow = null;
	private static PauseWindow _instance = null;
	
	public PauseWindow() {
	}
	
	void Start () {
		// The instance is set in Start, so GetInstance returns null for calls made before this
		// object has started.
		_instance = this;
	}
	
	public static PauseWindow GetInstance() {
		return _instance;
	}
	
	/// <summary>
	/// Any previous window is destroyed first, so at most one pause window instance exists at a
	/// time.
	/// </summary>
	public void Show() {
		if (_currentWindow != null) {
			Destroy(_currentWindow);
			_currentWindow = null;
		}
		_currentWindow = Instantiate(pauseWindowPrefab) as GameObject;
	}
	
	public void Hide() {
		if (_currentWindow != null) {
			Destroy(_currentWindow);
			_currentWindow = null;
		}
	}
}
