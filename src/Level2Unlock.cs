/*
 * At Start, shows either the locked or the unlocked object according to a saved PlayerPrefs flag.
 */
using UnityEngine;

public class Level2Unlock : MonoBehaviour {
	public GameObject 						locked;
	public GameObject 						unlocked;

	void Start()
	{
		if (locked && unlocked)
		{
			// Without the key, both objects keep their scene state. A value of 1 unlocks; any
			// other value locks.
			if (PlayerPrefs.HasKey (Googleid.achievement_characters_of_pinball))
			{
				if (PlayerPrefs.GetInt (Googleid.achievement_characters_of_pinball) == 1)
				{
					locked.SetActive (false);
					unlocked.SetActive (true);
				}
				else
				{
					locked.SetActive (true);
					unlocked.SetActive (false);
				}
			}
		}
	
	}
}
