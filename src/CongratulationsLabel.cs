using UnityEngine;

public class CongratulationsLabel : MonoBehaviour
{

	void Start()
	{
		
	}

	void Update()
	{
		// The label is shown at scale 64 from stage 64 onward and collapsed to zero scale before
		// that.
		if (UserManager.GetInstance().Stage >= 64) {
			transform.localScale = new Vector3(64,64,1f);
		} else {
			transform.localScale = new Vector3(0,0,1f);
		}
	}
}
