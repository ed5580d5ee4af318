/*
 * Pulls this Rigidbody toward its parent on the flat plane each physics step, and loads
 * TitleScreen on touching a Player-tagged object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FollowerController : MonoBehaviour
{
    public float Speed = 50;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Called once per physics step
    void FixedUpdate()
    {
        var parent = transform.parent.transform.position;
        parent = new Vector3(parent.x, 0 , parent.z);
        var child = transform.position;
        child = new Vector3(child.x, 0, child.z);
        // Unnormalised, so force scales with distance: a 2-unit gap at Speed 50 gives 100.
        var targetDir = parent - child;
        gameObject.GetComponent<Rigidbody>().AddForce(targetDir * Speed);
    }

    void OnCollisionEnter(Collision other)
    {
        if(other.gameObject.tag == "Player")
        {
            SceneManager.LoadScene("TitleScreen");
        }
    }
}
