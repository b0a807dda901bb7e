using UnityEngine;

/// <summary>
/// Placeholder scenery script with no behaviour.
/// </summary>
public class BirdFlyScript : MonoBehaviour
{

	void Start()
	{
	}

	void Update()
	{
	}
}
