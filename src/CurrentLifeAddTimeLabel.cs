/*
 * Every frame, writes a life-timer text from LifeManager into the UILabel on the same object;
 * magicFlag picks GetTimeSinceLastGameEx over GetTimeSinceLastGame.
 */
using UnityEngine;

public class CurrentLifeAddTimeLabel : MonoBehaviour {

		public bool magicFlag = false;
	
		// Use this for initialization
		
		private UILabel _label;

		void Start () {
				_label = GetComponent(typeof(UILabel)) as UILabel;
		}
		
		// Update is called once per frame
		void Update () {
				if(magicFlag){
						_label.text = LifeManager.GetInstance().GetTimeSinceLastGameEx();
				}else{
						_label.text = LifeManager.GetInstance().GetTimeSinceLastGame();
				}

		}
}
