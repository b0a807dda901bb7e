/*
 * Shows a green circle that starts at 100 units and shrinks 25 per second, so it is gone after 4
 * s, while fading in from 0 at 0.5 alpha per second and drifting down 3 units per second.
 */
using UnityEngine;

public class VolutionInCircleScript : MonoBehaviour {
	
	private UISprite _sprite;
	
	// Use this for initialization
	void Start () {
		_sprite = (UISprite)GetComponent (typeof(UISprite));
		_sprite.depth = 16;
		_sprite.transform.localScale = new Vector3(100,100, 1);
		_sprite.color = new Color(0, 1, 0, 1);
		_sprite.alpha = 0;
	}
	
	// Update is called once per frame
	void Update () {
		//alpha透明度
		_sprite.alpha += 0.5f * Time.deltaTime;
		//1.扩散度
		float diameter = _sprite.transform.localScale.x;
		
		// Checked before resizing, so the scale never reaches zero or below; the object is
		// destroyed that frame instead.
		diameter = diameter - 25.0f * Time.deltaTime;
		if(diameter <= 0){
			diameter = 0;
			GameObject.Destroy(this.gameObject);
			return;
		}else{
			_sprite.transform.localScale = new Vector3(diameter, diameter, 1);
		}
		
		//2.方片向下移动
		_sprite.transform.localPosition = new Vector3(_sprite.transform.localPosition.x,_sprite.transform.localPosition.y - 3.0f * Time.deltaTime, _sprite.transform.localPosition.z);
		
	}
}
