/*
 * Spawns the chosen car prefab from Resources and tints it with the chosen color. Each physics
 * step it drives the car forward at velocidad while encendido is set, and sideways by device tilt
 * times velH while mover is set. The camera follows at height 3.5, distaciaCA behind the car on z.
 */
using UnityEngine;

public class moverAuto : MonoBehaviour
{
    GameManager Manager;
    public GameObject auto;
    Transform SpawnAuto;

    public bool encendido;
    public bool mover;

    public float velocidad;
    float horizontal;
    public float velH;

    public GameObject camara;

    public int ControlDI;

    public float distRecorrida;
    public float distaciaCA = -1.35f;
    void Awake()
    {
        Manager = GameObject.FindGameObjectWithTag("Manager").GetComponent<GameManager>();
        SpawnAuto = transform;
        auto = Instantiate(Resources.Load("auto" + Manager.autoElegido), SpawnAuto.position, SpawnAuto.rotation) as GameObject;
        auto.transform.GetChild(0).gameObject.transform.GetChild(0).GetComponent<Renderer>().materials[0].color = Manager.colorElegido;

        camara = GameObject.FindGameObjectWithTag("MainCamera");

        // Sideways speed comes from the saved sensitivity and is read only once, at Awake.
        velH = Manager.Sensibilidad;
    }


    void FixedUpdate()
    {
        horizontal = Input.acceleration.x;
        // Mover Camara
         camara.transform.position = new Vector3(0, 3.5f, auto.transform.position.z + distaciaCA);
        // Movimiento hasia adelanta
        if (encendido)
        {
            auto.transform.Translate(Vector3.forward * velocidad * Time.deltaTime);
        }
        // Movimiento de acelerometro
        if (mover)
        {
                auto.transform.Translate((Vector3.right * velH) * horizontal * Time.deltaTime);
        }
        Vector3 automovimiento = auto.transform.position;
        // Lateral position is clamped to -1.42..1.42 after both moves, so tilt cannot push the car
        // off the road.
        automovimiento.x = Mathf.Clamp(auto.transform.position.x, -1.42f, 1.42f);
        auto.transform.position = automovimiento;

        // Distance is z divided by 100; e.g. z 250 gives 2.5.
        distRecorrida = auto.transform.position.z/100;
    }
}
