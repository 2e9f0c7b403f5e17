/*
 * Holds one scene-wide manager that shows and hides UI objects, moves between scenes by build
 * index and picks the ending from Logic's karma count. Player, dinos and move call it to start,
 * end and restart rounds. Logic and PlayDetectBAD call it to hide the choice buttons and to leave
 * a video scene. Keys P and L restart the scene or open the main menu on any frame, and scene 17
 * shows the ending chosen by Total.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    [Header("GAMES")]
    [SerializeField] private GameObject gameOverText;
    [SerializeField] private GameObject startGameText;
    [SerializeField] private GameObject score;
    public bool isGameOver;

    [Header("MainMenu")]
    [SerializeField] private GameObject mainMenuText;
    [SerializeField] private GameObject creditsText;

    [Header("Videos")]
    [SerializeField] private GameObject BootonGood;
    [SerializeField] private GameObject BootonBad;



    [Header("Videos")]
    [SerializeField] private GameObject EndingVerryGood;
    [SerializeField] private GameObject EndingGood;
    [SerializeField] private GameObject EndingBad;
    [SerializeField] private GameObject EndingVerryBad;

    private static GameManager instance;
    public static GameManager Instance => instance;

    private int index;

    public Logic _karma;

    /// <summary>
    /// The first instance becomes Instance; any later one destroys its own GameObject, so Instance
    /// keeps pointing at the first.
    /// </summary>
    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(this.gameObject);
        }
    }

    private void Update()
    {
        
        // The index is read again each frame so the ending check below follows whichever scene is
        // loaded.
        index  = SceneManager.GetActiveScene().buildIndex;

        if (Input.GetKeyDown(KeyCode.P))
        {
            RestartGame();
        }

        if (Input.GetKeyDown(KeyCode.L))
        {
            MainMenu();
        }

        // Total runs every frame in scene 17, which keeps the ending objects in step with the
        // current karma.
        if (index == 17)
        {
            Total();

            
        }


    }

    public void GameOver()
    {
        isGameOver = true;
        gameOverText.SetActive(true);
    }

    public void StartGameApear() 
    {
        isGameOver = false;
        startGameText.SetActive(true);
        if(score != null)
        {
            score.SetActive(true);
        }
        
    }

    public void StartGameRemove()
    {
        isGameOver = true;
        startGameText.SetActive(false);
    }

    

    public void RestartGame()
    {
        index = SceneManager.GetActiveScene().buildIndex;
        SceneManager.LoadScene(index);
    }

    /// <summary>
    /// Skips one scene: from build index 4 it loads 6.
    /// </summary>
    public void IndexLoadLevel(int _suma)
    {
        index = SceneManager.GetActiveScene().buildIndex;
        index++;
        index++;
        SceneManager.LoadScene(index);

    }

    /// <summary>
    /// Loads the next scene by build index, for example 4 to 5; Player and dinos call this when a
    /// round is won.
    /// </summary>
    public void IndexLoadLevelBad()
    {
        index = SceneManager.GetActiveScene().buildIndex;
        index++;
        SceneManager.LoadScene(index);
    }

    /// <summary>
    /// Logic's good flag picks the branch: true loads build index +2 and false loads +1. From scene
    /// 3, a good choice goes to 5 and any other to 4.
    /// </summary>
    public void LoadGame()
    {
        

        if (!_karma.good) 
        {
            print("no");
            index = SceneManager.GetActiveScene().buildIndex;
            index++;
            SceneManager.LoadScene(index);
        }
        if (_karma.good)
        {
            print("si");
            index = SceneManager.GetActiveScene().buildIndex;
            index++;
            index++;
            SceneManager.LoadScene(index);
        }
        
    }

    /// <summary>
    /// Karma is cleared before leaving so that a later run starts from zero, and scene 18 is loaded
    /// directly by its index.
    /// </summary>
    public void Credits()
    {
        _karma.deleteData();
        SceneManager.LoadScene(18);
    }


    public void MainMenu()
    {
        _karma.deleteData();
        SceneManager.LoadScene(0);
    }

    public void Quit()
    {
        _karma.deleteData();
        Application.Quit();
    }

    public void Buttons()
    {
        BootonGood.SetActive(true);
        BootonBad.SetActive(true);
    }

    public void ButtonsRemove()
    {
        BootonGood.SetActive(false);
        BootonBad.SetActive(false);
    }

    /// <summary>
    /// Exactly 8 shows the best ending. 5 and up, including values above 8, shows the good one, 2
    /// to 4 the bad one, and 0 or 1 the worst. Below zero no branch matches and the objects keep
    /// their current state. Each branch hides the other three.
    /// </summary>
    public void Total() 
    {
        if (_karma._karma== 8)
        {
            EndingVerryGood.SetActive(true);
            EndingGood.SetActive(false);
            EndingBad.SetActive(false);
            EndingVerryBad.SetActive(false);
            return;
        }
        if (_karma._karma >= 5)
        {
            EndingGood.SetActive(true);
            EndingVerryGood.SetActive(false);
            EndingBad.SetActive(false);
            EndingVerryBad.SetActive(false);
            return;
        }
        if (_karma._karma >= 2)
        {
            EndingBad.SetActive(true);
            EndingGood.SetActive(false);
            EndingVerryGood.SetActive(false);
            EndingVerryBad.SetActive(false);
            return;
        }
        if (_karma._karma >= 0)
        {
            EndingVerryBad.SetActive(true);
            EndingGood.SetActive(false);
            EndingBad.SetActive(false);
            EndingVerryGood.SetActive(false);
        }
        
    }

    IEnumerator Wait() 
    { 
        yield return new WaitForSeconds(5);
    }

   
}
