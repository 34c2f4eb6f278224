/*
 * Double-points pickup: on trigger entry by Player, it sets the scene controller's x2 flag, which
 * monedas reads to give 6 points instead of 3. It also clears the creador's puseX2 and destroys
 * itself.
 */
using UnityEngine;

public class x2 : MonoBehaviour {

    controladorEscena control;
    creadorPreguntas creador;
	// Use this for initialization
	void Awake ()
    {
        control = GameObject.FindGameObjectWithTag("nivel").GetComponent<controladorEscena>();
        creador = GameObject.FindGameObjectWithTag("creador").GetComponent<creadorPreguntas>();
	}
    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag=="Player")
        {
            control.x2 = true;
            creador.puseX2 = false;
            Destroy(gameObject);
        }
    }
}
