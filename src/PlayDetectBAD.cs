/*
 * Starts the VideoPlayer on this object and, when the video reaches its end, either shows the
 * choice buttons or lets GameManager load the next scene. The choise and game flags pick the
 * handler. With both set, both handlers run; with neither set, CheckOver is used.
 */
using UnityEngine;
using UnityEngine.Video;

public class PlayDetectBAD : MonoBehaviour
{
    [SerializeField] private VideoPlayer video;
    [SerializeField] private bool choise;
    [SerializeField] private bool game;

    private Logic _karma;

    private void Awake()
    {
        _karma = FindObjectOfType<Logic>();
    }

    private void Start()
    {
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
    /// CheckOver and LoadGame make the same call, so both routes pick the next scene by Logic's
    /// good flag.
    /// </summary>
    private void CheckOver(VideoPlayer vp) 
    {
        GameManager.Instance.LoadGame();
    }
    private void buttonActivate(VideoPlayer vp)
    {
        GameManager.Instance.Buttons();
    }

    private void LoadGame(VideoPlayer vp)
    {
        GameManager.Instance.LoadGame();
    }

}
