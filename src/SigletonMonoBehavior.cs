using UnityEngine;

/// <summary>
/// Has no members; deriving from it adds nothing beyond MonoBehaviour.
/// </summary>
public class SigletonMonoBehavior : MonoBehaviour {
	
}
