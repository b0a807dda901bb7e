/// <summary>
/// Sprite codes for GameCube.SetCubeType's switch. Each one is the cube type code it draws, the same
/// number space as the layout codes in StageData (BACKGROUND_*), so a cube's _type picks its image directly.
/// </summary>
public static class MagicCubeProtocol
{
    // the seven colours
    public const int MAP_NORMAL_1 = 1;
    /// <summary>
    /// Colours run from 1 to 7 with no gaps, so each colour code is also its colour number.
    /// </summary>
    public const int MAP_NORMAL_2 = 2;
    public const int MAP_NORMAL_3 = 3;
    public const int MAP_NORMAL_4 = 4;
    public const int MAP_NORMAL_5 = 5;
    public const int MAP_NORMAL_6 = 6;
    public const int MAP_NORMAL_7 = 7;

    // mushrooms, enemies, bug, eggs, flowers, pumpkins, diamond (key), pig, honey pots, cloud walls
    public const int MAP_MUSHROOM_1 = 8;
    /// <summary>
    /// Mushrooms take 8 to 12 in order. The next code is 24, so no constant here uses 13 to 23.
    /// </summary>
    public const int MAP_MUSHROOM_2 = 9;
    public const int MAP_MUSHROOM_3 = 10;
    public const int MAP_MUSHROOM_4 = 11;
    public const int MAP_MUSHROOM_5 = 12;
    /// <summary>
    /// Enemies 1 to 3 take 24 to 26, and MAP_COMROMIS follows directly at 27.
    /// </summary>
    public const int MAP_ENEMY_1 = 24;
    public const int MAP_ENEMY_2 = 25;
    public const int MAP_ENEMY_3 = 26;
    public const int MAP_COMROMIS = 27;
    /// <summary>
    /// Eggs take 32 to 35, and flowers follow right after at 36 to 38.
    /// </summary>
    public const int MAP_EGG1 = 32;
    public const int MAP_EGG2 = 33;
    public const int MAP_EGG3 = 34;
    public const int MAP_EGG4 = 35;
    public const int MAP_FLOWER_1 = 36;
    public const int MAP_FLOWER_2 = 37;
    public const int MAP_FLOWER_3 = 38;
    /// <summary>
    /// Pumpkins take 60 to 63. With the diamond at 64 and MAP_FRUIT1 at 65, they form one run from
    /// 60 to 65.
    /// </summary>
    public const int MAP_PUMPKIN_1 = 60;
    public const int MAP_PUMPKIN_2 = 61;
    public const int MAP_PUMPKIN_3 = 62;
    public const int MAP_PUMPKIN_4 = 63;
    public const int MAP_DIAMOND = 64;
    public const int MAP_FRUIT1 = 65;
    /// <summary>
    /// Honey pots take 87 to 89 and cloud walls take 96 to 98, each as three consecutive codes.
    /// </summary>
    public const int MAP_HONEYPOT_1 = 87;
    public const int MAP_HONEYPOT_2 = 88;
    public const int MAP_HONEYPOT_3 = 89;
    public const int MAP_CLOUDWALL_1 = 96;
    public const int MAP_CLOUDWALL_2 = 97;
    public const int MAP_CLOUDWALL_3 = 98;

    // bomb cubes (the layout codes base..base+24 also carry the counter)
    public const int MAP_BOMB_1_1 = 111;
    /// <summary>
    /// The four bases are 25 apart, so each base..base+24 range ends just before the next base.
    /// Bomb 1 covers 111 to 135, bomb 2 covers 136 to 160, and bomb 4 ends at 210. For example,
    /// code 140 is bomb 2 at offset 4.
    /// </summary>
    public const int MAP_BOMB_2_1 = 136;
    public const int MAP_BOMB_3_1 = 161;
    public const int MAP_BOMB_4_1 = 186;

    // 2x2 blocks: the base cell and its three hidden parts
    public const int MAP_BOWLING_1 = 765;
    /// <summary>
    /// H, L and M sit at base+1, base+2 and base+3, and the next block's base is at base+4. Bowling
    /// starts at 765, pan at 769 and bear at 773, so the three blocks fill 765 to 776 without
    /// overlap.
    /// </summary>
    public const int MAP_BOWLING_1_H = 766;
    public const int MAP_BOWLING_1_L = 767;
    public const int MAP_BOWLING_1_M = 768;
    public const int BLOCK_PAN_1 = 769;
    public const int BLOCK_PAN_1_H = 770;
    public const int BLOCK_PAN_1_L = 771;
    public const int BLOCK_PAN_1_M = 772;
    public const int BLOCK_BEAR_1 = 773;
    public const int BLOCK_BEAR_1_H = 774;
    public const int BLOCK_BEAR_1_L = 775;
    public const int BLOCK_BEAR_1_M = 776;

