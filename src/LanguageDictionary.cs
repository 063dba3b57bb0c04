/*
 * Holds one global table that maps the exact strings typed into UI Text components to the strings
 * shown on screen. SetLanguage builds the table for a given system language, and TranslateText
 * reads it by key when each label starts, so the table must be filled before those lookups run.
 * The English branch and the fallback branch both hold English values, so every system language
 * currently displays English. The fallback lacks four of the English branch's keys. Keys are
 * matched exactly and case-sensitively, which is why near-identical labels such as "HighScore",
 * "High Score" and "HIGH SCORE" are separate entries.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public static class LanguageDictionary{
	/// <summary>
	/// Starts empty, so any lookup made before SetLanguage runs finds no key. SetLanguage assigns a
	/// new dictionary rather than clearing this one, so readers should go through this field each
	/// time instead of holding their own reference, or they keep reading the previous table.
	/// </summary>
	public static Dictionary <string, string> stringList = new Dictionary<string, string> ();

	//	LANGUAGE
	public static void SetLanguage (SystemLanguage lang)
	{
		// A fresh dictionary is needed because Add throws on a key that already exists, so
		// refilling the old one on a second call would fail at the first entry. Replacing it also
		// drops every key from the previous language.
		stringList = new Dictionary<string, string> ();

		// English and Unknown share one case section; every other SystemLanguage value reaches
		// default.
		switch(lang)
		{
		case SystemLanguage.English:
		case SystemLanguage.Unknown:

			// Each key is the source text exactly as written in a Text component after trimming,
			// and each value is what replaces it. Many pairs are identical, and they still need an
			// entry: without one the lookup throws and the label keeps its source text.
			stringList.Add("START","START" );
			stringList.Add("MultiPlayer (beta)","MultiPlayer (beta)");
			stringList.Add("PokeDex","PokeDex" );
			// The key keeps the capital Q of the source label while the value lowercases it.
			// Changing the key alone stops it matching the label, while changing the value alone
			// only alters what is shown.
			stringList.Add("Do you want to Quit the game?","Do you want to quit the game?" );
			stringList.Add("Yes","Yes" );
			stringList.Add("No","No" );
			stringList.Add("Quick Game","Quick Game" );
			stringList.Add("Invite friends","Invite friends" );
			stringList.Add("See invitations","See invitations" );
			// This entry and "is now available" are sentence fragments. A label whose text joins a
			// name to the fragment will not match, because the whole trimmed string must equal the
			// key.
			stringList.Add("is challenging you to a game!","is challenging you to a game!" );
			stringList.Add("Accept!","Accept!" );
			stringList.Add("Do you want to update it now?","Do you want to update now?" );
			stringList.Add("Yes now","Yes now" );
			stringList.Add("Ignore","Ignore" );
			stringList.Add("New version","New version" );
			stringList.Add("is now available","is now available" );
			stringList.Add("Add Score Effect?","Add score effect?" );
			// Key and value differ entirely here; the key only has to equal the source text and
			// need not read like the displayed wording.
			stringList.Add("No Use Animation when Play","Remove animations" );
			stringList.Add("Settings","Settings" );
			stringList.Add("Dragons Caught","Dragons Caught" );
			stringList.Add("Exit","Exit" );
			stringList.Add("Close","Close" );
			stringList.Add("LOADING","LOADING" );

			// From here the "Support ... ?" keys map to "Enable ... ?" values, so these settings
			// labels show different wording from what is typed into them.
			stringList.Add("Support LuckStone Mode?","Enable LuckStone Mode?" );
			stringList.Add("Support Invader Mode?","Enable Invader Mode?" );
			stringList.Add("Best Score","Best Score" );
			stringList.Add("BS","BS" );
			stringList.Add("Support Galaxy Mode?","Enable Galaxy Mode?" );
			stringList.Add("Support Dragons Word?","Enable Dragon Words?" );
			stringList.Add("Support PokeMon Word?","Enable PokeMon Words?" );
			stringList.Add("Support Evo Dragons?","Enable Dragon Evolution?" );
			stringList.Add("Support Evo Pokemon?","Enable Pokemon Evolution?" );
			stringList.Add("Support Catch Dragons?","Enable Dragon Catching" );
			stringList.Add("Support Catch Pokemon?","Enable Pokemon Catching?" );
			// Another key whose wording differs from its value; renaming the source label means
			// renaming this key too.
			stringList.Add("Score Plus/subtract?","Enable Negative Scoring?" );
			stringList.Add("Support Boot Items?","Enable Boot Items?" );
			stringList.Add("Sound play minigame?","Play minigame sounds?" );
			stringList.Add("Descrease Time Minigame?","Decrease Minigame Time?" );
			stringList.Add("Suggest Mission at WormHole?","Suggest Mission at WormHole?" );
			stringList.Add("Suggest next Hit Mission?","Suggest Next Hit Mission?" );
			stringList.Add("Use sub flipper?","Use sub flipper?" );
			stringList.Add("Open/Close gates by bumpers?","Open/Close gates by bumpers?" );
			stringList.Add("Enable Music Visualization?","Enable Music Visualization?" );
			stringList.Add("Change speed & direction rotation","Change speed & direction rotation" );
			stringList.Add("Santa Claus build?","Santa Claus build?" );
			stringList.Add("Santa Claus 2016 fill text?","Santa Claus 2016 fill text?" );
			stringList.Add("Enable Unicorn Mini Game?","Enable Unicorn Mini Game?" );
			stringList.Add("Enable Rainbow Balls Game","Enable Rainbow Balls Game" );
			stringList.Add("Coming soon","Coming soon" );

			// Table names. "2018 Time Table" at the end of this group exists only in this English
			// branch.
			stringList.Add("More Tables","More Tables" );
			stringList.Add("More Game","More Game" );
			stringList.Add("Enter","Enter" );
			stringList.Add("Do you want to?","Do you want to?" );
			stringList.Add("New Game","New Game" );
			stringList.Add("Continue","Continue" );
			stringList.Add("Rainbow table","Rainbow table" );
			stringList.Add("Christmas table","Christmas table" );
			stringList.Add("Music table","Music table" );
			stringList.Add("Metal 2048 table","Metal 2048 table" );
			stringList.Add("Space Cadet Table","Space Cadet Table" );
			stringList.Add("JackPot Table","JackPot Table" );
			stringList.Add("Breakout Table","Breakout Table" );
			stringList.Add("Pokemon Table","Pokemon Table" );
			stringList.Add("Dragon Table","Dragon Table" );
			stringList.Add("Light Table","Light Table" );
			stringList.Add("Main Table","Main Table" );
			// Absent from the fallback list, so under any language other than English or Unknown a
			// label with this text fails lookup and stays as typed.
			stringList.Add("2018 Time Table","2018 Time Table" );


			// These three keys also appear only in this branch; the fallback list goes from "Main
			// Table" straight to "Secret".
			stringList.Add("Repair Broken Clock?","Repair Broken Clock?" );
			stringList.Add("Firework effect?","Firework effect?" );
			stringList.Add("Never Sleep","Never Sleep" );
			stringList.Add("Secret","Secret" );
			stringList.Add("Luck","Luck" );
			stringList.Add("Invaders","Invaders" );
			stringList.Add("Character","Character" );

			stringList.Add("Resume","Resume" );
			stringList.Add("Restart","Restart" );
			stringList.Add("Mute","Mute" );
			stringList.Add("HighScore","HighScore" );
			stringList.Add("Menu","Menu" );
			stringList.Add("Mass Ball","Mass Ball" );
			stringList.Add("Change speed up of balls","Change velocity of balls" );
			stringList.Add("Restore Default","Restore Default" );
			stringList.Add("Gravity Ball","Gravity Ball" );
			stringList.Add("Change speed fall of balls","Change ball drop speed" );
			stringList.Add("Force Paddles","Force Paddles" );
			stringList.Add("Change force for main paddles","Change main paddles strength" );
			stringList.Add("Do you want to restart the game?","Do you want to restart the game?" );
			stringList.Add("Rate Now","Rate Now" );
			stringList.Add("Later","Later" );
			stringList.Add("Extra Ball","Extra Ball" );

			// These upper-case keys sit alongside mixed-case ones above, such as "Restart" and
			// "Menu". Both spellings need their own entry, and neither may be added twice in one
			// branch because Add throws on a repeated key.
			stringList.Add("HIGH SCORE","HIGH SCORE" );
			stringList.Add("RESTART","RESTART" );
			stringList.Add("MENU","MENU" );
			stringList.Add("PRESS AND HOLD ANYWHERE TO LUANCH THE BALL","PRESS AND HOLD ANYWHERE TO LUANCH THE BALL" );
			stringList.Add("LEFT FLIP","LEFT FLIP" );
			stringList.Add("RIGHT FLIP","RIGHT FLIP" );
			stringList.Add("THANK YOU","THANK YOU" );
			stringList.Add("FOR YOUR SUPPORT","FOR YOUR SUPPORT" );
			stringList.Add("WOULD YOU LIKE TO RATE US","WOULD YOU LIKE TO RATE US" );
			stringList.Add("5 STARS","5 STARS" );
			stringList.Add("AND TELL US WHAT YOU THINK?","AND TELL US WHAT YOU THINK?" );
			stringList.Add("PAUSED","PAUSED" );
			stringList.Add("Do you want to restart level now?","Do you want to restart level now?" );
			stringList.Add("Do you want to leave level now?","Do you want to leave level now?" );
			stringList.Add("CATCHEM","CATCHEM" );
			stringList.Add("CAUGHT","CAUGHT" );
			stringList.Add("EVOLVED","EVOLVED" );
			stringList.Add("EVOLUTION","EVOLUTION" );
			stringList.Add("EVO POKEMON","EVO POKEMON" );
			stringList.Add("EVO DRAGONS","EVO DRAGONS" );
			stringList.Add("EVO2 POKEMON","EVO2 POKEMON" );
			stringList.Add("EVO2 DRAGONS","EVO2 DRAGONS" );
			stringList.Add("CATCHING POKEMON","CATCHING POKEMON" );
			stringList.Add("CATCHING DRAGONS","CATCHING DRAGONS" );
			stringList.Add("CATCHED POKEMON","CATCHED POKEMON" );
			stringList.Add("CATCHED DRAGONS","CATCHED DRAGONS" );
			stringList.Add("FINDING POKEMON","FINDING POKEMON" );
			stringList.Add("FINDING DRAGONS","FINDING DRAGONS" );
			stringList.Add("Level","Level" );
			stringList.Add("High Score","High Score" );
			stringList.Add("Change Color","Change Color" );
			stringList.Add("Craps","Craps" );
			// The Craps results pair Higher or Lower with Won or Lost in all four combinations.
			// Each combination is its own key, because the text is looked up whole.
			stringList.Add("Lower! You have Won","Lower! You have Won" );
			stringList.Add("Higher! You have lost","Higher! You have lost" );
			stringList.Add("Higher! You have Won","Higher! You have Won" );
			stringList.Add("Lower! You have Lost","Lower! You have Lost" );
			stringList.Add("You have choosen Red","You have choosen Red" );
			stringList.Add("You have choosen Green","You have choosen Green" );
			stringList.Add("You have choosen Black","You have choosen Black" );
			// The amounts are part of the key text, so a label showing any other amount would
			// match no entry.
			stringList.Add("You won 100000$ green","You won 100000$ green" );
			stringList.Add("You won 10000$ red","You won 10000$ red" );
			stringList.Add("You won 5000$ black","You won 5000$ black" );
			stringList.Add("You need more lucky","You need more lucky" );
			stringList.Add("You have won","You have won" );
			stringList.Add("We paid you","We paid you" );
			// The bonus keys keep the long source wording while the values shorten it. The
			// duration or multiplier appears in both, so the key alone decides which message is
			// shown.
			stringList.Add("Win! You have get Ball Bonus in 300s","Winner! Extra ball in 300s" );
			stringList.Add("Win! You have get Ball Bonus in 60s","Winner! Extra ball in 60s" );
			stringList.Add("Win! You have get Ball Bonus in 15s","Winner! Extra ball in 15s" );
			stringList.Add("Win! You have get X2 Score","Winner! X2 Score Multiplier" );
			stringList.Add("Win! You have get X4 Score","Winner! X4 Score Multiplier" );
			stringList.Add("Win! You have get X6 Score","Winner! X6 Score Multiplier" );
			stringList.Add("Win! You have get X8 Score","Winner! X8 Score Multiplier" );
			stringList.Add("Win! You have get 120s sub Flipper","Winner! Sub flipper active for 120s" );
			stringList.Add("Winner! We paid you","Winner! We paid you" );
			// Differs from "You need more lucky" only by the trailing "!", and only this one's
			// value changes the wording. A label must carry the exact punctuation to get this
			// value.
			stringList.Add("You need more lucky!","You need more luck!" );
			stringList.Add("HyperSpace","HyperSpace" );
			stringList.Add("WormHole","WormHole" );
			stringList.Add("Launch Ramp","Launch Ramp" );

			// Short labels such as "LV" and "Current" are whole keys as well; a label that adds a
			// number after them will not match.
			stringList.Add("Current","Current" );
			stringList.Add("Score","Score" );
			stringList.Add("LV","LV" );

			// C# does not allow a non-empty case section to fall into the next, so this break
			// keeps the English list from reaching default.
			break;
		// Any language not named above lands here, so a device set to French or Japanese, for
		// example, gets this list.
		default:


			// Order has no effect on lookups; only which keys are present matters.
			stringList.Add("START","START" );
			stringList.Add("MultiPlayer (beta)","MultiPlayer (beta)");
			stringList.Add("PokeDex","PokeDex" );
			stringList.Add("Do you want to Quit the game?","Do you want to quit the game?" );
			stringList.Add("Yes","Yes" );
			stringList.Add("No","No" );
			stringList.Add("Quick Game","Quick Game" );
			stringList.Add("Invite friends","Invite friends" );
			stringList.Add("See invitations","See invitations" );
			stringList.Add("is challenging you to a game!","is challenging you to a game!" );
			stringList.Add("Accept!","Accept!" );
			stringList.Add("Do you want to update it now?","Do you want to update now?" );
			stringList.Add("Yes now","Yes now" );
			stringList.Add("Ignore","Ignore" );
			stringList.Add("New version","New version" );
			stringList.Add("is now available","is now available" );
			stringList.Add("Add Score Effect?","Add score effect?" );
			stringList.Add("No Use Animation when Play","Remove animations" );
			stringList.Add("Settings","Settings" );
			stringList.Add("Dragons Caught","Dragons Caught" );
			stringList.Add("Exit","Exit" );
			stringList.Add("Close","Close" );
			stringList.Add("LOADING","LOADING" );
			stringList.Add("Support LuckStone Mode?","Enable LuckStone Mode?" );
			stringList.Add("Support Invader Mode?","Enable Invader Mode?" );
			stringList.Add("Best Score","Best Score" );
			stringList.Add("BS","BS" );
			stringList.Add("Support Galaxy Mode?","Enable Galaxy Mode?" );
			stringList.Add("Support Dragons Word?","Enable Dragon Words?" );
			stringList.Add("Support PokeMon Word?","Enable PokeMon Words?" );
			stringList.Add("Support Evo Dragons?","Enable Dragon Evolution?" );
			stringList.Add("Support Evo Pokemon?","Enable Pokemon Evolution?" );
			stringList.Add("Support Catch Dragons?","Enable Dragon Catching" );
			stringList.Add("Support Catch Pokemon?","Enable Pokemon Catching?" );
			stringList.Add("Score Plus/subtract?","Enable Negative Scoring?" );
			stringList.Add("Support Boot Items?","Enable Boot Items?" );
			stringList.Add("Sound play minigame?","Play minigame sounds?" );
			stringList.Add("Descrease Time Minigame?","Decrease Minigame Time?" );
			stringList.Add("Suggest Mission at WormHole?","Suggest Mission at WormHole?" );
			stringList.Add("Suggest next Hit Mission?","Suggest Next Hit Mission?" );
			stringList.Add("Use sub flipper?","Use sub flipper?" );
			stringList.Add("Open/Close gates by bumpers?","Open/Close gates by bumpers?" );
			stringList.Add("Enable Music Visualization?","Enable Music Visualization?" );
			stringList.Add("Change speed & direction rotation","Change speed & direction rotation" );
			stringList.Add("Santa Claus build?","Santa Claus build?" );
			stringList.Add("Santa Claus 2016 fill text?","Santa Claus 2016 fill text?" );
			stringList.Add("Enable Unicorn Mini Game?","Enable Unicorn Mini Game?" );
			stringList.Add("Enable Rainbow Balls Game","Enable Rainbow Balls Game" );
			stringList.Add("Coming soon","Coming soon" );
			stringList.Add("More Tables","More Tables" );
			stringList.Add("More Game","More Game" );
			stringList.Add("Enter","Enter" );
			stringList.Add("Do you want to?","Do you want to?" );
			stringList.Add("New Game","New Game" );
			stringList.Add("Continue","Continue" );
			stringList.Add("Rainbow table","Rainbow table" );
			stringList.Add("Christmas table","Christmas table" );
			stringList.Add("Music table","Music table" );
			stringList.Add("Metal 2048 table","Metal 2048 table" );
			stringList.Add("Space Cadet Table","Space Cadet Table" );
			stringList.Add("JackPot Table","JackPot Table" );
			stringList.Add("Breakout Table","Breakout Table" );
			stringList.Add("Pokemon Table","Pokemon Table" );
			stringList.Add("Dragon Table","Dragon Table" );
			stringList.Add("Light Table","Light Table" );
			stringList.Add("Main Table","Main Table" );
			// A label using any of the four keys missing here falls into the catch in
			// TranslateText, which logs "Error key" and leaves the typed text on screen.
			stringList.Add("Secret","Secret" );
			stringList.Add("Luck","Luck" );
			stringList.Add("Invaders","Invaders" );
			stringList.Add("Character","Character" );
			stringList.Add("Resume","Resume" );
			stringList.Add("Restart","Restart" );
			stringList.Add("Mute","Mute" );
			stringList.Add("HighScore","HighScore" );
			stringList.Add("Menu","Menu" );
			stringList.Add("Mass Ball","Mass Ball" );
			stringList.Add("Change speed up of balls","Change velocity of balls" );
			stringList.Add("Restore Default","Restore Default" );
			stringList.Add("Gravity Ball","Gravity Ball" );
			stringList.Add("Change speed fall of balls","Change ball drop speed" );
			stringList.Add("Force Paddles","Force Paddles" );
			stringList.Add("Change force for main paddles","Change main paddles strength" );
			stringList.Add("Do you want to restart the game?","Do you want to restart the game?" );
			stringList.Add("Rate Now","Rate Now" );
			stringList.Add("Later","Later" );
			stringList.Add("Extra Ball","Extra Ball" );
			stringList.Add("HIGH SCORE","HIGH SCORE" );
			stringList.Add("RESTART","RESTART" );
			stringList.Add("MENU","MENU" );
			stringList.Add("PRESS AND HOLD ANYWHERE TO LUANCH THE BALL","PRESS AND HOLD ANYWHERE TO LUANCH THE BALL" );
			stringList.Add("LEFT FLIP","LEFT FLIP" );
			stringList.Add("RIGHT FLIP","RIGHT FLIP" );
			stringList.Add("THANK YOU","THANK YOU" );
			stringList.Add("FOR YOUR SUPPORT","FOR YOUR SUPPORT" );
			stringList.Add("WOULD YOU LIKE TO RATE US","WOULD YOU LIKE TO RATE US" );
			stringList.Add("5 STARS","5 STARS" );
			stringList.Add("AND TELL US WHAT YOU THINK?","AND TELL US WHAT YOU THINK?" );
			stringList.Add("PAUSED","PAUSED" );
			stringList.Add("Do you want to restart level now?","Do you want to restart level now?" );
			stringList.Add("Do you want to leave level now?","Do you want to leave level now?" );
			stringList.Add("CATCHEM","CATCHEM" );
			stringList.Add("CAUGHT","CAUGHT" );
			stringList.Add("EVOLVED","EVOLVED" );
			stringList.Add("EVOLUTION","EVOLUTION" );
			stringList.Add("EVO POKEMON","EVO POKEMON" );
			stringList.Add("EVO DRAGONS","EVO DRAGONS" );
			stringList.Add("EVO2 POKEMON","EVO2 POKEMON" );
			stringList.Add("EVO2 DRAGONS","EVO2 DRAGONS" );
			stringList.Add("CATCHING POKEMON","CATCHING POKEMON" );
			stringList.Add("CATCHING DRAGONS","CATCHING DRAGONS" );
			stringList.Add("CATCHED POKEMON","CATCHED POKEMON" );
			stringList.Add("CATCHED DRAGONS","CATCHED DRAGONS" );
			stringList.Add("FINDING POKEMON","FINDING POKEMON" );
			stringList.Add("FINDING DRAGONS","FINDING DRAGONS" );
			stringList.Add("Level","Level" );
			stringList.Add("High Score","High Score" );
			stringList.Add("Change Color","Change Color" );
			stringList.Add("Craps","Craps" );
			stringList.Add("Lower! You have Won","Lower! You have Won" );
			stringList.Add("Higher! You have lost","Higher! You have lost" );
			stringList.Add("Higher! You have Won","Higher! You have Won" );
			stringList.Add("Lower! You have Lost","Lower! You have Lost" );
			stringList.Add("You have choosen Red","You have choosen Red" );
			stringList.Add("You have choosen Green","You have choosen Green" );
			stringList.Add("You have choosen Black","You have choosen Black" );
			stringList.Add("You won 100000$ green","You won 100000$ green" );
			stringList.Add("You won 10000$ red","You won 10000$ red" );
			stringList.Add("You won 5000$ black","You won 5000$ black" );
			stringList.Add("You need more lucky","You need more lucky" );
			stringList.Add("You have won","You have won" );
			stringList.Add("We paid you","We paid you" );
			stringList.Add("Win! You have get Ball Bonus in 300s","Winner! Extra ball in 300s" );
			stringList.Add("Win! You have get Ball Bonus in 60s","Winner! Extra ball in 60s" );
			stringList.Add("Win! You have get Ball Bonus in 15s","Winner! Extra ball in 15s" );
			stringList.Add("Win! You have get X2 Score","Winner! X2 Score Multiplier" );
			stringList.Add("Win! You have get X4 Score","Winner! X4 Score Multiplier" );
			stringList.Add("Win! You have get X6 Score","Winner! X6 Score Multiplier" );
			stringList.Add("Win! You have get X8 Score","Winner! X8 Score Multiplier" );
			stringList.Add("Win! You have get 120s sub Flipper","Winner! Sub flipper active for 120s" );
			stringList.Add("Winner! We paid you","Winner! We paid you" );
			stringList.Add("You need more lucky!","You need more luck!" );

			stringList.Add("HyperSpace","HyperSpace" );
			stringList.Add("WormHole","WormHole" );
			stringList.Add("Launch Ramp","Launch Ramp" );

			stringList.Add("Current","Current" );
			stringList.Add("Score","Score" );
			stringList.Add("LV","LV" );
			break;
		}
	}
}
