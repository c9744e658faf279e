/*
 * Clicking this object either pauses and resumes the game by saving and zeroing its speed, or
 * switches the speed between 1 and 2.
 */
using UnityEngine;

public class velocidadx : MonoBehaviour {
	public bool pausar;


	/// <summary>
	/// Starts at 1, so resuming before any pause restores speed 1.
	/// </summary>
	int velocidadguardada = 1;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

void OnMouseDown() {
	GameScript game= GameObject.FindWithTag ("Game").GetComponent<GameScript> ();
	Debug.Log (game.velocidad);
	if (pausar) {
		Debug.Log ("Pausar "+game.velocidad);
				if (game.velocidad == 0) {
					game.velocidad = velocidadguardada;
					Time.timeScale = velocidadguardada;
				}
		else {
			// Saving a speed of 2 here makes the next pause click restore 2.
			velocidadguardada = game.velocidad;
					game.velocidad = 0;
				}
		Debug.Log ("Pausar "+game.velocidad);

		} else if (game.velocidad == 2) {
					game.velocidad = 1;
				}
				else if (game.velocidad == 1) {
					game.velocidad = 2;
				}
				else {
					// Any other speed, such as 0 while paused, returns to the saved one.
					game.velocidad = velocidadguardada;
					Time.timeScale = velocidadguardada;
				}
		Debug.Log (game.velocidad);

	
			
			}

}
