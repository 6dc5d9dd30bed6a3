using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// Intro object that drifts left and returns to the menu when it reaches the Destroyer.
/// </summary>
public class Intro : MonoBehaviour
{
    /// <summary>
    /// At 19.4 units per second, the distance to the Destroyer sets how long the intro lasts.
    /// </summary>
    public float velocity = 19.4f;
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
        if(other.gameObject.tag=="Destroyer"){
            SceneManager.LoadScene("Menu");
        }

        
    }
}
