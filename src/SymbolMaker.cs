/// <summary>
/// Codes of the stage layers that StageManager's predicates test, one enum per layer. The values are
/// StageData's BACKGROUND_* and FRAME_* codes.
/// </summary>
public class SymbolMaker
{
    // main layer (_stageData)
    public enum SYMBOL_DATA
    {
        /// <summary>
        /// BACKGROUND_D_MUSK stands alone; the MUD-suffixed codes after it come in runs of four,
        /// MUD1 to MUD4, so within a run the level n code is the run's MUD1 code + n - 1.
        /// </summary>
        BACKGROUND_D_MUSK = 605,
        BACKGROUND_MUSK1_MUD1 = 607,
        BACKGROUND_MUSK1_MUD2 = 608,
        BACKGROUND_MUSK1_MUD3 = 609,
        BACKGROUND_MUSK1_MUD4 = 610,
        BACKGROUND_MUSK2_MUD1 = 611,
        BACKGROUND_MUSK2_MUD2 = 612,
        BACKGROUND_MUSK2_MUD3 = 613,
        BACKGROUND_MUSK2_MUD4 = 614,
        BACKGROUND_MUSK3_MUD1 = 615,
        BACKGROUND_MUSK3_MUD2 = 616,
        BACKGROUND_MUSK3_MUD3 = 617,
        BACKGROUND_MUSK3_MUD4 = 618,
        BACKGROUND_D_MUSK_MUD1 = 619,
        BACKGROUND_D_MUSK_MUD2 = 620,
        BACKGROUND_D_MUSK_MUD3 = 621,
        BACKGROUND_D_MUSK_MUD4 = 622,
        /// <summary>
        /// Each ENEMY run starts four above the last, so ENEMY2_MUD3 is 623 + 4 + 2 = 629.
        /// </summary>
        BACKGROUND_ENEMY1_MUD1 = 623,
        BACKGROUND_ENEMY1_MUD2 = 624,
        BACKGROUND_ENEMY1_MUD3 = 625,
        BACKGROUND_ENEMY1_MUD4 = 626,
        BACKGROUND_ENEMY2_MUD1 = 627,
        BACKGROUND_ENEMY2_MUD2 = 628,
        BACKGROUND_ENEMY2_MUD3 = 629,
        BACKGROUND_ENEMY2_MUD4 = 630,
        BACKGROUND_ENEMY3_MUD1 = 631,
        BACKGROUND_ENEMY3_MUD2 = 632,
        BACKGROUND_ENEMY3_MUD3 = 633,
        BACKGROUND_ENEMY3_MUD4 = 634,
        BACKGROUND_CLOUD_CHAIN1_MUD1 = 635,
        BACKGROUND_CLOUD_CHAIN1_MUD2 = 636,
        BACKGROUND_CLOUD_CHAIN1_MUD3 = 637,
        BACKGROUND_CLOUD_CHAIN1_MUD4 = 638,
        BACKGROUND_CLOUD_CHAIN2_MUD1 = 639,
        BACKGROUND_CLOUD_CHAIN2_MUD2 = 640,
        BACKGROUND_CLOUD_CHAIN2_MUD3 = 641,
        BACKGROUND_CLOUD_CHAIN2_MUD4 = 642,
        BACKGROUND_CLOUD_CHAIN3_MUD1 = 643,
        BACKGROUND_CLOUD_CHAIN3_MUD2 = 644,
        BACKGROUND_CLOUD_CHAIN3_MUD3 = 645,
        BACKGROUND_CLOUD_CHAIN3_MUD4 = 646,
        BACKGROUND_KEYCLOUD_CHAIN1_MUD1 = 647,
        BACKGROUND_KEYCLOUD_CHAIN1_MUD2 = 648,
        BACKGROUND_KEYCLOUD_CHAIN1_MUD3 = 649,
        BACKGROUND_KEYCLOUD_CHAIN1_MUD4 = 650,
        BACKGROUND_KEYCLOUD_CHAIN2_MUD1 = 651,
        BACKGROUND_KEYCLOUD_CHAIN2_MUD2 = 652,
        BACKGROUND_KEYCLOUD_CHAIN2_MUD3 = 653,
        BACKGROUND_KEYCLOUD_CHAIN2_MUD4 = 654,
        BACKGROUND_KEYCLOUD_CHAIN3_MUD1 = 655,
        BACKGROUND_KEYCLOUD_CHAIN3_MUD2 = 656,
        BACKGROUND_KEYCLOUD_CHAIN3_MUD3 = 657,
        BACKGROUND_KEYCLOUD_CHAIN3_MUD4 = 658,
        /// <summary>
        /// The last four codes, 659 to 662, carry no MUD suffix.
        /// </summary>
        BACKGROUND_CUBE6CHAIN1 = 659,
        BACKGROUND_CUBE6CLOUD_CHAIN1 = 660,
        BACKGROUND_CUBE6CLOUD_CHAIN2 = 661,
        BACKGROUND_CUBE6CLOUD_CHAIN3 = 662,
    }

    // mud layer (_stageDataMud) and bubble layer (_stageDataPao)
    public enum SYMBOL_FRAME_MUD
    {
        /// <summary>
        /// Mud level n is 17 + n here, so MUD_3 is 20; the levels keep the same order as the MUD1
        /// to MUD4 suffixes.
        /// </summary>
        MUD_1 = 18,
        MUD_2 = 19,
        MUD_3 = 20,
        MUD_4 = 21,
    }

    // arrow layer: a plain direction, or direction * 10000 + the other end's cell (negative at the end cell)
    public enum SYMBOL_FRAME_ARROW
    {
        /// <summary>
        /// A combined value splits back by division: RIGHT towards cell 35 is 2 * 10000 + 35 =
        /// 20035, and 20035 / 10000 = 2, 20035 % 10000 = 35. These direction numbers are not
        /// TouchState's, where 1 is RIGHT and 2 is LEFT.
        /// </summary>
        NORMAL = 0,
        LEFT = 1,
        RIGHT = 2,
        UP = 3,
        DOWN = 4,
    }

    // border layer: bottom colour * 10 + right colour
    public enum SYMBOL_DATA_BORDER
    {
        /// <summary>
        /// All five colours fit in one digit, so a red bottom with a blue right edge is 2 * 10 + 3
        /// = 23, and 23 / 10 and 23 % 10 give them back.
        /// </summary>
        BORDER_YELLOW = 1,
        BORDER_RED = 2,
        BORDER_BLUE = 3,
        BORDER_GREEN = 4,
        BORDER_FIXGRAY = 5,
    }

    // chain layer (_stageDataChain)
    public enum SYMBOL_DATA_FRAME_CHAIN
    {
        /// <summary>
        /// Chain level n is n + 2, so CHAIN_5 is 7.
        /// </summary>
        CHAIN_1 = 3,
        CHAIN_2 = 4,
        CHAIN_3 = 5,
        CHAIN_4 = 6,
        CHAIN_5 = 7,
    }

    // colour layer (_stageDataColor)
    public enum SYMBOL_FRAME_COLOR
    {
        ARROW_COLOR_TRUE = 16,
    }
}
