/*
 * Holds the number and count labels that PokeDex fills in on each entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class PokeDexElement : MonoBehaviour {

	public Text number;
	public Text times;
	
}
