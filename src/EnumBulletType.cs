/// <summary>
/// Kinds given to the creature bullets with SetBulletType; the bullets only store it. Each is the code
/// of the thing the bullet belongs to, as GameEngine.RandomBirths passes 745 to ball bullets and 760 to eggy ones.
/// </summary>
public enum EnumBulletType
{
    Mud = 18,
    Ball = 745,
    Piggy = 747,
}
