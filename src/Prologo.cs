/*
 * Shows the story paragraph as a rich-text label filling the screen less a 25-pixel margin. A
 * Begin button below center loads Level1.
 */
using UnityEngine;

public class Prologo : MonoBehaviour {
	public GUIStyle parrafo;
	/// <summary>
	/// The story's count of 20 matches GameScript's starting vidas.
	/// </summary>
	private string parrafo1="En un intento por animar a la party, Vampirita y sus secuaces"
			+" de otras actividades han organizado una carrera hasta el escenario."+
			" Para motivar a la gente a participar, Vampirita prometio camisetas a todos"+
			" aquellos que llegasen hasta el escenario."+
			"Sin embargo, lo que Vampirita no tuvo en cuenta, es que solo quedaban "+
			"20 camisetas en el almacen. Si los participantes se enterasen,"+
			" se podria desencadenar la mayor rebelion de las sillas jamas vista"+
			" en en la Euskal. Hasta Peluchito se uniria."+
			"Para evitar que esto suceda, los miembros del Staff han llamado a sus"+
			" amigos participantes para que detengan a los frikis de las camisetas."+
			" ¿Seran capaces de detenerlos?";
	
	void OnGUI(){
		parrafo.richText=true;
		// richText is enabled on the style first, so any markup in the paragraph is applied.
		GUI.Label(new Rect(25, 25, Screen.width-50, Screen.height-50), parrafo1,parrafo);
		if(GUI.Button(new Rect(Screen.width/2-100,Screen.height/2+250, 200, 60), "Begin")){
			Application.LoadLevel("Level1");
		}
	}
}
