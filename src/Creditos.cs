/*
 * Shows the credits: a centered title, one rich-text line per contributor on each GUI pass, and a
 * BACK button that loads the main menu scene.
 */
using UnityEngine;

public class Creditos : MonoBehaviour
{
	public GUIStyle styleTitle;
	public GUIStyle styleText;
	/// <summary>
	/// richText must be set on the styles so the size tags are applied rather than drawn as text.
	/// </summary>
	void OnGUI() {
		styleTitle.richText = true;
		styleText.richText = true;
		GUI.Label(new Rect(Screen.width/2-250, 100, 500, 50f), "<size=50>EUSKAL ENCOUNTER TD</size>", styleTitle);
		GUI.Label(new Rect(10, 180, Screen.width-20, 40f), "<size=30>Pedro Martin Soto (Ardilla) - Programacion y concepto</size>", styleText);
		GUI.Label(new Rect(10, 220, Screen.width-20, 40f), "<size=30>Luis Romero () - Programacion</size>", styleText);
		GUI.Label(new Rect(10, 260, Screen.width-20, 40f), "<size=30>Marta Soler () - Diseño Grafico</size>", styleText);
		GUI.Label(new Rect(10, 300, Screen.width-20, 40f), "<size=30>Jorge Navas (Gaviota) - Programacion</size>", styleText);
		if (GUI.Button(new Rect(Screen.width - 125, Screen.height - 50, 100, 25), "BACK")) {
			Application.LoadLevel("MenuPrincipal");
		}
	}
}
