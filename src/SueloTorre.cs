/*
 * A tower floor tile. It keeps its starting material color and tints red under the mouse while a
 * tower is chosen and the tile is empty. On a click it builds the chosen tower here and charges
 * its cost. GameScript recolors every tile each frame: green while a tower is chosen, otherwise
 * back to the stored color.
 */
using UnityEngine;

public class SueloTorre : MonoBehaviour {
    private Color ColorPorDefecto;
    GameObject Torre;
	// Use this for initialization
	void Start () {
        ColorPorDefecto = renderer.material.color;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    void UpdateFixed()
    {

    }

    public void ColorAvailable()
    {
        renderer.material.color = Color.green;
    }
    public void ColorOver() 
    {
        renderer.material.color = Color.red;
    }
    public void ColorDefault() {
        // Writes the color only when it differs from the stored one.
        if (renderer.material.color != ColorPorDefecto)
        {
            renderer.material.color = ColorPorDefecto;
        }
    }

    void OnMouseOver()
    {
        GameScript Game = GameObject.FindWithTag("Game").GetComponent<GameScript>();
        if (Torre == null)
        {
            if (Game.TorreElegida != null)
            {
                ColorOver();
            }
        }
    }
    void OnMouseExit()
    {
            ColorDefault();
    }
    void OnMouseDown()
    {
        GameScript Game = GameObject.FindWithTag("Game").GetComponent<GameScript>();
        if (Torre == null)
        {
            if (Game.TorreElegida != null)
            {
                Tower TorreScript = Game.TorreElegida.GetComponent<Tower>();
                Torre = Instantiate(Game.TorreElegida, transform.position, transform.rotation) as GameObject;
                // The gold check happens in MenuTorre when the tower is chosen; this only
                // subtracts the prefab's cost.
                Game.oro = Game.oro - TorreScript.cost;
                // Called on the prefab's script but passing the new clone, so the placed tower
                // becomes the selection.
                TorreScript.seleccionar(Torre);
            }
        }
        // The choice is cleared on every click, so clicking an occupied tile also cancels
        // placement.
        Game.TorreElegida = null;
    }
}
