/*
 * Loads scenes by name through public methods meant to be called from elsewhere, such as UI
 * buttons. After Dead1 or Dead2 has run, pressing Space returns to the Menu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour
{
    public bool restart;
    public void Bosque(){
        SceneManager.LoadScene("Bosque");
    } 
    public void Credits(){
        SceneManager.LoadScene("Credits");
    }
    
    public void Menu(){
        SceneManager.LoadScene("Menu");
       
    } 
    public void Dead1(){
        SceneManager.LoadScene("Dead1");
        restart = true;
    } 

    public void Huir1(){
        SceneManager.LoadScene("Huir1");
    }

    public void VolverBosque(){
        SceneManager.LoadScene("VolverBosque");
    }

    public void RodearBosque(){
        SceneManager.LoadScene("Platform");
    }

    public void Dead2(){
        SceneManager.LoadScene("Dead2");
        restart = true;
    } 

    public void Bosque2(){
        SceneManager.LoadScene("Bosque2");
    }
    public void Juego2(){
        SceneManager.LoadScene("Platform 2");
    }


    void Update()
    {
        // Within this class, restart is set true only by Dead1 and Dead2, so Space does nothing
        // until one of them has run on this instance.
        if(Input.GetKeyDown(KeyCode.Space) && restart){
            SceneManager.LoadScene("Menu");
        }
    }

    public void Esit(){
        Application.Quit();
    }
}
