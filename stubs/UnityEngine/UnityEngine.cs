// A plain stand-in for the Unity engine, with only what this project calls.
using System.Collections;
using System.Reflection;

namespace UnityEngine;

public enum KeyCode { W, S, UpArrow, DownArrow, Escape }

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) => (this.x, this.y) = (x, y);
    public float magnitude => MathF.Sqrt(x * x + y * y);
    public Vector2 normalized => magnitude > 0 ? this * (1 / magnitude) : this;
    public static Vector2 operator *(Vector2 v, float d) => new(v.x * d, v.y * d);
    public override string ToString() => $"({x:0.00}, {y:0.00})";
}

public struct Vector3
{
    /// <summary>
    /// Only x and y here; Unity's Vector3 also has z.
    /// </summary>
    public float x, y;
    public Vector3(float x, float y) => (this.x, this.y) = (x, y);
    public static Vector3 up => new(0, 1);
    public static Vector3 down => new(0, -1);
    public static Vector3 operator *(Vector3 v, float d) => new(v.x * d, v.y * d);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y);
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
}

public class Transform
{
    public Vector3 position;
}

public class GameObject
{
    public string name, tag;
    public bool activeSelf = true, started;
    public Transform transform = new();
    public List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        Engine.objects.Add(this);
    }

    public void SetActive(bool value) => activeSelf = value;
    public bool CompareTag(string tag) => this.tag == tag;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    /// <summary>
    /// No method of the new component is called here, whereas Unity calls Awake at once.
    /// </summary>
    public T AddComponent<T>() where T : Component, new()
    {
        components.Add(new T { gameObject = this });
        return (T)components[^1];
    }

    /// <summary>
    /// A tag that is not defined gives null here, unlike Unity, which throws.
    /// </summary>
    public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public bool CompareTag(string tag) => gameObject.CompareTag(tag);

    public static GameObject Instantiate(GameObject original)
    {
        // The copy keeps the original's name, while Unity appends (Clone).
        var copy = new GameObject(original.name) { tag = original.tag };
        copy.transform.position = original.transform.position;
        foreach (var component in original.components)
        {
            var clone = (Component)component.MemberwiseClone();
            clone.gameObject = copy;
            copy.components.Add(clone);
        }
        return copy;
    }

    /// <summary>
    /// Removal is immediate here, whereas Unity destroys the object after the current Update loop.
    /// </summary>
    public static void Destroy(GameObject obj)
    {
        Engine.objects.Remove(obj);
        Engine.coroutines.RemoveAll(c => c.owner.gameObject == obj);
    }
}

public class MonoBehaviour : Component
{
    public void StartCoroutine(IEnumerator routine)
    {
        if (routine.MoveNext())
            Engine.coroutines.Add((this, routine));
    }
}

public class WaitForSeconds
{
    public float seconds;
    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public class Rigidbody2D : Component
{
    public Vector2 linearVelocity;
}

public class Collider2D : Component
{
    public Bounds bounds;
    public bool isTrigger;
}

public struct Bounds
{
    public Vector2 size;
}

public struct ContactPoint2D
{
    public Vector2 normal;
}

public class Collision2D
{
    public GameObject gameObject;
    public Collider2D collider;
    public ContactPoint2D[] contacts;
}

public class ContextMenu : Attribute
{
    public string menuItem;
    public ContextMenu(string itemName) => menuItem = itemName;
}

public static class Time
{
    public static float deltaTime, timeScale = 1f;
}

public static class Input
{
    public static bool GetKey(KeyCode key) => Engine.held.Contains(key);
    public static bool GetKeyDown(KeyCode key) => Engine.pressed.Contains(key);
}

public static class Random
{
    public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
    public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min);
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Application
{
    public static void Quit() => Engine.quit = true;
}

public static class Engine
{
    public static List<GameObject> objects = new();
    public static Dictionary<string, Action> scenes = new();
    public static bool quit;
    public static List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new();
    public static List<KeyCode> held, pressed;

    // A frame of 1/60 s with these keys held; down: they went down on it.
    public static void Step(List<KeyCode> keys, bool down)
    {
        (held, pressed, Time.deltaTime) = (keys, down ? keys : new(), Time.timeScale / 60);
        foreach (var obj in objects.Where(o => o.activeSelf).ToList())
        {
            if (!obj.started)
                Send(obj, "Start");
            obj.started = true;
            Send(obj, "Update");
        }
        foreach (var (owner, routine) in coroutines.ToList())
            if (!(routine.Current is WaitForSeconds wait && (wait.seconds -= Time.deltaTime) > 0) && !routine.MoveNext())
                coroutines.Remove((owner, routine));
        foreach (var body in Live<Rigidbody2D>())
        {
            var move = body.linearVelocity * Time.deltaTime;
            body.transform.position += new Vector3(move.x, move.y);
            if (body.GetComponent<Collider2D>() is Collider2D own)
                Collide(body, own);
        }
    }

    static void Collide(Rigidbody2D body, Collider2D own)
    {
        foreach (var other in Live<Collider2D>().Where(c => c != own))
        {
            Vector2 a = own.transform.position, b = other.transform.position;
            float overlapX = (own.bounds.size.x + other.bounds.size.x) / 2 - Math.Abs(a.x - b.x);
            float overlapY = (own.bounds.size.y + other.bounds.size.y) / 2 - Math.Abs(a.y - b.y);
            if (overlapX <= 0 || overlapY <= 0)
                continue;
            // Sent on every frame of overlap and only to the trigger's object; Unity sends
            // OnTriggerEnter2D once on entry, to both objects.
            if (other.isTrigger)
                Send(other.gameObject, "OnTriggerEnter2D", own);
            else
            {
                // The face crossed least was hit; its normal points toward the body.
                var normal = overlapX < overlapY ? new Vector2(Math.Sign(a.x - b.x), 0) : new Vector2(0, Math.Sign(a.y - b.y));
                var v = body.linearVelocity;
                if (v.x * normal.x + v.y * normal.y < 0)
                {
                    body.linearVelocity = normal.x != 0 ? new Vector2(-v.x, v.y) : new Vector2(v.x, -v.y);
                    var contacts = new[] { new ContactPoint2D { normal = normal } };
                    // Only the moving body gets the message here; Unity also sends
                    // OnCollisionEnter2D to the object it hits.
                    Send(body.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = other.gameObject, collider = other, contacts = contacts });
                }
            }
        }
    }

    static List<T> Live<T>() => objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToList();

    static void Send(GameObject target, string message, params object[] arguments)
    {
        var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        foreach (var behaviour in target.components.OfType<MonoBehaviour>())
            behaviour.GetType().GetMethod(message, flags)?.Invoke(behaviour, arguments);
    }
}
