/// <summary>
/// GameCube's trap kinds: PIGGYBANK_TYPE is GameCube.TRAPPED_TYPE_1 (the other kind is in mud).
/// </summary>
public static class CubeTrappedType
{
    public const int PIGGYBANK_TYPE = 1;
}
