/*
 * Tower behaviour. Every 0.1 seconds it picks the nearest Enemy within range, and Update fires
 * whenever more than spawnRate seconds have passed since the last shot. tipo sets the firing
 * interval in Start and the bullet's damage, slow and splash in shoot. The bullet's SmoothFollow2
 * then homes in, and Creature applies the hit. OpcionesTorre calls upgrade and sell, which settle
 * gold in GameScript.
 */
using UnityEngine;

public class Tower : MonoBehaviour {
	
	public float range = 3;
	public float spawnRate = 1.0f;
	public int cost;
	public int sellPrice;
	public int nivel = 1;
	public int tipo = 1;
	private float current_time;
	private float lastSpawnTime;
	GameObject target;
	public GameObject bulletPrefab;
	public GameObject radio;
	// Use this for initialization
	void Start () {
		// spawnRate is seconds between shots: 1, 2 or 4 for tipo 1, 2 or 3, and 1 for any other
		// value.
		switch (tipo){
			case 1:
				spawnRate = 1.0f;
				break;
			case 2:
				spawnRate = 2.0f;
				break;
			case 3:
				spawnRate = 4.0f;
				break;
			default:
				spawnRate = 1.0f;
				break;
		}
		// getTarget is invoked by its exact name. A target can be destroyed between refreshes, so
		// Update tests it for null before shooting.
		InvokeRepeating ("getTarget", 0, 0.1f);
	}
	
	// Update is called once per frame
	void Update () {
		if ( target != null ) {
			current_time = Time.time;
			// Example: with spawnRate 2 and the last shot at 10.0, the next shot comes on the
			// first frame after 12.0.
			if (current_time - lastSpawnTime > spawnRate)
			{
				shoot();
				lastSpawnTime = current_time;
			}
		}
	}

    void OnMouseDown()
    {
        seleccionar(gameObject);
    }
    public void seleccionar(GameObject latorre)
    {
        Debug.Log(gameObject);
        GameScript Game = GameObject.FindWithTag("Game").GetComponent<GameScript>();
        Game.ObjetoSeleccionado = latorre;
    }
	void getTarget()
	{
		target = GetClosestObject("Enemy");
	}
	
	/// <summary>
	/// Returns the closest in-range object, or null when none is in range. Ties go to the later one
	/// because the test uses &lt;=.
	/// </summary>
	GameObject GetClosestObject(string tag) {
	    GameObject[] gos;
	    gos = GameObject.FindGameObjectsWithTag(tag);
	    GameObject closest = null;

	    foreach (GameObject go in gos) { 
			float distance = Vector3.Distance (transform.position, go.transform.position);
			if(distance <= range) {
			
   			     if (closest == null) closest = go;
				     float currentDistance = Vector3.Distance(transform.position, closest.transform.position);
					if (distance <= currentDistance) {
		               closest = go;
		        }
			}	
	    }
  	  return closest;
	}

    /// <summary>
    /// Allows upgrades while nivel is 3 or lower, so a tower reaches at most nivel 4. Each upgrade
    /// costs cost × (nivel + 1), which is 100, 150 and 200 for cost 50. Each adds a quarter to
    /// range and cuts the interval by 30%: 1 becomes 0.7, then 0.49. With too little gold nothing
    /// changes.
    /// </summary>
    public void upgrade()
    {
        if (this.nivel <= 3)
        {
            GameScript Game = GameObject.FindWithTag("Game").GetComponent<GameScript>();
            if (this.cost * (this.nivel + 1) <= Game.oro)
            {
                Game.oro -= this.cost * (this.nivel + 1);
                this.range += this.range * 0.25f;
                spawnRate = spawnRate * 0.7f;
                this.nivel++;
            }
        }
    }
    /// <summary>
    /// Refunds half of cost × nivel using integer division, so cost 25 at nivel 1 returns 12. The
    /// selection is then cleared so Render stops showing the range circle.
    /// </summary>
    public void sell()
    {
        GameScript Game = GameObject.FindWithTag("Game").GetComponent<GameScript>();
        Game.oro += (this.cost * nivel)/2;
        DestroyImmediate(gameObject);
        Game.ObjetoSeleccionado = null;
    }
	void shoot()
	{
		// The bullet's fields are set right after Instantiate, before its Start runs. tipo 2 slows
		// for 1 second with the alternate sprite, and tipo 3 deals 4 and splashes.
		GameObject bullet = Instantiate(bulletPrefab, transform.position, transform.rotation) as GameObject;
		SmoothFollow2 FollowScript = bullet.GetComponent<SmoothFollow2>();
		FollowScript.target = target.transform;
        Bullet BulletScript = bullet.GetComponent<Bullet>();
        switch (tipo)
        {
            case 1:
                BulletScript.TiempoLentitud = 0;
                BulletScript.fuerza = 2;
                BulletScript.Explota = false;
                break;
            case 2:
                BulletScript.TiempoLentitud = 1;
                BulletScript.fuerza = 1;
                BulletScript.Explota = false;
                bullet.GetComponent<SpriteRenderer>().sprite = BulletScript.BalaPokemon;
                break;
            case 3:
                BulletScript.TiempoLentitud = 0;
                BulletScript.fuerza = 4;
                BulletScript.Explota = true;
                break;
            default:
                BulletScript.TiempoLentitud = 0;
                BulletScript.fuerza = 2;
                BulletScript.Explota = false;
                break;
        }
	}
}
