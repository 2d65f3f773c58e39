/// <summary>
/// A second, separate set of string constants for achievements and a leaderboard. There is one
/// achievement for every multiple of ten from level 10 to level 280, plus extra ones for levels 2
/// and 5 and one for unlocking all levels. None of the code here reads these constants. The
/// leaderboard report in SingletonManager takes its ID from GPGIds, so adding an ID here does not
/// change that report.
/// </summary>
public static class GPGSIds {
    /// <summary>
    /// Entries are in no numeric order, so look a milestone up by name rather than by position.
    /// </summary>
    public const string achievement_level_60 = "ACHIEVEMENT_ID_LEVEL_60";
    public const string achievement_level_240 = "ACHIEVEMENT_ID_LEVEL_240";
    public const string achievement_level_170 = "ACHIEVEMENT_ID_LEVEL_170";
    public const string achievement_level_100 = "ACHIEVEMENT_ID_LEVEL_100";
    public const string achievement_level_30 = "ACHIEVEMENT_ID_LEVEL_30";
    public const string achievement_level_280 = "ACHIEVEMENT_ID_LEVEL_280";
    public const string achievement_level_210 = "ACHIEVEMENT_ID_LEVEL_210";
    public const string achievement_level_140 = "ACHIEVEMENT_ID_LEVEL_140";
    public const string achievement_level_70 = "ACHIEVEMENT_ID_LEVEL_70";
    public const string achievement_level_250 = "ACHIEVEMENT_ID_LEVEL_250";
    public const string achievement_level_180 = "ACHIEVEMENT_ID_LEVEL_180";
    public const string achievement_level_110 = "ACHIEVEMENT_ID_LEVEL_110";
    public const string achievement_level_40 = "ACHIEVEMENT_ID_LEVEL_40";
    public const string achievement_level_220 = "ACHIEVEMENT_ID_LEVEL_220";
    public const string achievement_all_level_unlocked = "ACHIEVEMENT_ID_ALL_LEVEL_UNLOCKED";
    public const string achievement_level_150 = "ACHIEVEMENT_ID_LEVEL_150";
    public const string achievement_level_80 = "ACHIEVEMENT_ID_LEVEL_80";
    public const string achievement_level_10 = "ACHIEVEMENT_ID_LEVEL_10";
    public const string achievement_level_260 = "ACHIEVEMENT_ID_LEVEL_260";
    public const string achievement_level_190 = "ACHIEVEMENT_ID_LEVEL_190";
    public const string achievement_level_120 = "ACHIEVEMENT_ID_LEVEL_120";
    /// <summary>
    /// Levels 2 and 5 are the only milestones below 10 and the only ones that are not multiples of
    /// ten.
    /// </summary>
    public const string achievement_level_2 = "ACHIEVEMENT_ID_LEVEL_2";
    public const string achievement_level_50 = "ACHIEVEMENT_ID_LEVEL_50";
    public const string achievement_level_5 = "ACHIEVEMENT_ID_LEVEL_5";
    public const string achievement_level_230 = "ACHIEVEMENT_ID_LEVEL_230";
    public const string achievement_level_160 = "ACHIEVEMENT_ID_LEVEL_160";
    public const string achievement_level_90 = "ACHIEVEMENT_ID_LEVEL_90";
    public const string achievement_level_20 = "ACHIEVEMENT_ID_LEVEL_20";
    public const string achievement_level_270 = "ACHIEVEMENT_ID_LEVEL_270";
    public const string achievement_level_200 = "ACHIEVEMENT_ID_LEVEL_200";
    /// <summary>
    /// This is the only leaderboard ID in this class. Because the values are plain strings, a
    /// mistyped ID still compiles.
    /// </summary>
    public const string leaderboard_combinations = "LEADERBOARD_ID_COMBINATIONS";
    public const string achievement_level_130 = "ACHIEVEMENT_ID_LEVEL_130";
}
