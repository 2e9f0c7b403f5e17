using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
//---> Script para tomar control de todos los eventos que pasab en el minijuego, premite interactuar con el elementos, hace que ganes o pierdas, etc
public class Points : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI _puntuaje_text;
    //----------------> Sprites
    public Sprite _GatoM;
    public Sprite _GatoB;
    public Sprite _hueco;
    public bool _alive;
    public bool _start;
    /// <summary>
    /// Static, so the score is shared by every Points instance; each Awake starts it again at 0.
    /// </summary>
    private static int puntajeTotal;
    public Sprite[]_sprites;
     private SpriteRenderer spriteRenderer;
    private float tiempoEntreCambios = 1f;
    void Awake()
    {
        _alive = true;
        _start = false;
        puntajeTotal = 0;
    }

     // Start is called before the first frame update
    void Start()
    {
       //----------> Sprites
       spriteRenderer = GetComponent<SpriteRenderer>();
       StartCoroutine(CambiarColorAleatorioBlancoNegro());
    }
    IEnumerator CambiarColorAleatorioBlancoNegro()
    {
        while (true) // El programa continuará cambiando los colores indefinidamente
        {
        
            // Random.Range with int bounds excludes the upper bound, so any index in the array can
            // be picked; an empty array throws here.
            spriteRenderer.sprite = _sprites[Random.Range(0,_sprites.Length)];

            yield return new WaitForSeconds(tiempoEntreCambios); // Esperar el tiempo definido entre cada cambio de color
        }
    }

    // Update is called once per frame
    void Update()
    {
        //--------->>>>>>> Logica de los gatos
        if (!_alive)
        {
            
            Time.timeScale = 0;

            if (Input.GetMouseButtonDown(0))
            {
                GameManager.Instance.RestartGame();
            }
        }

        if (_alive)
        {
            // The game stays paused until the first click sets _start, then runs at normal speed.
            Time.timeScale = 0;

            
            if(_start)
            {
                Time.timeScale = 1;
                spriteRenderer = GetComponent<SpriteRenderer>();
                
                // The custom format keeps the literal text and replaces 0 with the score; 7 shows
                // as "Socre:  7", and negatives get a minus sign.
                _puntuaje_text.text = puntajeTotal.ToString("Socre:  0");
                
                Win();
                Lose();
            }

            if(!_start)
            {
             GameManager.Instance.StartGameApear();
             

                if (Input.GetMouseButton(0))
                {
                _start = true;
                GameManager.Instance.StartGameRemove();
                }
            }
            
        }
    }

    private void OnMouseDown()
    {
        // Sprites are compared by reference, so only the exact assets assigned in the Inspector
        // count as hits.
        if (spriteRenderer.sprite == _GatoM)
        {
            puntajeTotal++;
            spriteRenderer.sprite = _hueco;
        }
        else if (spriteRenderer.sprite == _GatoB)
        {
            puntajeTotal--;
            spriteRenderer.sprite = _hueco;
        }
    }
    void Win()
    {    
        // Win is checked before Lose each frame; reaching 30 ends the game, while going below -10
        // loads the scene two ahead and pauses.
        if (puntajeTotal >= 30)
        {
          GameManager.Instance.GameOver();
          _alive = false;
        }
    }
    void Lose()
    {
        if (puntajeTotal < -10)
        {
            GameManager.Instance.IndexLoadLevel(0);///A demas corta la forma en la que gana
            Time.timeScale = 0;
            _alive = false;
        }
        
    }
}
