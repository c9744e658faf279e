using UnityEngine;

public class EnemyInfo : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Clicking the info panel clears the selection, which hides the panel.
    /// </summary>
    private void OnMouseDown()
    {
        GameScript Game = GameObject.FindWithTag("Game").GetComponent<GameScript>();
        Game.ObjetoSeleccionado = null;
    }
}
