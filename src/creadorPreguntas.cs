using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Spawns questions, coins, obstacles and the x2 power-up ahead of the car. Preguntas, the three
/// Respuesta arrays and RCorrecta must all hold at least 60 entries.
/// </summary>
public class creadorPreguntas : MonoBehaviour
{
	public string[] Preguntas;			//TODAS LAS PREGUNTAS
	public float Intervalo;				//DEMORAR CADA 4 segundos
	public bool MostrarP;				//MOSTRAR POSICION
    public int Npregunta;				//NUMERO DE PREGUNTA
    public string[] Respuesta1, Respuesta2, Respuesta3;		//RESPUESTAS EN CADA CARTELON
    public int[] RCorrecta;

    public Text PreguntaT, R1Text, R2Text, R3Text;			//LUGAR DONDE APARECE EL TEXTO DE LA PREGUNTA

    public bool Preguntando;		//CONFIRMACION DE SI ESTA CORRIENDO AUN LA PREGUNTA

    public GameObject PreguntadorGO;
    public BoxCollider C1, C2, C3;			//BOXCOLIDER DE CADA RESPUESTA

    public GameObject[] Monedas;			//MONEDAS SON INSTANCIADAS EN UN ARRAY PORQUE SON DESTRUIDAD CUANDO HAY MAXIMO 9
    public int Nmoneda, DpMayor, DPMenor;

    private GameManager manager;			//ASIGNAR GAMEMANAGER LEVELMANAGER CON SUS VALORES 

    //POCION X2
    
    public bool disponiblex2,puseX2;			
    public float tiempox2;
    public GameObject x2Go;

    private moverAuto autoScript;
    public int cantPre, cantMo, cantObs;
    public GameObject[] Objetos;		//OBJETO INSTANCIADOS
    private controladorEscena nivel;	//AUTO INSTANCIANDO AL LEVELMANAGER CONTROLADORESCENA


