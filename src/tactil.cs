/*
 * Touch fire control that exists only when car 10 is chosen: otherwise it destroys its own object.
 * When kept, it finds the Player's arma component, and tocar calls disparo.
 */
using UnityEngine;

public class tactil : MonoBehaviour {

    GameManager Manager;
    public arma Armas;
	// Use this for initialization
	void Start ()
    {
        Manager = GameObject.FindGameObjectWithTag("Manager").GetComponent<GameManager>();
        if(Manager.autoElegido!=10)
        {
            Destroy(this.gameObject);
        }
        else { Armas= GameObject.FindGameObjectWithTag("Player").GetComponent<arma>(); }
        
    }

    public void tocar()
    {
        Armas.disparo();

    }
	
}
