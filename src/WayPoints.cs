/*
 * Moves an Enemy-tagged object along the waypoints array; SpawnControl puts it on waypoint 0. Each
 * physics step covers a distance set by the Creature's velocidad. On reaching a waypoint it
 * targets and faces the next one. Past the last waypoint it takes one of GameScript's lives and
 * destroys itself. Objects with any other tag don't move, and at least two waypoints are needed.
 */
using UnityEngine;
public class WayPoints : MonoBehaviour
{
    public Transform[] waypoints;
    private float startTime;
    private float journeyLength;
    private int endMarker = 1;
	// Use this for initialization
    void Start()
    {
        startTime = Time.time;
        endMarker = 1;
        journeyLength = Vector3.Distance(gameObject.transform.position, waypoints[endMarker].position);
        girar();
    }
    void FixedUpdate()
    {
        if (gameObject.tag == "Enemy")
        {
            Creature objeto = gameObject.GetComponent<Creature>();
			// journeyLength is the remaining distance, so each step moves 0.01 × velocidad units.
			// Speed 4 moves 0.04 units per step.
			float distCovered = 0.01f * objeto.velocidad;
            
    		float fracJourney = distCovered / journeyLength;
				
			transform.position = Vector3.Lerp(objeto.transform.position, waypoints[endMarker].position, fracJourney);
            journeyLength = Vector3.Distance(objeto.transform.position, waypoints[endMarker].position);

            // The step that would overshoot lands on the waypoint, because Lerp clamps fractions
            // above 1. Vector3 equality then holds.
            if (transform.position == waypoints[endMarker].position)
            {
                endMarker++;
                if (endMarker >= waypoints.Length)
                {
                    GameScript Game = GameObject.FindWithTag("Game").GetComponent<GameScript>();
                    Game.vidas--;
                    Destroy(gameObject);
                }
                else
                {
                    journeyLength = Vector3.Distance(objeto.transform.position, waypoints[endMarker].position);
                    girar();
                }
            }
        }
    }
    /// <summary>
    /// Turns the object about z toward the next waypoint, offset by 270 degrees. Heading right
    /// gives angle 0, so the rotation is -270. Type "3" creatures keep their rotation.
    /// </summary>
    void girar()
    {
        Creature Script = gameObject.GetComponent<Creature>();
        if (gameObject.tag == "Enemy" && Script.TipoCriatura != "3")
        {
            Vector3 dif = waypoints[endMarker].position - transform.position;
            float angle = Mathf.Atan2(dif.y, dif.x) * Mathf.Rad2Deg;
            transform.rotation = Quaternion.AngleAxis(angle - 270, Vector3.forward);
        }
    }
}
