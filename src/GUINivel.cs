/*
 * Drives one level button on the level-select screen. It restores the level's locked state,
 * completion flag and star count from PlayerPrefs, then shows the locked or unlocked sprite and
 * the earned stars. On press it either loads the level or tries to unlock it. Start must run
 * first, because it builds the per-level keys and finds the managers and star images that the
 * other methods use. Cargar writes its values straight back, so on first run the defaults become
 * stored values.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GUINivel : MonoBehaviour
{

    private ManagerSeleccionNivel managerMenu;
    public Sprite spriteTexturaBloqueado;
    public Sprite spriteTexturaDesbloqueado;
    public string nombreNivel = "Escena_Ciudad_01_build";
    public int nroNivel = 1;



    private int bloqueado;
    private int cantEstrellas;
    private Image imagen;
    /// <summary>
    /// Static, so all level buttons share one reference, and each Start reassigns it.
    /// </summary>
    private static ManagerNiveles managerNiveles;

    private int fueSuperado;

    private ManagerSeleccionNivel_Tutorial managerMenuTutorial = null;


    private string claveNivelBloqueado = "ESTA_BLOQUEADO";
    private string claveCantEstrellas = "_CANT_ESTRELLAS";
    private string claveNivelSuperado = "_NIVEL_SUPERADO";


    private Image[] estrellas;

    void Start()
    {
        // Appends the level number so each button gets its own keys; level 3, for example, reads
        // _CANT_ESTRELLAS3.
        claveCantEstrellas += nroNivel.ToString();
        claveNivelBloqueado += nroNivel.ToString();
        claveNivelSuperado += nroNivel.ToString();

        managerNiveles = GameObject.FindGameObjectWithTag("MANAGER_NIVEL").GetComponent<ManagerNiveles>();

        imagen = GetComponent<Image>();
        managerMenu = GameObject.FindGameObjectWithTag("MenuPrincipal").GetComponent<ManagerSeleccionNivel>();

        // The first Image returned is treated as the button's own and skipped, and the remaining
        // ones are the star slots, in hierarchy order.
        Image[] estrellasArray = GetComponentsInChildren<Image>();
        estrellas = new Image[estrellasArray.Length - 1];

        for (int i = 0; i < estrellas.Length; i++)
        {
            estrellas[i] = estrellasArray[i + 1];
        }


        Cargar();


        // Level 1 is never left locked: with no saved key Cargar defaults to locked, so on first
        // run this unlocks and saves it.
        if (nroNivel == 1 && bloqueado == 1)
        {
            bloqueado = 0;
            CambiarImagen(spriteTexturaDesbloqueado);
            Guardar();
            Cargar();
        }
    }

    public void CargarNivel()
    {
        if (bloqueado == 0)
        {
            managerMenu.CargarNivel(nombreNivel);
        }
        else
        {
            // A locked level is only unlocked here, not loaded, so a later press is what loads it.
            if (managerNiveles.PuedeDesbloquearNivel(nroNivel))
            {
                Desbloquear();
            }
        }
    }




    public bool Desbloquear()
    {
        managerNiveles.PuedeDesbloquearOtroNivel(false);
        bloqueado = 0;
        CambiarImagen(spriteTexturaDesbloqueado);
        // Enabling the fade tween plays the unlock effect on the button.
        GetComponent<FadeAlphaTweenUI>().enabled = true;
        Guardar();
        return true;
    }

    void CambiarImagen(Sprite nuevoSprite)
    {
        imagen.sprite = nuevoSprite;
    }


    void Cargar()
    {
        if (PlayerPrefs.HasKey(claveNivelBloqueado))
        {
            bloqueado = PlayerPrefs.GetInt(claveNivelBloqueado);
        }
        else
        {
            bloqueado = 1;
        }


        if (PlayerPrefs.HasKey(claveNivelSuperado))
        {
            fueSuperado = PlayerPrefs.GetInt(claveNivelSuperado);
        }
        else
        {
            fueSuperado = 0;
        }



        if (PlayerPrefs.HasKey(claveCantEstrellas))
        {
            cantEstrellas = PlayerPrefs.GetInt(claveCantEstrellas);
        }
        else
        {
            cantEstrellas = 0;
        }

        if (bloqueado == 1)
        {
            CambiarImagen(spriteTexturaBloqueado);
        }
        else
        {
            CambiarImagen(spriteTexturaDesbloqueado);
        }

        CargarEstrellas();

        Guardar();
    }

    void CargarEstrellas()
    {
        int i = 0;
        int j = 0;

        // Stars show only for a completed level. With 3 slots, cantEstrellas 2 and fueSuperado 1,
        // slots 0 and 1 are shown and the second loop hides slot 2. If the level is not completed,
        // i stays 0 and every slot is hidden.
        if (fueSuperado == 1)
        {
            for (i = 0; i < cantEstrellas; i++)
            {
                estrellas[i].enabled = true;
            }
        }

        for (j = i; j < estrellas.Length; j++) // Apago el reto pendiente
        {
            estrellas[j].enabled = false;
        }
    }

    void Guardar()
    {
        PlayerPrefs.SetInt(claveNivelBloqueado, bloqueado);
        PlayerPrefs.SetInt(claveNivelSuperado, fueSuperado);
        PlayerPrefs.SetInt(claveCantEstrellas, cantEstrellas);

        PlayerPrefs.Save();
    }
}
