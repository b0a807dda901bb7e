using UnityEngine;

/// <summary>
/// Spins two child rings in opposite directions.
/// </summary>
public class LightRingScript : MonoBehaviour
{
	UISprite sprite1;
	UISprite sprite2;
	public int speed = 60;

	void Start()
	{
		sprite1 = transform.Find("ring1").GetComponent(typeof(UISprite)) as UISprite;
		sprite2 = transform.Find("ring2").GetComponent(typeof(UISprite)) as UISprite;
	}

	void Update()
	{
		// Degrees per second, independent of frame rate.
		sprite1.transform.Rotate(new Vector3(0,0,1), speed * Time.deltaTime);
		sprite2.transform.Rotate(new Vector3(0,0,-1), speed * Time.deltaTime);
	}
}
