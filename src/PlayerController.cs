using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerController : MonoBehaviour
{
    public float Speed = 10;
    public float HatHeight = 2;
    public Transform spawnPos;
    public GameObject FollowerGameObject;
    public GameObject PowerUpObject;
    public GameObject PowerUpSpawnPositions;
    public GameObject LastBall;
    public GameObject NewBall;
    public GameObject CowboyHat;
    public float HatTurnSmoother = 0.1f; // smooths the turning of the cowboy hat
    public float targetAngle;
    private float turnSmoothVelocity;
    private Rigidbody body;

    public Transform cam;

    public int counter;

    public float WinCounter; // every time a ball is aquired this number increases for score and win purposes

    // Start is called before the first frame update
    void Start()
    {
        body = GetComponent<Rigidbody>();
        SpawnPowerUp();
    }

    // Update is called once per frame
    void Update()
    {
        // makes the cowboy hat float above the main ball
        CowboyHat.transform.position = new Vector3(transform.position.x, transform.position.y + HatHeight, transform.position.z);
        //This turns the cowboy hat in the direction that it needs to go
        float angle = Mathf.SmoothDampAngle(CowboyHat.transform.eulerAngles.y, this.targetAngle, ref turnSmoothVelocity, HatTurnSmoother);
        CowboyHat.transform.rotation = Quaternion.Euler(0f, angle, 0f);
    }

    private void FixedUpdate()
    {
        var horizontal = Input.GetAxisRaw("Horizontal");
        var vertical = Input.GetAxisRaw("Vertical");
        Vector3 direction = new Vector3(horizontal, 0, vertical).normalized;
        // Ignores tiny input so the hat keeps its last target angle when idle.
        if (direction.magnitude >= 0.1f)
        {
            // Adding the camera yaw makes input relative to the view, not to world axes.
            targetAngle = Mathf.Atan2(direction.x, direction.z) * Mathf.Rad2Deg + cam.eulerAngles.y; // where the cowboy hat will be turned towards
            Vector3 moveDir = Quaternion.Euler(0f, targetAngle, 0) * Vector3.forward; // turns the forward vector towards the target angle
            body.AddForce(moveDir.normalized * Speed); // physical movement for the cowboy that new balls add to
        }
    }

    public void SpawnPowerUp()//this spawns new powerups
    {
        // Needs PowerUpSpawnPositions to have at least 14 children, since counter runs 0 to 13.
        Instantiate(PowerUpObject, PowerUpSpawnPositions.transform.GetChild(counter).gameObject.transform.position, PowerUpSpawnPositions.transform.GetChild(counter).gameObject.transform.rotation);
        counter += 1;
        // Wraps after the 14th spawn, so positions repeat in the same order.
        if (counter == 14)
        {
            counter = 0;
        }
    }
    public void AddBall() // this function spawns in a new gameobject that follows at the end of the train to give an illusion or movement 
    {
        SpawnPowerUp(); // spawns in a new power up 

        // Each ball needs a spawn point as child 0; the new ball becomes a child too, so it must
        // come after that point.
        var lastBallPos = LastBall.transform.GetChild(0).gameObject; // finds the spawn point attached to the last ball

        // raises the spawn point before the new ball is created there
        lastBallPos.transform.position = new Vector3(lastBallPos.transform.position.x, lastBallPos.transform.position.y+2,lastBallPos.transform.position.z);

        NewBall = Instantiate(FollowerGameObject, lastBallPos.transform.position, lastBallPos.transform.rotation); // creates a  new follower ball at the position of the last ball
        // Parenting builds the trail chain that FollowerController pulls each ball towards.
        NewBall.transform.parent = LastBall.transform; // sets the parent of the new ball to be the last
        LastBall = NewBall; // sets the last ball to be the new one
        
        // Score shown by ScoreUI; one point per pickup.
        WinCounter += 1;
    }       
}
