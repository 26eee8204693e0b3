using UnityEngine;

/// <summary>
/// Character movement, walk animations, gravity and jumping through the CharacterController.
/// </summary>
public class PlayerMovement : MonoBehaviour
{
    public Animator animator;
    public CharacterController controller;
    public float speed = 12f;//Determine la vitesse de déplacement du body
    public float gravity = -9.81f;// Determine la variation de gravité de multiplication, plus se chiffre est gros, plus vite il tombe
    public float groundDistance = 0.4f;// Determine la distance du groundCheck
    public float jumpHeigh = 3f;//Determine la hauteur du saut
    Vector3 velocity;
    public Transform groundCheck;//Création d'un objet invisible sous les pieds
    public LayerMask groundMask;// Permet un ajout de tag pour le grounCheck
    bool isGrounded;// Verification que le body est sur le sol

    // Update is called once per frame
    void Update()
    {   
        if(Input.GetAxis("Vertical")>0)
        {
            animator.SetBool("isWalking", true);

        }
        else
        {
            animator.SetBool("isWalking", false);

        }
        if (Input.GetAxis("Vertical") < 0)
        {
            animator.SetBool("isWalkingBack", true);

        }
        else
        {
            animator.SetBool("isWalkingBack", false);

        }
        if (Input.GetAxis("Horizontal") < 0)
        {
            animator.SetBool("isStrafingLeft", true);

        }
        else
        {
            animator.SetBool("isStrafingLeft", false);

        }
        if (Input.GetAxis("Horizontal") > 0)
        {
            animator.SetBool("isStrafingRight", true);

        }
        else
        {
            animator.SetBool("isStrafingRight", false);

        }
        //Vérification si le ground check est sur les pieds, l'endroit, la distance (plus c'est haut plus c'est grand, A megaphone) et le layermask pour les tags.
        isGrounded = Physics.CheckSphere(groundCheck.position, groundDistance, groundMask);

        // Small downward speed keeps the controller pressed to the ground instead of building fall
        // speed while standing.
        if (isGrounded && velocity.y<0) 
        {
            velocity.y = -2f;//Decalage entre le body et le sol.
        }

        float x = Input.GetAxis("Horizontal");// Fonction calcul de la variation Horizontale du body lorsqu'il avance.
        float z = Input.GetAxis("Vertical");// Fonction calcul de la variation Verticale du body lorsqu'il avance
        Vector3 move = transform.right * x + transform.forward * z;// 3D movement, Droite/Gauche/Devant/Derrière
        controller.Move(move* speed * Time.deltaTime);//Vitesse et échelle de temps de la variation
        if (Input.GetButtonDown("Jump")&& isGrounded)//Verifie si le body est par terre et que le input jump à été appuyé.
        {
            // v = sqrt(h * -2 * g): with h 3 and g -9.81 the take-off speed is about 7.67.
            velocity.y = Mathf.Sqrt(jumpHeigh * -2f * gravity);//Calcul de la hauteur du jump avec la physique de gravité.
        }
        // Gravity is applied every frame and multiplied by deltaTime twice in total, giving
        // acceleration rather than constant speed.
        velocity.y += gravity * Time.deltaTime;//variation génerée par la gravité

        controller.Move(velocity * Time.deltaTime);//Verifie le sol avec la variation générée par la gravité.
    }
}
