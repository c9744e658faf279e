using UnityEngine;

public class SpawnNext : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Skipping ahead starts the next wave and pays a 50 gold bonus.
	/// </summary>
	void OnMouseDown()
    {
        Debug.Log("OnMouseDown");
        SpawnControl Spawn = GameObject.FindWithTag("Spawn").GetComponent<SpawnControl>();
        GameScript Game = GameObject.FindWithTag("Game").GetComponent<GameScript>();
        if (Spawn.NextWave())
            Game.oro += 50;
    }
}
