/*
 * Obstacle that, on a physics collision with an object tagged Player, tells the scene controller
 * to run AniPerdi.
 */
using UnityEngine;

public class obstaculos : MonoBehaviour {

    controladorEscena nivel;
	// Use this for initialization
	void Awake ()
    {
        nivel = GameObject.FindGameObjectWithTag("nivel").GetComponent<controladorEscena>();
	}

    void OnCollisionEnter(Collision col)
    {
        if(col.gameObject.tag=="Player")
        {
            nivel.AniPerdi();
        }
    }
	
}
