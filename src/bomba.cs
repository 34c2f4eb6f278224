/*
 * A bomb with a fire effect as child 0 and an explosion as child 1. When the Player hits it, it
 * plays the scene's explosion sound, swaps fire for explosion, calls AniPerdi and pushes the
 * player's Rigidbody, which must exist.
 */
using UnityEngine;

public class bomba : MonoBehaviour {
	private controladorEscena nivel;
	private GameObject fuego;
	private GameObject explosion;

	void Awake () {
		nivel = GameObject.FindGameObjectWithTag ("nivel").GetComponent<controladorEscena> ();
		fuego = gameObject.transform.GetChild (0).gameObject;
		explosion = gameObject.transform.GetChild (1).gameObject;
		explosion.SetActive (false);
	}
	void OnCollisionEnter (Collision col) {
		if (col.gameObject.tag == "Player") {
			nivel.mp3.clip = nivel.auExplo;
			nivel.mp3.Play ();
			explosion.SetActive (true);
			fuego.SetActive (false);
			nivel.AniPerdi ();
			col.gameObject.GetComponent<Rigidbody>().AddTorque(-50f, 0f, 0f);
			col.gameObject.GetComponent<Rigidbody>().AddForce(0f, 30f, 0f);
		}
	}
}
