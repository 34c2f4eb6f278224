/*
 * Garage tests. The constructor clicks Jugar on the title screen, so each test starts in the
 * garage on car index 0, then checks browsing, painting, buying and choosing through the button
 * text, Pantalla and the saved prefs.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GarageTests : Partida
{
    public GarageTests()
    {
        Hacer("click Jugar", "wait");
    }

    static string Boton { get { return Buscar<escenario>().jugarBtn.GetComponentInChildren<Text>().text; } }

    static Color Pintura { get { return GameObject.FindGameObjectWithTag("Player").transform.GetChild(0).GetChild(0).GetComponent<Renderer>().materials[0].color; } }

    [Fact]
    public void RecorreLosAutosDandoLaVuelta()
    {
        Assert.Equal("SELECCIONAR", Boton);
        // Going left from index 0 wraps to the last car, auto13 at 50000; two D presses then step
        // through index 0 to index 1, priced 1000.
        Hacer("click Izquierda", "wait");
        Assert.Contains("jugarBtn: 50000", Pantalla());
        Assert.Contains("auto13", Pantalla());
        Hacer("key D", "wait", "key D", "wait");
        Assert.Equal("1000", Boton);
        Hacer("click Derecha", "click Derecha", "click Derecha", "click Derecha", "click Derecha", "click Derecha", "wait");
        string p = Pantalla();
        Assert.Contains("auto8", p);
        Assert.Contains("textEspe: AUTO ESPECIAL", p);
        Assert.DoesNotContain("CambiarColor", p);
        Hacer("key I", "wait");
        Assert.Contains("CambiarColor 11", Pantalla());
    }

    [Fact]
    public void PintaElAutoYLoRecuerda()
    {
        // Color 2 is green and is saved under color0 for car 0, so leaving and coming back keeps
        // it.
        Hacer("click CambiarColor 2");
        Assert.Equal(Color.green, Pintura);
        Assert.Equal(2, PlayerPrefs.GetInt("color0"));
        Hacer("click Derecha", "click Izquierda");
        Assert.Equal(Color.green, Pintura);
    }

    [Fact]
    public void CompraSoloConMonedasSuficientes()
    {
        Hacer("click Derecha", "click Jugar");
        Assert.Contains("Pcomprar: Comprar este auto por 1000 monedas?", Pantalla());
        Hacer("click cancelarC");
        Assert.DoesNotContain("Pcomprar", Pantalla());
        // 999 coins is one short of the 1000 price; exactly 1000 buys the car, leaves 0 coins and
        // saves both the car and the coins.
        Manager.Puntos = 999;
        Hacer("click Jugar", "click comprarC");
        Assert.Contains("NoDinero", Pantalla());
        Assert.Equal(0, Manager.autosMios[1]);
        Hacer("wait 3");
        Assert.DoesNotContain("NoDinero", Pantalla());
        Manager.Puntos = 1000;
        Hacer("click Jugar", "click comprarC");
        Assert.Equal((0, 1, 1, 0), (Manager.Puntos, Manager.autosMios[1], PlayerPrefs.GetInt("auto1"), PlayerPrefs.GetInt("monedas")));
        Assert.Equal("SELECCIONAR", Boton);
    }

    [Fact]
    public void ElegirUnAutoPropioAbreLosEscenariosConSuColor()
    {
        // Color 1 is blue. autoElegido is the index plus one, so index 7 is chosen as 8, and with
        // no paint it stays white.
        Hacer("click CambiarColor 1", "click Jugar");
        Assert.Equal((2, 1, Color.blue), (Application.loadedLevel, Manager.autoElegido, Manager.colorElegido));
        Manager.autosMios[7] = 1;
        Hacer("click Volver", "wait");
        for (int i = 0; i < 7; i++) { Hacer("click Derecha"); }
        Hacer("click Jugar");
        Assert.Equal((2, 8, Color.white), (Application.loadedLevel, Manager.autoElegido, Manager.colorElegido));
        Hacer("click Volver", "wait", "click Musica");
        Assert.Contains("NoMusica", Pantalla());
        Assert.False(Buscar<escenario>().musica.enabled);
        Hacer("click Musica");
        Assert.True(Buscar<escenario>().musica.enabled);
        Hacer("click Volver");
        Assert.Equal(0, Application.loadedLevel);
    }
}
