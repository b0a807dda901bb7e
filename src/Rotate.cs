using UnityEngine;

//负责魔法光环效果的旋转
public class Rotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 2 degrees about Z each frame, so the spin speed follows the frame rate.
		transform.Rotate(new Vector3(0, 0, 2));
	}
}
