/*
 * Runs the waves. After a five-second countdown, Iniciar starts SpawnWave for each hazard entry in
 * order. It then waits until no Enemy-tagged object remains, or until NextWave raises indice.
 * SpawnWave clones the current prefab hazardCount times, multiplies hit points by WaveNumber and
 * places each clone on the first waypoint. indice is shared by both coroutines and NextWave.
 */
using UnityEngine;
using System.Collections;

public class SpawnControl : MonoBehaviour {
	public float spawnWait;
	public bool start; // a wave is out and the next one may be started now
	public GameObject[] hazard;
	public TextMesh TextoSegundos;
    public int indice; //siguiente wave
    public int WaveNumber = 1;
	public Texture2D bgImage;
	
	void Start() {
		StartCoroutine(Iniciar ());
	}

    /// <summary>
    /// Raising indice ends the wait loop in Iniciar, so the next wave starts without clearing the
    /// field. Returns whether a next wave starts: not in the countdown, after the last wave, or
    /// twice before Iniciar moves on.
    /// </summary>
    public bool NextWave()
    {
        Debug.Log("NextWaveIenumerator");
        if (start && indice < hazard.Length - 1)
        {
            start = false;
            indice++;
            return true;
        }
        return false;
    }

    IEnumerator Iniciar()
    {
        for (int i = 0; i < 5; i++) {
			TextoSegundos.text = "Espere... "+(5-i);
			yield return new WaitForSeconds(1);
		}
		
        for (int w = 0; w < hazard.Length; w++)
        {
            // SpawnWave reads hazard[indice] before its first yield, so indice must already hold w
            // when it is started.
            indice = w;
			StartCoroutine(SpawnWave());
            start = true;
            Debug.Log(indice+" "+w);
            // Polls every 0.2 s. The first clone exists before this loop, since SpawnWave spawns
            // before yielding. With hazardCount 0 the wave ends at the first poll.
            while (indice == w) {
		        GameObject[] hazards = GameObject.FindGameObjectsWithTag("Enemy");
		        if(hazards.Length <= 0)
                {
                    start = false;
			        indice++;
		        }
                yield return new WaitForSeconds(0.2f);
		    }
		}
        yield break;
    }

	IEnumerator SpawnWave () {
        GameObject wave = hazard[indice];
		TextoSegundos.text = "Waiting...";
        Creature CriaturaOriginal = wave.GetComponent<Creature>();
        WayPoints Checkpoint = wave.GetComponent<WayPoints>();
        // Wave prefabs must carry Creature and WayPoints. Hit points are scaled by WaveNumber,
        // which rises only when a SpawnWave finishes. For example, a type "2" creature in the
        // third wave has 10 × 3 = 30.
        for (int i = 0; i < CriaturaOriginal.hazardCount; i++) {
            TextoSegundos.text = "Monsters!!!";
			Vector3 spawnPosition = new Vector3 (wave.transform.position.x, wave.transform.position.y, wave.transform.position.z);
			Quaternion spawnRotation = Quaternion.identity;
			GameObject Clone=Instantiate(wave, spawnPosition, spawnRotation) as GameObject;
			Clone.tag = "Enemy";
            Creature Criatura = Clone.GetComponent<Creature>();
			if(bgImage != null){
				Clone.AddComponent("HealthBar2");
				HealthBar2 hb = Criatura.GetComponent<HealthBar2>();
				hb.fullHealthLength= Screen.width * 0.01f;
				hb.healthBarLength = Screen.width * 0.01f;
		  		hb.yOffset = Screen.height *0.014f;
				hb.bgImage = bgImage;
            }
			Criatura.padre = wave;
			Criatura.vidas *= WaveNumber;
            // Awake leaves velocidad at 0, so it must be set here before WayPoints starts moving
            // the clone.
            Criatura.velocidad = Criatura.velocidadSupuesta;
            Criatura.transform.position = Checkpoint.waypoints[0].position;
			Clone.GetComponent<SpriteRenderer>().enabled = true;
			// The gaps between clones range from 0.5 to 2.5 seconds.
			yield return new WaitForSeconds(2*Random.value + 0.5f);
		}
        // Hides the prefab's own sprite after its wave; the clones enabled theirs individually.
        wave.GetComponent<SpriteRenderer>().enabled = false;
        WaveNumber ++;
		yield break;
	}
}
