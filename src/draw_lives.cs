/*
 * Shows the score card's life count as nine icons, each given either the alive or the dead sprite.
 * The score_card is looked up once in Start, so update_lives must not run before Start;
 * death_collide and custom_collider2 call it right after loselife.
 */
using UnityEngine;

public class draw_lives : MonoBehaviour {
	public Sprite alive;
	public Sprite dead;
	public GameObject life1;
	public GameObject life2;
	public GameObject life3;
	public GameObject life4;
	public GameObject life5;
	public GameObject life6;
	public GameObject life7;
	public GameObject life8;
	public GameObject life9;
	private score_card my_score_card;

	// Use this for initialization
	void Start () {
		my_score_card = GameObject.Find ("score card").GetComponent<score_card> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Marks every icon dead first, then marks icons alive from life1 upward while lives reaches
	/// each threshold, so no alive icon is left over from an earlier count. For example, lives of 3
	/// makes life1 to life3 alive and life4 to life9 dead.
	/// </summary>
	public void update_lives(){
		life1.GetComponent<SpriteRenderer> ().sprite = dead;
		life2.GetComponent<SpriteRenderer> ().sprite = dead;
		life3.GetComponent<SpriteRenderer> ().sprite = dead;
		life4.GetComponent<SpriteRenderer> ().sprite = dead;
		life5.GetComponent<SpriteRenderer> ().sprite = dead;
		life6.GetComponent<SpriteRenderer> ().sprite = dead;
		life7.GetComponent<SpriteRenderer> ().sprite = dead;
		life8.GetComponent<SpriteRenderer> ().sprite = dead;
		life9.GetComponent<SpriteRenderer> ().sprite = dead;

		// Lives of 0 or below leave every updated icon dead; values of 9 or more show all nine.
		if (my_score_card.lives >= 1) {
			life1.GetComponent<SpriteRenderer> ().sprite = alive;
		} 
		if (my_score_card.lives >= 2) {
			life2.GetComponent<SpriteRenderer> ().sprite = alive;
		} 
		if (my_score_card.lives >= 3) {
			life3.GetComponent<SpriteRenderer> ().sprite = alive;
		} 
		if (my_score_card.lives >= 4) {
			life4.GetComponent<SpriteRenderer> ().sprite = alive;
		} 
		if (my_score_card.lives >= 5) {
			life5.GetComponent<SpriteRenderer> ().sprite = alive;
		} 
		if (my_score_card.lives >= 6) {
			life6.GetComponent<SpriteRenderer> ().sprite = alive;
		} 
		if (my_score_card.lives >= 7) {
			life7.GetComponent<SpriteRenderer> ().sprite = alive;
		} 
		if (my_score_card.lives >= 8) {
			life8.GetComponent<SpriteRenderer> ().sprite = alive;
		} 
		if (my_score_card.lives >= 9) {
			life9.GetComponent<SpriteRenderer> ().sprite = alive;
		}
	}
}
