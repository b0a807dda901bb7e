/// <summary>
/// The empty board cell in GameEngine._data.
/// </summary>
public enum EnumCubeType
{
    None = 0,
}
