/// <summary>
/// Cube types in GameEngine.NotifyBombAt: the four bomb cubes it is called with, the bug the first
/// one spreads and the mushrooms the last one leaves.
/// </summary>
public enum ECubeType
{
    Power1 = 8,
    Power2 = 9,
    Power3 = 10,
    Power4 = 11,
    BugN = 27,
    UfoGreenStep2 = 111,
    ChainX = 136,
    ChainCloudX = 161,
    TankStep2 = 186,
}
