/*
 * Builds a horizontal Pokédex strip at start and toggles whether it is shown. For each catchs
 * entry, and for the evol1 and evol2 sprites at the same index when they are not null, Start
 * clones the pokedex template into list and places it 230 units right of the previous clone. A
 * clone is tinted white when PlayerPrefs has its key and black when it does not. The stored catch
 * counts of all entries are summed, saved as TimesPokemonFound and sent to a leaderboard through
 * PluginJava. ShowPokeDex switches the panel image, the list and the button label together.
 */
using UnityEngine;
using UnityEngine.UI;

public class PokeDex : MonoBehaviour {

	public GameObject pokedex;
	/// <summary>
	/// evol1 and evol2 are read at each catchs index, so both must be at least as long as catchs; a
	/// null slot means that form gets no entry.
	/// </summary>
	public Sprite[] catchs;
	public Sprite[] evol1;
	public Sprite[] evol2;
	
	private Vector3 pospokedex;
	private RectTransform rectT;
	/// <summary>
	/// Running entry count that sets both the next x offset and the displayed number, so numbering
	/// continues across all three arrays.
	/// </summary>
	private int count = 0;
	/// <summary>
	/// Sum of the stored catch counts over every caught entry.
	/// </summary>
	private int countFind = 0;
	/// <summary>
	/// Starts false, so the first ShowPokeDex call opens the panel.
	/// </summary>
	private bool showpoke = false;
	
	private SoundManager sm;
	private PluginJava pj;

	public Text pokeDexButton;
	public GameObject list;
	
	Image img;
	
