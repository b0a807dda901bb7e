/*
 * Every frame, shows lives on the UILabel on the same object. With magicFlag set it shows "x" plus
 * MaxLives; otherwise it shows CurrentLives.
 */
using UnityEngine;

public class CurrentLivesLabel : MonoBehaviour {

		public bool magicFlag = false;

		// Use this for initialization
		
		private UILabel _label;
		
		void Start () {
				_label = GetComponent(typeof(UILabel)) as UILabel;
		}
		
		// Update is called once per frame
		void Update () {
				if(magicFlag){
						_label.text = "x" +LifeManager.GetInstance().MaxLives.ToString();
				}else{
						_label.text = LifeManager.GetInstance ().CurrentLives.ToString ();
				}
		}
}
