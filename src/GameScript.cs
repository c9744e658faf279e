/*
 * Central game state that other scripts find through the Game tag: lives, gold, mana, speed
 * factor, the chosen tower prefab and the current selection. Each frame it redraws the counters,
 * recolors every tower floor and places either the range circle or the enemy info sprite for the
 * selection. It loads the GameOver scene once lives reach zero. Creatures, floors, menus and
 * towers write gold, lives, TorreElegida and ObjetoSeleccionado directly, and Render reads them
 * back.
 */
using UnityEngine;

public class GameScript : MonoBehaviour {

	public GameObject TorreElegida;
	public GameObject ObjetoSeleccionado;
    public int vidas = 20;
    public int oro;
    public int mana;
	private int manaincrease = 1;
    public int velocidad = 1;
    public TextMesh TextoVidas;
    public TextMesh TextoOro;
    public TextMesh TextoVelocidad;
	public GameObject BotonPausa;
	// Use this for initialization
	void Start () {
        Render();
		// Adds mana every second, starting one second in. InvokeRepeating finds AddMana by its
		// exact name, so renaming the method breaks it.
		InvokeRepeating("AddMana", 1, 1);
	}
	
	// Update is called once per frame
	void Update () 
    {
        Render();
        if (vidas <= 0)
        {
            Application.LoadLevel("GameOver");
        }
	}

    void FixedUpdate()
    {
        // The speed factor becomes Unity's time scale, so velocidad 2 doubles Time.time,
        // WaitForSeconds and invoke intervals.
        Time.timeScale = velocidad;
    }

    private void Render()
    {
        TextoVidas.text = "Vidas: " + vidas;
        TextoOro.text = "Oro: " + oro;
        TextoVelocidad.text = "velocidad: " + velocidad + "x";
        SeleccionarSuelo();
        SeleccionarObjeto();
    }
    private void SeleccionarSuelo()
    {

        // Runs every frame from Render, so all floors turn green as soon as a menu sets
        // TorreElegida and reset once a floor click clears it.
        if (TorreElegida != null)
        {
            GameObject[] Floor = GameObject.FindGameObjectsWithTag("SueloTorre");
            foreach (GameObject SingleFloor in Floor)
            {
                SueloTorre ScriptSueloTorre = SingleFloor.GetComponent<SueloTorre>();
                if (TorreElegida != null)
                {
                    ScriptSueloTorre.ColorAvailable();
                }
                else
                {
                    ScriptSueloTorre.ColorDefault();
                }
            }
        }
        else
        {
            GameObject[] Floor = GameObject.FindGameObjectsWithTag("SueloTorre");
            foreach (GameObject SingleFloor in Floor)
            {
                SueloTorre ScriptSueloTorre = SingleFloor.GetComponent<SueloTorre>();
                ScriptSueloTorre.ColorDefault();
            }
        }
    }
	/// <summary>
	/// Both markers must exist, tagged Radio and EnemyInfo. A marker that is not in use is hidden
	/// and also parked at (-1000, 0, -5).
	/// </summary>
	void SeleccionarObjeto(){
        GameObject Radio = GameObject.FindGameObjectWithTag("Radio");
        GameObject info = GameObject.FindGameObjectWithTag("EnemyInfo");
		if(ObjetoSeleccionado != null){
			switch (ObjetoSeleccionado.tag){
			  case "Wave":
				Radio.renderer.enabled = false;
                info.renderer.enabled = true;
                Radio.transform.position = new Vector3(-1000, 0, -5);
				Creature ObjetoScript = ObjetoSeleccionado.GetComponent<Creature>();
                InfoCriatura(info, ObjetoScript.Info);
			  break;    
			  case "Tower":
                Radio.renderer.enabled = true;
				info.renderer.enabled = false;
                info.transform.position = new Vector3(-1000, 0, -5);
				Tower TorreScript = ObjetoSeleccionado.GetComponent<Tower>();
				// The scale is twice the range, so range 3 gives a 6 by 6 circle centered on the
				// tower.
				Radio.transform.localScale = new Vector3(TorreScript.range*2,TorreScript.range*2,1);
				Radio.transform.position = ObjetoSeleccionado.transform.position;
				break;
  			default:
                Radio.renderer.enabled = false;
                info.renderer.enabled = false;
                Radio.transform.position = new Vector3(-1000, 0, -5);
                info.transform.position = new Vector3(-1000, 0, -5);	
				break;
			}
		}
		else{
			Radio.renderer.enabled = false;
            info.renderer.enabled = false;
            Radio.transform.position = new Vector3(-1000, 0, -5);
            info.transform.position = new Vector3(-1000, 0, -5);
		}
	}

    private void InfoCriatura(GameObject Info, Sprite Imagen)
    {
        // Puts the info sprite at the world origin at z -5 and swaps in the creature's picture.
        Info.transform.position = new Vector3(0, 0, -5);
        Info.GetComponent<SpriteRenderer>().sprite = Imagen;
    }
	private void AddMana()
	{
		mana = mana+manaincrease;
	}
}
