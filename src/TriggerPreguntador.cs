/*
 * Acts as a question gate for the player's car. On entering it, the respondi count goes up, the
 * in-game difficulty rises at counts 10, 20 and 30, points are awarded based on the game
 * difficulty and the VM flag, and the car stops and speeds up. Leaving the trigger lets the car
 * move again, and a solid collision calls AniPerdi.
 */
using UnityEngine;

public class TriggerPreguntador : MonoBehaviour {
	private controladorEscena nivel;
	private creadorPreguntas crea;
	private moverAuto autoScript;
	private GameManager manager;
	private int dificultad;
	private int PuntosASumar;
	// Use this for initialization
	void Awake () {
		// Each tag must be on an object in the scene at Awake, and dificultad is read only once,
		// here.
		nivel = GameObject.FindGameObjectWithTag ("nivel").GetComponent<controladorEscena> ();
		crea = GameObject.FindGameObjectWithTag ("creador").GetComponent<creadorPreguntas> ();
		autoScript = GameObject.FindGameObjectWithTag ("AutoScript").GetComponent<moverAuto> ();
		manager = GameObject.FindGameObjectWithTag ("Manager").GetComponent<GameManager> ();
		dificultad = manager.DificultadJuego;
	}
	void OnTriggerEnter (Collider col) {
		if (col.gameObject.tag == "Player") {
			// respondi is checked before it is incremented, so the 11th, 21st and 31st passes
			// raise the difficulty, and only the last two are capped at 3.
			if (nivel.respondi == 10) {
				nivel.dificultadEnjuego+=1;
				crea.Dificultad ();
			} 
			if (nivel.respondi == 20 && nivel.dificultadEnjuego != 3) {
				nivel.dificultadEnjuego+=1;
				crea.Dificultad ();
			} 
			if (nivel.respondi == 30 && nivel.dificultadEnjuego != 3) {
				nivel.dificultadEnjuego+=1;
				crea.Dificultad ();
			} 
			nivel.respondi++;
			// A dificultad outside 0 to 2 leaves PuntosASumar at 0, so the gate awards nothing.
			switch (dificultad) {
			case 0:
				if (manager.VM) {
					PuntosASumar=40;
				} else {
					PuntosASumar=15;
				}
				break;
			case 1:
				if (manager.VM) {
					PuntosASumar=100;
				} else {
					PuntosASumar=50;
				}
				break;
			case 2:
				if (manager.VM) {
					PuntosASumar=300;
				} else {
					PuntosASumar=100;
				}
				break;
			}
			crea.Preguntando = false;
			crea.PreguntaT.text = string.Empty;
			autoScript.mover = false;
			nivel.puntos += PuntosASumar;
			nivel.SumaPuntos = PuntosASumar;
			nivel.SM ();
			PuntosASumar = 0;
			// Speed grows by 0.3 per gate while it stays below 7. After that, every gate sets VM,
			// which raises later awards, for example from 15 to 40 at difficulty 0.
			if (autoScript.velocidad < 7) {
				autoScript.velocidad+=0.3f;
			} else {
				manager.VM=true;
				nivel.VelozMax.SetActive (true);
			}
		}
	}
	void OnTriggerExit (Collider col) {
		if (col.gameObject.tag == "Player") {
			autoScript.mover = true;
		}
	}
	void OnCollisionEnter (Collision col) {
		if (col.gameObject.tag == "Player") {
			nivel.AniPerdi ();
		}
	}
}
