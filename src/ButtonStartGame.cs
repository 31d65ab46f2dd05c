/*
 * Loads build-index scene 1 when a UI button calls StartGame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonStartGame : MonoBehaviour
{
    
    public void StartGame(){
        SceneManager.LoadScene(1);
    }
}
