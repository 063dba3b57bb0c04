using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Table 4 (breakout) driver. Builds each level's bricks under the "Grid" object from the layouts
/// in Resources/Lv4/levels (rows of digits, a blank line between levels: 0 is no brick, n is
/// brickPrefabs[n-1]; a brick is named by its integer id, row * width + column). When the last
/// breakable brick goes, the next level is built; reaching level 2, 3, 4 and 5 turns on x2, x4,
/// x6 and x8, each with one extra ball. Past the last layout the layouts start over.
/// </summary>
public class ReadDataLv4 : MonoBehaviour {
	public bool scoreplus = true;
	public bool bootitems = true;
	public Sprite diamond;
	public bool ballPowerMode;
	public int numberBrick;
	public bool canGenBrick;
	public float[] timeDurations = new float[4];
	public List<GameObject> ballClones = new List<GameObject>();
	public int currentLevel = 1;
	public bool haveExtraBallX2LV4, haveExtraBallX4LV4, haveExtraBallX6LV4, haveExtraBallX8LV4;
	public Text levelText;
	public List<int> ids = new List<int>();
	public Text x2, x4, x6, x8;
	public GameObject[] brickPrefabs;
	public Vector2 brickSize = new Vector2(0.6f, 0.3f);
	List<string[]> levels = new List<string[]>();
	Score sc;
	Diepoint dp;
	PluginJava pj;

	void Awake () {
		// The same flags and defaults as the settings dialog.
		scoreplus = !PlayerPrefs.HasKey("scoreplusOn") || PlayerPrefs.GetFloat("scoreplusOn") == 1;
		bootitems = !PlayerPrefs.HasKey("bootitemsOn") || PlayerPrefs.GetFloat("bootitemsOn") == 1;
		TextAsset textAsset = (TextAsset)Resources.Load("Lv4/levels", typeof(TextAsset));
		foreach (string block in textAsset.text.Replace("\r", "").Split(new string[] { "\n\n" }, StringSplitOptions.RemoveEmptyEntries)) {
			levels.Add(block.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries));
		}
	}

	void Start () {
		sc = GameMaster.Instance.sc;
		dp = FindObjectOfType<Diepoint>();
		pj = Camera.main.GetComponent<PluginJava>();
		genBrick(currentLevel);
	}

	void Update () {
		if (canGenBrick) {
			currentLevel++;
			UnlockLevel();
			genBrick(currentLevel);
		}
	}

	/// <summary>
	/// Builds the bricks of a level. A restored game sets ids first, and only those bricks are
	/// built again.
	/// </summary>
	public void genBrick (int level) {
		Transform grid = GameObject.Find("Grid").transform;
		for (int i = grid.childCount - 1; i >= 0; i--) {
			Transform old = grid.GetChild(i);
			old.SetParent(null);
			Destroy(old.gameObject);
		}
		string[] rows = levels[(level - 1) % levels.Count];
		numberBrick = 0;
		for (int r = 0; r < rows.Length; r++) {
			for (int c = 0; c < rows[r].Length; c++) {
				int id = r * rows[0].Length + c;
				int kind = rows[r][c] - '0';
				if (kind <= 0 || kind > brickPrefabs.Length || (ids.Count > 0 && !ids.Contains(id))) {
					continue;
				}
				Vector3 pos = grid.position + new Vector3(c * brickSize.x, -r * brickSize.y, 0);
				GameObject brick = Instantiate(brickPrefabs[kind - 1], pos, Quaternion.identity);
				brick.name = id.ToString();
				brick.transform.SetParent(grid, true);
				Brick b = brick.GetComponent<Brick>();
				if (!b.isStock) {
					// A brick with a replacement sprite takes two breaking hits, each counted by Brick.
					numberBrick += b.imgReplace ? 2 : 1;
				}
			}
		}
		ids.Clear();
		canGenBrick = false;
		if (levelText) {
			try {
				levelText.text = LanguageDictionary.stringList["Level"] + " " + currentLevel;
			} catch {
				Debug.Log("Error key: Level");
				levelText.text = "Level " + currentLevel;
			}
		}
	}

	void UnlockLevel () {
		if (currentLevel >= 2 && !haveExtraBallX2LV4) {
			haveExtraBallX2LV4 = Multiplier(x2);
			sc.x2 = true;
		}
		if (currentLevel >= 3 && !haveExtraBallX4LV4) {
			haveExtraBallX4LV4 = Multiplier(x4);
			sc.x4 = true;
		}
		if (currentLevel >= 4 && !haveExtraBallX6LV4) {
			haveExtraBallX6LV4 = Multiplier(x6);
			sc.x6 = true;
		}
		if (currentLevel >= 5 && !haveExtraBallX8LV4) {
			haveExtraBallX8LV4 = Multiplier(x8);
			sc.x8 = true;
		}
		string[] achievements = {
			Googleid.achievement_breakout_unlocked_level_5, Googleid.achievement_breakout_unlocked_level_10,
			Googleid.achievement_breakout_unlocked_level_20, Googleid.achievement_breakout_unlocked_level_30,
			Googleid.achievement_breakout_unlocked_level_40, Googleid.achievement_breakout_unlocked_level_50 };
		int[] tiers = { 5, 10, 20, 30, 40, 50 };
		for (int i = 0; i < tiers.Length; i++) {
			if (currentLevel == tiers[i] && !PlayerPrefs.HasKey(achievements[i]) && pj.isOnline()) {
				pj.UnlockAchievement(achievements[i]);
				PlayerPrefs.SetInt(achievements[i], 1);
			}
		}
	}

	// Lights the multiplier's label and grants its extra ball.
	bool Multiplier (Text label) {
		if (label) {
			label.color = Color.cyan;
		}
		if (dp) {
			dp.isBallBonusCount++;
		}
		return true;
	}
}
