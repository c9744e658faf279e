/*
 * Shows only a BACK button that loads the main menu.
 */
using UnityEngine;

public class Manual : MonoBehaviour
{
	void OnGUI() {
		if (GUI.Button(new Rect(Screen.width - 125, Screen.height - 50, 100, 25), "BACK")) {
			Application.LoadLevel("MenuPrincipal");
		}
	}
}
