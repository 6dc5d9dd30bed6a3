using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public float alturaSalto; //variable para el margen de gravedad
    bool isGrounded = true; //variable para el estar en el suelo
    public Transform marcadorSuelo; //variable para controlar la longitud hasta el suel
    /// <summary>
    /// Never assigned, so it stays 0 and OverlapCircle tests only the marker point itself.
    /// </summary>
    private float radiomarcadorSuelo; //variable del radio del area de deteccion del ground
    public LayerMask layerSuelo; //variable que contiene los suelos y ayuda el colision
    public Animator animator;
    private AudioSource audioplayer;
    private void FixedUpdate(){//detecta el suelo por tiempo
        // Ground is checked on the physics step so the jump test in Update reads the latest
        // contact.
        isGrounded = Physics2D.OverlapCircle(marcadorSuelo.position, radiomarcadorSuelo, layerSuelo);
    }

    void Start()
    {
        // Save the reference of the Animator component
        animator = GetComponent<Animator>();
        audioplayer = GetComponent<AudioSource>();
    }

    public void UpdateState(string state = null)
    {
        // The method SetTrigger triggers the transition
        if (state != null)
        {
            animator.SetTrigger(state);
        }
    }
     void Update()
    {
        // isGrounded blocks a double jump, since it stays false while the marker is clear of the
        // ground layer.
        if (Input.GetKeyDown(KeyCode.Space) && isGrounded)
        {
             // Keeps the horizontal speed and replaces only the vertical speed, so a jump always
             // reaches the same height.
             GetComponent<Rigidbody2D>().velocity = new Vector2 (GetComponent<Rigidbody2D>().velocity.x, alturaSalto); //velocidad para desplazarse para arriba
            UpdateState("Jump");
        }

    }

    private void OnTriggerEnter2D(Collider2D other)//metodo con los triggers intermedios del player
    {
        // Only the sound plays here; the trap's other effects are handled by the object it hits.
        if(other.gameObject.tag=="Cepo"){ //caso que choque con el cepo se activa el sonido del player

            audioplayer.Play();
        }
    }

  


   
}
