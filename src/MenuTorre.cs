/*
 * A tower shop button. Each frame it enables itself only while gold covers the tower prefab's
 * cost. A click then stores that prefab in GameScript.TorreElegida, so that a floor tile can place
 * it.
 */
using UnityEngine;

public class MenuTorre : MonoBehaviour {
    public GameObject Torre;
    private bool habilitado = true;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
        Tower TorreScript = Torre.GetComponent<Tower>();
        GameScript Game = GameObject.FindWithTag("Game").GetComponent<GameScript>();
        if (Game.oro >= TorreScript.cost)
        {
            habilitado = true;
        }
        else {
            habilitado = false;
        }
	}

    void OnMouseDown()
    {
        Debug.Log(this);
        if (habilitado == true)
        {
            GameScript Game = GameObject.FindWithTag("Game").GetComponent<GameScript>();
            Game.TorreElegida = Torre;
        }
        Debug.Log(Torre);
    }
}
