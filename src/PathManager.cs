/*
 * Builds a steering pathway from the positions of child NodoTrafico objects, and also adds and
 * clears those nodes while in edit mode. GetPathway builds a Vector3Pathway of radius 4 on its
 * first call, taking points in the order GetComponentsInChildren returns them. The result is
 * cached, so nodes added or removed later do not change the returned path.
 */
using UnityEngine;
using UnitySteer;

[ExecuteInEditMode]
public class PathManager : MonoBehaviour
{
	public GameObject modeloNodo;
	
	private IPathway pathway;
	
	private NodoTrafico ultimoNodo;
	
	private int cantNodos;
	
	private float radioPath = 4;
	
	
	
	public IPathway GetPathway ()
	{
		if (pathway == null)
		{
			var points = GetComponentsInChildren<NodoTrafico> ();
			var array = new Vector3[points.Length];
			
			for (int i = 0; i < points.Length; i++)
			{
				array[i] = points[i].transform.position;
			}
			
			pathway = new Vector3Pathway (array, radioPath);
		}
		
		return pathway;
	}
	
	public GameObject AgregarNodo(GameObject _editor_nodo)
	{
		cantNodos++;
		
		var nuevoNodo = (GameObject)Instantiate (modeloNodo);
		nuevoNodo.name = _editor_nodo.name;
		nuevoNodo.transform.parent = transform;
		
		// Both branches copy the editor node's position.
		if(cantNodos == 1)
			nuevoNodo.transform.position = _editor_nodo.transform.position;
		
		else
			nuevoNodo.transform.position = _editor_nodo.transform.position;
		
		// This replaces the name set above; ReiniciarPath sets cantNodos back to 0, so names
		// restart at _Nodo1.
		nuevoNodo.name = "_Nodo" + cantNodos;		
		
		ultimoNodo = nuevoNodo.GetComponent<NodoTrafico>();


		return ultimoNodo.gameObject;
	}
	
	public void ReiniciarPath()
	{
		cantNodos = 0;
		
		var points = GetComponentsInChildren<NodoTrafico> ();
		
		for (int i = 0; i < points.Length; i++)
		{
			DestroyImmediate(points[i].gameObject);
		}
	}
}
