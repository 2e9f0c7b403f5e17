/*
 * Plays the VideoPlayer on this object at Start and, when the clip reaches its end, calls the
 * GameManager singleton to show the choice buttons when choise is set, or to load the game
 * otherwise.
 */
using UnityEngine;
using UnityEngine.Video;
//Script nque detrecta cuandoun video carga para acrivar el script del efecto mariposa 
public class PlayDetectGOOD : MonoBehaviour
{
    [SerializeField]
    VideoPlayer video;
    [SerializeField]
    bool choise;
    [SerializeField]
    bool game;

    Logic _karma;

    void Awake() 
    {
        _karma = FindObjectOfType<Logic>();//----> busca el script 
    }
    // Start is called before the first frame update
    void Start()
    {
        // Each branch differs only in the handler subscribed to loopPointReached, which fires when
        // the clip finishes.
        if (choise)
        {
            video = GetComponent<VideoPlayer>();
            video.Play();
            video.loopPointReached += buttonActivate;
            Debug.Log("Choise");
        }

        if (game)
        {
            video = GetComponent<VideoPlayer>();
            video.Play();
            video.loopPointReached += LoadGame;
            Debug.Log("Game");
        }

        if (!choise && !game)
        {
            video = GetComponent<VideoPlayer>();
            video.Play();
            video.loopPointReached += CheckOver;
            Debug.Log("Non");
        }







    }
    /// <summary>
    /// CheckOver and LoadGame make the same call, so the game case and the no-flag case end alike.
    /// </summary>
    void CheckOver(VideoPlayer vp)
    {
        GameManager.Instance.LoadGame();
    }
    void buttonActivate(VideoPlayer vp)
    {
        GameManager.Instance.Buttons();
    }

    void LoadGame(VideoPlayer vp)
    {
       GameManager.Instance.LoadGame();
    }
}
