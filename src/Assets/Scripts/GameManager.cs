/*
 * While Jump is held, the scene named Main Scene is loaded again each frame, and a Cancel press
 * quits the application.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    [SerializeField] private GameManager m_gameManager;

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButton("Jump"))
        {
            SceneManager.LoadScene("Main Scene");
        }

        if (Input.GetButtonDown("Cancel"))
        {
            Debug.Log("Application Closing...");
            Application.Quit();
        }
    }
}
