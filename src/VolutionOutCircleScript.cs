/*
 * Shows a yellow circle that grows from 0 by 25 units per second while drifting down 3 units per
 * second, and destroys it on reaching 100, after 4 s.
 */
using UnityEngine;

public class VolutionOutCircleScript : MonoBehaviour {
	
	private UISprite _sprite;
	// Use this for initialization
	void Start () {
		_sprite = (UISprite)GetComponent (typeof(UISprite));
		_sprite.depth = 16;
		_sprite.transform.localScale = new Vector3(0,0, 1);
		_sprite.color = new Color(1, 1, 0, 1);
		_sprite.alpha = 1;
	}
	
	// Update is called once per frame
	void Update () {
		//1.扩散度
		float diameter = _sprite.transform.localScale.x;
		
		diameter = diameter + 25.0f * Time.deltaTime;
		
		// Fading starts past 50, at 2 s, so at 0.5 per second alpha falls from 1 to about 0 just
		// as the size reaches 100.
		if(diameter > 50){
			_sprite.alpha -=  0.5f * Time.deltaTime;
		}
		
		if(diameter >= 100){
			GameObject.Destroy(this.gameObject);
			return;
		}else{
			_sprite.transform.localScale = new Vector3(diameter, diameter, 1);
		}
		
		//2.方片向下移动
		_sprite.transform.localPosition = new Vector3(_sprite.transform.localPosition.x,_sprite.transform.localPosition.y - 3.0f * Time.deltaTime, _sprite.transform.localPosition.z);
		
	}
}
