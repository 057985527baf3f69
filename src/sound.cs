using UnityEngine;

public class sound : MonoBehaviour
{
    public GameObject musicon;
    public GameObject musicoff;
    public bool Mute;

    // Start is called before the first frame update
    void Start()
    {
        Mute = false;
        // Pause is global across all audio, so starting always unpauses, overriding any inspector
        // Mute value.
        AudioListener.pause = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Sound()
    {
        // Icons mirror the flag; the off icon shows while muted.
        if (Mute == false)
        {
            Mute = !Mute;
            AudioListener.pause = true;
            musicon.SetActive(false);
            musicoff.SetActive(true);
        }
        else
        {
            Mute = !Mute;
            AudioListener.pause = false;
            musicon.SetActive(true);
            musicoff.SetActive(false);
        }
    }
}
