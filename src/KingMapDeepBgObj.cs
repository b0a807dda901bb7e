using UnityEngine;

/// <summary>
/// Parallax layer that moves a third as far as the map.
/// </summary>
public class KingMapDeepBgObj : MonoBehaviour
{
	public float SLOW_FACTOR = 3f;
	public GameObject mapObj;
	Vector3 orgPos;

	void Start()
	{
		orgPos = transform.localPosition;
	}

	void Update()
	{
		// Example: the map at y = -300 moves this layer -100 from its start position; SLOW_FACTOR
		// must not be 0.
		transform.localPosition = new Vector3(orgPos.x, orgPos.y + (mapObj.transform.localPosition.y / SLOW_FACTOR), orgPos.z);
	}
}
