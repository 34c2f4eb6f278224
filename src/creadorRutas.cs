using UnityEngine;

/// <summary>
/// Keeps a ring of road pieces 2.5 units apart along z; the spawner moves its own transform forward
/// so the next piece goes on the end.
/// </summary>
public class creadorRutas : MonoBehaviour 
{
	public GameObject[] rutas;
    public int Nruta;
    public int Canrutas;
    public int interval;
    public Vector3 Npos;
    public int eliRuta;

    public moverAuto autoScript;
    public creadorPreguntas preguntas;

    void Awake()
    {
        preguntas = gameObject.GetComponent<creadorPreguntas>();
        for (int i = 0; i < rutas.Length; i++)				//CREAR LA RUTA SEGUN TAMANO
        {
            // Nruta starts at 0 and matches i, so this fills every slot in order. The transform
            // moves after each spawn, so piece k lands at z = 2.5 × k.
            rutas[Nruta] = (GameObject)Instantiate(Resources.Load("Ruta"), transform.position + new Vector3(0, 0.5f, 0), transform.rotation);
            rutas[Nruta].name = "Ruta" + Nruta;

            Npos = new Vector3(0, 0, ((Nruta + 1) * 2.5f));       //POSICION
            transform.position = Npos;                      //CAMBIO POSICION
            Nruta++;
            Canrutas++;
            interval++;
        }
        autoScript = GameObject.FindGameObjectWithTag("AutoScript").GetComponent<moverAuto>();
        
    }
    void Update()
    {
        EliminarRuta();
    }
    private void EliminarRuta()				//ELIMINAR  RUTA Y CREAR OTRAS O CAMBIAR A OTRAS RUTAS 
    {
        if(eliRuta>= rutas.Length)
        {
            eliRuta = 0;
        }
        if (rutas[eliRuta] != null)
        {        
            // A piece is recycled once the car is more than 7 units past it. At most one piece is
            // recycled per frame.
            if (autoScript.auto.transform.position.z - 7 > rutas[eliRuta].transform.position.z)
            {
                Destroy(rutas[eliRuta]);
                eliRuta++;
                CrearRuta();
            }
        }
    }

    private void CrearRuta()
    {
        if (Nruta >= rutas.Length)
        {
            Nruta = 0;

        }
        rutas[Nruta] = (GameObject)Instantiate(Resources.Load("Ruta"), transform.position + new Vector3(0, 0.5f, 0), transform.rotation);
        rutas[Nruta].name = "Ruta" + Canrutas;

        Npos = new Vector3(0, 0,((Canrutas + 1)* 2.5f));
        transform.position = Npos;
        Canrutas++;
        Nruta++;


        // Exact float equality: this only triggers when Intervalo is a whole number at that
        // moment, for example after Qpongo has just reset it.
        if(interval + preguntas.Intervalo==Canrutas)
        {
            preguntas.Qpongo();
            interval = Canrutas;
        }
    }
}
