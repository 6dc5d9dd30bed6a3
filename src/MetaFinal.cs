using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Video;

/// <summary>
/// Moving finish line: the player reaching it goes to "Bosque2", while "Lobos" reaching it first
/// ends in the credits.
/// </summary>
public class MetaFinal : MonoBehaviour
{
    /// <summary>
    /// A slow 3.25 units per second gives the player time to reach it before the wolves do.
    /// </summary>
    public float velocity = 3.25f;
    private Rigidbody2D rb2d;
    
    // Start is called before the first frame update
    void Start()
    {
        // Save the reference of the Rigidbody2D attached to the Player
        rb2d = GetComponent<Rigidbody2D>();

        // Set the velocity of the sprite (move to the left with the desired speed).
        rb2d.velocity = Vector2.left * velocity;

    }
    

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.tag=="Player"){
          SceneManager.LoadScene("Bosque2");
        }

        if(other.gameObject.tag=="Lobos"){
          SceneManager.LoadScene("Credits");
        }
    }
}
