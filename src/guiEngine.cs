/*
 * The main menu: a centered column of four buttons that load the prologue, manual or credits
 * scene, or quit.
 */
using UnityEngine;

public class guiEngine : MonoBehaviour {
    private int margenSup = 150; private int separacion = 30;
    /// <summary>
    /// The area is a fifth of the screen width by half of its height, taken from the screen size
    /// once when the component is created.
    /// </summary>
    private float ancho = Screen.width * 0.2f; private float alto = Screen.height * 0.5f;

	void OnGUI() {
		GUILayout.BeginArea(new Rect(Screen.width/2-ancho/2,Screen.height/2, ancho, alto));
		GUILayout.BeginVertical();
			if(GUILayout.Button("NEW GAME", GUILayout.Height(50))) {
				Application.LoadLevel("Prologo");
			}
			if (GUILayout.Button("MANUAL", GUILayout.Height(50))) {
				Application.LoadLevel("Manual");
			}
			if (GUILayout.Button("CREDITS", GUILayout.Height(50))) {
				Application.LoadLevel("Creditos");
			}
			if (GUILayout.Button("EXIT", GUILayout.Height(50))) {
				Application.Quit();
			}	
		GUILayout.EndVertical();
		GUILayout.EndArea();
   }

}
