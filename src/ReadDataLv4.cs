using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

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

	public void genBrick (int level) {
	}
}
