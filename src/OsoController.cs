using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Bear that walks left at velocity, then turns right at velocity2 with a trap sound once it
/// touches a "Cepo" trigger.
/// </summary>
public class OsoController : MonoBehaviour
{
    public float velocity = 1f;
    public float velocity2 = 1f;
    private Rigidbody2D rb2d;
    public Animator animator;
    public AudioClip trampa;
    public AudioClip aullido;
    private AudioSource audioplayer;

    // Start is called before the first frame update

    void Start()
    {
        // Save the reference of the Rigidbody2D attached to the Player
        rb2d = GetComponent<Rigidbody2D>();

        // Set the velocity of the sprite (move to the left with the desired speed).
        rb2d.velocity = Vector2.left * velocity;

        // Save the reference of the Animator component
        animator = GetComponent<Animator>();

        // Save the reference of the AudioSource
        audioplayer = GetComponent<AudioSource>();
    }

    /// <summary>
    /// A null state fires no trigger, so calling with no argument leaves the animator unchanged.
    /// </summary>
    public void UpdateState(string state = null)
    {
        // The method SetTrigger triggers the transition
        if (state != null)
        {
            animator.SetTrigger(state);
        }
    }

    public void OnTriggerEnter2D(Collider2D other)
  {
    if(other.gameObject.tag=="Cepo"){
        UpdateState("Cepo");
        // -Vector2.left is Vector2.right, so the bear reverses; with velocity2 = 1 it moves 1 unit
        // per second to the right.
        rb2d.velocity = -Vector2.left * velocity2;
        audioplayer.clip = trampa;
        audioplayer.Play();
        
    }

  }
}
