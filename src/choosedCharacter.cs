using UnityEngine;

public class choosedCharacter : MonoBehaviour {

    public GameObject[] CubeArray;
	// Use this for initialization
	void Start () {
        // Must be a valid index into CubeArray; reads 0 when no character was ever saved.
        int i = PlayerPrefs.GetInt("CharacterSelected");
        CubeArray[i].SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
