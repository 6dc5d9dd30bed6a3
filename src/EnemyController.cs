using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Moves left at a constant speed set once in Start; it keeps that speed unless physics changes it.
/// </summary>
public class EnemyController : MonoBehaviour
{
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
            Destroy(this.gameObject);
        }

        // These checks are independent ifs, so a Destroyer hit still lets the later tags be tested
        // in the same call.
        if(other.gameObject.tag=="Player"){
          SceneManager.LoadScene("Dead2");
        }

        if(other.gameObject.tag=="Final"){
        SceneManager.LoadScene("Credits");
        }
    }
}
