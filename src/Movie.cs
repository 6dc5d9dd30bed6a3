using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Video;

public class Movie : MonoBehaviour
{
    public double time;
    public double currentTime;

    // Start is called before the first frame update
    void Start()
    {
        // Playback time in seconds at which the application quits.
        time = 16.34f;
    }

    // Update is called once per frame
    void Update()
    {
        // Uses >= rather than equality because frames rarely land on the exact time.
        currentTime = this.gameObject.GetComponent<VideoPlayer>().time;
        if(currentTime>=time){
            Application.Quit();
        }

        
    }
}
