/*
 * Moves the bullet forward at 15 units per second and destroys it after 3 seconds. Touching
 * anything other than a Player or moneda shows child 1 and stops the bullet; a destruible object
 * is removed, and the bullet goes 1 second later.
 */
using UnityEngine;

public class balas : MonoBehaviour {
	private GameObject explo;
	private bool toco;
	private float speedBala = 15f;
	private float vida = 3f;
	// Use this for initialization
	void Start () {
		explo = gameObject.transform.GetChild (1).gameObject;
	}
	// Update is called once per frame
	void Update () {
		if (!toco) {
			transform.Translate (Vector3.forward * speedBala * Time.deltaTime);
		}
		vida -= Time.deltaTime;
		if (vida < 0) {
			Destroy(gameObject);
		}
	}
	void OnTriggerEnter (Collider col) {
		if (col.gameObject.tag != "Player" && col.gameObject.tag != "moneda") {
			explo.SetActive (true);
			toco = true;
			if (col.gameObject.tag == "destruible") {
				Destroy (col.gameObject);
				Destroy (gameObject, 1.0f);
			}
		}
	}
}
