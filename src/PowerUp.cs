using UnityEngine;

public class PowerUp : MonoBehaviour
{
    public AudioClip tumbleWeedSound;
    private AudioSource audioSrc;
    // Start is called before the first frame update
    void Start()
    {
        audioSrc = GetComponent<AudioSource>();        
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            AudioSource.PlayClipAtPoint(tumbleWeedSound, transform.position);
           GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>().AddBall(); // finds player and runs the function
            // Destroying the pickup stops it firing again for the same collision.
            Destroy(gameObject);
        }
    }
}
