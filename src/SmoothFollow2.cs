/*
 * Moves a bullet toward its target. Each physics step it slides part of the way to a point offset
 * from the target's transform and turns toward it. It destroys itself once the target is gone,
 * which happens when a hit or a death destroys the enemy.
 */
using UnityEngine;

public class SmoothFollow2 : MonoBehaviour {
	
	public Transform target;
	public float distance;
	public float height;
	public bool smoothRotation;
	public bool followBehind;
	public float damping = 5.0f;
	public float rotationDamping = 10.0f;
	public float speedMultiplier = 1.0f;
	public bool lockRotation = true;
	// Use this for initialization
	void Start () {
		// Start runs after Tower.shoot has set TiempoLentitud right after Instantiate, so slowing
		// bullets reliably get a quarter rate here.
		Bullet BulletScript = gameObject.GetComponent<Bullet>();
		if(BulletScript.TiempoLentitud != 0){
			speedMultiplier = 0.25f;
		}
	}
	
	void FixedUpdate ()   
	{
		if(target != null){
			Vector3 pos;
			if(followBehind == true){
				pos = this.target.TransformPoint(0, height, -distance);
			}else {
				pos = this.target.TransformPoint(0, height, distance);
			}
			float alpha = 0.05f;
			// Each step covers alpha times damping times the multiplier of the way: 0.05 × 5 × 1 =
			// 0.25, or 0.0625 for slowing bullets.
			transform.position = Vector3.Slerp(transform.position,pos,alpha*damping*speedMultiplier);
			if (smoothRotation) {
				Quaternion rotation = Quaternion.LookRotation (this.target.position - transform.position, this.target.up);
				transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * rotationDamping);
			}   
			else{
				transform.LookAt(this.target, this.target.up);
			}
			if(lockRotation){
				// Resets any rotation from the look steps above, so the sprite stays unrotated.
				transform.localRotation = Quaternion.Euler(new Vector3(0,0,0));
			}
		}else{
			Destroy(gameObject);
		}
	}
}