    void Awake()
    {
        manager = GameObject.FindGameObjectWithTag("Manager").GetComponent<GameManager>();		//////ASIGNACION
        autoScript = GameObject.FindGameObjectWithTag("AutoScript").GetComponent<moverAuto>();
        nivel = GameObject.FindGameObjectWithTag("nivel").GetComponent<controladorEscena>();

        // The int overload returns 45 to 119, so the first power-up is possible after at least 45
        // seconds.
        tiempox2 = Random.Range(45, 120);					//GENERANDO UN NUMERO RANDOM PARA APARECE LA POCION ENTRE 45 Y 120 SEGUNDOS DURACION

		//TODAS LAS PREGUNTAS CARGAN
        Preguntas[0] = "1 + 1";

        Preguntas[1] = "3 + 2";

        Preguntas[2] = "2 + 2";

        Preguntas[3] = "3 + 3";

        Preguntas[4] = "1 + 2";

        Preguntas[5] = "4 + 1";

        Preguntas[6] = "3 + 4";

        Preguntas[7] = "4 + 6";

        Preguntas[8] = "5 + 5";

        Preguntas[9] = "10 + 10";


        Preguntas[10] = "5 + 2";

        Preguntas[11] = "7 + 3";

        Preguntas[12] = "4 + 7";

        Preguntas[13] = "1 + 6";

        Preguntas[14] = "7 + 8";

        Preguntas[15] = "7 + 6";

        Preguntas[16] = "8 + 3";

        Preguntas[17] = "9 + 4";

        Preguntas[18] = "7 + 9";

        Preguntas[19] = "4 + 4";

        Preguntas[20] = "5 - 2";

        Preguntas[21] = "7 - 3";

        Preguntas[22] = "4 - 1";

        Preguntas[23] = "10 - 6";

        Preguntas[24] = "15 - 8";

        Preguntas[25] = "17 - 6";

        Preguntas[26] = "2 - 1";

        Preguntas[27] = "20 - 4";

        Preguntas[28] = "9 - 1";

        Preguntas[29] = "19 - 11";

        Preguntas[30] = "7 - 5";

        Preguntas[31] = "4 - 2";

        Preguntas[32] = "6 - 4";

        Preguntas[33] = "9 - 4";

        Preguntas[34] = "18 - 9";

        Preguntas[35] = "25 - 14";

        Preguntas[36] = "20 - 11";

        Preguntas[37] = "3 - 1";

        Preguntas[38] = "8 - 6";

        Preguntas[39] = "12 - 5";



        Preguntas[40] = "2 x 3";

        Preguntas[41] = "4 x 4";

        Preguntas[42] = "6 x 5";

        Preguntas[43] = "7 x 3";

        Preguntas[44] = "2 x 9";

        Preguntas[45] = "4 x 5";

        Preguntas[46] = "3 x 3";

        Preguntas[47] = "6 x 9";

        Preguntas[48] = "7 x 8";

        Preguntas[49] = "8 x 4";



        Preguntas[50] = "9 / 3";

        Preguntas[51] = "8 / 2";

        Preguntas[52] = "8 / 4";

        Preguntas[53] = "15 / 3";

        Preguntas[54] = "81 / 9";

        Preguntas[55] = "35 / 7";

        Preguntas[56] = "24 / 6";

        Preguntas[57] = "44 / 4";

        Preguntas[58] = "2 / 2";

        Preguntas[59] = "10 / 2";




        //RESPUESTAS DE LAS PREGUNTAS

        Respuesta1[0] = "1";

        Respuesta2[0] = "3";

        Respuesta3[0] = "2";


        Respuesta1[1] = "5";

        Respuesta2[1] = "4";

        Respuesta3[1] = "7";

        Respuesta1[2] = "6";

        Respuesta2[2] = "4";

        Respuesta3[2] = "2";

        Respuesta1[3] = "6";

        Respuesta2[3] = "8";

        Respuesta3[3] = "9";

        Respuesta1[4] = "1";

        Respuesta2[4] = "3";

        Respuesta3[4] = "2";

        Respuesta1[5] = "9";

        Respuesta2[5] = "7";

        Respuesta3[5] = "5";

        Respuesta1[6] = "5";

        Respuesta2[6] = "7";

        Respuesta3[6] = "8";

        Respuesta1[7] = "12";

        Respuesta2[7] = "5";

        Respuesta3[7] = "10";

        Respuesta1[8] = "10";

        Respuesta2[8] = "13";

        Respuesta3[8] = "8";

        Respuesta1[9] = "20";

        Respuesta2[9] = "30";

        Respuesta3[9] = "40";




        Respuesta1[10] = "6";

        Respuesta2[10] = "7";

        Respuesta3[10] = "8";

        Respuesta1[11] = "4";

        Respuesta2[11] = "5";

        Respuesta3[11] = "10";

        Respuesta1[12] = "11";

        Respuesta2[12] = "12";

        Respuesta3[12] = "13";

        Respuesta1[13] = "5";

        Respuesta2[13] = "7";

        Respuesta3[13] = "6";

        Respuesta1[14] = "9";

        Respuesta2[14] = "16";

        Respuesta3[14] = "15";

        Respuesta1[15] = "13";

        Respuesta2[15] = "8";

        Respuesta3[15] = "1";

        Respuesta1[16] = "12";

        Respuesta2[16] = "11";

        Respuesta3[16] = "13";

        Respuesta1[17] = "15";

        Respuesta2[17] = "14";

        Respuesta3[17] = "13";

        Respuesta1[18] = "16";

        Respuesta2[18] = "15";

        Respuesta3[18] = "14";

        Respuesta1[19] = "7";

        Respuesta2[19] = "8";

        Respuesta3[19] = "9";


        Respuesta1[20] = "7";

        Respuesta2[20] = "3";

        Respuesta3[20] = "6";

        Respuesta1[21] = "5";

        Respuesta2[21] = "10";

        Respuesta3[21] = "4";

        Respuesta1[22] = "3";

        Respuesta2[22] = "4";

        Respuesta3[22] = "5";

        Respuesta1[23] = "16";

        Respuesta2[23] = "4";

        Respuesta3[23] = "2";

        Respuesta1[24] = "6";

        Respuesta2[24] = "8";

        Respuesta3[24] = "7";

        Respuesta1[25] = "11";

        Respuesta2[25] = "13";

        Respuesta3[25] = "23";

        Respuesta1[26] = "3";

        Respuesta2[26] = "1";

        Respuesta3[26] = "2";

        Respuesta1[27] = "24";

        Respuesta2[27] = "18";

        Respuesta3[27] = "16";

        Respuesta1[28] = "8";

        Respuesta2[28] = "10";

        Respuesta3[28] = "9";

        Respuesta1[29] = "30";

        Respuesta2[29] = "8";

        Respuesta3[29] = "18";

        Respuesta1[30] = "6";

        Respuesta2[30] = "2";

        Respuesta3[30] = "12";

        Respuesta1[31] = "8";

        Respuesta2[31] = "6";

        Respuesta3[31] = "2";

        Respuesta1[32] = "2";

        Respuesta2[32] = "10";

        Respuesta3[32] = "8";

        Respuesta1[33] = "4";

        Respuesta2[33] = "5";

        Respuesta3[33] = "3";

        Respuesta1[34] = "11";

        Respuesta2[34] = "8";

        Respuesta3[34] = "9";

        Respuesta1[35] = "11";

        Respuesta2[35] = "21";

        Respuesta3[35] = "19";

        Respuesta1[36] = "19";

        Respuesta2[36] = "9";

        Respuesta3[36] = "11";

        Respuesta1[37] = "1";

        Respuesta2[37] = "4";

        Respuesta3[37] = "2";

        Respuesta1[38] = "2";

        Respuesta2[38] = "4";

        Respuesta3[38] = "14";

        Respuesta1[39] = "6";

        Respuesta2[39] = "7";

        Respuesta3[39] = "8";





        Respuesta1[40] = "5";

        Respuesta2[40] = "6";

        Respuesta3[40] = "4";

        Respuesta1[41] = "12";

        Respuesta2[41] = "8";

        Respuesta3[41] = "16";

        Respuesta1[42] = "30";

        Respuesta2[42] = "36";

        Respuesta3[42] = "35";

        Respuesta1[43] = "22";

        Respuesta2[43] = "21";

        Respuesta3[43] = "20";

        Respuesta1[44] = "16";

        Respuesta2[44] = "19";

        Respuesta3[44] = "18";

        Respuesta1[45] = "20";

        Respuesta2[45] = "25";

        Respuesta3[45] = "24";

        Respuesta1[46] = "12";

        Respuesta2[46] = "9";

        Respuesta3[46] = "6";

        Respuesta1[47] = "65";

        Respuesta2[47] = "56";

        Respuesta3[47] = "54";

        Respuesta1[48] = "56";

        Respuesta2[48] = "54";

        Respuesta3[48] = "72";

        Respuesta1[49] = "24";

        Respuesta2[49] = "32";

        Respuesta3[49] = "28";



        Respuesta1[50] = "2";

        Respuesta2[50] = "3";

        Respuesta3[50] = "6";

        Respuesta1[51] = "2";

        Respuesta2[51] = "6";

        Respuesta3[51] = "4";

        Respuesta1[52] = "2";

        Respuesta2[52] = "4";

        Respuesta3[52] = "3";

        Respuesta1[53] = "3";

        Respuesta2[53] = "5";

        Respuesta3[53] = "4";

        Respuesta1[54] = "7";

        Respuesta2[54] = "8";

        Respuesta3[54] = "9";

        Respuesta1[55] = "5";

        Respuesta2[55] = "7";

        Respuesta3[55] = "6";

        Respuesta1[56] = "6";

        Respuesta2[56] = "4";

        Respuesta3[56] = "8";

        Respuesta1[57] = "9";

        Respuesta2[57] = "12";

        Respuesta3[57] = "11";

        Respuesta1[58] = "1";

        Respuesta2[58] = "2";

        Respuesta3[58] = "4";

        Respuesta1[59] = "4";

        Respuesta2[59] = "5";

        Respuesta3[59] = "20";

        //RESPUESTAS CORRECTAS

        RCorrecta[0] = 3;

        RCorrecta[1] = 1;

        RCorrecta[2] = 2;

        RCorrecta[3] = 1;

        RCorrecta[4] = 2;

        RCorrecta[5] = 3;

        RCorrecta[6] = 2;

        RCorrecta[7] = 3;

        RCorrecta[8] = 1;

        RCorrecta[9] = 1;



        RCorrecta[10] = 2;

        RCorrecta[11] = 3;

        RCorrecta[12] = 1;

        RCorrecta[13] = 2;

        RCorrecta[14] = 3;

        RCorrecta[15] = 1;

        RCorrecta[16] = 2;

        RCorrecta[17] = 3;

        RCorrecta[18] = 1;

        RCorrecta[19] = 2;

        RCorrecta[20] = 2;

        RCorrecta[21] = 3;

        RCorrecta[22] = 1;

        RCorrecta[23] = 2;

        RCorrecta[24] = 3;

        RCorrecta[25] = 1;

        RCorrecta[26] = 2;

        RCorrecta[27] = 3;

        RCorrecta[28] = 1;

        RCorrecta[29] = 2;

        RCorrecta[30] = 2;

        RCorrecta[31] = 3;

        RCorrecta[32] = 1;

        RCorrecta[33] = 2;

        RCorrecta[34] = 3;

        RCorrecta[35] = 1;

        RCorrecta[36] = 2;

        RCorrecta[37] = 3;

        RCorrecta[38] = 1;

        RCorrecta[39] = 2;




        RCorrecta[40] = 2;

        RCorrecta[41] = 3;

        RCorrecta[42] = 1;

        RCorrecta[43] = 2;

        RCorrecta[44] = 3;

        RCorrecta[45] = 1;

        RCorrecta[46] = 2;

        RCorrecta[47] = 3;

        RCorrecta[48] = 1;

        RCorrecta[49] = 2;



        RCorrecta[50] = 2;

        RCorrecta[51] = 3;

        RCorrecta[52] = 1;

        RCorrecta[53] = 2;

        RCorrecta[54] = 3;

        RCorrecta[55] = 1;

        RCorrecta[56] = 2;

        RCorrecta[57] = 3;

        RCorrecta[58] = 1;

        RCorrecta[59] = 2;


        // The first spawn comes about one second after the scene starts running.
        Intervalo = 1;
    }
    void Start()
    {
        Dificultad();		//METODO DIFICULDAD QUE PERMITE RESPONDER LAS PREGUNTAS DE DAR EL NIVEL
    }
    void Update()
    {
        Intervalo -= Time.deltaTime;		//TIEMPO QUE DEMORA CADA QUE APARECE DISTINAS MONTONS O ELEMENTOS COMO VETRUTAS PADRES O MONEDAS
        if (Intervalo < 0)					
        {
            Qpongo();
        }

        tiempox2 -= Time.deltaTime; 		//TIEMPO QUE DEMORA EN APARECER LA PODION 
        // Once the timer passes zero the power-up stays available until Qpongo places it. puseX2
        // is cleared only when the car picks the power-up up (x2), so a missed one is the last.
        if (tiempox2 < 0 && puseX2 == false)
        {
            disponiblex2 = true;
        }
    }
    public void Dificultad()
    {
        // The ranges are half-open: 0 to 20 picks indexes 0 to 19. Each upper bound must not
        // exceed the array length. Any other level value leaves both bounds at 0, so only question
        // 0 is asked.
        switch (nivel.dificultadEnjuego)	//POR LOS RANGOS DE LAS PREGUNTAS EN DINSTINTOS NUMEROS 
        {
            case 0:								//PRIMERO EMPIEZA DEL 0 AL 20
                DPMenor = 0;
                DpMayor = 20;
                break;

            case 1:								//SEGUNDO NIVEL EMPIEZA DEL 20 AL 40
                DPMenor = 20;
                DpMayor = 40;
                break;

            case 2:								//TERCER NIVEL EMPIEZA DEL 40 AL 60
                DPMenor = 40;
                DpMayor = 60;
                break;

            case 3:								//NIVEL EXTRA QUE ES DEL MODO PRO DIFICIL EMPIEZA DEL 0 AL 60
                DPMenor = 0;
                DpMayor = 60;

                break;
        }
    }
    /// <summary>
    /// Picks a random spawn and sets Intervalo to the wait before the next one. If a question or
    /// the power-up can't be placed it rerolls by calling itself, which always ends because cases 0
    /// and 3 always succeed.
    /// </summary>
    public void Qpongo()
    {
        switch(Random.Range(0, 4))		//GENERACION RAMDOM PARA GENERAR DISTINTOS ELEMENTOS PREGUNTA MONEDAS POCION 
        {
            case 0:
                CrearMonedas();					
                Intervalo = 4;
                break;
            case 1:
                // Preguntando is set here but never cleared in this class; while it stays true,
                // case 1 always rerolls.
                if (Preguntando == false)
                {
                
                    CrearPreguntas();
                    Intervalo = 6;
                }
                else
                {
                    Qpongo();
                }
                break;
            case 2:
                if (puseX2 == false && disponiblex2 == true)
                {
                    CrearX2();
                    puseX2 = true;
                    disponiblex2 = false;
                    // Later power-ups come after 90 to 239 seconds, but only once puseX2 is
                    // cleared elsewhere.
                    tiempox2 = Random.Range(90, 240);
                    Intervalo = 2;
                }
                else
                {
                    Qpongo();
                }
                break;
            case 3:
                
                    CrearObstaculo();
                break;
        }
        
    }
    private void CrearMonedas()			//METODO CREACION MONEDA 
    {
        //CREACION DE MONEDAS DEL 1 AL 5 EN RAMDOM PARA SUS RESPECTIVAS RESPUESTAS CORRECTAS EN LA OTRA FUNCION SELACCIONA EL VALOR PARA PASARLO A ESTA FUNCION PARA GENERAR UN RAMDOM
        int N=Random.Range(1, 6);			// GENERANDO UN ENTERO ENTRE 1 A 5. CON EL FIN DE USARLO EN EL RECURSO DE SER ESTA LA MONEDA, ESCOGE UNA SEGUN SU RANGOS DE NUMEROS 
        
        
        // Coins reuse a fixed ring of slots; the oldest coin is destroyed when its slot comes
        // round again, so at most Monedas.Length coins exist at a time.
        if (Nmoneda >= Monedas.Length)			// NMONEDA ES COMO UN PIVOT DONDE AUMENTA CON CADA CREAION, SI ALCANZA EL LIMITE DE CAPACIDAD DEL ARRAY DE MONEDAS ESTE VUELVE CERO
        {
            Nmoneda = 0;
        }
        
        if (Monedas[Nmoneda] != null)			//PRIMERO VERIFIQUE SI HAY UNA MONEDA , SI LA HAY O ES DIFERENTE DE NULL, ESTA DESTRUYE LA ULTIMA MONEDA PARA CREAR UNA NUEVA , SE GESTIONA ESTAS DESTUCCIONES
        {
            Destroy(Monedas[Nmoneda]);
        }
        Monedas[Nmoneda] = (GameObject)Instantiate(Resources.Load("moneda"+N), transform.position + new Vector3(0, 0.7f, 0), transform.rotation);	//SE CREA LA MONEDA
        
        Nmoneda++;			//SE AUMENTA NMONEDA PARA NO REPETIR Y GENERAR PROBLEMA CON LAS MONEDAS
    }
    private void CrearObstaculo()			//SE CREA LOS OBSTACULOS, PERO ESTA ES DIFERENTE A LA CREACION DE LAS MONEDAS, no es necesario graficar esta creacion
    {
        // Picks obstacle prefabs 1 to 7 from Resources/obstaculos, using the same ring-slot reuse
        // as the coins.
        int N = Random.Range(1, 8);
        if (cantObs >= Objetos.Length)
        {
            cantObs = 0;
        }
        
        if (Objetos[cantObs] != null)
        {
            Destroy(Objetos[cantObs]);
        }
            Objetos[cantObs] = (GameObject)Instantiate(Resources.Load("obstaculos/"+N), transform.position, transform.rotation);
        
        
        cantObs++;
        if (N == 5)
        {
            // Prefab 5 is lifted 2.5 units after spawning; cantObs was already advanced, so minus
            // 1 points back to the new slot.
            Objetos[cantObs-1].transform.position += new Vector3(0, 2.5f, 0);
        }
            // Prefabs 3, 6 and 7 get a 4 second gap before the next spawn, the others 2.
            if (N == 3 || N == 6||N==7)
        {
            Intervalo = 4;
        }
        else
        {
            Intervalo = 2;
        }
    }     
    private void CrearX2()		//CREACION DE LA POTION X2, SE CREA ESTAS SIMPLEMENTE POR RAMDOM , SUS RESPECTIVOS TIEMPOS DE CREACIN Y DESTRUCCION ESTN EN FUNCION SUPERIOR POCION X2, PERDER X2, TIEMPO X2
    {
        
        x2Go = (GameObject)Instantiate(Resources.Load("x2"), transform.position, transform.rotation);
        
    }
    ////////////////////////
    private void CrearPreguntas()			//SE CREAN LAS PREGUNTAS , Y LAS RESPUESTAS, ESTO ES UN GAMEOBJETO PREDETERMINADO, CON SU CANVAS, SUS RESPECTIVAS RESPUESTASCON UN COLIDER PARA LAS RESPUESTAS CORRECTAS , RELACIONADOS CON LOS RANGOS NUMERICOS DE UNA DIFICULTAD 
    {
       
        // The upper bound is excluded, so DpMayor must not exceed 60.
        Npregunta = Random.Range(DPMenor, DpMayor);			//NPREGUNTA RETORAN NUMERO RAMDOM SEGUN LOS VALORES DE DPMENOR Y MAYOR, PERO ESTOS SE ALMACENAN CON LOS RESPECTIVOS NUMERO DE LAS PREGUNTAS POR ARRAYS
        
        PreguntaT.text = Preguntas[Npregunta]; 

        // The old sign is destroyed 2 seconds later rather than at once, which gives the car time
        // to pass it.
        if (PreguntadorGO != null)				//DESTRUYE EL OBJETO PREGUNTARGO, SIMILAR AL CASO DE LAS MONEDAS DESTUIR E INSTANCIAR CON NUEVOS DATO
            Destroy(PreguntadorGO,2f);

        PreguntadorGO = (GameObject)Instantiate(Resources.Load("PreguntaGO"), transform.position + new Vector3(0, 0.5f, 2.5f), transform.rotation );

        //RELAIZAR ALGUNAS OPERACIONE DEL XCASO EN PREGUNTAR PERO ESTA ES UN PROBLEMA MATEMATICO DE SUMA O RESTA 
        R1Text = PreguntadorGO.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>();			
        R2Text = PreguntadorGO.transform.GetChild(0).transform.GetChild(1).GetComponent<Text>();			//FUNCION PARA CAMBIAR LAS RESPUESTAS 
        R3Text = PreguntadorGO.transform.GetChild(0).transform.GetChild(2).GetComponent<Text>();

        C1 = PreguntadorGO.transform.GetChild(0).transform.GetChild(0).GetComponent<BoxCollider>();		//SE GENERA TRES COLLIDER PARA CADA RESPUESTA
        C2 = PreguntadorGO.transform.GetChild(0).transform.GetChild(1).GetComponent<BoxCollider>();
        C3 = PreguntadorGO.transform.GetChild(0).transform.GetChild(2).GetComponent<BoxCollider>();

        //LAS RESPUESTAS VAN EN ARRAYS POR EL FIN DE QUE SEAN MAS AMPLIABLES A FUTURO Y DE AMPLIARSE CON UNA DIFICULTAD FACIL YA SE TIENEN 
        R1Text.text = Respuesta1[Npregunta];
        R2Text.text = Respuesta2[Npregunta];
        R3Text.text = Respuesta3[Npregunta];

        Preguntando = true;		//CONFIRMACION DE PREGUNTAS ON
        // Only the correct sign becomes a trigger; the other two stay solid colliders.
        switch (RCorrecta[Npregunta])
        {
            case 1:					//SWITCH DONDE DEPENDE DEL NUMERO CORRECTO CAMBIA EL COLIDER TRIGGER CAMBIADO 
                C1.isTrigger = true;
                break;
            case 2:
                C2.isTrigger = true;
                break;
            case 3:
                C3.isTrigger = true;

                break;
        }






    }





}
