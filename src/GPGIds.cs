/// <summary>
/// String constants naming achievements and one leaderboard for Unity's Social API. Each
/// achievement marks either a ball unlock or a level milestone. Because the values are const, they
/// are copied into any calling code when it compiles.
/// </summary>
public static class GPGIds {
    public const string achievement_fire_ball_unlocked = "ACHIEVEMENT_ID_FIRE_BALL_UNLOCKED";
    public const string achievement_reached_level_15 = "ACHIEVEMENT_ID_REACHED_LEVEL_15";
    public const string achievement_metal_ball_unlocked = "ACHIEVEMENT_ID_METAL_BALL_UNLOCKED";
    public const string achievement_reached_level_50 = "ACHIEVEMENT_ID_REACHED_LEVEL_50";
    public const string achievement_throughball_unlocked = "ACHIEVEMENT_ID_THROUGHBALL_UNLOCKED";
    public const string achievement_reached_level_100 = "ACHIEVEMENT_ID_REACHED_LEVEL_100";
    public const string achievement_reached_level_250 = "ACHIEVEMENT_ID_REACHED_LEVEL_250";
    public const string achievement_reached_level_150 = "ACHIEVEMENT_ID_REACHED_LEVEL_150";
    public const string achievement_reached_level_175 = "ACHIEVEMENT_ID_REACHED_LEVEL_175";
    public const string achievement_reached_level_5 = "ACHIEVEMENT_ID_REACHED_LEVEL_5";
    /// <summary>
    /// SingletonManager.PostScoreToLeaderBoard reports the saved maxLevel preference under this
    /// leaderboard ID.
    /// </summary>
    public const string leaderboard_max_level_reached = "leaderboard_max_level_reached";
    public const string achievement_reached_level_25 = "ACHIEVEMENT_ID_REACHED_LEVEL_25";
}
