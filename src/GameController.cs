/// <summary>
/// Cube types that GameEngine's board fill gives to layout cells. They are cube type codes, the same
/// numbers as StageData's BACKGROUND_* codes.
/// </summary>
public static class GameController
{
    public const int TYPE_BACKGROUND_CUBE_6 = 6;        // colour 6, the cube under a cube-6 chain
    public const int TYPE_BIRD_CUBE = 4;                // the colour a bird stage replaces by its bird start type
    public const int TYPE_BACKGROUND_MUSHROOM1 = 8;
    public const int TYPE_BACKGROUND_MUSHROOM2 = 9;
    public const int TYPE_BACKGROUND_MUSHROOM3 = 10;
    public const int TYPE_BACKGROUND_MUSHROOM4 = 11;
    public const int TYPE_BACKGROUND_MUSHROOM5 = 12;
    public const int TYPE_BACKGROUND_ENEMY1 = 24;
    public const int TYPE_BACKGROUND_ENEMY2 = 25;
    public const int TYPE_BACKGROUND_ENEMY3 = 26;
    public const int TYPE_BACKGROUND_FLOWER1 = 36;
    public const int TYPE_BACKGROUND_PUMPKIN2 = 61;
    public const int TYPE_DIAMOND_CUBE = 64;            // a key in the layout
    public const int TYPE_BACKGROUND_HONEYPOT1 = 87;
    public const int TYPE_BACKGROUND_HONEYPOT2 = 88;
    public const int TYPE_BACKGROUND_HONEYPOT3 = 89;
    public const int TYPE_CLOUD_WALL1 = 96;
    public const int TYPE_CLOUD_WALL2 = 97;
    public const int TYPE_CLOUD_WALL3 = 98;
    public const int TYPE_BACKGROUND_BEAR = 773;
    // the bear 20/30/40 layout codes; they become TYPE_BACKGROUND_BEAR with a higher BearMaxLevel
    public const int TYPE_BACKGROUND_BEAR1 = 777;
    public const int TYPE_BACKGROUND_BEAR2 = 778;
    public const int TYPE_BACKGROUND_BEAR3 = 779;

    // A plain bear's BearMaxLevel: one life-bar segment of 10 levels. Bear 20/30/40 add 10/20/30.
    public const int TYPE_MUSK_BEAR_NORMAL_MAX = 10;
}
