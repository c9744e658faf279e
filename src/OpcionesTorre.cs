/*
 * A sell or upgrade button for the selected tower. On a click, if GameScript's selection is tagged
 * Tower, it upgrades it when Upgrade is set and sells it otherwise. The Upgrade flag alone decides
 * the action.
 */
using UnityEngine;
public class OpcionesTorre : MonoBehaviour
{
    public bool sell;
    public bool Upgrade;
    private bool habilitado = true;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnMouseDown()
    {
        Debug.Log(this);
        if (habilitado == true)
        {
            GameScript Game = GameObject.FindWithTag("Game").GetComponent<GameScript>();
            if (Game.ObjetoSeleccionado != null)
            {
                if (Game.ObjetoSeleccionado.tag == "Tower")
                {
                    Tower ScriptTower = Game.ObjetoSeleccionado.GetComponent<Tower>();
                    if (Upgrade == true)
                    {
                        ScriptTower.upgrade();
                    }
                    else
                    {
                        ScriptTower.sell();
                    }
                }
            }
        }

    }
}
