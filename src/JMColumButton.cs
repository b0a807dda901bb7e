/*
 * Each frame shows button3Obj while GameEngine records no purchases and button4Obj once there is
 * at least one, so exactly one of them is active.
 */
using UnityEngine;

public class JMColumButton : MonoBehaviour {

	public	GameObject		button3Obj;
	public	GameObject		button4Obj;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if (GameEngine.GetInstance().PurchaseTotalTimes <= 0) {
			button3Obj.SetActive(true);
			button4Obj.SetActive(false);
		} else {
			button3Obj.SetActive(false);
			button4Obj.SetActive(true);
		}		
	}
}
