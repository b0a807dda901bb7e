/*
 * Shows how many moves remain before the boss attacks, refreshed every frame and hidden by zero
 * alpha before stage 20.
 */
using UnityEngine;

public class BossAttackCounterLabel : MonoBehaviour {

	private UILabel _label;
	// Use this for initialization
	void Start () {
		_label = GetComponent(typeof(UILabel)) as UILabel;	
	}
	
	// Update is called once per frame
	void Update () {
		_label.text = BossManager.GetInstance().AttackCounter.ToString();
        if(UserManager.GetInstance().Stage < 20){
            _label.alpha = 0;
        }else{
            _label.alpha = 1;
        }
	}
}
