/*
 * Mirrors the static PlayerControl.score into two labels every frame and keeps a "HighScore"
 * preference that only grows.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Level01PlayerPref : MonoBehaviour {
    public float Score;
    public Text ScoreText;

    public float yourScore;
    public Text yourScoreText;

    public float highScore;
    public Text highScoreText;

	// Use this for initialization
	void Start () {
        
        


	}
	
	// Update is called once per frame
	void Update () {
        Score = PlayerControl.score;
        ScoreText.text = Mathf.FloorToInt(Score).ToString();

        yourScoreText.text = Mathf.FloorToInt(Score).ToString();

        highScore = PlayerPrefs.GetFloat("HighScore");
        highScoreText.text = Mathf.FloorToInt(highScore).ToString();

        // For example, with 12 stored and a score of 15, 15 is written, but the label still shows
        // 12 until the next frame reads it back.
        if(highScore <= Score)
        {
            PlayerPrefs.SetFloat("HighScore", Score);
        }
        else
        {
            PlayerPrefs.SetFloat("HighScore", highScore);
        }
        
	}
    
}
