using UnityEngine;

/// <summary>
/// First-person camera: pitches the camera and yaws the player body from mouse input.
/// </summary>
public class MouseLook : MonoBehaviour
{
    public float mouseSensitivity = 100f;//Gère la sensibilité de la souris
    public Transform playerBody; //transform du player
    float xRotation = 0f;//calcul linear de l'angle de la camera en x
    // Start is called before the first frame update
    void Start()
    {
        Cursor.lockState = CursorLockMode.Locked; //Lock le cursor au centre de l'écran
    }
    private void Awake()
    {
           // Read in Awake, before any Update; the main menu saves "sensi" every frame, 1 on a
           // first run.
           mouseSensitivity = PlayerPrefs.GetFloat("sensi");
    }
    // Update is called once per frame
    void Update()
    {
        float mouseX = Input.GetAxis("Mouse X") * mouseSensitivity * Time.deltaTime; //La variable pour le mouvement en X
        float mouseY = Input.GetAxis("Mouse Y") * mouseSensitivity * Time.deltaTime; //la variable pour le mouvement en Y
        xRotation -= mouseY;
        // Pitch is clamped between -80 and 60 degrees so the camera cannot flip over.
        xRotation = Mathf.Clamp(xRotation, -80, 60);
        transform.localRotation = Quaternion.Euler(xRotation, 0, 0);
        playerBody.Rotate(Vector3.up * mouseX);
        //code pour les 3 lignes ci dessus: 
        //Get la valeur du mouse X axis * la sensibilité * la frame par seconde
        //Set la variable xRotation à -mouSex (-mouseX=pour invert l'axis Y)
        //Clap xRotation (limit), max  to down -80 up 60
        //l'axis en (x) prend la valeur de xRotation
        //Le body du player se tourne de la valeur de mouseX
    }
}
