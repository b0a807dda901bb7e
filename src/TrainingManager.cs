/*
 * Registers itself as the scene instance on Start and takes training step numbers 1 to 4, but
 * every case, default included, only breaks, so ShowTrainingStep has no effect.
 */
using UnityEngine;

public class TrainingManager : MonoBehaviour {

    private static TrainingManager _instance;

    /// <summary>
    /// Steps 1 and 2 each have an extended variant numbered next after them.
    /// </summary>
    private const int TRAINING_STEP_1 = 1;

    private const int TRAINING_STEP_1_EXT = 2;

    private const int TRAINING_STEP_2 = 3;
    private const int TRAINING_STEP_2_EXT = 4;

	// Use this for initialization
	void Start () {
        _instance = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Returns null until Start has run.
    /// </summary>
    public static TrainingManager GetInstance()
    {
        return _instance;
    }

    public void ShowTrainingStep(int step)
    {
        switch (step)
        {
            case TRAINING_STEP_1:
                break;

            case TRAINING_STEP_1_EXT:
                break;

            case TRAINING_STEP_2:
                break;

            case TRAINING_STEP_2_EXT:
                break;

            default:
                break;

        }
    }



}
