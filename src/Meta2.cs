using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Finish marker that loads "Platform 1" when the Destroyer touches it.
/// </summary>
public class Meta2 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.tag=="Destroyer"){
             SceneManager.LoadScene("Platform 1");
        }
    }
}