	void Start () {
		
		if(list){
			list.SetActive(false);
		}
		img = GetComponent<Image>();
		img.enabled = false;
		
		pj = Camera.main.GetComponent<PluginJava>();
		sm = FindObjectOfType<SoundManager>();
		rectT = list.GetComponent<RectTransform>();
		
		// The template's own anchored position is the origin for every clone.
		pospokedex = pokedex.GetComponent<RectTransform>().anchoredPosition;
		
		if(catchs.Length > 0){
			for (int i = 0; i < catchs.Length; i++) {
				GameObject poke = Instantiate(pokedex,pokedex.GetComponent<RectTransform>().position,Quaternion.identity);
				poke.transform.SetParent(list.transform,false);
				// Example: catchs[0] with both forms gives x offsets 0, 230 and 460 and labels
				// No.1, No.2 and No.3, and catchs[1] then starts at 690.
				poke.GetComponent<RectTransform>().anchoredPosition = new Vector3(pospokedex.x + count * 230,pospokedex.y,pospokedex.z);
				poke.GetComponent<Image>().sprite = catchs[i];
				count++;
				// A present key marks the entry as caught, and its value is the catch count.
				if(PlayerPrefs.HasKey("PokemonCatch_"+i)){
					poke.GetComponent<Image>().color = new Color32(255,255,255,255);
					// Until FixV17 exists, each caught key is rewritten to 1 and shown as 1; once
					// FixV17 exists, the stored count is shown.
					if(PlayerPrefs.HasKey("FixV17") || PlayerPrefs.GetInt("FixV17") != 0){
						poke.GetComponent<PokeDexElement>().times.text = ""+PlayerPrefs.GetInt("PokemonCatch_"+i);
					}else{
						poke.GetComponent<PokeDexElement>().times.text = "1";
						PlayerPrefs.SetInt("PokemonCatch_"+i,1);
					}
					countFind+= PlayerPrefs.GetInt("PokemonCatch_"+i);
				}else{
					poke.GetComponent<Image>().color = new Color32(0,0,0,255);
					poke.GetComponent<PokeDexElement>().times.text = ""+ 0;
				}
				poke.GetComponent<PokeDexElement>().number.text = "No."+count;
				
				if(evol1[i] != null){
					GameObject poke1 = Instantiate(pokedex,pokedex.GetComponent<RectTransform>().position,Quaternion.identity);
					poke1.transform.SetParent(list.transform,false);
					poke1.GetComponent<RectTransform>().anchoredPosition = new Vector3(pospokedex.x + count * 230,pospokedex.y,pospokedex.z);
					poke1.GetComponent<Image>().sprite = evol1[i];
					count++;
					if(PlayerPrefs.HasKey("PokemonEvo1_"+i)){
						poke1.GetComponent<Image>().color = new Color32(255,255,255,255);
						if(PlayerPrefs.HasKey("FixV17") || PlayerPrefs.GetInt("FixV17") != 0){
							poke1.GetComponent<PokeDexElement>().times.text = ""+PlayerPrefs.GetInt("PokemonEvo1_"+i);
						}else{
							poke1.GetComponent<PokeDexElement>().times.text = "1";
							PlayerPrefs.SetInt("PokemonEvo1_"+i,1);
						}
						countFind+= PlayerPrefs.GetInt("PokemonEvo1_"+i);
					}else{
						poke1.GetComponent<Image>().color = new Color32(0,0,0,255);
						poke1.GetComponent<PokeDexElement>().times.text = ""+ 0;
					}
					poke1.GetComponent<PokeDexElement>().number.text = "No."+count;
				}
				if(evol2[i] != null){
					GameObject poke2 = Instantiate(pokedex,pokedex.GetComponent<RectTransform>().position,Quaternion.identity);
					poke2.transform.SetParent(list.transform,false);
					poke2.GetComponent<RectTransform>().anchoredPosition = new Vector3(pospokedex.x + count * 230,pospokedex.y,pospokedex.z);
					poke2.GetComponent<Image>().sprite = evol2[i];
					count++;
					if(PlayerPrefs.HasKey("PokemonEvo2_"+i)){
						poke2.GetComponent<Image>().color = new Color32(255,255,255,255);
						if(PlayerPrefs.HasKey("FixV17") || PlayerPrefs.GetInt("FixV17") != 0){
							poke2.GetComponent<PokeDexElement>().times.text = ""+PlayerPrefs.GetInt("PokemonEvo2_"+i);
						}else{
							poke2.GetComponent<PokeDexElement>().times.text = "1";
							PlayerPrefs.SetInt("PokemonEvo2_"+i,1);
						}
						countFind+= PlayerPrefs.GetInt("PokemonEvo2_"+i);
					}else{
						poke2.GetComponent<Image>().color = new Color32(0,0,0,255);
						poke2.GetComponent<PokeDexElement>().times.text = ""+ 0;
					}
					poke2.GetComponent<PokeDexElement>().number.text = "No."+count;
				}
				// FixV17 is written only after the last catchs index, so the rewrite to 1 covers
				// every entry on that start.
				if(i == catchs.Length - 1){
					PlayerPrefs.SetInt("FixV17",1);
				}
			}
		}
		// The content width fits every entry; for example, 5 entries give 230*5+10 = 1160.
		rectT.sizeDelta = new Vector2(230*count + 10,pokedex.GetComponent<RectTransform>().rect.height);

		if(countFind > 0){
			PlayerPrefs.SetInt("TimesPokemonFound",countFind);			
			// A score is submitted only when countFind is positive and the leaderboard id is
			// non-empty.
			if(Googleid.leaderboard_top_found_pokemon != null && Googleid.leaderboard_top_found_pokemon != string.Empty){
				pj.AddScore(countFind,Googleid.leaderboard_top_found_pokemon);
			}
		}
		
	}

	/// <summary>
	/// Each call flips showpoke and plays the click sound. The label reads Close while the panel is
	/// open and PokeDex while it is shut, and falls back to the English word when the
	/// LanguageDictionary lookup throws.
	/// </summary>
	public void ShowPokeDex(){
		showpoke = !showpoke;
		sm.PlaySound(sm.clickSound,sm.volumeSound);
		if(showpoke){
			img.enabled = true;
			list.SetActive(true);
			if(pokeDexButton){
				try{
					pokeDexButton.text = LanguageDictionary.stringList["Close"];
				}catch{
					Debug.Log("Error key: Close");
					pokeDexButton.text = "Close";
				}
			}		
		}else{
			img.enabled = false;
			list.SetActive(false);
			if(pokeDexButton){
				try{
					pokeDexButton.text = LanguageDictionary.stringList["PokeDex"];
				}catch{
					Debug.Log("Error key: PokeDex");
					pokeDexButton.text = "PokeDex";
				}
			}		
		}
	}
}
