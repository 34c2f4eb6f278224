// The player's scenes 0 to 4 and the prefabs, built in code as Unity would load them from their files:
// only the objects, tags, components and inspector values that the scripts look up. The art is a
// blank placeholder: each object is named after the script field that holds it, and nothing is drawn.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Escenas
{
    /// <summary>
    /// Templates made by RegistrarPrefabs outside every scene. bala goes only into the arma of car
    /// 10, and the two arrays only into crearArboles in Carrera, so RegistrarPrefabs must run
    /// before scene 3 is built or those fields stay null.
    /// </summary>
    static GameObject bala;
    static GameObject[] arboles, especiales;

    /// <summary>
    /// Motor.CargarEscena calls this after the old scene's root objects are removed and before
    /// Awake runs. A number other than 0 to 4 builds nothing, which leaves an empty scene.
    /// </summary>
    public static void Construir(int escena)
    {
        switch (escena)
        {
            case 0: Titulo(); break;
            case 1: Garage(); break;
            case 2: Selector(); break;
            case 3: Carrera(); break;
            case 4: Ranking(); break;
        }
    }

    static Vector3 V(float x, float y, float z) { return new Vector3(x, y, z); }

    /// <summary>
    /// Unless Motor.plantillas is set, the object joins Motor.objetos as soon as it is created;
    /// with no padre it stays a root. An object built inactive keeps itself and its children out of
    /// Awake, Start, Update, physics, show and click until something calls SetActive(true).
    /// </summary>
    static GameObject Nuevo(string nombre, GameObject padre = null, bool activo = true)
    {
        var go = new GameObject(nombre);
        go.transform.SetParent(padre?.transform);
        go.SetActive(activo);
        return go;
    }

    /// <summary>
    /// Scripts find tagged roots with FindGameObjectWithTag, which skips inactive objects, so these
    /// are always built active.
    /// </summary>
    static GameObject Etiquetado(string nombre, string tag)
    {
        GameObject go = Nuevo(nombre);
        go.tag = tag;
        return go;
    }

    // A box collider at pos (from the parent), escala wide.
    static GameObject Caja(string nombre, GameObject padre, Vector3 pos, Vector3 escala, bool trigger = false)
    {
        GameObject go = Nuevo(nombre, padre);
        go.transform.localPosition = pos;
        // localScale is also the collider's size in Motor.Tocan. For example, boxes 0.4 and 0.5
        // wide on x overlap on that axis when their centres are less than 0.45 apart.
        go.transform.localScale = escala;
        go.AddComponent<BoxCollider>().isTrigger = trigger;
        return go;
    }

    static Text Texto(string nombre, GameObject padre, string texto = "", bool activo = true)
    {
        Text t = Nuevo(nombre, padre, activo).AddComponent<Text>();
        t.text = texto;
        return t;
    }

    /// <summary>
    /// With texto null the button gets no Text, and show lists it by name when it lies under the
    /// canvas. With "" it gets an empty Text, and show prints nothing for it until a script fills
    /// that text.
    /// </summary>
    static Button Boton(string nombre, GameObject padre, string texto = null)
    {
        GameObject go = Nuevo(nombre, padre);
        go.AddComponent<Image>();
        if (texto != null) { go.AddComponent<Text>().text = texto; }
        return go.AddComponent<Button>();
    }

    /// <summary>
    /// Only the names matter here: show lists these objects under their canvas, and a click command
    /// names a script method, not a button.
    /// </summary>
    static void Botones(GameObject padre, params string[] nombres)
    {
        foreach (string n in nombres) { Boton(n, padre); }
    }

    // Prefab lanes: -1, 0 or 1, by number.
    static float Carril(int n) { return n % 3 - 1; }

    /// <summary>
    /// Everything built while Motor.plantillas is set stays out of Motor.objetos, so templates get
    /// no Awake, frames or physics and survive every scene load. They are kept under the keys of
    /// Resources.registro, which is cleared first so that a second Iniciar starts from a fresh set.
    /// The flag must be cleared at the end, or scene objects would be left out as well.
    /// </summary>
    public static void RegistrarPrefabs()
    {
        Motor.plantillas = true;
        Resources.registro.Clear();
        var pasto = new Material();
        Resources.registro["texturas/Materials/pasto"] = pasto;

        // Motor.Fisica only tests pairs where one side has a Rigidbody. This small trigger box
        // carries one, so it raises OnTriggerEnter with any collider it overlaps. Its explosion
        // child starts inactive.
        bala = Caja("bala", null, Vector3.zero, V(0.1f, 0.1f, 0.3f), true);
        bala.AddComponent<Rigidbody>();
        bala.AddComponent<balas>();
        Nuevo("modelo", bala);
        Nuevo("explosion", bala, false);

        // Thirteen cars, auto1 to auto13, matching the 13 slots of autosMios, autoColor and
        // autoPrecios in Titulo. Each holds its Material two levels down, under
        // carroceria/pintura.
        for (int n = 1; n <= 13; n++)
        {
            GameObject auto = Caja("auto" + n, null, Vector3.zero, V(0.5f, 0.4f, 1));
            auto.tag = "Player";
            auto.AddComponent<Rigidbody>();
            GameObject pintura = Nuevo("pintura", Nuevo("carroceria", auto));
            pintura.AddComponent<Renderer>().sharedMaterials = new[] { new Material() };
            if (n == 12) { pintura.AddComponent<ParticleSystem>(); }
            if (n == 10)
            {
                auto.AddComponent<AudioSource>();
                // Instantiate remaps cañon to the copy's own child, because it lies inside the
                // car. balaGo keeps pointing at the shared bullet template. Each paired value
                // starts equal to its limit: 10 of 10 bullets and 1 of 1 for the timer.
                arma a = auto.AddComponent<arma>();
                a.balaGo = bala;
                a.cañon = Nuevo("cañon", auto).transform;
                a.cañon.localPosition = V(0, 0, 0.8f);
                a.tiempoRecarga = a.tiempoR = 1;
                a.capacidad = a.balasCant = 10;
                a.autiro = new AudioClip();
            }
            Resources.registro["auto" + n] = auto;
        }

        // Solid and without a Rigidbody, so it only meets objects that carry one, such as the
        // cars.
        GameObject ruta = Caja("Ruta", null, Vector3.zero, V(3, 0.1f, 2.5f));
        ruta.AddComponent<Renderer>().sharedMaterials = new[] { pasto };
        Resources.registro["Ruta"] = ruta;

        for (int n = 1; n <= 5; n++)
        {
            GameObject monedas = Nuevo("moneda" + n);
            for (int k = 0; k < 3; k++)
            {
                // Three coins one unit apart along z, in lane Carril(n): moneda1 to moneda5 fall
                // in lanes 0, 1, -1, 0 and 1. The registered root holds no collider.
                GameObject m = Caja("moneda", monedas, V(Carril(n), 0, k), V(0.4f, 0.4f, 0.4f), true);
                m.tag = "moneda";
                m.AddComponent<monedas>();
            }
            Resources.registro["moneda" + n] = monedas;
        }

        // Obstacle 7 is the bomb; 1, 4 and 7 can be shot down.
        for (int n = 1; n <= 7; n++)
        {
            GameObject raiz = Nuevo("obstaculo" + n);
            // Carril again: obstacles 1 to 7 stand at 0, 1, -1, 0, 1, -1 and 0. The tag and the
            // script sit on the child box, not on the registered root.
            GameObject o = Caja(n == 7 ? "bomba" : "obstaculo", raiz, V(Carril(n), 0, 0), V(0.9f, 2, 0.5f));
            if (n % 3 == 1) { o.tag = "destruible"; }
            if (n == 7)
            {
                o.AddComponent<bomba>();
                Nuevo("fuegoBomba", o);
                Nuevo("explosion", o);
            }
            else
            {
                o.AddComponent<obstaculos>();
            }
            Resources.registro["obstaculos/" + n] = raiz;
        }

        GameObject x2 = Caja("x2", null, Vector3.zero, V(0.5f, 2, 0.5f), true);
        x2.AddComponent<x2>();
        Resources.registro["x2"] = x2;

        GameObject pregunta = Nuevo("PreguntaGO");
        GameObject carteles = Nuevo("carteles", pregunta);
        for (int i = 0; i < 3; i++)
        {
            // Answer boards R1Text, R2Text and R3Text stand at x -1, 0 and 1. They are not
            // triggers, so Motor.Fisica sends them OnCollisionEnter, not OnTriggerEnter, when a
            // Rigidbody touches them.
            GameObject r = Caja("R" + (i + 1) + "Text", carteles, V(i - 1, 0.4f, 0), V(0.9f, 1, 0.2f));
            r.AddComponent<Text>();
            r.AddComponent<TriggerPreguntador>();
        }
        Resources.registro["PreguntaGO"] = pregunta;

        // Plain unit boxes kept only in these fields, not in Resources.registro; Carrera hands
        // them to crearArboles.
        arboles = new[] { "arbol", "cactus", "pinoNevado" }.Select(n => Caja(n, null, Vector3.zero, Vector3.one)).ToArray();
        especiales = new[] { "granja", "piramide", "iglu" }.Select(n => Caja(n, null, Vector3.zero, Vector3.one)).ToArray();
        Motor.plantillas = false;
    }

    static void Titulo()
    {
        // The top-10 arrays get 10 slots and the car arrays 13, one per car template. autoPrecios
        // holds one price per slot, starting at 0.
        GameManager g = Etiquetado("Manager", "Manager").AddComponent<GameManager>();
        g.top10 = new int[10];
        g.N10 = new string[10];
        g.autosMios = new int[13];
        g.autoColor = new int[13];
        g.autoPrecios = new[] { 0, 1000, 2000, 3000, 5000, 7000, 10000, 15000, 20000, 25000, 30000, 40000, 50000 };
        g.autoElegido = 1;

        GameObject canvas = Nuevo("Canvas");
        inicio ini = canvas.AddComponent<inicio>();
        ini.inicioGO = Nuevo("inicioGO", canvas);
        ini.fondoInicio = Nuevo("fondoInicio", canvas, false);
        Botones(ini.fondoInicio, "Jugar", "Salir");
    }

    static void Garage()
    {
        GameObject canvas = Nuevo("Canvas");
        GameObject e = Nuevo("escenario", canvas);
        Nuevo("spawn", e);
        e.AddComponent<AudioSource>();
        escenario es = e.AddComponent<escenario>();
        es.musica = Nuevo("musica").AddComponent<AudioSource>();
        es.especiales = new[] { 8, 9, 10, 12 };
        es.colores = new Color[12];
        // A chained assignment, so all five sound fields share one AudioClip.
        es.cambiar = es.cambiarColorSonido = es.seleccionar = es.comprar = es.NoComprar = new AudioClip();
        es.textPuntos = Texto("textPuntos", canvas);
        es.textEspe = Texto("textEspe", canvas, "AUTO ESPECIAL");
        // Twelve buttons, CambiarColor 0 to CambiarColor 11, the same count as colores.
        es.btns = Enumerable.Range(0, 12).Select(i => Boton("CambiarColor " + i, canvas)).ToArray();
        es.jugarBtn = Boton("jugarBtn", canvas, "");
        Botones(canvas, "Derecha", "Izquierda", "Volver", "Musica");
        es.NoMusica = Nuevo("NoMusica", canvas, false);
        // Pcomprar is a Text object that also holds the comprarC and cancelarC buttons, so
        // activating it shows all three. It and NoDinero start hidden.
        es.Pcomprar = Texto("Pcomprar", canvas, "", false).gameObject;
        Botones(es.Pcomprar, "comprarC", "cancelarC");
        es.NoDinero = Texto("NoDinero", canvas, "NO TIENES SUFICIENTES MONEDAS", false).gameObject;
    }

    static void Selector()
    {
        GameObject s = Nuevo("selectorNivel");
        s.AddComponent<AudioSource>();
        selectorNivel sel = s.AddComponent<selectorNivel>();
        sel.musica = Nuevo("musica").AddComponent<AudioSource>();
        sel.comprar = sel.NoComprar = sel.seleccionar = new AudioClip();

        GameObject canvas = Nuevo("Canvas");
        sel.MostrarMonedas = Texto("MostrarMonedas", canvas);
        Boton("Elegi 0", canvas, "CAMPO");
        sel.ima2 = Boton("ima2", canvas, "DESIERTO").image;
        // Each price text is a child of its button, so it shows and hides with that button.
        sel.Precio2 = Texto("Precio2", sel.ima2.gameObject, "20000").gameObject;
        sel.ima3 = Boton("ima3", canvas, "NIEVE").image;
        sel.Precio3 = Texto("Precio3", sel.ima3.gameObject, "50000").gameObject;
        sel.ima2.color = sel.ima3.color = new Color(0.3f, 0.3f, 0.3f);
        sel.NoTeAlcanzaText = Texto("NoTeAlcanzaText", canvas, "NO TE ALCANZA", false).gameObject;
        sel.BonusBotonText = Texto("BonusBotonText", Boton("ReclamarBonus", canvas).gameObject);
        sel.timeForBonus = Texto("timeForBonus", canvas);
        sel.bonusGO = Nuevo("bonusGO", canvas, false);
        sel.MostrarPremio = Texto("MostrarPremio", sel.bonusGO);
        Botones(sel.bonusGO, "CerrarBonus");
        Botones(canvas, "Volver");
    }

    static void Carrera()
    {
        Etiquetado("Main Camera", "MainCamera").AddComponent<AudioSource>();
        GameObject a = Etiquetado("AutoScript", "AutoScript");
        a.transform.position = V(0, 0.8f, 0);
        a.AddComponent<moverAuto>().velocidad = 5;

        GameObject nivel = Etiquetado("nivel", "nivel");
        nivel.AddComponent<AudioSource>();
        controladorEscena c = nivel.AddComponent<controladorEscena>();
        // This is read while the scene is built, so the dreamlo replacement must already be
        // running, which Jugador.Iniciar arranges. The privada part matches LlavePrivada in
        // Ranking.
        c.UrlRanking = Jugador.UrlDreamlo + "lb/privada/add/";
        c.Extras = new string[2];
        c.Mnom = new Text[10];
        c.Mpun = new Text[10];
        c.auSelec = c.auExplo = c.auMoneda = new AudioClip();
        c.fuego = Nuevo("fuego", null, false);

        GameObject creador = Etiquetado("creador", "creador");
        // The arrays here are sized but hold only null or 0 entries: 12 rutas, five 60-entry
        // question arrays, 9 Monedas and 5 Objetos.
        creador.AddComponent<creadorRutas>().rutas = new GameObject[12];
        creadorPreguntas p = creador.AddComponent<creadorPreguntas>();
        p.Preguntas = new string[60];
        p.Respuesta1 = new string[60];
        p.Respuesta2 = new string[60];
        p.Respuesta3 = new string[60];
        p.RCorrecta = new int[60];
        p.Monedas = new GameObject[9];
        p.Objetos = new GameObject[5];
        crearArboles arb = creador.AddComponent<crearArboles>();
        arb.arbolesPref = arboles;
        arb.Arboles = new GameObject[20];
        arb.ObjEspecial = especiales;
        arb.crear1 = true;

        GameObject climas = Nuevo("climas");
        climas.AddComponent<climas>().lluvias = climas.AddComponent<ParticleSystem>();

        GameObject canvas = Nuevo("Canvas");
        c.MostrarPuntos = Texto("MostrarPuntos", canvas);
        c.MostrarDistancia = Texto("MostrarDistancia", canvas);
        c.MostrarSuma = Texto("MostrarSuma", canvas);
        c.fondoPre = Nuevo("fondoPre", canvas, false);
        // PreguntaT lives inside the hidden fondoPre, so show prints the question only once
        // fondoPre is activated.
        p.PreguntaT = Texto("PreguntaT", c.fondoPre);
        c.btnPausa = Boton("btnPausa", canvas).gameObject;
        // Boton has no activo parameter, so the pause button is hidden after it is built.
        c.btnPausa.SetActive(false);
        c.Fx2 = Nuevo("Fx2", canvas, false);
        c.x2I = Nuevo("x2I", c.Fx2).AddComponent<Image>();
        c.VelozMax = Texto("VelozMax", canvas, "VELOCIDAD MAXIMA", false).gameObject;
        Boton("tactil", canvas).gameObject.AddComponent<tactil>();

        c.Inicio = Nuevo("Inicio", canvas);
        Botones(c.Inicio, "Empezar", "BotonPuntuacion");
        // Of the menus only Inicio starts active; MenuP, BtnOp, PunMenu and SumaGO start hidden
        // along with everything under them.
        c.MenuP = Nuevo("MenuP", canvas, false);
        Botones(c.MenuP, "Pausa", "BotonOP", "Reiniciar", "Garage", "PuntosGlobales");
        c.BtnOp = Nuevo("BtnOp", canvas, false);
        c.SliderSen = Nuevo("SliderSen", c.BtnOp).AddComponent<Slider>();
        c.MusicaSi = Boton("MusicaSi", c.BtnOp).image;
        c.MusicaNo = Boton("MusicaNo", c.BtnOp).image;
        c.SonidoSi = Boton("SonidoSi", c.BtnOp).image;
        c.sonidoNo = Boton("sonidoNo", c.BtnOp).image;
        Botones(c.BtnOp, "BorrarDatos", "BtnVolverOP");
        c.PunMenu = Nuevo("PunMenu", canvas, false);
        c.GOpuntos = Nuevo("GOpuntos", c.PunMenu);
        Texto("titulo", c.GOpuntos, "TOP 10");
        Texto("columnas", c.GOpuntos, "NOMBRE / PUNTOS");
        // All ten nombre texts are created before the ten punto texts. Show prints in creation
        // order, so names and points come out as two separate runs.
        for (int i = 1; i <= 10; i++) { Texto("nombre" + i, c.GOpuntos); }
        for (int i = 1; i <= 10; i++) { Texto("punto" + i, c.GOpuntos); }
        c.MostrarMN = Texto("MostrarMN", c.PunMenu);
        c.MiNom = Nuevo("MiNom", c.PunMenu).AddComponent<InputField>();
        Botones(c.PunMenu, "BtnVolverPun");
        c.SumaGO = Nuevo("SumaGO", canvas, false);
        c.SumaText = Texto("SumaText", c.SumaGO);
        c.SumaTotal = Texto("SumaTotal", c.SumaGO);
        Botones(c.SumaGO, "Reiniciar", "Garage", "BotonPuntuacion", "PuntosGlobales");
    }

    static void Ranking()
    {
        GameObject go = Nuevo("lederboard");
        lederboard l = go.AddComponent<lederboard>();
        // Private [SerializeField] fields, set as Unity sets them.
        foreach ((string campo, string valor) in new[] { ("Url", Jugador.UrlDreamlo + "lb/"), ("LlavePublica", "publica"), ("LlavePrivada", "privada") })
        {
            // GetField returns null for a field that lederboard does not declare, and SetValue
            // then throws while the scene is being built.
            typeof(lederboard).GetField(campo, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(l, valor);
        }
        GameObject canvas = Nuevo("Canvas");
        l.TextoN = Texto("TextoN", canvas);
        l.TextoP = Texto("TextoP", canvas);
        Botones(canvas, "Volver");
    }
}
