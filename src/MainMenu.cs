/*
 * Menu button handlers: each loads a scene by path, except BtnQuit, which logs and quits
 * (Application.Quit has no effect in the editor).
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }


    public void BtnStrat()
    {
        SceneManager.LoadScene("Scenes/WXM");
    }

    public void BtnHelp()
    {
        SceneManager.LoadScene("Scenes/Help");
    }

    public void BtnQuit()
    {
        Debug.Log("Quit game");
        Application.Quit();
    }

    public void Btnreturn()
    {
        SceneManager.LoadScene("Scenes/MainMenu");
    }

}
