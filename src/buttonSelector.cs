using UnityEngine;

public class buttonSelector : MonoBehaviour
{
    public GameObject[] rightButtonArray;
    // Start is called before the first frame update
    void Start()
    {
      
        // Returns 0 when nothing was saved, so the first button shows by default.
        int heroSelected = PlayerPrefs.GetInt("buttonSelected");
        rightButtonArray[heroSelected].SetActive(true);
    }
}
