/*
 * Shows the splash object for up to four seconds, then swaps in the start background.
 * GameManager's MostreLogo flag skips the splash on later visits. The buttons load scene 1, or
 * save and quit.
 */
using UnityEngine;

public class inicio : MonoBehaviour {



    public GameObject inicioGO;
    public GameObject fondoInicio;
    GameManager manager;
    float iniTime = 4;

    void Awake()
    {
        manager = GameObject.FindGameObjectWithTag("Manager").GetComponent<GameManager>();
    }
    void Update()
    {
        iniTime -= Time.deltaTime;
        if (iniTime < 0 || manager.MostreLogo)
        {
            fondoInicio.SetActive(true);
            Destroy(inicioGO);
            manager.MostreLogo = true;
        }

    }
    public void Jugar()
    {
        Application.LoadLevel(1);
    }
    public void Salir()
    {
        manager.guardar();
        Application.Quit();
    }
}
