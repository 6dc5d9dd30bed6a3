using UnityEngine;
using UnityEngine.SceneManagement;


/// <summary>
/// Mirror of EnemyController that moves right and only kills the "Player2" tag.
/// </summary>
public class EnemyController2 : MonoBehaviour
{
    public float velocity = 19.4f;
    private Rigidbody2D rb2d;
    // Start is called before the first frame update
    void Start()
    {
        // Save the reference of the Rigidbody2D attached to the Player
        rb2d = GetComponent<Rigidbody2D>();

        // Set the velocity of the sprite (move to the left with the desired speed).
        rb2d.velocity = Vector2.right * velocity;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.tag=="Destroyer"){
            Destroy(this.gameObject);
        }

        // Loads "Dead1", while EnemyController's "Player" hit loads "Dead2".
        if(other.gameObject.tag=="Player2"){
          SceneManager.LoadScene("Dead1");
        }

        
    }

}
