/*
 * Holds the string IDs passed to achievement and leaderboard calls. GenDiamond and GenInvader use
 * the lucky-mode and invader-mode IDs both as the argument to PluginJava.UnlockAchievement and as
 * PlayerPrefs keys that mark an achievement as already unlocked. The fields are static but neither
 * const nor readonly, so they are read at run time and can be reassigned.
 */
using UnityEngine;
public static class  Googleid {
	/// <summary>
	/// Score-threshold achievements, one per score level, in ascending order.
	/// </summary>
	public static string achievement_500000_score = "ACHIEVEMENT_ID_500000_SCORE";
	public static string achievement_1000000_score = "ACHIEVEMENT_ID_1000000_SCORE";
	public static string achievement_2000000_score = "ACHIEVEMENT_ID_2000000_SCORE";
	public static string achievement_5000000_score = "ACHIEVEMENT_ID_5000000_SCORE";
	public static string achievement_10000000_score = "ACHIEVEMENT_ID_10000000_SCORE";
	public static string achievement_20000000_score = "ACHIEVEMENT_ID_20000000_SCORE";
	public static string achievement_characters_of_pinball = "ACHIEVEMENT_ID_CHARACTERS_OF_PINBALL";
	public static string achievement_characters_of_flipper = "ACHIEVEMENT_ID_CHARACTERS_OF_FLIPPER";
	/// <summary>
	/// Invader-mode entry tiers for 1, 5, 10 and 20 entries. GenInvader also uses each value as the
	/// PlayerPrefs key that records the unlock, so changing a value makes an already unlocked tier
	/// look locked again.
	/// </summary>
	public static string achievement_enter_invader_mode_1_time = "ACHIEVEMENT_ID_ENTER_INVADER_MODE_1_TIME";
	public static string achievement_enter_invader_mode_5_times = "ACHIEVEMENT_ID_ENTER_INVADER_MODE_5_TIMES";
	public static string achievement_enter_invader_mode_10_times = "ACHIEVEMENT_ID_ENTER_INVADER_MODE_10_TIMES";
	public static string achievement_enter_invader_mode_20_times = "ACHIEVEMENT_ID_ENTER_INVADER_MODE_20_TIMES";
	/// <summary>
	/// Lucky-mode entry tiers, used by GenDiamond in the same way and checked from the 20-times
	/// tier down.
	/// </summary>
	public static string achievement_enter_lucky_mode_1_time = "ACHIEVEMENT_ID_ENTER_LUCKY_MODE_1_TIME";
	public static string achievement_enter_lucky_mode_5_times = "ACHIEVEMENT_ID_ENTER_LUCKY_MODE_5_TIMES";
	public static string achievement_enter_lucky_mode_10_times = "ACHIEVEMENT_ID_ENTER_LUCKY_MODE_10_TIMES";
	public static string achievement_enter_lucky_mode_20_times = "ACHIEVEMENT_ID_ENTER_LUCKY_MODE_20_TIMES";
	/// <summary>
	/// Secret-zoom entry tiers, grouped by the same counts as the mode tiers.
	/// </summary>
	public static string achievement_enter_secret_zoom_1_time = "ACHIEVEMENT_ID_ENTER_SECRET_ZOOM_1_TIME";
	public static string achievement_enter_secret_zoom_5_times = "ACHIEVEMENT_ID_ENTER_SECRET_ZOOM_5_TIMES";
	public static string achievement_enter_secret_zoom_10_times = "ACHIEVEMENT_ID_ENTER_SECRET_ZOOM_10_TIMES";
	public static string achievement_enter_secret_zoom_20_times = "ACHIEVEMENT_ID_ENTER_SECRET_ZOOM_20_TIMES";
	/// <summary>
	/// Achievements for the word search, catch and evolution goals, with the catch and evolution
	/// counts in ascending order.
	/// </summary>
	public static string achievement_complete_search_word_pokemon = "ACHIEVEMENT_ID_COMPLETE_SEARCH_WORD_POKEMON";
	public static string achievement_catch_5_pokemons = "ACHIEVEMENT_ID_CATCH_5_POKEMONS";
	public static string achievement_catch_10_pokemons = "ACHIEVEMENT_ID_CATCH_10_POKEMONS";
	public static string achievement_catch_20_pokemons = "ACHIEVEMENT_ID_CATCH_20_POKEMONS";
	public static string achievement_evolution_5_pokemons = "ACHIEVEMENT_ID_EVOLUTION_5_POKEMONS";
	public static string achievement_evolution_10_pokemons = "ACHIEVEMENT_ID_EVOLUTION_10_POKEMONS";
	/// <summary>
	/// Breakout level-unlock achievements in ascending level order.
	/// </summary>
	public static string achievement_breakout_unlocked_level_5 = "ACHIEVEMENT_ID_BREAKOUT_UNLOCKED_LEVEL_5";
	public static string achievement_breakout_unlocked_level_10 = "ACHIEVEMENT_ID_BREAKOUT_UNLOCKED_LEVEL_10";
	public static string achievement_breakout_unlocked_level_20 = "ACHIEVEMENT_ID_BREAKOUT_UNLOCKED_LEVEL_20";
	public static string achievement_breakout_unlocked_level_30 = "ACHIEVEMENT_ID_BREAKOUT_UNLOCKED_LEVEL_30";
	public static string achievement_breakout_unlocked_level_40 = "ACHIEVEMENT_ID_BREAKOUT_UNLOCKED_LEVEL_40";
	public static string achievement_breakout_unlocked_level_50 = "ACHIEVEMENT_ID_BREAKOUT_UNLOCKED_LEVEL_50";
	public static string achievement_completed_score_x10 = "ACHIEVEMENT_ID_COMPLETED_SCORE_X10";
	/// <summary>
	/// Leaderboard IDs: names ending in _table are per-table boards, and names starting with top_
	/// rank a single goal.
	/// </summary>
	public static string leaderboard_main_table = "LEADERBOARD_ID_MAIN_TABLE";
	public static string leaderboard_top_win_multiplayer = "LEADERBOARD_ID_TOP_WIN_MULTIPLAYER";
	public static string leaderboard_light_table = "LEADERBOARD_ID_LIGHT_TABLE";
	public static string leaderboard_top_catch_pokemon = "LEADERBOARD_ID_TOP_CATCH_POKEMON";
	public static string leaderboard_pokemon_table = "LEADERBOARD_ID_POKEMON_TABLE";
	public static string leaderboard_top_found_pokemon = "LEADERBOARD_ID_TOP_FOUND_POKEMON";
	public static string leaderboard_breakout_table = "LEADERBOARD_ID_BREAKOUT_TABLE";
	public static string leaderboard_top_breakout_level_unlocked = "LEADERBOARD_ID_TOP_BREAKOUT_LEVEL_UNLOCKED";
	public static string leaderboard_jackpot_table = "LEADERBOARD_ID_JACKPOT_TABLE";
	public static string leaderboard_top_score_from_spin_slot_machine_in_1_time_play = "LEADERBOARD_ID_TOP_SCORE_FROM_SPIN_SLOT_MACHINE_IN_1_TIME_PLAY";
	public static string leaderboard_space_cadet_table = "LEADERBOARD_ID_SPACE_CADET_TABLE";
	public static string leaderboard_top_completed_score_x10 = "LEADERBOARD_ID_TOP_COMPLETED_SCORE_X10";
	public static string leaderboard_metal_2048_table = "LEADERBOARD_ID_METAL_2048_TABLE";
	public static string leaderboard_top_score_2048_level = "LEADERBOARD_ID_TOP_SCORE_2048_LEVEL";
	public static string leaderboard_music_table = "LEADERBOARD_ID_MUSIC_TABLE";
	public static string leaderboard_christmas_table = "LEADERBOARD_ID_CHRISTMAS_TABLE";
	public static string leaderboard_rainbow_pinball_table = "LEADERBOARD_ID_RAINBOW_PINBALL_TABLE";
	public static string leaderboard_2018_time_table = "LEADERBOARD_ID_2018_TIME_TABLE";

}
