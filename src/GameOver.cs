/*
 * Shows the game-over label with two buttons. One reloads Level1 to retry; the other returns to
 * the main menu scene.
 */
using UnityEngine;

public class GameOver : MonoBehaviour {

    public GUIStyle style;

    void OnGUI()
    {
        GUI.Label(new Rect(Screen.width / 2 - 200, Screen.height / 2, 400, 60), "GAME OVER", style);
        if (GUI.Button(new Rect(Screen.width - 200, Screen.height - 80, 150, 30), "Volver a intentar"))
        {
            Application.LoadLevel("Level1");
		}
		if (GUI.Button(new Rect(Screen.width - 200, Screen.height - 40, 150, 30), "Menu principal"))
        {
            Application.LoadLevel("MenuPrincipal");
        }
    }
}
