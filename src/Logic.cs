/*
 * Tracks the player's choices as a good count and a negative bad count, saves them to PlayerPrefs
 * every frame, and switches the choice scene's objects when a button is pressed. GameManager reads
 * good to pick the next scene and reads _karma to pick the ending.
 */
using UnityEngine;

public class Logic : MonoBehaviour
{
    [Header("Elecciones")]
    [SerializeField] GameObject goodChoise;
    [SerializeField] GameObject badChoise;
    [SerializeField] GameObject ecenap;

    public int choises;
    public int GoodBad;

    public int _karmabueno;
    public int _karmamalo;
    public int _karma;

    public bool good;

    public void Start()
    {

        _karmabueno = PlayerPrefs.GetInt("valorx", 0);
        _karmamalo = PlayerPrefs.GetInt("valory", 0);
        _karma = PlayerPrefs.GetInt("karma");

        // Bad choices decrement _karmamalo, so the sum is the net score: 3 good and 1 bad give 3 +
        // (-1) = 2.
        _karma = _karmabueno + _karmamalo;

    }

    private void Update()
    {
        
        // Because the save runs before the sum is recomputed, the value stored under "karma" is
        // the previous frame's total.
        guardardatos();

        _karma = _karmabueno + _karmamalo;
    }

    public void addGood()
    {
        // Unlike addGoodG, this clears good, so LoadGame advances one scene instead of two.
        good = false;
        GameManager.Instance.ButtonsRemove();
        goodChoise.SetActive(true);  
        ecenap.SetActive(false);
        _karmabueno++;
       
    }

    public void addBad()
    {
        _karmamalo--;
        good = false;
        GameManager.Instance.ButtonsRemove();
        ecenap.SetActive(false);
        badChoise.SetActive(true);
    }

    public void guardardatos()
    {

        PlayerPrefs.SetInt("valorx", _karmabueno);
        PlayerPrefs.SetInt("valory", _karmamalo);
        PlayerPrefs.SetInt("karma", _karma);
        PlayerPrefs.Save();
    }

    public void deleteData() 
    {
        // The cleared fields are saved at once, as no Update may follow before the scene changes.
        _karmabueno = 0;
        _karmamalo = 0;
        _karma = 0;
        guardardatos();
    }

    public void addBadG()
    {
        _karmamalo--;
        good = false;
        GameManager.Instance.ButtonsRemove();
        ecenap.SetActive(false);
        badChoise.SetActive(true);
    }
    public void addGoodG()
    {
        good = true;
        GameManager.Instance.ButtonsRemove();
        goodChoise.SetActive(true);
        ecenap.SetActive(false);
        _karmabueno++;
    }


}
