/*
 * Drives one on/off toggle in a settings screen, showing either the on or the off object according
 * to the boolean setting chosen by type. Start finds a SoundManager, loads every setting from
 * PlayerPrefs (writing a default for any missing key), then shows the pair for this instance's
 * type. Each public handler plays a click, flips its flag, refreshes the display, and stores 1 or
 * 0 under that setting's key. The music and sound handlers also copy the new value into the
 * SoundManager's volume, and the never-sleep handler changes the screen sleep timeout. Every
 * instance loads all flags but displays only one, so each instance in a scene holds its own copy
 * of the flags.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsDialogOnOff : MonoBehaviour
{

    /// <summary>
    /// Shown while the flag selected by type is true. updateState always gives it the opposite
    /// active state to off, so exactly one of the pair is visible after a refresh.
    /// </summary>
    public GameObject on;
    /// <summary>
    /// Shown while the selected flag is false. If either this or on is unassigned, updateState
    /// leaves both objects untouched.
    /// </summary>
    public GameObject off;

    /// <summary>
    /// Backed by the PlayerPrefs key volumeMusic rather than a key named after the field. The same
    /// float is the music volume that OnMusic pushes to the SoundManager.
    /// </summary>
    private bool musicOn;
    /// <summary>
    /// Backed by volumeSound, which doubles as the sound-effect volume that OnSound gives to the
    /// SoundManager.
    /// </summary>
    private bool soundOn;
    /// <summary>
    /// This flag and every one below it is backed by a PlayerPrefs key equal to its field name,
    /// stored as a float: 1 for on, 0 for off.
    /// </summary>
    private bool vibrateOn;
    private bool invaderOn;
    private bool luckyOn;
    private bool scoreEffectOn;
    private bool galaxyOn;
    private bool pokemonOn;
 	private bool evolutionPokemonOn;
	private bool catchPokemonOn;
	private bool scoreplusOn;
	private bool bootitemsOn;
    private bool soundPlayMiniGameOn;
    private bool descreaseTimeMiniGameOn;
	private bool suggestnextmissionOn;
	private bool suggestwormmissionOn;
    private bool musicvisualizationOn;
    private bool leftrightfillOn;
    private bool subflipperOn;
    /// <summary>
    /// Displayed for type gatesbumper and toggled by OnGateBumper, though its key is gatesOpenOn.
    /// </summary>
    private bool gatesOpenOn;
    private bool santabuildOn;
    private bool santafilltextOn;
    private bool unicornOn;
    private bool rainbowballOn;
    private bool brokenclockOn;
    private bool fireworkeffectOn;
    private bool noanimationOn;
    /// <summary>
    /// Besides the display, this flag drives Screen.sleepTimeout, applied both when loading and
    /// when toggled.
    /// </summary>
    private bool neverSleepOn;
    
    /// <summary>
    /// Found once in Start. Every handler dereferences it, so a SoundManager must exist in the
    /// scene before any handler runs, or the call throws a NullReferenceException.
    /// </summary>
    private SoundManager sm;

    /// <summary>
    /// Selects which flag this instance displays. It is compared case-sensitively with literals in
    /// updateState, and those literals don't always equal the PlayerPrefs key; for example,
    /// gatesbumper shows gatesOpenOn.
    /// </summary>
    public string type;

    /// <summary>
    /// With several toggles in one scene, each runs the full load, so whichever starts first writes
    /// the missing defaults and the rest read them back.
    /// </summary>
    void Start()
    {

        // FindObjectOfType returns the first active SoundManager it finds, or null when there is
        // none; the handlers rely on it being non-null.
        sm = FindObjectOfType<SoundManager>();

        // Must run before updateState: until then every flag holds C#'s default false, and the
        // display would show off for all settings.
        LoadPreference();
        updateState();
    }



    /// <summary>
    /// Each block follows one pattern. If the key exists, the flag is true only when the stored
    /// float is exactly 1, so a stored 0.5 or 2 reads as off. If the key is missing, a default is
    /// chosen and written back, so the next load takes the stored branch. Most defaults are on.
    /// </summary>
    private void LoadPreference()
    {
        // Never-sleep is the only setting applied here as well as loaded, so every instance's
        // Start reasserts the screen timeout.
        if (PlayerPrefs.HasKey("neverSleepOn"))
        {

            // Only an exact 1 keeps the screen awake; any other stored float hands control back to
            // the system setting.
            if (PlayerPrefs.GetFloat("neverSleepOn") == 1)
            {
                neverSleepOn = true;
                Screen.sleepTimeout = SleepTimeout.NeverSleep;

            }
            else
            {
                neverSleepOn = false;
                Screen.sleepTimeout = SleepTimeout.SystemSetting;
            }
        }
        else
        {
            neverSleepOn = false;
            // A missing key defaults to off and is written as 0, one of the few settings that
            // start off.
            PlayerPrefs.SetFloat("neverSleepOn", 0);
            Screen.sleepTimeout = SleepTimeout.SystemSetting;

        }

        // Music ON OFF
        if (PlayerPrefs.HasKey("volumeMusic"))
        {
            
            // Because the music flag shares its key with the music volume, any stored volume other
            // than exactly 1 makes the toggle show off.
            if (PlayerPrefs.GetFloat("volumeMusic") == 1f)
            {
                musicOn = true;
            }else{
				musicOn = false;
			}
        }
        else
        {
            // With no saved value, music starts on and 1 is written, which is both the flag and a
            // full volume.
            musicOn = true;
            PlayerPrefs.SetFloat("volumeMusic", 1f);
        }
        // Sound ON OFF
        if (PlayerPrefs.HasKey("volumeSound"))
        {
            // Sound follows the same rule through volumeSound; a stored partial volume such as 0.7
            // shows this toggle as off.
            if (PlayerPrefs.GetFloat("volumeSound") == 1f)
            {
                soundOn = true;
            }else{
				soundOn = false;
			}
        }
        else
        {
            soundOn = true;
            PlayerPrefs.SetFloat("volumeSound", 1f);
        }
        // Vibrate ON OFF
        if (PlayerPrefs.HasKey("vibrateOn"))
        {
            if (PlayerPrefs.GetFloat("vibrateOn") == 1)
            {
                vibrateOn = true;
            }else{
				vibrateOn = false;
			}
        }
        else
        {
            // A missing key defaults to on and is written as 1, the rule most of the blocks below
            // follow.
            vibrateOn = true;
            PlayerPrefs.SetFloat("vibrateOn", 1f);
        }
        // Invader ON OFF
        if (PlayerPrefs.HasKey("invaderOn"))
        {
            if (PlayerPrefs.GetFloat("invaderOn") == 1)
            {
                invaderOn = true;
            }else{
				invaderOn = false;
			}
        }
        else
        {
            invaderOn = true;
            PlayerPrefs.SetFloat("invaderOn", 1f);
        }
        // Lucky ON OFF
        if (PlayerPrefs.HasKey("luckyOn"))
        {
            if (PlayerPrefs.GetFloat("luckyOn") == 1)
            {
                luckyOn = true;
            }else{
				luckyOn = false;
			}
        }
        else
        {
            luckyOn = true;
            PlayerPrefs.SetFloat("luckyOn", 1f);
        }
        // Score Effect ON OFF
        if (PlayerPrefs.HasKey("scoreEffectOn"))
        {
            if (PlayerPrefs.GetFloat("scoreEffectOn") == 1)
            {
                scoreEffectOn = true;
            }else{
				scoreEffectOn = false;
			}
        }
        else
        {
            scoreEffectOn = true;
            PlayerPrefs.SetFloat("scoreEffectOn", 1f);
        }
        // Galaxy ON OFF
        if (PlayerPrefs.HasKey("galaxyOn"))
        {
            if (PlayerPrefs.GetFloat("galaxyOn") == 1)
            {
                galaxyOn = true;
            }else{
				galaxyOn = false;
			}
        }
        else
        {
            // Galaxy's default of 1 is also what SettingsSupportOnOff later reads from galaxyOn.
            galaxyOn = true;
            PlayerPrefs.SetFloat("galaxyOn", 1f);
        }
        // Pokemon ON OFF
        if (PlayerPrefs.HasKey("pokemonOn"))
        {
            if (PlayerPrefs.GetFloat("pokemonOn") == 1)
            {
                pokemonOn = true;
            }else{
				pokemonOn = false;
			}
        }
        else
        {
            // The pokemonOn value written here is the key SettingsSupportOnOff checks for its
            // pokemon object.
            pokemonOn = true;
            PlayerPrefs.SetFloat("pokemonOn", 1f);
        }
		// EvolutionPokemon ON OFF
		if (PlayerPrefs.HasKey ("evolutionPokemonOn")) {
			if (PlayerPrefs.GetFloat ("evolutionPokemonOn") == 1) {
				evolutionPokemonOn = true;
			} else {
				evolutionPokemonOn = false;
			}
		} else {
			evolutionPokemonOn = true;
			PlayerPrefs.SetFloat ("evolutionPokemonOn", 1f);
		}
		// CatchPokemon ON OFF
		if (PlayerPrefs.HasKey ("catchPokemonOn")) {
			if (PlayerPrefs.GetFloat ("catchPokemonOn") == 1) {
				catchPokemonOn = true;
			} else {
				catchPokemonOn = false;
			}
		} else {
			catchPokemonOn = true;
			PlayerPrefs.SetFloat ("catchPokemonOn", 1f);
		}
		// Scoreplus ON OFF
		if (PlayerPrefs.HasKey ("scoreplusOn")) {
			if (PlayerPrefs.GetFloat ("scoreplusOn") == 1) {
				scoreplusOn = true;
			} else {
				scoreplusOn = false;
			}
		} else {
			scoreplusOn = true;
			PlayerPrefs.SetFloat ("scoreplusOn", 1f);
		}
		// Bootitems ON OFF
		if (PlayerPrefs.HasKey ("bootitemsOn")) {
			if (PlayerPrefs.GetFloat ("bootitemsOn") == 1) {
				bootitemsOn = true;
			} else {
				bootitemsOn = false;
			}
		} else {
			bootitemsOn = true;
			PlayerPrefs.SetFloat ("bootitemsOn", 1f);
		}
        // Descreasetimeminigame ON OFF
        if (PlayerPrefs.HasKey("descreaseTimeMiniGameOn"))
        {
            // The key spelling descreaseTimeMiniGameOn must match the one OndescreaseTimeMiniGame
            // writes, or load and save would use separate entries.
            if (PlayerPrefs.GetFloat("descreaseTimeMiniGameOn") == 1)
            {
                descreaseTimeMiniGameOn = true;
            }
            else
            {
                descreaseTimeMiniGameOn = false;
            }
        }
        else
        {
            descreaseTimeMiniGameOn = true;
            PlayerPrefs.SetFloat("descreaseTimeMiniGameOn", 1f);
        }

        // SoundPlayMiniGame ON OFF
        if (PlayerPrefs.HasKey("soundPlayMiniGameOn"))
        {
            if (PlayerPrefs.GetFloat("soundPlayMiniGameOn") == 1)
            {
                soundPlayMiniGameOn = true;
            }
            else
            {
                soundPlayMiniGameOn = false;
            }
        }
        else
        {
            soundPlayMiniGameOn = true;
            PlayerPrefs.SetFloat("soundPlayMiniGameOn", 1f);
        }
		// Suggestnextmission  ON OFF
		if (PlayerPrefs.HasKey ("suggestnextmissionOn")) {
			if (PlayerPrefs.GetFloat ("suggestnextmissionOn") == 1) {
				suggestnextmissionOn = true;
			} else {
				suggestnextmissionOn = false;
			}
		} else {
			suggestnextmissionOn = true;
			PlayerPrefs.SetFloat ("suggestnextmissionOn", 1f);
		}
		// Suggestwormmission  ON OFF
		if (PlayerPrefs.HasKey ("suggestwormmissionOn")) {
			if (PlayerPrefs.GetFloat ("suggestwormmissionOn") == 1) {
				suggestwormmissionOn = true;
			} else {
				suggestwormmissionOn = false;
			}
		} else {
			suggestwormmissionOn = true;
			PlayerPrefs.SetFloat ("suggestwormmissionOn", 1f);
		}
        // noanimationOn ON OFF
        if (PlayerPrefs.HasKey("noanimationOn"))
        {
            if (PlayerPrefs.GetFloat("noanimationOn") == 1)
            {
                noanimationOn = true;
            }
            else
            {
                noanimationOn = false;
            }
        }
        else
        {
            // Unlike most settings, no-animation defaults to off and stores 0 when the key is
            // missing.
            noanimationOn = false;
            PlayerPrefs.SetFloat("noanimationOn", 0f);
        }

        // subflipperOn ON OFF
        if (PlayerPrefs.HasKey("subflipperOn"))
        {
            if (PlayerPrefs.GetFloat("subflipperOn") == 1)
            {
                subflipperOn = true;
            }
            else
            {
                subflipperOn = false;
            }
        }
        else
        {
            // Sub-flipper also defaults to off.
            subflipperOn = false;
            PlayerPrefs.SetFloat("subflipperOn", 0f);
        }
        // gatesOpenOn ON OFF
        if (PlayerPrefs.HasKey("gatesOpenOn"))
        {
            if (PlayerPrefs.GetFloat("gatesOpenOn") == 1)
            {
                gatesOpenOn = true;
            }
            else
            {
                gatesOpenOn = false;
            }
        }
        else
        {
            // Gates-open defaults to off as well.
            gatesOpenOn = false;
            PlayerPrefs.SetFloat("gatesOpenOn", 0f);
        }
        // musicvisualizationOn ON OFF
        if (PlayerPrefs.HasKey("musicvisualizationOn"))
        {
            if (PlayerPrefs.GetFloat("musicvisualizationOn") == 1)
            {
                musicvisualizationOn = true;
            }
            else
            {
                musicvisualizationOn = false;
            }
        }
        else
        {
            // Music visualization defaults to on.
            musicvisualizationOn = true;
            PlayerPrefs.SetFloat("musicvisualizationOn", 1f);
        }
        // leftrightfillOn ON OFF
        if (PlayerPrefs.HasKey("leftrightfillOn"))
        {
            if (PlayerPrefs.GetFloat("leftrightfillOn") == 1)
            {
                leftrightfillOn = true;
            }
            else
            {
                leftrightfillOn = false;
            }
        }
        else
        {
            leftrightfillOn = true;
            PlayerPrefs.SetFloat("leftrightfillOn", 1f);
        }

        // santabuildOn ON OFF
        if (PlayerPrefs.HasKey("santabuildOn"))
        {
            if (PlayerPrefs.GetFloat("santabuildOn") == 1)
            {
                santabuildOn = true;
            }
            else
            {
                santabuildOn = false;
            }
        }
        else
        {
            // Both santa settings default to off; santafilltextOn below follows the same rule.
            santabuildOn = false;
            PlayerPrefs.SetFloat("santabuildOn", 0f);
        }
        // santafilltextOn ON OFF
        if (PlayerPrefs.HasKey("santafilltextOn"))
        {
            if (PlayerPrefs.GetFloat("santafilltextOn") == 1)
            {
                santafilltextOn = true;
            }
            else
            {
                santafilltextOn = false;
            }
        }
        else
        {
            santafilltextOn = false;
            PlayerPrefs.SetFloat("santafilltextOn", 0f);
        }
        // unicornOn ON OFF
        if (PlayerPrefs.HasKey("unicornOn"))
        {
            if (PlayerPrefs.GetFloat("unicornOn") == 1)
            {
                unicornOn = true;
            }
            else
            {
                unicornOn = false;
            }
        }
        else
        {
            // Unicorn, rainbow ball, broken clock and firework effect all default to on.
            unicornOn = true;
            PlayerPrefs.SetFloat("unicornOn", 1f);
        }
        // rainbowballOn ON OFF
        if (PlayerPrefs.HasKey("rainbowballOn"))
        {
            if (PlayerPrefs.GetFloat("rainbowballOn") == 1)
            {
                rainbowballOn = true;
            }
            else
            {
                rainbowballOn = false;
            }
        }
        else
        {
            rainbowballOn = true;
            PlayerPrefs.SetFloat("rainbowballOn", 1f);
        }
        // brokenclockOn ON OFF
        if (PlayerPrefs.HasKey("brokenclockOn"))
        {
            if (PlayerPrefs.GetFloat("brokenclockOn") == 1)
            {
                brokenclockOn = true;
            }
            else
            {
                brokenclockOn = false;
            }
        }
        else
        {
            brokenclockOn = true;
            PlayerPrefs.SetFloat("brokenclockOn", 1f);
        }
        // fireworkeffectOn ON OFF
        if (PlayerPrefs.HasKey("fireworkeffectOn"))
        {
            if (PlayerPrefs.GetFloat("fireworkeffectOn") == 1)
            {
                fireworkeffectOn = true;
            }
            else
            {
                fireworkeffectOn = false;
            }
        }
        else
        {
            fireworkeffectOn = true;
            PlayerPrefs.SetFloat("fireworkeffectOn", 1f);
        }

    }


    

    /// <summary>
    /// Refreshes only the pair whose literal equals type; every other branch's check fails. All
    /// flags stay current in memory, but a handler for a different setting changes its stored value
    /// with no visible change on this instance.
    /// </summary>
    private void updateState()
    {
        //neversleep

        if (type == "neversleep")
        {

            // Unity's object truth test is false for an unassigned or destroyed object. If either
            // object is missing, neither is touched, which avoids a half-updated pair.
            if (on && off)
            {
                // Setting on to the flag and off to its negation keeps exactly one visible: true
                // shows on, false shows off.
                on.SetActive(neverSleepOn);
                off.SetActive(!neverSleepOn);
            }
        }
		// music ON OFF
		if (type == "music") {
			if (on && off) {
				on.SetActive (musicOn);
				off.SetActive (!musicOn);
			}
		}
		// sound ON OFF
		if (type == "sound") {
			if (on && off) {
				on.SetActive (soundOn);
				off.SetActive (!soundOn);
			}
		}
		// vibrate ON OFF
		if (type == "vibrate") {
			if (on && off) {
				on.SetActive (vibrateOn);
				off.SetActive (!vibrateOn);
			}
		}
		//invader ON OFF
		if (type == "invader") {
			if (on && off) {
				on.SetActive (invaderOn);
				off.SetActive (!invaderOn);
			}
		}
		// lucky ON OFF
		if (type == "lucky") {
			if (on && off) {
				on.SetActive (luckyOn);
				off.SetActive (!luckyOn);
			}
		}
		// scoreeffect ON OFF
		if (type == "scoreeffect") {
			if (on && off) {
				on.SetActive (scoreEffectOn);
				off.SetActive (!scoreEffectOn);
			}
		}
		// pokemon ON OFF
		if (type == "pokemon") {
			if (on && off) {
				on.SetActive (pokemonOn);
				off.SetActive (!pokemonOn);
			}
		}
		// galaxy ON OFF
		if (type == "galaxy") {
			if (on && off) {
				on.SetActive (galaxyOn);
				off.SetActive (!galaxyOn);
			}
		}
		// evolutionPokemon ON OFF
		if (type == "evolutionPokemon") {
			if (on && off) {
				on.SetActive (evolutionPokemonOn);
				off.SetActive (!evolutionPokemonOn);
			}
		}
		// catchPokemon ON OFF
		if (type == "catchPokemon") {
			if (on && off) {
				on.SetActive (catchPokemonOn);
				off.SetActive (!catchPokemonOn);
			}
		}
		// scoreplus ON OFF
		if (type == "scoreplus") {
			if (on && off) {
				on.SetActive (scoreplusOn);
				off.SetActive (!scoreplusOn);
			}
		}
		// bootitems ON OFF
		if (type == "bootitems") {
			if (on && off) {
				on.SetActive (bootitemsOn);
				off.SetActive (!bootitemsOn);
			}
		}
        // SoundPlayMiniGame ON OFF
        if (type == "soundPlayMiniGame")
        {
            if (on && off)
            {
                on.SetActive(soundPlayMiniGameOn);
                off.SetActive(!soundPlayMiniGameOn);
            }
        }

        // descreaseTimeMiniGame ON OFF
        if (type == "descreasetimeminigame")
        {
            if (on && off)
            {
                on.SetActive(descreaseTimeMiniGameOn);
                off.SetActive(!descreaseTimeMiniGameOn);
            }
        }
		// suggestnextmission ON OFF
		if (type == "suggestnextmission") {
			if (on && off) {
				on.SetActive (suggestnextmissionOn);
				off.SetActive (!suggestnextmissionOn);
			}
		}
		// suggestwormmission ON OFF
		if (type == "suggestwormmission") {
			if (on && off) {
				on.SetActive (suggestwormmissionOn);
				off.SetActive (!suggestwormmissionOn);
			}
		}
        // noanimation
        if (type == "noanimation")
        {
            if (on && off)
            {
                on.SetActive(noanimationOn);
                off.SetActive(!noanimationOn);
            }
        }
        // subflipper
        if (type == "subflipper")
        {
            if (on && off)
            {
                on.SetActive(subflipperOn);
                off.SetActive(!subflipperOn);
            }
        }
        // Gates open bumper
        if (type == "gatesbumper")
        {
            if (on && off)
            {
                on.SetActive(gatesOpenOn);
                off.SetActive(!gatesOpenOn);
            }
        }
        // musicvisualization
        if (type == "musicvisualization")
        {
            if (on && off)
            {
                on.SetActive(musicvisualizationOn);
                off.SetActive(!musicvisualizationOn);
            }
        }
        // leftrightfill
        if (type == "leftrightfill")
        {
            if (on && off)
            {
                on.SetActive(leftrightfillOn);
                off.SetActive(!leftrightfillOn);
            }
        }
        // santabuild
        if (type == "santabuild")
        {
            if (on && off)
            {
                on.SetActive(santabuildOn);
                off.SetActive(!santabuildOn);
            }
        }
        // santafilltext
        if (type == "santafilltext")
        {
            if (on && off)
            {
                on.SetActive(santafilltextOn);
                off.SetActive(!santafilltextOn);
            }
        }
        // unicorn
        if (type == "unicorn")
        {
            if (on && off)
            {
                on.SetActive(unicornOn);
                off.SetActive(!unicornOn);
            }
        }
        // rainbowball
        if (type == "rainbowball")
        {
            if (on && off)
            {
                on.SetActive(rainbowballOn);
                off.SetActive(!rainbowballOn);
            }
        }

        // brokenclock
        if (type == "brokenclock")
        {
            if (on && off)
            {
                on.SetActive(brokenclockOn);
                off.SetActive(!brokenclockOn);
            }
        }
        // fireworkeffect
        if (type == "fireworkeffect")
        {
            // A type that matches none of these branches, including an empty or differently cased
            // string, leaves both objects in their scene state.
            if (on && off)
            {
                on.SetActive(fireworkeffectOn);
                off.SetActive(!fireworkeffectOn);
            }
        }

    }
    #region ON OFF Settings
    /// <summary>
    /// Plays the click, flips musicOn, refreshes the display, then stores 1 or 0 under volumeMusic
    /// and copies the same value into the SoundManager. For example, with music on, a call leaves
    /// musicOn false, the stored value 0 and sm.volumeMusic 0.
    /// </summary>
    public void OnMusic(){
        // The click uses the sound volume read before any toggle happens.
        sm.PlaySoundUnlimit(sm.clickSound, sm.volumeSound);
        musicOn = !musicOn;
        // Refreshes this instance's pair only; the change is visible here only if type is music.
        updateState ();
		if (musicOn == true) {
			PlayerPrefs.SetFloat("volumeMusic",1f);
            // Writing the SoundManager's volume applies the change right away, keeping the stored
            // float and the volume equal at 1 or 0.
            sm.volumeMusic = 1f;
		} else {
			PlayerPrefs.SetFloat("volumeMusic",0f);
            sm.volumeMusic = 0f;
		}

	}

	/// <summary>
	/// The click plays before soundOn flips. Turning sound off still plays the click at volume 1,
	/// and turning it back on passes volume 0 for the click.
	/// </summary>
	public void OnSound(){			
        sm.PlaySoundUnlimit(sm.clickSound, sm.volumeSound);
        soundOn = !soundOn;
		updateState ();
		if (soundOn == true) {
			PlayerPrefs.SetFloat("volumeSound",1f);
            sm.volumeSound = 1f;
		} else {
			PlayerPrefs.SetFloat("volumeSound",0f);
            sm.volumeSound = 0f;
		}
	}

	/// <summary>
	/// Flips, refreshes and stores 1 or 0. Unlike music and sound, nothing outside PlayerPrefs is
	/// updated here.
	/// </summary>
	public void OnVibrate(){
        sm.PlaySoundUnlimit(sm.clickSound, sm.volumeSound);
        vibrateOn = !vibrateOn;
		updateState ();
		if (vibrateOn == true) {
			PlayerPrefs.SetFloat("vibrateOn",1f);
		} else {
			PlayerPrefs.SetFloat("vibrateOn",0f);
		}

	}

	/// <summary>
	/// Same steps as the other plain toggles; if this instance's type is not invader, only the
	/// saved value changes.
	/// </summary>
	public void OnInvader(){
        sm.PlaySoundUnlimit(sm.clickSound, sm.volumeSound);
        invaderOn = !invaderOn;
		updateState ();
		if (invaderOn == true) {
			PlayerPrefs.SetFloat("invaderOn",1f);
		} else {
			PlayerPrefs.SetFloat("invaderOn",0f);
		}
	}

	/// <summary>
	/// Same pattern for luckyOn: the stored value always follows the flipped field.
	/// </summary>
	public void OnLucky(){
        sm.PlaySoundUnlimit(sm.clickSound, sm.volumeSound);
        luckyOn = !luckyOn;
		updateState ();
		if (luckyOn == true) {
			PlayerPrefs.SetFloat("luckyOn",1f);
		} else {
			PlayerPrefs.SetFloat("luckyOn",0f);
		}

	}

	/// <summary>
	/// Same pattern for scoreEffectOn, shown by type scoreeffect.
	/// </summary>
	public void OnScoreEffect(){
        sm.PlaySoundUnlimit(sm.clickSound, sm.volumeSound);
        scoreEffectOn = !scoreEffectOn;
		updateState ();
		if (scoreEffectOn == true) {
			PlayerPrefs.SetFloat("scoreEffectOn",1f);
		} else {
			PlayerPrefs.SetFloat("scoreEffectOn",0f);
		}

	}

    /// <summary>
    /// SettingsSupportOnOff reads the saved pokemonOn at its own Start, so a change shows there
    /// only when that component next starts.
    /// </summary>
    public void OnPokemon()
    {
        sm.PlaySoundUnlimit(sm.clickSound, sm.volumeSound);
        pokemonOn = !pokemonOn;
        updateState();
        if (pokemonOn == true)
        {
            PlayerPrefs.SetFloat("pokemonOn", 1f);
        }
        else
        {
            PlayerPrefs.SetFloat("pokemonOn", 0f);
        }

    }
    /// <summary>
    /// Like OnPokemon, the stored galaxyOn value feeds SettingsSupportOnOff the next time it
    /// starts.
    /// </summary>
    public void OnGalaxy()
    {
        sm.PlaySoundUnlimit(sm.clickSound, sm.volumeSound);
        galaxyOn = !galaxyOn;
        updateState();
        if (galaxyOn == true)
        {
            PlayerPrefs.SetFloat("galaxyOn", 1f);
        }
        else
        {
            PlayerPrefs.SetFloat("galaxyOn", 0f);
        }

    }
    // OnCatchPokemon
    public void OnCatchPokemon()
    {
		// Toggles catchPokemonOn, displayed by type catchPokemon.
		sm.PlaySoundUnlimit (sm.clickSound, sm.volumeSound);
		catchPokemonOn = !catchPokemonOn;
		updateState ();
		if (catchPokemonOn == true) {
			PlayerPrefs.SetFloat("catchPokemonOn",1f);
		}else {
			PlayerPrefs.SetFloat("catchPokemonOn",0f);
		}

	}

	// OnEvoPokemon
	public void OnEvoPokemon(){
        // Toggles evolutionPokemonOn, displayed by type evolutionPokemon.
        sm.PlaySoundUnlimit(sm.clickSound, sm.volumeSound);
        evolutionPokemonOn = !evolutionPokemonOn;
		updateState ();
		if (evolutionPokemonOn == true) {
			PlayerPrefs.SetFloat("evolutionPokemonOn",1f);
		}else {
			PlayerPrefs.SetFloat("evolutionPokemonOn",0f);
            
        }

    }

    // OnScorePlus
    public void Onscoreplus(){
        // The stored value is taken from the flipped field, so calling twice returns both the flag
        // and the key to where they started.
        sm.PlaySoundUnlimit(sm.clickSound, sm.volumeSound);
        scoreplusOn = !scoreplusOn;
		updateState ();
		if (scoreplusOn == true) {
			PlayerPrefs.SetFloat("scoreplusOn",1f);
		}else {
			PlayerPrefs.SetFloat("scoreplusOn",0f);
            
        }

    }

    public void Onbootitems(){
        // Same pattern for bootitemsOn.
        sm.PlaySoundUnlimit(sm.clickSound, sm.volumeSound);
        bootitemsOn = !bootitemsOn;
		updateState ();
		if (bootitemsOn == true) {
			PlayerPrefs.SetFloat("bootitemsOn",1f);
		}else {
			PlayerPrefs.SetFloat("bootitemsOn",0f);
            
        }

    }

    public void OnsoundPlayMiniGame()
    {
        // Toggles soundPlayMiniGameOn, shown by type soundPlayMiniGame with that exact casing.
        sm.PlaySoundUnlimit(sm.clickSound, sm.volumeSound);
        soundPlayMiniGameOn = !soundPlayMiniGameOn;
        updateState();
        if (soundPlayMiniGameOn == true)
        {
            PlayerPrefs.SetFloat("soundPlayMiniGameOn", 1f);
        }
        else
        {
            PlayerPrefs.SetFloat("soundPlayMiniGameOn", 0f);
        }
    }

    public void OndescreaseTimeMiniGame()
    {
        // Shown only by instances whose type is the lower-case descreasetimeminigame.
        sm.PlaySoundUnlimit(sm.clickSound, sm.volumeSound);
        descreaseTimeMiniGameOn = !descreaseTimeMiniGameOn;
        updateState();
        if (descreaseTimeMiniGameOn == true)
        {
            PlayerPrefs.SetFloat("descreaseTimeMiniGameOn", 1f);
        }
        else
        {
            PlayerPrefs.SetFloat("descreaseTimeMiniGameOn", 0f);
        }
    }
    // Onsuggestnextmission
    public void Onsuggestnextmission(){
        // Same pattern for suggestnextmissionOn.
        sm.PlaySoundUnlimit(sm.clickSound, sm.volumeSound);
        suggestnextmissionOn = !suggestnextmissionOn;
		updateState ();
		if (suggestnextmissionOn == true) {
			PlayerPrefs.SetFloat("suggestnextmissionOn",1f);
		}else {
			PlayerPrefs.SetFloat("suggestnextmissionOn",0f);
            
        }

    }
    // Onsuggestwormmission
    public void Onsuggestwormmission(){
        // Same pattern for suggestwormmissionOn.
        sm.PlaySoundUnlimit(sm.clickSound, sm.volumeSound);
        suggestwormmissionOn = !suggestwormmissionOn;
		updateState ();
		if (suggestwormmissionOn == true) {
			PlayerPrefs.SetFloat("suggestwormmissionOn",1f);
		}else {
			PlayerPrefs.SetFloat("suggestwormmissionOn",0f);
            
        }
    }
    // Onnoanimation
    public void Onnoanimation(){
        // Flipping from the default off stores 1, enabling no-animation.
        sm.PlaySoundUnlimit(sm.clickSound, sm.volumeSound);
        noanimationOn = !noanimationOn;
		updateState ();
		if (noanimationOn == true) {
			PlayerPrefs.SetFloat("noanimationOn",1f);
		}else {
			PlayerPrefs.SetFloat("noanimationOn",0f);

        }
    }

    // Onsubflipper
    public void Onsubflipper(){
        // Flipping from the default off stores 1 for subflipperOn.
        sm.PlaySoundUnlimit(sm.clickSound, sm.volumeSound);
        subflipperOn = !subflipperOn;
		updateState ();
		if (subflipperOn == true) {
			PlayerPrefs.SetFloat("subflipperOn",1f);
		}else {
			PlayerPrefs.SetFloat("subflipperOn",0f);

        }
    }

    public void OnGateBumper()
    {
        // Toggles gatesOpenOn, which is displayed by type gatesbumper.
        sm.PlaySoundUnlimit(sm.clickSound, sm.volumeSound);
        gatesOpenOn = !gatesOpenOn;
        updateState();
        if (gatesOpenOn == true)
        {
            PlayerPrefs.SetFloat("gatesOpenOn", 1f);
        }
        else
        {
            PlayerPrefs.SetFloat("gatesOpenOn", 0f);

        }
    }

    // Onmusicvisualization
    public void Onmusicvisualization(){
        // Same pattern for musicvisualizationOn.
        sm.PlaySoundUnlimit(sm.clickSound, sm.volumeSound);
        musicvisualizationOn = !musicvisualizationOn;
		updateState ();
		if (musicvisualizationOn == true) {
			PlayerPrefs.SetFloat("musicvisualizationOn",1f);
		}else {
			PlayerPrefs.SetFloat("musicvisualizationOn",0f);
		}

	}

	// Onleftrightfill
	public void Onleftrightfill(){
        // Same pattern for leftrightfillOn.
        sm.PlaySoundUnlimit(sm.clickSound, sm.volumeSound);
        leftrightfillOn = !leftrightfillOn;
		updateState ();
		if (leftrightfillOn == true) {
			PlayerPrefs.SetFloat("leftrightfillOn",1f);
		}else {
			PlayerPrefs.SetFloat("leftrightfillOn",0f);

        }
    }
    public void Onsantabuild()
    {
        // Flipping from the default off stores 1 for santabuildOn.
        sm.PlaySoundUnlimit(sm.clickSound, sm.volumeSound);
        santabuildOn = !santabuildOn;
        updateState();
        if (santabuildOn == true)
        {
            PlayerPrefs.SetFloat("santabuildOn", 1f);
        }
        else
        {
            PlayerPrefs.SetFloat("santabuildOn", 0f);

        }
    }
    public void Onsantafilltext()
    {
        // Same pattern for santafilltextOn, which also defaults to off.
        sm.PlaySoundUnlimit(sm.clickSound, sm.volumeSound);
        santafilltextOn = !santafilltextOn;
        updateState();
        if (santafilltextOn == true)
        {
            PlayerPrefs.SetFloat("santafilltextOn", 1f);
        }
        else
        {
            PlayerPrefs.SetFloat("santafilltextOn", 0f);

        }
    }
    public void Onunicorn()
    {
        // Same pattern for unicornOn.
        sm.PlaySoundUnlimit(sm.clickSound, sm.volumeSound);
        unicornOn = !unicornOn;
        updateState();
        if (unicornOn == true)
        {
            PlayerPrefs.SetFloat("unicornOn", 1f);
        }
        else
        {
            PlayerPrefs.SetFloat("unicornOn", 0f);

        }
    }
    public void Onrainbowball()
    {
        // Same pattern for rainbowballOn.
        sm.PlaySoundUnlimit(sm.clickSound, sm.volumeSound);
        rainbowballOn = !rainbowballOn;
        updateState();
        if (rainbowballOn == true)
        {
            PlayerPrefs.SetFloat("rainbowballOn", 1f);
        }
        else
        {
            PlayerPrefs.SetFloat("rainbowballOn", 0f);

        }
    }

    public void Onbrokenclock()
    {
        // Same pattern for brokenclockOn.
        sm.PlaySoundUnlimit(sm.clickSound, sm.volumeSound);
        brokenclockOn = !brokenclockOn;
        updateState();
        if (brokenclockOn == true)
        {
            PlayerPrefs.SetFloat("brokenclockOn", 1f);
        }
        else
        {
            PlayerPrefs.SetFloat("brokenclockOn", 0f);

        }
    }
    public void Onfireworkeffect()
    {
        // Same pattern for fireworkeffectOn.
        sm.PlaySoundUnlimit(sm.clickSound, sm.volumeSound);
        fireworkeffectOn = !fireworkeffectOn;
        updateState();
        if (fireworkeffectOn == true)
        {
            PlayerPrefs.SetFloat("fireworkeffectOn", 1f);
        }
        else
        {
            PlayerPrefs.SetFloat("fireworkeffectOn", 0f);

        }
    }

    //OnNeverSleep
    public void OnNeverSleep()
    {
        // Besides storing the flag, this applies the sleep timeout right away, matching what
        // LoadPreference does at start.
        sm.PlaySoundUnlimit(sm.clickSound, sm.volumeSound);
        neverSleepOn = !neverSleepOn;
        updateState();
        if (neverSleepOn == true)
        {
            PlayerPrefs.SetFloat("neverSleepOn", 1f);
            // NeverSleep keeps the screen from dimming while the setting is on; SystemSetting
            // hands control back to the device.
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
        }
        else
        {
            PlayerPrefs.SetFloat("neverSleepOn", 0f);
            Screen.sleepTimeout = SleepTimeout.SystemSetting;
        }

    }
    #endregion

}
