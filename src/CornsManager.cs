using System;

#region CornsManager
public class CornsManager
{
    const int CORNS_PER_LEVEL = 10;
	public CornsManager ()
	{}

    public static int LevelToCorns(int heroID, int level)
    {
        // Returns a random value in [0.8, 1.2) of level times 10; for example, level 5 gives 40 to
        // 59. heroID is not used.
        int min = level * CORNS_PER_LEVEL;
        int average = (int)(min * 0.8f);
        int max = (int)(min * 1.2f);

        return UnityEngine.Random.Range(average, max);
    }
}
#endregion
