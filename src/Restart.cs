/*
 * Button handlers: reload scene index 1, or end the running process at once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Restart : MonoBehaviour
{
    public void OnClickRestart(){
        SceneManager.LoadScene(1);
    }

    public void OnClickExit(){
        System.Diagnostics.Process.GetCurrentProcess().Kill();
    }
}
