/*
 * Ranking tests: races lost through AniPerdi hand their scores to level 4, which lists them.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class RankingTests : Partida
{
    [Fact]
    public void ElRankingMuestraLoQueMandaronLasCarreras()
    {
        foreach ((string nombre, int puntos) in new[] { ("ANA", 30), ("BETO", 90) })
        {
            controladorEscena nivel = Correr();
            Manager.NonUsu = nombre;
            nivel.puntos = puntos;
            nivel.AniPerdi();
            // 3.1 s after the loss the race has sent its score.
            Hacer("wait 3.1");
        }
        Hacer("click PuntosGlobales", "wait");
        // Scores come out highest first: BETO's 90 above ANA's 30.
        Assert.Contains("TextoN: BETO | ANA\nTextoP: 90 | 30", Pantalla());
        Hacer("click Volver");
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void SinPuntuacionesElRankingQuedaVacio()
    {
        var errores = new StringWriter();
        TextWriter antes = Console.Error;
        // The error stream is captured to prove that an empty ranking logs nothing, and it is
        // restored in finally.
        Console.SetError(errores);
        try
        {
            Application.LoadLevel(4);
            Hacer("wait", "wait");
        }
        finally
        {
            Console.SetError(antes);
        }
        Assert.Equal("", errores.ToString());
        Assert.Equal(("", ""), (Buscar<lederboard>().TextoN.text, Buscar<lederboard>().TextoP.text));
    }
}
