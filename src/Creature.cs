/*
 * An enemy that gets its hit points, intended speed and gold reward from its type string in Awake,
 * takes bullet hits in OnTriggerEnter2D and applies their effects in the next Update. A hit stores
 * damage, slow time and splash flag. Update halves speed once while slowed, splashes damage onto
 * nearby enemies, and restores the intended speed after the slow time has passed since the last
 * hit. At zero or fewer hit points it pays its gold into GameScript and destroys itself. Clicking
 * it selects its wave prefab in GameScript.
 */
using UnityEngine;

public class Creature : MonoBehaviour {
    
	public string TipoCriatura;
	public int hazardCount;
	[HideInInspector]public float velocidad;
	[HideInInspector]public float velocidadSupuesta;
    public Sprite Info;
    private int Animacion;
	public int vidas;
    private int oro;
	[HideInInspector]public GameObject padre;
    private float current_time;
    private float lastHitTime;
	private float TiempoLentitud;
	bool isFrozen;
	bool explota;
	private float Waitforit;

	// Loads the type when the component comes into being, so the spawn's wave scaling stands.
	void Awake () {
		CargarCriatura();	
	}

    /// <summary>
    /// Types "1" to "4" set their own values; any other string falls to the default of 2 hit
    /// points, speed 4 and 10 gold.
    /// </summary>
    private void CargarCriatura()
    {
        switch (TipoCriatura)
        {
            case "1":
                Animacion = 0;
                vidas = 4;
                velocidadSupuesta = 4;
                oro = 5;
                break;
            case "2":
                Animacion = 0;
                vidas = 10;
                velocidadSupuesta = 6;
                oro = 8;
                break;
            case "3":
                Animacion = 0;
                vidas = 8;
                velocidadSupuesta = 14;
                oro = 12;
                break;
			case "4":
				Animacion = 0;
				vidas = 150;
				velocidadSupuesta = 2;
				oro = 500;
				break;
            default:
                Animacion = 0;
                vidas = 2;
                velocidadSupuesta = 4;
                oro = 10;
                break;
        }
    }

	// Update is called once per frame
	void Update () 
    {
        // Destroy takes effect after the current frame, so the rest of Update still runs once
        // after the bounty is paid.
        if (vidas <= 0)
        {
            GameScript Game = GameObject.FindWithTag("Game").GetComponent<GameScript>();
            Game.oro = Game.oro + oro;
            Destroy(gameObject, 0);
        }
		// Only the first slowing hit halves velocidad, so type "2" goes from 6 to 3 and stays
		// there. A later hit while slowed only rearms the timer. TiempoLentitud is cleared so each
		// hit is consumed once.
		if(TiempoLentitud != 0 && isFrozen == false){
			velocidad = velocidad/2;
			isFrozen = true;
			Waitforit = TiempoLentitud;
			TiempoLentitud = 0;
		}
		else if(TiempoLentitud != 0){
			Waitforit = TiempoLentitud;
			TiempoLentitud = 0;
		}
		// An exploding hit splashes once, like the slow above is taken once per hit.
		if(explota)
		{
			ExplotarAlrededor();
			explota = false;
		}
        // lastHitTime is reset by every hit, so the slow lasts Waitforit seconds after the latest
        // hit. When no slow is pending, Waitforit is 0 and any difference is undone on the first
        // later frame.
        if (velocidad != velocidadSupuesta)
        {
		    current_time = Time.time;
            if (current_time - lastHitTime > Waitforit)
			{
				Waitforit = 0;
				isFrozen = false;
                velocidad = velocidadSupuesta;
                lastHitTime = current_time;
			}
        }
	}

	/// <summary>
	/// Deals 2 damage to each Enemy-tagged object within 2 units. Since its own distance is 0, this
	/// creature is also hit.
	/// </summary>
	void ExplotarAlrededor(){
		GameObject[] Nearby = GetClosestObjects("Enemy", 2);
		foreach(GameObject Enemy in Nearby){
			if(Enemy != null){
				Creature aux = Enemy.GetComponent<Creature>();
				aux.vidas -= 2;
			}
		}
	}

	/// <summary>
	/// The result is as long as the full tagged list. In-range objects are packed at the front and
	/// the remaining slots stay null, so callers must skip nulls.
	/// </summary>
	GameObject[] GetClosestObjects(string tag, int range) {
	    GameObject[] gos;
	    gos = GameObject.FindGameObjectsWithTag(tag);
	    GameObject[] finalList;
		finalList = new GameObject[gos.Length];
		int i = 0;
	    foreach (GameObject go in gos) { 
			float distance = Vector3.Distance (transform.position, go.transform.position);
			if(distance <= range) {
				finalList[i] = go;
				i++;
			}	
	    }
  	    return finalList;
	}

	/// <summary>
	/// Clones are retagged Enemy by SpawnControl and would fall to GameScript's default case.
	/// Selecting padre hands it the wave prefab and its Info sprite instead.
	/// </summary>
	void OnMouseDown()
    {
        seleccionar(padre);
    }
	public void seleccionar(GameObject lacriatura)
    {
        Debug.Log(gameObject);
        GameScript Game = GameObject.FindWithTag("Game").GetComponent<GameScript>();
        Game.ObjetoSeleccionado = lacriatura;
    }

	/// <summary>
	/// Only Enemy-tagged objects take damage. Each hit overwrites slow and splash with the latest
	/// bullet's values before the bullet is destroyed. The health bar, if one was added, then
	/// receives the new hit points.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other) {
		if(other.gameObject.tag == "Bullet" && this.gameObject.tag == "Enemy") {
            Bullet BulletScript = other.GetComponent<Bullet>();
			vidas = vidas - BulletScript.fuerza;
			TiempoLentitud = BulletScript.TiempoLentitud;
			explota = BulletScript.Explota;
			lastHitTime = Time.time;
		    Destroy(other.gameObject, 0);
			HealthBar2 ScriptBar = gameObject.GetComponent<HealthBar2>();
			if(ScriptBar != null){
		    	ScriptBar.curHealth = vidas;
				ScriptBar.AddjustCurrentHealth(0);
			}
		} 
	}
}
