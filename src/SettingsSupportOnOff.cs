/*
 * Shows or hides the galaxy and pokemon objects once at start from the galaxyOn and pokemonOn
 * preferences, treating only a stored 1 as on.
 */
using UnityEngine;

public class SettingsSupportOnOff : MonoBehaviour
{
    public GameObject galaxy;
    public GameObject pokemon;

    void Start()
    {
        if (galaxy && PlayerPrefs.HasKey("galaxyOn"))
        {
            galaxy.SetActive(PlayerPrefs.GetFloat("galaxyOn") == 1f ? true : false);
        }
        if (pokemon && PlayerPrefs.HasKey("pokemonOn"))
        {
            pokemon.SetActive(PlayerPrefs.GetFloat("pokemonOn") == 1f ? true : false);
        }
    }
}
