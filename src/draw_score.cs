using UnityEngine;

/// <summary>
/// Shows either the final score once at start or, with constant_update on, the camera's x distance
/// plus a random quote every frame.
/// </summary>
public class draw_score : MonoBehaviour {
    public float fontSize;
    //if turn on, it will update always
    public bool constant_update;
    public bool done;
    private string ai_quote;
    public bool airhorn;
	// Use this for initialization
	void Start () {
        airhorn = false;
        ai_quote = string.Empty;
        // Reads the score only once, so later changes to the score card are not shown unless
        // constant_update is on.
        if(!constant_update)
        {
            //get the score from the scorecard
            gameObject.GetComponent<GUIText>().text = GameObject.Find("score card").GetComponent<score_card>().score.ToString();

        }
        //scale the font size with the screen
        gameObject.GetComponent<GUIText>().fontSize = Mathf.Min(Mathf.FloorToInt(Screen.width * fontSize / 1000), Mathf.FloorToInt(Screen.height * fontSize / 1000));
	}
	
	// Update is called once per frame
	void Update () {
        if(constant_update)
        {
            //show the distance travelled and the quote
            gameObject.GetComponent<GUIText>().text = Mathf.Round(GameObject.Find("Main Camera").transform.position.x).ToString() + "\n" + ai_quote;
            // The airhorn flag makes this fire only once per object, even though the camera stays
            // past 2000.
            if (GameObject.Find("Main Camera").transform.position.x > 2000 && airhorn == false)
            {
                // Setting 2001 pushes the score card past its 2000 check, which plays the airhorn
                // and then zeroes score and streak.
                GameObject.Find("score card").GetComponent<score_card>().score = 2001;
                airhorn = true;
            }

        }
        if(done)
        {
        }
	}
    //set ai quote from scorecard event
    public void set_ai_quote()
    {
        string my_quote = string.Empty;
        //random number to choose quote
        float random_quote = Random.Range(0, 150);
        // Each band of 10 picks one quote, so each of the fifteen quotes has a 1 in 15 chance.
        if(random_quote<10)
        {
            my_quote = "through my ups and downs \n it definitely the ride definitely wasn't perfect \n i made a whole bunch of mistakes just like people make";
        }
        //I chose this i signed up for this, i'm learning on the flye \ day by day just like everybody else
        else if (random_quote < 20)
        {
            my_quote = "I chose this life \n I signed up for this \n I'm learning on the fly \n just like everybody else";
        }
        else if (random_quote < 30)
        {
            my_quote = "I'm fly Im cool it is what it is";
        }
        else if (random_quote < 40)
        {
            my_quote = "my family and my friends \n love who I am thats \n the only thing that matters \n to me";
        }
        //I want my family ...
        else if (random_quote < 50)
        {
            my_quote = "I want my family \n and my friends to \n say ah-ha";
        }
        else if (random_quote < 60)
        {
            my_quote = "Now you can walk around \n and say you a hall of \n famer-'cause you helped";
        }
        else if (random_quote < 70)
        {
            my_quote = "we had our ups and downs \n we had our rifts or whatever";
        }
        else if (random_quote < 80)
        {
            my_quote = "same fight different round \n this is real life that I live";
        }
        else if (random_quote < 90)
        {
            my_quote = "I want to be a better father \n I want to be a better person";
        }
        else if (random_quote < 100)
        {
            my_quote = "I want to make people understand \n it's cool being you whoever you are \n your mistakes your flaws";
        }
        else if (random_quote < 110)
        {
            my_quote = "I want them to bathe in the moment \n too I want them to say \n we made it ...  \n we made it we did it";
        }
        else if (random_quote < 120)
        {
            my_quote = "learning from your mistakes \n i guess";
        }
        else if (random_quote < 130)
        {
            my_quote = "ain't nobody in this \n goddamn room perfect";
        }
        else if (random_quote < 140)
        {
            my_quote = "i played every single \n game as if it \n was my last";
        }
        else if (random_quote < 150)
        {
            my_quote = "I want to mean something \n to people \n thats my legacy";
        }

        ai_quote = my_quote;
    }
}
