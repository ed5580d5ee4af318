// The start: lays out each scene in code and runs its frames.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Example
{
    /// <summary>
    /// Name of the open scene; Type runs frames only while it is "InsideSaloon".
    /// </summary>
    public static string scene;
    /// <summary>
    /// Set only when the saloon opens, so in menu scenes it still holds the last saloon's player,
    /// or null before any.
    /// </summary>
    public static PlayerController player;
    /// <summary>
    /// Objects that have already had Start. HashSet.Add is true only the first time, so Frame uses
    /// it to pick out new objects. It is never cleared.
    /// </summary>
    private static readonly HashSet<GameObject> started = [];

    public static void Main()
    {
        Open("TitleScreen");
        while (!Application.quit && Console.ReadLine() is string line)
        {
            Type(line);
        }
    }

    public static void Open(string sceneName)
    {
        Console.WriteLine(scene = sceneName);
        // Clearing the pending request first keeps Type from reopening the scene that was just
        // opened.
        SceneManager.requested = null;
        GameObject.openScene.Clear();
        if (scene != "InsideSaloon")
        {
            // Every scene but the saloon gets only this one object, which Type then reaches as
            // openScene[0].
            new GameObject().AddComponent<MainMenu>();
            return;
        }
        // A ball, with its spawn point behind it as child 0.
        var ball = new GameObject();
        ball.AddComponent<Rigidbody>();
        ball.AddComponent<Collider>();
        new GameObject { transform = { position = new Vector3(-1.5f, 0, 0), parent = ball.transform } };
        // Copied before the tag and PlayerController are added, so the follower template has the
        // body, the collider and the spawn point but no "Player" tag, which Frame needs in order
        // to test it for contact.
        var follower = GameObject.Instantiate(ball, default, default);
        follower.AddComponent<FollowerController>();
        ball.tag = "Player";
        player = ball.AddComponent<PlayerController>();
        player.LastBall = ball;
        player.FollowerGameObject = follower;
        // A yaw of 90 turns forward (0,0,1) into (1,0,0): x = 0 cos90 + 1 sin90 = 1, and z = 1
        // cos90 - 0 = 0.
        player.cam = new GameObject { transform = { rotation = Quaternion.Euler(0, 90, 0) } }.transform;
        player.CowboyHat = new GameObject();
        player.PowerUpSpawnPositions = new GameObject();
        // Fourteen spawn points at x = 3, 6, ... 42, kept in child order 0 to 13.
        for (int i = 1; i <= 14; i++)
        {
            new GameObject { transform = { position = new Vector3(3 * i, 0, 0), parent = player.PowerUpSpawnPositions.transform } };
        }
        var pickup = player.PowerUpObject = new GameObject();
        // A trigger, so Frame passes it the player's Collider through OnTriggerEnter rather than a
        // Collision.
        pickup.AddComponent<Collider>().isTrigger = true;
        pickup.AddComponent<AudioSource>();
        pickup.AddComponent<PowerUp>().tumbleWeedSound = new AudioClip();
        GameObject.Destroy(pickup); // prefabs stay out of the open scene
        GameObject.Destroy(follower);
        var text = new GameObject();
        text.AddComponent<ScoreUI>().scoreText = text.AddComponent<Text>();
    }

    public static void Type(string line)
    {
        // GetAxisRaw only checks which of w, a, s, d the line contains, so "wd" holds both keys
        // until the next line.
        Input.keys = line;
        if (scene != "InsideSaloon")
        {
            // Any other word maps to "", which matches no method, so nothing happens; menu scenes
            // run no frames.
            GameObject.openScene[0].SendMessage(line switch { "play" => "PlayGame", "howto" => "HowToScreen", "quit" => "QuitGame", _ => "" });
        }
        for (int i = 0; i < 5 && scene == "InsideSaloon" && SceneManager.requested == null; i++)
        {
            Frame();
        }
        if (SceneManager.requested is string next)
        {
            Open(next);
        }
        else if (scene == "InsideSaloon")
        {
            // eulerAngles wraps the hat's yaw into 0 to 360, so a yaw of -90 prints as (-90 + 360)
            // % 360 = 270.
            Console.WriteLine($"ball {player.transform.position.x:0.0}, {player.transform.position.z:0.0}; hat {player.CowboyHat.transform.eulerAngles.y:0}; score {GameObject.FindObjectsOfType<Text>()[0].text}");
        }
    }

    public static void Frame()
    {
        // ToList forces the lazy Where before any Start runs, so objects created inside a Start
        // wait for the next frame.
        GameObject.openScene.Where(started.Add).ToList().ForEach(obj => obj.SendMessage("Start"));
        // Snapshots let handlers Instantiate or Destroy while the scene is walked.
        GameObject.openScene.ToList().ForEach(obj => obj.SendMessage("FixedUpdate"));
        // The position setter moves children by the same step, so a ball's spawn point travels
        // with it.
        Array.ForEach(GameObject.FindObjectsOfType<Rigidbody>(), body => body.transform.position += body.velocity * Time.deltaTime);
        // A flat distance under 1 touches the player.
        foreach (var collider in GameObject.FindObjectsOfType<Collider>())
        {
            // For example, a collider at (0.6, 5, 0.8) against a player at the origin has a flat
            // distance of 1.0, which is not under 1, so it makes no contact.
            if (collider.tag != "Player" && ((collider.transform.position - player.transform.position) with { y = 0 }).magnitude < 1)
            {
                collider.gameObject.SendMessage(collider.isTrigger ? "OnTriggerEnter" : "OnCollisionEnter", collider.isTrigger ? player.GetComponent<Collider>() : new Collision { gameObject = player.gameObject });
            }
        }
        GameObject.openScene.ToList().ForEach(obj => obj.SendMessage("Update"));
    }
}
