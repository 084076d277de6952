/// <summary>
/// Declares compile-time string constants: ten achievement identifiers, two leaderboard identifiers
/// for offline and online mode, and the Android package name. Because they are const, their values
/// are copied into any code that uses them when it is compiled, so changing one requires that code
/// to be rebuilt to see the new value.
/// </summary>
public static class Constants
{
    // generated resources
    public const string achievement_one_is_enough = "ACHIEVEMENT_ID_ONE_IS_ENOUGH";
    public const string achievement_lord_of_the_board = "ACHIEVEMENT_ID_LORD_OF_THE_BOARD";
    public const string achievement_become_a_hero = "ACHIEVEMENT_ID_BECOME_A_HERO";
    public const string achievement_hard_nut_to_crack = "ACHIEVEMENT_ID_HARD_NUT_TO_CRACK";
    public const string leaderboard_who_is_the_boss_offline_mode = "LEADERBOARD_ID_WHO_IS_THE_BOSS_OFFLINE_MODE";
    public const string achievement_master_mind = "ACHIEVEMENT_ID_MASTER_MIND";
    public const string achievement_all_in_all = "ACHIEVEMENT_ID_ALL_IN_ALL";
    public const string leaderboard_masters_of_29_online_mode = "LEADERBOARD_ID_MASTERS_OF_29_ONLINE_MODE";
    public const string achievement_first_win = "ACHIEVEMENT_ID_FIRST_WIN";
    public const string achievement_no_risk_no_gain = "ACHIEVEMENT_ID_NO_RISK_NO_GAIN";
    public const string achievement_slow_and_steady = "ACHIEVEMENT_ID_SLOW_AND_STEADY";
    public const string achievement_start_and_conque = "ACHIEVEMENT_ID_START_AND_CONQUE";

    // general resources
    public const string package_name = "com.MelveNo.twentynine";
}
