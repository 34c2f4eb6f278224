/*
 * Keeps the player's scores, settings, coins, owned cars and car colors in one object that
 * survives scene loads and is reachable through the static GManager. Awake loads everything from
 * PlayerPrefs through cargar, CargarAutos and CargarAutoC, then fills in defaults for an empty
 * name, a non-positive sensitivity and car 0. Other scripts change the public fields directly and
 * must call the matching save method to persist them: guardar for scores and settings,
 * GuardarAutos for cars, GuardarAutoC for colors. Top10Puntos inserts a score into the ranking and
 * then calls guardar.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	/// <summary>
	/// Set by the first instance to run Awake; any later instance destroys its own GameObject.
	/// </summary>
	public static GameManager GManager;
	public int autoElegido;
	public Color colorElegido;
	/// <summary>
	/// The save and load methods index this from 1 to 12, and Awake writes index 0, so it needs at
	/// least 13 elements.
	/// </summary>
	public int[] autosMios;
	public int[] autoPrecios;
	public int[] autoColor;
	public int DificultadJuego;
	public float Sensibilidad;
	public int Sonido;
	public int Musica;
	public int MenuMusica;
	/// <summary>
	/// Parallel to N10: index i holds the score and name of rank i+1, highest first, and both
	/// arrays need at least 10 elements.
	/// </summary>
	public int[] top10;
	public string[] N10;
	public int Puntos;
	public string NonUsu;
	public int escenario;
	public int esceDesierto;
	public int esceNieve;
	public int publi;
	public bool VM;
	public float BonusTime;
	public bool MostreLogo;
	void Awake () {
		if (GManager == null) {
			GManager = this;
			DontDestroyOnLoad (gameObject);
		} else if (GManager != this) {
			Destroy(gameObject);
		}
		cargar ();
		CargarAutos ();
		CargarAutoC ();
		// Missing PlayerPrefs keys read back as an empty string or 0, so on first launch these
		// defaults apply.
		if (NonUsu == null || NonUsu == string.Empty) {
			NonUsu="VELOZ";
		}
		if (Sensibilidad <= 0) {
			Sensibilidad=5f;
		}
		// Slot 0 is never saved or loaded, so the first car is marked owned again on every start.
		autosMios[0]=1;
	}
	void Update () {
		BonusTime-=Time.deltaTime;
	}
	/// <summary>
	/// Puts puntos in place of the first entry it strictly beats and shifts that entry and all
	/// below it down one slot, dropping the last; names move with their scores, and the new entry
	/// takes NonUsu. Example: with [50,40,30,...] and puntos 45 the list becomes [50,45,40,30,...];
	/// a tie with 40 goes below 40. This relies on top10 already being sorted highest first.
	/// </summary>
	public void Top10Puntos (int puntos) {
		int k = 0;
		int m = 0;
		string fN = string.Empty;
		string fNC = string.Empty;
		bool V10 = false;
		for (int i = 0; i < top10.Length; i++) {
			if (V10==false) {
				if (puntos > top10[i]) {
					k=top10[i];
					top10[i]=puntos;
					fN=N10[i];
					N10[i]=NonUsu; 
					V10=true;
				}
			} else {
				// After the insert, k and fN carry the displaced score and name, and each later
				// slot swaps with them.
				m=top10[i];
				top10[i]=k;
				k=m;
				fNC=N10[i];
				N10[i]=fN;
				fN=fNC;
			}
		}
		// Runs even when the score made no entry, so settings and coins are written here as well.
		guardar ();
	}
	public void guardar () {
		PlayerPrefs.SetInt("punto1", top10[0]);
		PlayerPrefs.SetInt("punto2", top10[1]);
		PlayerPrefs.SetInt("punto3", top10[2]);
		PlayerPrefs.SetInt("punto4", top10[3]);
		PlayerPrefs.SetInt("punto5", top10[4]);
		PlayerPrefs.SetInt("punto6", top10[5]);
		PlayerPrefs.SetInt("punto7", top10[6]);
		PlayerPrefs.SetInt("punto8", top10[7]);
		PlayerPrefs.SetInt("punto9", top10[8]);
		PlayerPrefs.SetInt("punto10", top10[9]);
		PlayerPrefs.SetString("nombre1", N10[0]);
		PlayerPrefs.SetString("nombre2", N10[1]);
		PlayerPrefs.SetString("nombre3", N10[2]);
		PlayerPrefs.SetString("nombre4", N10[3]);
		PlayerPrefs.SetString("nombre5", N10[4]);
		PlayerPrefs.SetString("nombre6", N10[5]);
		PlayerPrefs.SetString("nombre7", N10[6]);
		PlayerPrefs.SetString("nombre8", N10[7]);
		PlayerPrefs.SetString("nombre9", N10[8]);
		PlayerPrefs.SetString("nombre10", N10[9]);
		PlayerPrefs.SetString("MiNombre", NonUsu);
		PlayerPrefs.SetFloat ("Sensi", Sensibilidad);
		PlayerPrefs.SetInt ("sonido", Sonido);
		PlayerPrefs.SetInt ("musica", Musica);
		PlayerPrefs.SetInt ("monedas", Puntos);
		PlayerPrefs.SetInt ("escena2", esceDesierto);
		PlayerPrefs.SetInt ("escena3", esceNieve);
		PlayerPrefs.SetFloat ("TiempoBonus", BonusTime);
	}

	public void cargar () {
		top10[0] = PlayerPrefs.GetInt("punto1");
		top10[1] = PlayerPrefs.GetInt("punto2");
		top10[2] = PlayerPrefs.GetInt("punto3");
		top10[3] = PlayerPrefs.GetInt("punto4");
		top10[4] = PlayerPrefs.GetInt("punto5");
		top10[5] = PlayerPrefs.GetInt("punto6");
		top10[6] = PlayerPrefs.GetInt("punto7");
		top10[7] = PlayerPrefs.GetInt("punto8");
		top10[8] = PlayerPrefs.GetInt("punto9");
		top10[9] = PlayerPrefs.GetInt("punto10");
		N10[0] = PlayerPrefs.GetString("nombre1");
		N10[1] = PlayerPrefs.GetString("nombre2");
		N10[2] = PlayerPrefs.GetString("nombre3");
		N10[3] = PlayerPrefs.GetString("nombre4");
		N10[4] = PlayerPrefs.GetString("nombre5");
		N10[5] = PlayerPrefs.GetString("nombre6");
		N10[6] = PlayerPrefs.GetString("nombre7");
		N10[7] = PlayerPrefs.GetString("nombre8");
		N10[8] = PlayerPrefs.GetString("nombre9");
		N10[9] = PlayerPrefs.GetString("nombre10");
		NonUsu = PlayerPrefs.GetString("MiNombre");
		Sensibilidad = PlayerPrefs.GetFloat ("Sensi");
		Sonido = PlayerPrefs.GetInt ("sonido");
		Musica = PlayerPrefs.GetInt ("musica");
		Puntos = PlayerPrefs.GetInt ("monedas");
		esceDesierto = PlayerPrefs.GetInt ("escena2");
		esceNieve = PlayerPrefs.GetInt ("escena3");
		BonusTime = PlayerPrefs.GetFloat ("TiempoBonus");
	}
	
	public void GuardarAutos () {
		PlayerPrefs.SetInt("auto1", autosMios[1]);
		PlayerPrefs.SetInt("auto2", autosMios[2]);
		PlayerPrefs.SetInt("auto3", autosMios[3]);
		PlayerPrefs.SetInt("auto4", autosMios[4]);
		PlayerPrefs.SetInt("auto5", autosMios[5]);
		PlayerPrefs.SetInt("auto6", autosMios[6]);
		PlayerPrefs.SetInt("auto7", autosMios[7]);
		PlayerPrefs.SetInt("auto8", autosMios[8]);
		PlayerPrefs.SetInt("auto9", autosMios[9]);
		PlayerPrefs.SetInt("auto10", autosMios[10]);
		PlayerPrefs.SetInt("auto11", autosMios[11]);
		PlayerPrefs.SetInt("auto12", autosMios[12]);
	}

	public void CargarAutos () {
		autosMios[1] = PlayerPrefs.GetInt("auto1");
		autosMios[2] = PlayerPrefs.GetInt("auto2");
		autosMios[3] = PlayerPrefs.GetInt("auto3");
		autosMios[4] = PlayerPrefs.GetInt("auto4");
		autosMios[5] = PlayerPrefs.GetInt("auto5");
		autosMios[6] = PlayerPrefs.GetInt("auto6");
		autosMios[7] = PlayerPrefs.GetInt("auto7");
		autosMios[8] = PlayerPrefs.GetInt("auto8");
		autosMios[9] = PlayerPrefs.GetInt("auto9");
		autosMios[10] = PlayerPrefs.GetInt("auto10");
		autosMios[11] = PlayerPrefs.GetInt("auto11");
		autosMios[12] = PlayerPrefs.GetInt("auto12");
	}

	/// <summary>
	/// Only indices 0 to 6, 10 and 12 are persisted, and CargarAutoC reads the same set.
	/// </summary>
	public void GuardarAutoC () {
		PlayerPrefs.SetInt("color0", autoColor[0]);
		PlayerPrefs.SetInt("color1", autoColor[1]);
		PlayerPrefs.SetInt("color2", autoColor[2]);
		PlayerPrefs.SetInt("color3", autoColor[3]);
		PlayerPrefs.SetInt("color4", autoColor[4]);
		PlayerPrefs.SetInt("color5", autoColor[5]);
		PlayerPrefs.SetInt("color6", autoColor[6]);
		PlayerPrefs.SetInt("color10", autoColor[10]);
		PlayerPrefs.SetInt("color12", autoColor[12]);
	}
	
	public void CargarAutoC () {
		autoColor[0] = PlayerPrefs.GetInt("color0");
		autoColor[1] = PlayerPrefs.GetInt("color1");
		autoColor[2] = PlayerPrefs.GetInt("color2");
		autoColor[3] = PlayerPrefs.GetInt("color3");
		autoColor[4] = PlayerPrefs.GetInt("color4");
		autoColor[5] = PlayerPrefs.GetInt("color5");
		autoColor[6] = PlayerPrefs.GetInt("color6");
		autoColor[10] = PlayerPrefs.GetInt("color10");
		autoColor[12] = PlayerPrefs.GetInt("color12");
	}
}