    // eggies, eggy pot, windmill (windmill 5, 790, is a literal in the switch), hats, UFOs, piggies, ball
    public const int BLOCK_EGGY_1 = 760;
    /// <summary>
    /// The eggies take 760 to 762 and the eggy pot takes 764. No constant here is 763.
    /// </summary>
    public const int BLOCK_EGGY_2 = 761;
    public const int BLOCK_EGGY_3 = 762;
    public const int BLOCK_EGGYPOT = 764;
    /// <summary>
    /// The windmill at 759 comes directly after the last hat at 758.
    /// </summary>
    public const int BLOCK_WINDMILL = 759;
    /// <summary>
    /// The universal hat at 788 stands apart from hats 1 to 6, which take 753 to 758.
    /// </summary>
    public const int BLOCK_HAT_UNIVERSAL = 788;
    public const int BLOCK_HAT_1 = 753;
    public const int BLOCK_HAT_2 = 754;
    public const int BLOCK_HAT_3 = 755;
    public const int BLOCK_HAT_4 = 756;
    public const int BLOCK_HAT_5 = 757;
    public const int BLOCK_HAT_6 = 758;
    /// <summary>
    /// Counting down from the hats, UFOs take 750 and 751, piggies take 747 to 749, and the ball
    /// and its spot take 745 and 746.
    /// </summary>
    public const int BLOCK_UFO_1 = 750;
    public const int BLOCK_UFO_2 = 751;
    public const int BLOCK_PIGGY_1 = 747;
    public const int BLOCK_PIGGY_2 = 748;
    public const int BLOCK_PIGGY_3 = 749;
    public const int BLOCK_BALL = 745;
    public const int BLOCK_BALL_SPOT = 746;

    // candy boxes and candy pots (pot a, level b)
    public const int BLOCK_CANDY_BOX_1_1 = 717;
    public const int BLOCK_CANDY_BOX_2_1 = 718;
    public const int BLOCK_CANDY_BOX_3_1 = 719;
    public const int BLOCK_CANDY_BOX_4_1 = 720;
    /// <summary>
    /// Pot a at level b is 721 + (a-1)*4 + (b-1). For example, pot 3 at level 2 is 721 + 8 + 1 =
    /// 730.
    /// </summary>
    public const int BLOCK_CANDY_POT_1_1 = 721;
    public const int BLOCK_CANDY_POT_1_2 = 722;
    public const int BLOCK_CANDY_POT_1_3 = 723;
    public const int BLOCK_CANDY_POT_1_4 = 724;
    public const int BLOCK_CANDY_POT_2_1 = 725;
    public const int BLOCK_CANDY_POT_2_2 = 726;
    public const int BLOCK_CANDY_POT_2_3 = 727;
    public const int BLOCK_CANDY_POT_2_4 = 728;
    public const int BLOCK_CANDY_POT_3_1 = 729;
    public const int BLOCK_CANDY_POT_3_2 = 730;
    public const int BLOCK_CANDY_POT_3_3 = 731;
    public const int BLOCK_CANDY_POT_3_4 = 732;
    public const int BLOCK_CANDY_POT_4_1 = 733;
    public const int BLOCK_CANDY_POT_4_2 = 734;
    public const int BLOCK_CANDY_POT_4_3 = 735;
    public const int BLOCK_CANDY_POT_4_4 = 736;
    public const int BLOCK_CANDY_POT_5_1 = 737;
    public const int BLOCK_CANDY_POT_5_2 = 738;
    public const int BLOCK_CANDY_POT_5_3 = 739;
    public const int BLOCK_CANDY_POT_5_4 = 740;
    public const int BLOCK_CANDY_POT_6_1 = 741;
    public const int BLOCK_CANDY_POT_6_2 = 742;
    public const int BLOCK_CANDY_POT_6_3 = 743;
    /// <summary>
    /// Pot 6 at level 4 ends the candy run at 744, directly below BLOCK_BALL at 745.
    /// </summary>
    public const int BLOCK_CANDY_POT_6_4 = 744;

