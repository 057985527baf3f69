/*
 * Moves the single-player car forward at a constant speed, steers it clockwise while a turn input
 * is held, counts fuel pickups into the static score and the best-ever "Score" preference, and
 * hides the car when it touches an object tagged Track.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerControl : MonoBehaviour {

    public float speed = 10f;
    public bool IsRight;
    public static float score;
    public Text scoreText;
    public GameObject drift;
    public bool poinSetter;



    
	
	// Use this for initialization
	void Start () {
        score = 0;
	}
	
	// Update is called once per frame
	void Update () {
        // Forward is the sprite's local up and speed is in units per second, while the turn below
        // is 2.7 degrees per frame regardless of frame time.
        transform.Translate(Vector3.up * Time.deltaTime * speed);
        if (IsRight)
        {
            transform.Rotate(0, 0, -2.7f); 
        }

        if (poinSetter == true)
        {
            // A pickup flagged in OnTriggerEnter2D becomes one point here on the next frame.
            score++;
            scoreText.text = string.Format("{0:0}", score);
            PlayerPrefs.SetFloat("Score", Mathf.Max(score, PlayerPrefs.GetFloat("Score")));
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
            GetComponent<PolygonCollider2D>().enabled = false;
        }
    }

    void trailOn()
    {
        GetComponent<SpriteRenderer>().enabled = false;
    }

    public void OnRightTurn(float z)
    {
        // A value in between, such as 0.5, leaves IsRight unchanged.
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
