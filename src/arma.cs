/*
 * While Space is held, fires the bullet prefab from cañon if ammo remains. After each shot, Update
 * counts tiempoR down and then re-arms the gun. Holding B clears every PlayerPrefs key.
 */
using UnityEngine;

public class arma : MonoBehaviour {
	public GameObject balaGo;
	public int capacidad;
	public int balasCant;
	public float tiempoRecarga;
	public float tiempoR;
	public Transform cañon;
	public bool listo = true;
	public AudioClip autiro;
	private AudioSource mp3t;
	
	void Start () {
		mp3t = GetComponent<AudioSource>();
	}
	// Update is called once per frame
	void Update () {
		if (!listo) {
			tiempoR -= Time.deltaTime;
			if (tiempoR < 0) {
				listo = true;
				tiempoR = tiempoRecarga;
			}
		}
		if (Input.GetKey (KeyCode.Space)) {
			disparo ();
		}
		if (Input.GetKey (KeyCode.B)) {
			PlayerPrefs.DeleteAll();
		}
	}
	public void disparo () {
		if (listo && balasCant > 0) {
			Instantiate (balaGo, cañon.position, cañon.rotation);
			balasCant--;
			listo = false;
			mp3t.clip = autiro;
			mp3t.Play ();
		}
	}
}
