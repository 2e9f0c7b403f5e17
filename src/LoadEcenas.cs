using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
public class LoadEcenas : MonoBehaviour
{
    public int _karmabueno;
    public int _karmamalo;
    public int _karmama;

   private void Start()
    {
        // _karmama is recomputed every frame from the two counters, so values set on it directly
        // are overwritten on the next Update.
        _karmama = _karmabueno + _karmamalo;
    }
   private void Update() 
    {
        _karmama = _karmabueno + _karmamalo;
    }
    public void DesicionBuena()//Solo es un pequeño documento de resultado pra viisualizar cuanto es el efecto mariposa
    {
        _karmabueno++;        
    }
    public void DesicionMala()//Solo es un pequeño documento de resultado pra viisualizar cuanto es el efecto mariposa
    {
        // Both choice handlers change only _karmabueno, so _karmamalo stays at whatever the
        // Inspector sets.
        _karmabueno--;        
    }
    public void _Creditos()
    {
        StartCoroutine(Creditos());
    }
    IEnumerator Creditos()//Carga la escena de creditos y al terminar ella el meenuu principal
    {
    DontDestroyOnLoad(this);
    SceneManager.LoadScene("Creditos");
    yield return new WaitForSeconds(5);
    if (SceneManager.GetActiveScene().name == "Creditos")
    SceneManager.LoadScene("MenuInicio");
    Destroy(gameObject);
    }
        
}
