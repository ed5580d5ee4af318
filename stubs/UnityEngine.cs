// Stand-in for the Unity engine: only the members that the scripts and the example call.
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject { tag = original.tag, transform = { position = original.transform.position } };
        foreach (var component in original.components.Skip(1))
        {
            copy.components.Add((Component)component.MemberwiseClone());
            copy.components[^1].gameObject = copy;
        }
        original.transform.children.ForEach(child => Instantiate(child.gameObject, child.position, child.rotation).transform.parent = copy.transform);
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        return copy;
    }

    /// <summary>
    /// Unity's Destroy takes effect after the current frame; here the object leaves the scene at
    /// once and can still be copied later.
    /// </summary>
    public static void Destroy(GameObject obj) => GameObject.openScene.Remove(obj);
    /// <summary>
    /// Gives at most one component per object, its first of type T, whereas Unity returns every
    /// matching component.
    /// </summary>
    public static T[] FindObjectsOfType<T>() => GameObject.openScene.Select(o => o.GetComponent<T>()).OfType<T>().ToArray();
}

public class GameObject : Object
{
    public static readonly List<GameObject> openScene = [];
    public string tag;
    public readonly Transform transform;
    internal readonly List<Component> components = [];

    public GameObject()
    {
        transform = AddComponent<Transform>();
        openScene.Add(this);
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        components.Add(new T { gameObject = this });
        return (T)components[^1];
    }

    public static GameObject FindGameObjectWithTag(string tag) => openScene.Find(o => o.tag == tag);

    public void SendMessage(string methodName, object value = null)
    {
        foreach (var component in components)
        {
            var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(component, value == null ? null : [value]);
        }
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component;

public class Transform : Component
{
    internal readonly List<Transform> children = [];
    public Quaternion rotation;
    public Vector3 eulerAngles => rotation.eulerAngles;
    public Transform GetChild(int index) => children[index];

    /// <summary>
    /// Unlike Unity, a new parent leaves the child in its old parent's list, and null throws
    /// instead of detaching.
    /// </summary>
    public Transform parent { get; set => (field = value).children.Add(this); }

    public Vector3 position
    {
        get;
        set
        {
            children.ForEach(child => child.position += value - field);
            field = value;
        }
    }
}

public struct Vector3(float x, float y, float z)
{
    public float x = x, y = y, z = z;
    public static Vector3 forward => new(0, 0, 1);
    public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
    public Vector3 normalized => magnitude > 0 ? this * (1 / magnitude) : this;
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
}

// The game turns about the y axis alone.
public struct Quaternion
{
    private float yaw;
    /// <summary>
    /// Only the y angle is kept; Unity would also use x and z.
    /// </summary>
    public static Quaternion Euler(float x, float y, float z) => new() { yaw = y };
    public Vector3 eulerAngles => new(0, (yaw % 360 + 360) % 360, 0);

    public static Vector3 operator *(Quaternion rotation, Vector3 point)
    {
        var (sin, cos) = MathF.SinCos(rotation.yaw / Mathf.Rad2Deg);
        return new(point.x * cos + point.z * sin, point.y, point.z * cos - point.x * sin);
    }
}

public static class Mathf
{
    public const float Rad2Deg = 180 / MathF.PI;
    public static float Atan2(float y, float x) => MathF.Atan2(y, x);

    // Turns the shorter way round, closing the gap over about smoothTime.
    public static float SmoothDampAngle(float current, float target, ref float currentVelocity, float smoothTime)
    {
        // Unity eases with a damped spring; here the shortest gap is spread evenly over smoothTime
        // and the incoming velocity is ignored. Example: going from 350 to 10 gives ((-340 % 360 +
        // 540) % 360) - 180 = 20.
        currentVelocity = (((target - current) % 360 + 540) % 360 - 180) / MathF.Max(smoothTime, Time.deltaTime);
        return current + currentVelocity * Time.deltaTime;
    }
}

public static class Time
{
    public static float deltaTime = 0.02f;
}

public static class Input
{
    public static string keys = "";
    public static float GetAxisRaw(string axisName) => axisName == "Horizontal" ? Held('d') - Held('a') : Held('w') - Held('s');
    private static float Held(char key) => keys.Contains(key) ? 1 : 0;
}

public class Rigidbody : Component
{
    public Vector3 velocity;
    public void AddForce(Vector3 force) => velocity += force * Time.deltaTime;
}

public class Collider : Component
{
    public bool isTrigger;
}

public class Collision
{
    public GameObject gameObject;
}

public class AudioClip;

public class AudioSource : Component
{
    public AudioClip clip;
    public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => new GameObject { transform = { position = position } }.AddComponent<AudioSource>().clip = clip;
}

public static class Application
{
    public static bool quit;
    public static void Quit() => quit = true;
}
