using UnityEngine;

/// <summary>
/// Holds score, lives and streak across scenes, since it is kept on load.
/// </summary>
public class score_card : MonoBehaviour {
    public float score;
    public float lives;
    public string name;
    public GameObject airhorn;
    public float streak;

	// Use this for initialization
	void Start () {
        // Assigning this hides the inherited Object.name, which renames the GameObject.
        name = "default";
        // This survives scene loads, so anything that resets must destroy it explicitly, or a
        // second copy would appear.
        DontDestroyOnLoad(transform.gameObject);
        score = 0;
        streak = 1;
	}
	
	// Update is called once per frame
	void Update () {
        //quit if esc is pressed
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
        // Lives can reach -1 before this check, so a player gets lives + 1 losses.
        if (lives < 0)
        {
            //reset lives
            lives = 9;
            //back to main menu
            Application.LoadLevel(2);
        }

        // Passing 2000 plays the airhorn at the arrow and zeroes the counts. If no object is named
        // "arrow", this throws.
        if(score > 2000f)
        {
            Instantiate(airhorn).transform.position = GameObject.Find("arrow").transform.position;
            streak = 0;
            score = 0;
        }
	}



    //if someone scores
    public void addscore()
    {
        streak += 1;
        score += 1;
    }


    //if someone loses a life
    public void loselife()
    {
        streak = 0;
        lives -= 1;
    }
}