    // washer, soap and foam (foam a, level b; fixed foam; normal foam)
    public const int BLOCK_WASHER = 714;
    /// <summary>
    /// Washer and soap at 714 and 715 follow the last fixed foam at 713. Candy box 1 begins at 717,
    /// so no constant here is 716.
    /// </summary>
    public const int BLOCK_SOAP = 715;
    /// <summary>
    /// Foam a at level b is 666 + (a-1)*6 + (b-1). For example, foam 4 at level 3 is 666 + 18 + 2 =
    /// 686, and foam 6 at level 6 ends at 701.
    /// </summary>
    public const int BLOCK_FOAM_1_1 = 666;
    public const int BLOCK_FOAM_1_2 = 667;
    public const int BLOCK_FOAM_1_3 = 668;
    public const int BLOCK_FOAM_1_4 = 669;
    public const int BLOCK_FOAM_1_5 = 670;
    public const int BLOCK_FOAM_1_6 = 671;
    public const int BLOCK_FOAM_2_1 = 672;
    public const int BLOCK_FOAM_2_2 = 673;
    public const int BLOCK_FOAM_2_3 = 674;
    public const int BLOCK_FOAM_2_4 = 675;
    public const int BLOCK_FOAM_2_5 = 676;
    public const int BLOCK_FOAM_2_6 = 677;
    public const int BLOCK_FOAM_3_1 = 678;
    public const int BLOCK_FOAM_3_2 = 679;
    public const int BLOCK_FOAM_3_3 = 680;
    public const int BLOCK_FOAM_3_4 = 681;
    public const int BLOCK_FOAM_3_5 = 682;
    public const int BLOCK_FOAM_3_6 = 683;
    public const int BLOCK_FOAM_4_1 = 684;
    public const int BLOCK_FOAM_4_2 = 685;
    public const int BLOCK_FOAM_4_3 = 686;
    public const int BLOCK_FOAM_4_4 = 687;
    public const int BLOCK_FOAM_4_5 = 688;
    public const int BLOCK_FOAM_4_6 = 689;
    public const int BLOCK_FOAM_5_1 = 690;
    public const int BLOCK_FOAM_5_2 = 691;
    public const int BLOCK_FOAM_5_3 = 692;
    public const int BLOCK_FOAM_5_4 = 693;
    public const int BLOCK_FOAM_5_5 = 694;
    public const int BLOCK_FOAM_5_6 = 695;
    public const int BLOCK_FOAM_6_1 = 696;
    public const int BLOCK_FOAM_6_2 = 697;
    public const int BLOCK_FOAM_6_3 = 698;
    public const int BLOCK_FOAM_6_4 = 699;
    public const int BLOCK_FOAM_6_5 = 700;
    public const int BLOCK_FOAM_6_6 = 701;
    /// <summary>
    /// The first fixed run spans 702 to 707. BLOCK_FOAM_FIX2 is 703, the second entry of that run,
    /// and is not part of the BLOCK_FOAM_FIX2_1 to _6 run at 708 to 713.
    /// </summary>
    public const int BLOCK_FOAM_FIX = 702;
    public const int BLOCK_FOAM_FIX2 = 703;
    public const int BLOCK_FOAM_FIX_3 = 704;
    public const int BLOCK_FOAM_FIX_4 = 705;
    public const int BLOCK_FOAM_FIX_5 = 706;
    public const int BLOCK_FOAM_FIX_6 = 707;
    public const int BLOCK_FOAM_FIX2_1 = 708;
    public const int BLOCK_FOAM_FIX2_2 = 709;
    public const int BLOCK_FOAM_FIX2_3 = 710;
    public const int BLOCK_FOAM_FIX2_4 = 711;
    public const int BLOCK_FOAM_FIX2_5 = 712;
    public const int BLOCK_FOAM_FIX2_6 = 713;
    /// <summary>
    /// Normal foam levels 1 to 6 take 780 to 785, outside the 666 to 713 run. A range test over the
    /// coloured and fixed foam codes therefore never includes them.
    /// </summary>
    public const int BLOCK_FOAM_NORMAL_1 = 780;
    public const int BLOCK_FOAM_NORMAL_2 = 781;
    public const int BLOCK_FOAM_NORMAL_3 = 782;
    public const int BLOCK_FOAM_NORMAL_4 = 783;
    public const int BLOCK_FOAM_NORMAL_5 = 784;
    public const int BLOCK_FOAM_NORMAL_6 = 785;

    // 2x2 powder cubes: drawn double size; no layout code uses them
    public const int BIG_POWDER_BLUE = 900;
    /// <summary>
    /// Blue, pink and green take 900 to 902, above every other code in this class.
    /// </summary>
    public const int BIG_POWDER_PINK = 901;
    public const int BIG_POWDER_GREEN = 902;
}
