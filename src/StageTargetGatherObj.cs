using UnityEngine;

public class StageTargetGatherObj : MonoBehaviour{
	// Use this for initialization
    public GameObject gatherObj;
    public GameObject bossObj;

	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
        
	}

    /// <summary>
    /// Exactly one of the two objects is active at a time; both references must be set in the
    /// inspector.
    /// </summary>
    public void ShowBoss()
    {
        gatherObj.SetActive(false);
        bossObj.SetActive(true);
    }

    public void ShowGather()
    {
        gatherObj.SetActive(true);
        bossObj.SetActive(false);
    }
}
