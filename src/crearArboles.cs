/*
 * Spawns scenery trees on both sides of this object's position in a repeating pause-and-spawn
 * cycle, and removes them once they fall behind the car. Trees are held in the fixed-size ring
 * array Arboles, which is shared by both spawn methods through the Narbol cursor and swept by the
 * eliArbol cursor. Update drives the cycle: crear1 starts a random pause, then crear2 spawns both
 * sides and hands back to crear1, so one flag must be set at start for anything to spawn.
 * Separately, a special object is replaced every 30 seconds, alternating sides. Awake must find an
 * object tagged "AutoScript" carrying moverAuto, whose auto is read every frame.
 */
using UnityEngine;

public class crearArboles : MonoBehaviour
{
    public GameObject[] arbolesPref;
    public int arbolTipo = 0;

    public GameObject[] Arboles;
    public int Narbol = 0;

    public bool crear1 = false;
    public bool crear2 = false;

    public float delay = 0;

    int eliArbol = 0;

    moverAuto autoScript;
    public GameObject[] ObjEspecial;
    public int tipoOE;
    public GameObject OE;
    public float TimeEs = 30;
    bool derecha;
    void Awake()
    {
        autoScript = GameObject.FindGameObjectWithTag("AutoScript").GetComponent<moverAuto>();
    }

    // Update is called once per frame
    void Update()
    {
        if (delay > 0)
        {
            delay -= Time.deltaTime;
        }
        if (crear1)
        {
            // Random.Range with float bounds gives a pause between 0.5 and 2 seconds before the
            // next spawn pass.
            delay = Random.Range(0.5f, 2);
            crear1 = false;
            crear2 = true;
        }
        TimeEs -= Time.deltaTime;
        // The old special object is destroyed first, so at most one exists at a time. derecha
        // starts false, so the first one appears on the left at x offset -2.3.
        if(TimeEs<0)
        {
            if(OE!=null)
            {
                Destroy(OE);
            }
            if(derecha==true)
            {
                Vector3 posObjeto = new Vector3(2.3f, 0.7f, 0);
                OE = Instantiate(ObjEspecial[tipoOE], transform.position + posObjeto, transform.rotation) as GameObject;
                derecha = false;
                TimeEs = 30;
            }
            else
            {
                Vector3 posObjeto = new Vector3(-2.3f, 0.7f, 0);
                OE = Instantiate(ObjEspecial[tipoOE], transform.position + posObjeto, transform.rotation) as GameObject;
                derecha = true;
                TimeEs = 30;
            }
           
        }
        // delay is only decremented while positive, so it ends slightly below zero; the strict < 0
        // test waits for that frame.
        if (delay < 0 && crear2)
        {

            crearArbolI();
            crearArbolD();
            crear2 = false;
            crear1 = true;
        }
        EliminarArboles();
    }

    public void crearArbolI()
    {
        // Integer Random.Range excludes the maximum, so 0, 1 or 2 trees are attempted per side.
        int fin = Random.Range(0, 3);
        for (int i = 0; i < fin; i++)
        {
            if (Narbol >= Arboles.Length)
            {
                Narbol = 0;
            }
            // An occupied slot is skipped without advancing Narbol, so later iterations retry the
            // same slot. For example, with fin 2 and slots 3 and 4 empty, both are filled and
            // Narbol ends at 5.
            if (Arboles[Narbol] == null)
            {
                // Left side x is in -6.5 to -2.3. The z offset uses the integer overload, giving
                // -2, -1, 0 or 1.
                Vector3 posArbol = new Vector3(Random.Range(-6.5f, -2.3f), 0.7f, Random.Range(-2, 2));
                Arboles[Narbol] = Instantiate(arbolesPref[arbolTipo], transform.position + posArbol, transform.rotation) as GameObject;
                Narbol++;
            }
        }
       
    }

    public void crearArbolD()
    {
        int fin = Random.Range(0, 3);
        for (int i = 0; i < fin; i++)
        {
            if (Narbol >= Arboles.Length)
            {
                Narbol = 0;
            }
            if (Arboles[Narbol] == null)
            {
                Vector3 posArbol = new Vector3(Random.Range(2.3f, 6.5f), 0.7f, Random.Range(-2, 2));
                Arboles[Narbol] = Instantiate(arbolesPref[arbolTipo], transform.position + posArbol, transform.rotation) as GameObject;
                Narbol++;
            }
        }
    }

    /// <summary>
    /// Checks one slot per frame. The cursor advances only after a destroy, so a null slot or a
    /// tree still ahead is rechecked on the next frame.
    /// </summary>
    void EliminarArboles()
    {
        if (eliArbol >= Arboles.Length)
        {
            eliArbol = 0;
        }
        if (Arboles[eliArbol] != null)
        {
            // A tree is removed once it is more than 7 units behind the car; e.g. car z 50, tree z
            // 42: 43 > 42, so it is destroyed. Unity's == treats destroyed objects as null, so the
            // slot becomes free for spawning.
            if (autoScript.auto.transform.position.z - 7 > Arboles[eliArbol].transform.position.z)
            {
                Destroy(Arboles[eliArbol]);
                eliArbol++;
            }
        }
    }
}
