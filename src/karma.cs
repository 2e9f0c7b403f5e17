/*
 * Keeps good and bad decision counts and a net total, saves them to PlayerPrefs every frame, and
 * sets good when good decisions are at least as many as bad. The object survives scene loads, and
 * Start clears the counts after reading them, so each run begins at zero. It writes the same
 * "karma" key as Logic.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class karma : MonoBehaviour
{
    

    public int _karmabueno;
    public int _karmamalo;
    public int _karmama;
    public int _total;
    public int Index;

    public bool good;

    private void Start()
    {
        DontDestroyOnLoad(this);

        _karmabueno = PlayerPrefs.GetInt("karmaBueno");
        _karmamalo = PlayerPrefs.GetInt("karmaMalo");
        _total = PlayerPrefs.GetInt("karma");
        

        deleteData();

    }

    private void Update()
    {
        guardardatos();

        // A tie counts as good: 2 good and 2 bad set good to true.
        if(_karmabueno >= _karmamalo)
        {

            good = true;
        }
        if (_karmamalo > _karmabueno)
        {
            good = false;
        }
    }

    public void DesicionBuena() 
    {
        _karmabueno++;
        _total++;
    }

    public void DesicionMala() 
    {
        // Bad decisions raise _karmamalo and lower _total, so _total stays the net of the two.
        _karmamalo++;
        _total--;
    }

    public void guardardatos()
    {

        PlayerPrefs.SetInt("karmaBueno", _karmabueno);
        PlayerPrefs.SetInt("karmaMalo", _karmamalo);
        PlayerPrefs.SetInt("karma", _total);
        PlayerPrefs.Save();
    }

    public void deletekarma()
    {
        _karmabueno = 0;
        _karmamalo = 0;
    }

    public void deleteData()
    {
        _karmabueno = 0;
        _karmamalo = 0;
        _total = 0;

    }

}
