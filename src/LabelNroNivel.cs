/*
 * Sets the label to the level prefix text plus the loaded scene's build index.
 */
using UnityEngine;

public class LabelNroNivel : MonoBehaviour {

    void Start()
    {
        GetComponent<UILabel>().text = CadenaMensajes.nroLevel + Application.loadedLevel.ToString();
    }

}
