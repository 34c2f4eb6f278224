/*
 * Scenario-selector tests. The constructor goes from the title through the garage to the selector
 * at level 2, so each test checks unlocking, starting a race or the timed coin bonus.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SelectorTests : Partida
{
    public SelectorTests()
    {
        Hacer("click Jugar", "wait", "click Jugar", "wait");
    }

    [Fact]
    public void ElegiEmpiezaLaCarreraYDesbloqueaConMasDelPrecio()
    {
        // A scene needs more than its price: 20000 coins fail and 20001 unlock it, leaving 1. This
        // differs from cars, where exactly the price buys.
        Manager.Puntos = 20000;
        Hacer("click Elegi 1");
        Assert.Contains("NoTeAlcanzaText", Pantalla());
        Hacer("wait 4");
        Assert.DoesNotContain("NoTeAlcanzaText", Pantalla());
        Manager.Puntos = 20001;
        Hacer("click Elegi 1");
        Assert.Equal((1, 1, 1), (Manager.Puntos, Manager.esceDesierto, PlayerPrefs.GetInt("escena2")));
        Assert.DoesNotContain("Precio2", Pantalla());
        Assert.Equal(new Color(1, 1, 1), Buscar<selectorNivel>().ima2.color);
        // Once the scene is unlocked, Elegi 1 starts a race: level 3, escenario 1, difficulty 1,
        // paused with timeScale 0.
        Hacer("click Elegi 1");
        Assert.Equal((3, 1, 1, 0f), (Application.loadedLevel, Manager.escenario, Manager.DificultadJuego, Time.timeScale));
    }

    [Fact]
    public void LaRecompensaCuentaElTiempoYPagaAlLlegarACero()
    {
        // 754 s shows as 12 minutes, and 29.98 s after one step shows as 29 seconds, so the count
        // rounds down.
        Manager.BonusTime = 754;
        Hacer("wait");
        Assert.Contains("BonusBotonText: 12 minutos", Pantalla());
        Manager.BonusTime = 30;
        Hacer("wait");
        Assert.Contains("BonusBotonText: 29 segundos", Pantalla());
        Hacer("click ReclamarBonus");
        Assert.Equal(0, Manager.Puntos);
        // Claiming pays only once the timer reaches zero, here 0.01 less one 0.02 step. It pays
        // 100 to 10000 coins and restarts at 1800 s.
        Manager.BonusTime = 0.01f;
        Hacer("wait", "click ReclamarBonus");
        int premio = Buscar<selectorNivel>().Recompensa;
        Assert.InRange(premio, 100, 10000);
        Assert.Equal((premio, premio), (Manager.Puntos, PlayerPrefs.GetInt("monedas")));
        Assert.Equal(1800, Manager.BonusTime, 1);
        Assert.Contains("MostrarPremio: " + premio + " MONEDAS", Pantalla());
        Hacer("click CerrarBonus");
        Assert.DoesNotContain("bonusGO", Pantalla());
        Hacer("click Volver");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void CadaPremioCaeEnUnNivel()
    {
        var niveles = new HashSet<int>();
        for (int i = 0; i < 100; i++)
        {
            Manager.BonusTime = -1;
            Hacer("wait", "click ReclamarBonus");
            int r = Buscar<selectorNivel>().Recompensa;
            // Prizes fall into tiers: below 300, below 700, below 4000, up to 7000, or exactly
            // 10000; 100 draws must hit all five.
            int nivel = r < 300 ? 0 : r < 700 ? 1 : r < 4000 ? 2 : r <= 7000 ? 3 : 4;
            Assert.True(r >= 100 && (nivel < 4 || r == 10000), "premio " + r);
            niveles.Add(nivel);
        }
        Assert.Equal(5, niveles.Count);
    }
}
