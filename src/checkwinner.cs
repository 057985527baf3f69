/*
 * Decides the two-player result: each frame it waits until both cars have crashed, then compares
 * score1 and score2, enables the matching winner or draw label and clears both crash flags so the
 * result is applied once.
 */
using UnityEngine;
using UnityEngine.UI;

public class checkwinner : MonoBehaviour {

    public Text player1Win;
    public Text player2Win;
    public Text draw;
    // Use this for initialization
    void Start () {
    }
	
	// Update is called once per frame
	void Update () {
		// If only one car has crashed, no branch matches and the check repeats next frame; for
		// example, scores of 4 and 4 after both crash enable the draw label.
		if(PlayerControl1.score1 > playerControl2.score2 && PlayerControl1.checkPlayer1Collide && playerControl2.checkPlayer2Collide)
        {
            player1Win.enabled = true;
            PlayerControl1.checkPlayer1Collide = false;
            playerControl2.checkPlayer2Collide = false;
        }
        else if (PlayerControl1.score1 < playerControl2.score2 && PlayerControl1.checkPlayer1Collide && playerControl2.checkPlayer2Collide)
        {
            player2Win.enabled = true;
            PlayerControl1.checkPlayer1Collide = false;
            playerControl2.checkPlayer2Collide = false;
        }
        else if (PlayerControl1.score1 == playerControl2.score2 && PlayerControl1.checkPlayer1Collide && playerControl2.checkPlayer2Collide)
        {
            draw.enabled = true;
            PlayerControl1.checkPlayer1Collide = false;
            playerControl2.checkPlayer2Collide = false;
        }
	}
    public void Restart()
    {
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevelName);
        player1Win.enabled = false;
        player2Win.enabled = false;
        draw.enabled = false;
    }
}
