/*
 * Race tests. Each one starts a race with Correr, drives it with Hacer commands such as wait,
 * tilt, click and key, then checks Pantalla's text and the scripts' fields. Time moves only
 * through these waits, in fixed 0.02 s steps, so positions and timers are checked against exact
 * values. The levels seen here are 1 for the garage, 3 for the race and 4 for the ranking, and
 * scenes 0, 1 and 2 are none, desert and snow.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class CarreraTests : Partida
{
    static float X { get { return Auto.transform.position.x; } }

    static float Z { get { return Auto.transform.position.z; } }

    [Fact]
    public void EmpezarArrancaYLaInclinacionConduce()
    {
        Correr();
        Despejar();
        Hacer("wait 1");
        // After one second, which is 50 steps, the car is at z 5.1 and the camera trails it by
        // 1.35 to 1.46 units.
        Assert.Equal(5.1f, Z, 2);
        Assert.InRange(GameObject.FindGameObjectWithTag("MainCamera").transform.position.z, Z - 1.46f, Z - 1.35f);
        // Half tilt held for 0.4 s is expected to move the car exactly 1 unit, a rate of 2.5 units
        // per second.
        Hacer("tilt 0.5", "wait 0.4", "tilt 0");
        Assert.Equal(1, X, 2);
        // Full tilt for a whole second would carry x far beyond 1.42, so this checks the side
        // limit.
        Hacer("tilt 1", "wait 1");
        Assert.Equal(1.42f, X, 2);
        // One step from z 249.9 passes 250, which the display reads as 2.50 km.
        Auto.transform.position = new Vector3(0, 0.8f, 249.9f);
        Hacer("wait");
        string p = Pantalla();
        Assert.Contains("MostrarPuntos: 0\nMostrarDistancia: 2.50 km", p);
        Assert.DoesNotContain("tactil", p);
    }

    [Fact]
    public void LaRutaSeReciclaSinHuecosDelante()
    {
        Correr();
        // With the collider off nothing can stop the car, so the long run below never ends in a
        // crash.
        Auto.GetComponent<Collider>().enabled = false;
        Hacer("wait 1.1");
        creadorPreguntas crea = Buscar<creadorPreguntas>();
        Assert.Contains(crea.Monedas.Concat(crea.Objetos).Append(crea.PreguntadorGO), o => o != null);
        Hacer("wait 15");
        float[] zs = Buscar<creadorRutas>().rutas.Select(r => r.transform.position.z).OrderBy(z => z).ToArray();
        // zs is sorted, so Skip(1).Zip pairs each piece with the one behind it: pieces at 10, 12.5
        // and 15 give gaps of 2.5, and any other gap means a hole or an overlap.
        Assert.All(zs.Skip(1).Zip(zs), par => Assert.Equal(2.5f, par.First - par.Second, 3));
        // Pieces left behind are moved ahead: the rearmost stays 4.5 to 7.1 units behind the car
        // and the front one more than 20 ahead.
        Assert.InRange(zs[0], Z - 7.1f, Z - 4.5f);
        Assert.True(zs.Last() > Z + 20);
    }

    [Fact]
    public void AparecenMonedasPreguntasObstaculosYLaPocion()
    {
        Correr();
        Auto.GetComponent<Collider>().enabled = false;
        creadorPreguntas crea = Buscar<creadorPreguntas>();
        crea.tiempox2 = 0;
        bool monedas = false, obstaculos = false, x2 = false;
        for (int i = 0; i < 30; i++)
        {
            Hacer("wait 1");
            monedas |= crea.Monedas.Any(o => o != null);
            obstaculos |= crea.Objetos.Any(o => o != null);
            x2 |= crea.x2Go != null;
        }
        Assert.True(monedas && obstaculos && x2);
        Assert.InRange(crea.Npregunta, 0, 19);
        Assert.NotEqual("", crea.PreguntaT.text);
    }

    [Fact]
    public void LaRespuestaCorrectaSumaPuntosYAcelera()
    {
        controladorEscena nivel = Correr();
        Responder(true);
        // At difficulty 0 a right answer gives 15 points, counts in respondi and lifts the speed
        // to 5.3.
        Assert.Equal((15, 1, true), (nivel.puntos, nivel.respondi, Buscar<moverAuto>().mover));
        Assert.Equal(5.3f, Buscar<moverAuto>().velocidad, 3);
        Assert.Contains("MostrarSuma: + 15", Pantalla());
        Assert.Equal("", Buscar<creadorPreguntas>().PreguntaT.text);
        Hacer("wait 2");
        Assert.DoesNotContain("MostrarSuma", Pantalla());
        // From speed 7 one more right answer reaches top speed; a wrong answer after that lights
        // the fire and stops the engine.
        Buscar<moverAuto>().velocidad = 7;
        Responder(true);
        Assert.True(Manager.VM);
        Assert.Contains("VelozMax", Pantalla());
        Responder(false);
        Assert.True(nivel.fuego.activeSelf);
        Assert.False(Buscar<moverAuto>().encendido);
    }

    [Fact]
    public void LosPuntosDeUnaRespuestaVanPorEscenarioYVelocidadMaxima()
    {
        controladorEscena nivel = Correr();
        // Each tuple is difficulty, top speed and gain: without VM a right answer gives 15, 50 or
        // 100 by difficulty, and with it 40, 100 or 300.
        foreach ((int d, bool vm, int puntos) in new[] { (0, true, 40), (1, false, 50), (1, true, 100), (2, false, 100), (2, true, 300) })
        {
            Manager.DificultadJuego = d;
            Manager.VM = vm;
            int antes = nivel.puntos;
            Responder(true);
            Assert.Equal(puntos, nivel.puntos - antes);
        }
    }

    [Fact]
    public void ElNivelSubeALasDiezVeinteYTreintaRespuestas()
    {
        controladorEscena nivel = Correr();
        creadorPreguntas crea = Buscar<creadorPreguntas>();
        int desde = 0, hasta = 20;
        // Each tuple is respondi and level before the answer, then the level and question bounds
        // after it: 9 keeps 0–20, 10 gives level 1 with 20–40, 20 gives level 2 with 40–60, 30
        // gives level 3 with all of 0–60, and level 3 never falls back.
        foreach ((int respondi, int antes, int despues, int menor, int mayor) in new[] { (9, 0, 0, 0, 20), (10, 0, 1, 20, 40), (20, 1, 2, 40, 60), (30, 2, 3, 0, 60), (20, 3, 3, 0, 60) })
        {
            nivel.respondi = respondi;
            nivel.dificultadEnjuego = antes;
            Responder(true);
            // The question drawn on this answer still uses the previous bounds; the new ones apply
            // from the next question.
            Assert.InRange(crea.Npregunta, desde, hasta - 1);
            Assert.Equal((despues, menor, mayor), (nivel.dificultadEnjuego, crea.DPMenor, crea.DpMayor));
            (desde, hasta) = (menor, mayor);
        }
    }

    [Fact]
    public void LasMonedasDanTresOSeisConLaPocion()
    {
        controladorEscena nivel = Correr();
        creadorPreguntas crea = Despejar();
        foreach (int valor in new[] { 3, 6 })
        {
            // A coin is worth 3, or 6 with x2 on, and passing the set is expected to yield three
            // coins' worth, 9 or 18 points.
            nivel.x2 = valor == 6;
            int antes = nivel.puntos;
            Privado(crea, "CrearMonedas");
            // Starting 1 unit behind the first child of the set at Nmoneda - 1, one second of
            // driving runs the car through it.
            Auto.transform.position = crea.Monedas[crea.Nmoneda - 1].transform.GetChild(0).position + new Vector3(0, 0.1f, -1);
            Hacer("wait 1");
            Assert.Equal(3 * valor, nivel.puntos - antes);
        }
    }

    [Fact]
    public void LaPocionDoblaVeinteSegundosConSuBarra()
    {
        controladorEscena nivel = Correr();
        creadorPreguntas crea = Despejar();
        Privado(crea, "CrearX2");
        crea.puseX2 = true;
        Auto.transform.position = crea.x2Go.transform.position + new Vector3(0, 0.8f, -1);
        Hacer("wait 0.5");
        Assert.True(nivel.x2 && !crea.puseX2);
        Assert.Contains("Fx2\nx2I", Pantalla());
        Hacer("wait 10");
        // The potion lasts 20 s, so after about 10.5 s its bar is just under half full.
        Assert.InRange(nivel.x2I.fillAmount, 0.45f, 0.5f);
        Hacer("wait 10");
        Assert.False(nivel.x2);
        Assert.DoesNotContain("Fx2", Pantalla());
    }

    [Fact]
    public void ChocarMuestraElFuegoYLuegoLaCuenta()
    {
        // Desert adds 30%: 250 race points make a total of 325. Added to the 100 already held this
        // gives 425, which is saved as monedas, and 325 goes first in the top ten under ANA.
        controladorEscena nivel = Correr(1);
        Despejar();
        Manager.Puntos = 100;
        Manager.NonUsu = "ANA";
        nivel.puntos = 250;
        // The obstacle sits 2 units ahead at road level, 0.8 below the car, so the crash comes
        // within a second, and the summary follows only later.
        UnityEngine.Object.Instantiate(Resources.Load("obstaculos/1"), Auto.transform.position + new Vector3(0, -0.8f, 2), Quaternion.identity);
        Hacer("wait 1");
        Assert.True(nivel.fuego.activeSelf);
        Assert.DoesNotContain("SumaGO", Pantalla());
        Hacer("wait 2.5");
        string p = Pantalla();
        Assert.Contains("SumaText: 35 | 0 | ", p);
        Assert.Contains(" km | DESIERTO | 30% mas monedas\nSumaTotal: Total = 325", p);
        Assert.Equal((425, 425, 325, "ANA"), (Manager.Puntos, PlayerPrefs.GetInt("monedas"), Manager.top10[0], Manager.N10[0]));
    }

    [Fact]
    public void ElTotalLlevaElExtraDelEscenarioYEntraSiSuperaAlDecimo()
    {
        // Scene 0 adds nothing, so 250 only ties the tenth score and stays out; snow's 50% makes
        // 375, which enters in first place.
        foreach ((int escena, string extra, int total) in new[] { (0, "NINGUNO", 250), (2, "NIEVE | 50% mas monedas", 375) })
        {
            controladorEscena nivel = Correr(escena);
            Manager.top10[9] = 250;
            nivel.puntos = 250;
            nivel.SumarPuntos();
            Assert.Contains(extra + "\nSumaTotal: Total = " + total, Pantalla());
            Assert.Equal(total > 250 ? total : 0, Manager.top10[0]);
        }
    }

    [Fact]
    public void CadaCuartaDerrotaMuestraUnAnuncio()
    {
        var consola = new StringWriter();
        TextWriter antes = Console.Out;
        Console.SetOut(consola);
        try
        {
            for (int i = 1; i <= 4; i++)
            {
                Correr().AniPerdi();
                Hacer("wait 3.1");
                // Only the fourth loss prints the ad line, and publi is back to 0 after it.
                Assert.Equal(i == 4, consola.ToString().Contains("Anuncio: ca-app-pub-"));
            }
        }
        finally
        {
            Console.SetOut(antes);
        }
        Assert.Equal(0, Manager.publi);
    }

    [Fact]
    public void ElEscenarioEligePastoNieveYArboles()
    {
        // Each tuple is scene, grass color, snow and tree type. The grass is green, yellow or
        // white, snow falls only in scene 2, and both the tree type and the special type equal the
        // scene number.
        foreach ((int escena, Color pasto, bool nieve, int tipo) in new[] { (0, new Color(0, 1, 0), false, 0), (1, new Color(1, 1, 0), false, 1), (2, new Color(1, 1, 1), true, 2) })
        {
            Correr(escena);
            Assert.Equal(pasto, ((Material)Resources.Load("texturas/Materials/pasto")).color);
            Assert.Equal(nieve, Buscar<climas>().lluvias.enableEmission);
            Assert.Equal((tipo, tipo), (Buscar<crearArboles>().arbolTipo, Buscar<crearArboles>().tipoOE));
        }
    }

    [Fact]
    public void LosArbolesFlanqueanLaRutaYCadaTreintaSegundosHayAlgoEspecial()
    {
        Correr();
        Auto.GetComponent<Collider>().enabled = false;
        // After 31 s trees line both sides beyond x 2.3, none more than 10 units behind the car,
        // and the special object is a granja at x -2.3.
        Hacer("wait 31");
        GameObject[] arboles = Buscar<crearArboles>().Arboles.Where(a => a != null).ToArray();
        Assert.Contains(arboles, a => a.transform.position.x < -2.3f);
        Assert.Contains(arboles, a => a.transform.position.x > 2.3f);
        Assert.All(arboles, a => Assert.True(a.transform.position.z > Z - 10));
        GameObject oe = Buscar<crearArboles>().OE;
        Assert.Equal(("granja", -2.3f), (oe.name, oe.transform.position.x));
    }

    [Fact]
    public void ElAutoDiezDisparaConEsperaYRompeLoDestruible()
    {
        Correr(0, 10);
        Despejar();
        var obstaculo = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("obstaculos/1"), Auto.transform.position + new Vector3(0, -0.8f, 8), Quaternion.identity);
        // Two taps at the same moment give only one bullet, which clears the obstacle's children
        // within 0.6 s. Space fires as well, and a second shot 0.5 s later leaves two bullets
        // alive at once.
        Hacer("click tocar", "click tocar");
        Assert.Single(Motor.objetos, o => o.GetComponent<balas>() != null);
        Hacer("wait 0.6");
        Assert.Equal(0, obstaculo.transform.childCount);
        Hacer("key Space", "wait");
        Assert.Single(Motor.objetos, o => o.GetComponent<balas>() != null);
        Hacer("wait 0.5", "key Space", "wait");
        Assert.Equal(2, Motor.objetos.Count(o => o.GetComponent<balas>() != null));
        PlayerPrefs.SetInt("monedas", 5);
        Hacer("key B", "wait");
        Assert.Equal(0, PlayerPrefs.GetInt("monedas"));
    }

    [Fact]
    public void PausaYOpcionesParanElTiempoYCambianSonidoYSensibilidad()
    {
        controladorEscena nivel = Correr();
        Despejar();
        // Pause sets timeScale to 0, so a second's wait moves nothing and the music stops.
        Hacer("click Pausa");
        float z = Z;
        Hacer("wait 1");
        Assert.Equal((0f, false, z), (Time.timeScale, nivel.musica.isPlaying, Z));
        // Opciones 3 sets sensitivity 3 in both velH and Manager, and the value survives the
        // restart; the chosen buttons turn red and the others white.
        Hacer("click BotonOP", "click Opciones 3", "click NoMusica", "click NoSonido");
        Assert.Contains("BtnOp\nSliderSen\nMusicaSi", Pantalla());
        Assert.Equal((3f, 3f, false, false), (Buscar<moverAuto>().velH, Manager.Sensibilidad, nivel.musica.enabled, nivel.mp3.enabled));
        Assert.Equal((Color.white, Color.red, Color.white, Color.red), (nivel.MusicaSi.color, nivel.MusicaNo.color, nivel.SonidoSi.color, nivel.sonidoNo.color));
        Hacer("click SiMusica", "click SiSonido", "click BtnVolverOP", "click Pausa");
        Assert.Equal((1f, true, true), (Time.timeScale, nivel.musica.isPlaying, nivel.mp3.enabled));
        Assert.Equal((Color.red, Color.white), (nivel.MusicaSi.color, nivel.MusicaNo.color));
        Hacer("click Reiniciar", "wait");
        Assert.Equal(3f, Buscar<moverAuto>().velH);
    }

    [Fact]
    public void LosMenusReinicianCambianNombreYBorranDatos()
    {
        controladorEscena nivel = Correr();
        Hacer("click BotonPuntuacion", "click CambiarN ANA");
        Assert.Contains("titulo: TOP 10", Pantalla());
        Assert.Contains("MostrarMN: ANA", Pantalla());
        Manager.Puntos = 50;
        Manager.guardar();
        // BorrarDatos resets name, sensitivity and coins to VELOZ, 5 and 0, and the saved coins go
        // to 0 too.
        Hacer("click BorrarDatos");
        Assert.Equal(("VELOZ", 5f, 0, 0), (Manager.NonUsu, Manager.Sensibilidad, Manager.Puntos, PlayerPrefs.GetInt("monedas")));
        Hacer("click BtnVolverPun", "click Reiniciar");
        // Reiniciar reloads level 3 with a new controller; Garage goes to level 1 and
        // PuntosGlobales to level 4.
        Assert.Equal(3, Application.loadedLevel);
        Assert.NotSame(nivel, Buscar<controladorEscena>());
        Hacer("click Garage");
        Assert.Equal(1, Application.loadedLevel);
        Correr();
        Hacer("click PuntosGlobales");
        Assert.Equal(4, Application.loadedLevel);
    }
}
