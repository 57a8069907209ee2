/*
 * Turns off every NGUI UIAnchor and UIStretch under this object one second after start, so they
 * stop repositioning widgets. When the screen orientation changes, Update turns them back on so
 * they lay out again, then turns them off after another second.
 */
using UnityEngine;

public class QuitarAnchorStretchNGUI : MonoBehaviour {


    UIAnchor[] anchors;
    UIStretch[] stretches;
    private ScreenOrientation screenOrientationAntes;
    private ScreenOrientation screenOrientationActual;

	void Start () {
        anchors = GetComponentsInChildren<UIAnchor>();
        stretches = GetComponentsInChildren<UIStretch>();
        Invoke("QuitarStretchAnchor", 1.0f);

        screenOrientationAntes = screenOrientationActual = Screen.orientation;
	}

    void QuitarStretchAnchor()
    {
        for (int i = 0; i < anchors.Length; i++)
        {
            // Skips entries whose component has since been destroyed.
            if (anchors[i] != null)
            {
                anchors[i].enabled = false;
            }
        }

        for (int i = 0; i < stretches.Length; i++)
        {
            if (stretches[i] != null)
            {
                stretches[i].enabled = false;
            }
        }
    }

    void PonerStretchAnchor()
    {
        for (int i = 0; i < anchors.Length; i++)
        {
            if (anchors[i] != null)
            {
                anchors[i].enabled = true;
            }
        }

        for (int i = 0; i < stretches.Length; i++)
        {
            if (stretches[i] != null)
            {
                stretches[i].enabled = true;
            }
        }


        Invoke("QuitarStretchAnchor", 1.0f);
    }

    void Update()
    {
		screenOrientationActual = Screen.orientation;

        // Checked every frame; the stored orientation is updated after re-enabling, so each change
        // triggers only once.
        if (screenOrientationAntes != screenOrientationActual)
        {
            PonerStretchAnchor();
            screenOrientationAntes = screenOrientationActual;
        }
    }

}
