/*
 * On start, reads the saved float "Score" from PlayerPrefs and makes character buttons
 * interactable by threshold: index 1 at 1, index 2 at 2, then indices 3 to 10 at 10 through 45 in
 * steps of 5. The two handlers store the chosen index in PlayerPrefs and load "Scene1";
 * buttonSelector later reads "buttonSelected" back.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterSelection : MonoBehaviour
{

    /// <summary>
    /// Element 0 is never enabled here; indices up to 10 are used directly, so a Score of 45 or
    /// more needs at least 11 entries.
    /// </summary>
    public GameObject[] CharactersArray;

    // Start is called before the first frame update
    void Start()
    {
        // Time.timeScale persists across scene loads, so it is set back to normal here.
        Time.timeScale = 1; 
        // Thresholds are cumulative: a Score of 12 passes 1, 2 and 10, enabling indices 1, 2 and 3
        // only.
        for (int i = 0; i < CharactersArray.Length; i++)
        {
            if (PlayerPrefs.GetFloat("Score") >= 1.0f)
            {
               
                CharactersArray[1].GetComponent<Button>().interactable = true;
            }

            if (PlayerPrefs.GetFloat("Score") >= 2.0f)
            {
               
                CharactersArray[2].GetComponent<Button>().interactable = true;
            }

            if (PlayerPrefs.GetFloat("Score") >= 10.0f)
            {
              
                CharactersArray[3].GetComponent<Button>().interactable = true;              
            }
            if (PlayerPrefs.GetFloat("Score") >= 15.0f)
            {
               
                CharactersArray[4].GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetFloat("Score") >= 20.0f)
            {
                
                CharactersArray[5].GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetFloat("Score") >= 25.0f)
            {
                
                CharactersArray[6].GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetFloat("Score") >= 30.0f)
            {
               
                CharactersArray[7].GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetFloat("Score") >= 35.0f)
            {
             
                CharactersArray[8].GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetFloat("Score") >= 40.0f)
            {
               
                CharactersArray[9].GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetFloat("Score") >= 45.0f)
            {
               
                CharactersArray[10].GetComponent<Button>().interactable = true;
            }
        }
        
    }

    public void SelectCharacter(int characterNumber)
    {
        // Each selection overwrites the stored value, which outlives the scene load.
        PlayerPrefs.SetInt("CharacterSelected", characterNumber);
        Application.LoadLevel("Scene1");
    }

    public void SelectButton(int buttonNumber)
    {
        PlayerPrefs.SetInt("buttonSelected", buttonNumber);
        Application.LoadLevel("Scene1");
    }

}
