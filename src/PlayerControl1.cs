/*
 * Player one's car in the two-player mode: it moves, steers and counts fuel like the single-player
 * car, keeping score1, and when it hits an object tagged Track it hides itself and raises
 * checkPlayer1Collide for checkwinner to read.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerControl1 : MonoBehaviour {

    public float speed = 10f;
    public bool IsRight;
    public static float score1;
    public Text scoreText;
    public GameObject drift;
    public bool poinSetter;

    public static bool checkPlayer1Collide;

	
	// Use this for initialization
	void Start () {
        // Both statics outlive scene loads, so they are reset here for each new round.
        score1 = 0;
        checkPlayer1Collide = false;
	}
	
	// Update is called once per frame
	void Update () {
        transform.Translate(Vector3.up * Time.deltaTime * speed);
        if (IsRight)
        {
            transform.Rotate(0, 0, -2.7f); 
        }

        if (poinSetter == true)
        {
            score1++;
            scoreText.text = string.Format("{0:0}", score1);
            // Keeps the best score under the same "Score" key that the other player scripts write.
            PlayerPrefs.SetFloat("Score", Mathf.Max(score1, PlayerPrefs.GetFloat("Score")));
            poinSetter = false;

        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.transform.tag == "fuel")
        {
            poinSetter = true;
        }
        if (col.transform.tag == "fuel")
        {
            Destroy(col.gameObject);
        }

        if (col.transform.tag == "drift")
        {
            drift.GetComponent<AudioSource>().Play();
        }

        if (col.transform.tag == "Track")
        {
            GetComponent<SpriteRenderer>().enabled = false;
            // With the collider disabled no further trigger events arrive, so the crash flag is
            // raised once per round.
            GetComponent<PolygonCollider2D>().enabled = false;
            checkPlayer1Collide = true;
        }
    }

    void trailOn()
    {
        GetComponent<SpriteRenderer>().enabled = false;
    }

    public void OnRightTurn(float z)
    {
        // A z of 1 or more starts turning, 0 or less stops, and a value in between such as 0.5
        // keeps the current state.
        if (z >= 1.0f)
        {
            IsRight = true;
        }

        if(z <= 0.0f)
        {
            IsRight = false;
        }
    }
    
}
