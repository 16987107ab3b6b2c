/*
 * Sends the player to scene 0 when no DataManager object exists, and loads other scenes by name.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ChangeScene : MonoBehaviour {

    // Use this for initialization
    void Start () {
        if (GameObject.Find("DataManager") == null)
        {
            SceneManager.LoadScene(0);
        }
    }

    public void GoToScene(string sceneName)
    {
       SceneManager.LoadScene(sceneName);
    }
}
