using UnityEngine;

/// <summary>
/// Shows one blip for each burning building, placed by its offset from the ambulance.
/// </summary>
public class radar : MonoBehaviour {

	public Transform ambulancia;
	/// <summary>
	/// The blips, one for each building that can burn at once; the unused ones stay hidden.
	/// </summary>
	public GameObject[] puntos;
	/// <summary>
	/// Radar units per world unit.
	/// </summary>
	public float escala = 1f;

	private ManagerEdificioIncendiandose[] edificios = new ManagerEdificioIncendiandose[0];

	void Update () {

		for( int i = 0; i < edificios.Length; i++ )
		{
			Vector3 distancia = edificios[ i ].transform.position - ambulancia.position;
			puntos[ i ].transform.localPosition = new Vector3( distancia.x, distancia.z, 0 ) * escala;
		}
	}

	/// <summary>
	/// Takes the burning buildings anew; with false the radar shows none.
	/// </summary>
	public void BuscarNuevosObjetosDinamicos( bool buscar ){

		edificios = System.Array.FindAll( FindObjectsOfType<ManagerEdificioIncendiandose>(), e => buscar && e.Incendiandose );
		for( int i = 0; i < puntos.Length; i++ )
		{
			puntos[ i ].SetActive( i < edificios.Length );
		}
		Update();
	}
}
