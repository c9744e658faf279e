/*
 * Draws a one-pixel-high bar under a creature, sized by its current share of maximum health. Start
 * reads the maximum from Creature.vidas, which SpawnControl has already multiplied by the wave
 * number. Creature pushes new hit points after each hit, and Update recomputes the length.
 */
using UnityEngine;

public class HealthBar2 : MonoBehaviour {
	
	public Texture2D bgImage;
	
	public int maxHealth = 100;
	
	public int curHealth = 100;
	
	public float healthBarLength = 5f;
	public float fullHealthLength = 5f;
	public float xOffset = 2.5f;
	public float yOffset = 5f;
	
	void Start() {
		Creature ScriptObjetoCriatura = gameObject.GetComponent<Creature>();
		maxHealth = ScriptObjetoCriatura.vidas;
		curHealth = maxHealth;
	}
	
	void Update() {
		AddjustCurrentHealth(0);
	}
	
	void OnGUI() {
		Vector3 healthBarPosition = Camera.mainCamera.camera.
    		WorldToScreenPoint(transform.position);

    	GUI.DrawTexture(new Rect(healthBarPosition.x - healthBarLength/2, 
    		Screen.height - healthBarPosition.y + yOffset, 
    		healthBarLength, 1), bgImage);
	}
	
	public void AddjustCurrentHealth(int adj ){
		curHealth += adj;
		if(curHealth < 0)
			curHealth = 0;
		
		if(curHealth > maxHealth)
			curHealth = maxHealth;
		
		// Keeping maxHealth at least 1 avoids division by zero. For example, 6 of 12 with a full
		// length of 10 gives 5.
		if(maxHealth < 1)
			maxHealth = 1;
		
		healthBarLength = ((float)curHealth/maxHealth)
			* fullHealthLength;
	}
}
