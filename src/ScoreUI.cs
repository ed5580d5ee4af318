using UnityEngine;
using UnityEngine.UI;

public class ScoreUI : MonoBehaviour
{
    public Text scoreText;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Looks up the player every frame; fails if no object is tagged Player.
        scoreText.text = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>().WinCounter.ToString();
    }
}
