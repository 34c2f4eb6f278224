/*
 * Title-screen tests: the logo, opening the garage, quitting, saved data surviving a relaunch, and
 * insertion into the top ten.
 */
using UnityEngine;
using Xunit;

public class TituloTests : Partida
{
    [Fact]
    public void ElLogoSaleALosCuatroSegundosSoloLaPrimeraVez()
    {
        Assert.Contains("inicioGO", Pantalla());
        // The logo stays for 4 s: at 3.9 s there is no menu and at 4.1 s there is. Coming back
        // from the garage, the menu shows at once.
        Hacer("wait 3.9");
        Assert.DoesNotContain("fondoInicio", Pantalla());
        Hacer("wait 0.2");
        string p = Pantalla();
        Assert.DoesNotContain("inicioGO", p);
        Assert.Contains("fondoInicio\nJugar\nSalir", p);
        Hacer("click Jugar", "click Volver", "wait");
        Assert.Equal("fondoInicio\nJugar\nSalir\n", Pantalla());
    }

    [Fact]
    public void JugarAbreElGarageYSalirGuardaYCierra()
    {
        Hacer("click Jugar");
        Assert.Equal(1, Application.loadedLevel);
        Hacer("click Volver");
        Manager.Puntos = 77;
        Hacer("click Salir");
        Assert.True(Application.cerrado);
        Assert.Equal(77, PlayerPrefs.GetInt("monedas"));
    }

    [Fact]
    public void LaPartidaGuardadaSobreviveAlReinicio()
    {
        Manager.Puntos = 5000;
        Manager.BonusTime = 100;
        // Buying car 1 for 1000 coins leaves 4000, and the car is painted color 4; Salir saves all
        // of this.
        Hacer("click Jugar", "click Derecha", "click Jugar", "click comprarC", "click CambiarColor 4", "click Volver");
        Manager.NonUsu = "ANA";
        Manager.Top10Puntos(321);
        Manager.esceNieve = 1;
        Hacer("click Salir");

        // Pointing PlayerPrefs at the same prefs and running Jugador.Iniciar again starts over
        // from the saved data. Some bonus time ran out during the clicks, and it keeps counting
        // down.
        PlayerPrefs.archivo = prefs;
        Jugador.Iniciar();
        GameManager m = Manager;
        Assert.Equal((4000, "ANA", 321, "ANA", 1, 1, 4), (m.Puntos, m.NonUsu, m.top10[0], m.N10[0], m.esceNieve, m.autosMios[1], m.autoColor[1]));
        float bonus = m.BonusTime;
        Assert.InRange(bonus, 99, 100);
        Hacer("wait 2");
        Assert.Equal(bonus - 2, m.BonusTime, 2);
    }

    [Fact]
    public void ElTopDiezInsertaEnOrdenYElEmpateQuedaDebajo()
    {
        GameManager m = Manager;
        m.top10 = new[] { 90, 50, 20, 10, 9, 8, 7, 6, 5, 4 };
        m.N10 = new[] { "a", "b", "c", "d", "e", "f", "g", "h", "i", "j" };
        m.NonUsu = "N";
        // An equal score goes below those already there, so the two 60s push out the two lowest
        // scores; 1 is below the tenth score, 6, and changes nothing.
        m.Top10Puntos(60);
        m.Top10Puntos(60);
        Assert.Equal(new[] { 90, 60, 60, 50, 20, 10, 9, 8, 7, 6 }, m.top10);
        Assert.Equal(new[] { "a", "N", "N", "b", "c", "d", "e", "f", "g", "h" }, m.N10);
        m.Top10Puntos(1);
        Assert.Equal(6, m.top10[9]);
    }
}
