using UnityEngine;

public class RoadBlockItemClick : MonoBehaviour {

	/// <summary>
	/// Matches the number suffix in the saved key; RoadBlockManager ignores values outside 1 to 8.
	/// </summary>
	public int _blockIndex = 1; // 1 - 8.

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick()
	{
		RoadBlockManager.GetInstance().NotifyBlockItemUnlockButtonClicked(_blockIndex);
	}
}
