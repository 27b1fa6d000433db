/*
 * Toggles a pause menu with Escape, freezing the game by setting Time.timeScale to 0 while the
 * menu is shown. resumeGame and quitScene both restore time to 1, the second also returning to the
 * title scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuManagerLogic : MonoBehaviour
{
    public GameObject menu;
    public GameObject quit;
    public bool birdIsAlive = true;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Escape))
        {

            // This field belongs to this component and is separate from BirdScript.birdIsAlive. It
            // is set on every Escape press, whether the menu opens or closes.
            birdIsAlive = false;
            menu.SetActive(!menu.activeSelf);
            
            // activeInHierarchy is checked, so if a parent object is inactive the menu counts as
            // hidden and time runs at 1.
            if(menu.activeInHierarchy == true)
            {
                Time.timeScale = 0;
            }
            else
            {
                Time.timeScale = 1;
            }
            
        }


    }
    public void quitScene()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene("TitleScreen");
    }
    /// <summary>
    /// This sets the same state as a second Escape press, except that birdIsAlive is left
    /// unchanged.
    /// </summary>
    public void resumeGame()
    {
        Time.timeScale = 1;
        menu.SetActive(false);
    }
}
