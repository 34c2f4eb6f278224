/*
 * Coin pickup: when an object tagged Player enters its trigger, it adds 3 points to the scene
 * controller, or 6 while that controller's x2 flag is set, destroys itself and calls SM.
 */
using UnityEngine;

public class monedas : MonoBehaviour {

    controladorEscena nivel;
	// Use this for initialization
	void Start () 
    {
        nivel = GameObject.FindGameObjectWithTag("nivel").GetComponent<controladorEscena>();
	}
    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag=="Player")
        {
            if(nivel.x2)
            {
                nivel.puntos += 6;
                Destroy(gameObject);
            }
            else
            {
                nivel.puntos += 3;
                Destroy(gameObject);
            }
            nivel.SM();
            
        }       
    }
	
}
