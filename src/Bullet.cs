/*
 * Holds one hit's damage, slow time and splash flag, set by Tower.shoot.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {

    public int fuerza = 1;
    public float TiempoLentitud;
    public bool Explota;
    public Sprite BalaPokemon;
    private float destroyTime = 1f;
}
