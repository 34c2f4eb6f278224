/*
 * Sets up the weather for the chosen scene in Start, using GameManager.escenario. It tints the
 * grass material and its emission, chooses the tree types on crearArboles, and turns on snow
 * particles only for scene 2. Any other escenario value leaves the material and trees unchanged,
 * with rain emission off.
 */
using UnityEngine;

public class climas : MonoBehaviour {
	private GameManager mana;
	public Material pasto;
	public ParticleSystem lluvias;
	private crearArboles arbolEspecial;
	
	void Awake () {
		mana = GameObject.FindGameObjectWithTag ("Manager").GetComponent<GameManager>();
		// This replaces any material set in the Inspector. Because the Resources asset is shared,
		// the tint reaches every renderer that uses it.
		pasto = Resources.Load ("texturas/Materials/pasto", typeof(Material)) as Material;
		arbolEspecial = GameObject.FindGameObjectWithTag ("creador").GetComponent<crearArboles> ();
	}
	void Start () {
		lluvias.enableEmission = false;
		switch (mana.escenario) {
		case 0:
			pasto.color = new Color (0,1,0);
			pasto.SetColor ("_EmissionColor", new Color (0,0.15f,0));
			arbolEspecial.arbolTipo=0;
			arbolEspecial.tipoOE=0;
			break;
		case 1:
			pasto.color = new Color (1,1,0);
			pasto.SetColor ("_EmissionColor", new Color (0.15f,0.15f,0));
			arbolEspecial.arbolTipo=1;
			arbolEspecial.tipoOE=1;
			break;
		case 2:
			pasto.color = new Color (1, 1, 1);
			pasto.SetColor ("_EmissionColor", new Color (0.23f, 0.23f, 0.23f));
			lluvias.enableEmission = true;
			lluvias.startColor = new Color (1, 1, 1);
			lluvias.startSpeed = 0.5f;
			lluvias.startLifetime = 5f;
			lluvias.startSize = 0.05f;
			lluvias.emissionRate = 15;
			arbolEspecial.arbolTipo=2;
			arbolEspecial.tipoOE=2;
			break;
		}
	}
}
