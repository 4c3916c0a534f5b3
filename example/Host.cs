using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Core.Enitites;
using Core.Systems;
using UnityEngine;

/// <summary>
/// Plays gesture lines as a finger on the screen: it sets the mouse and runs the frames.
/// tap A | drag A B | hold A B SECONDS | wait SECONDS | call A METHOD [ARGS] | show
/// A and B name objects, of the shown scene first; B may also be a point "x,y". A hold keeps the finger
/// down on B until the next gesture; a hold or drag of the held object goes on from there.
/// </summary>
public class Host
{
    const int MoveFrames = 10;
    const float SettleSeconds = 1;
    readonly InteractiveSystem[] scenes;
    string held;
    Vector2 finger;

    public Host(InteractiveSystem[] scenes)
    {
        this.scenes = scenes;
    }

    public InteractiveSystem Shown { get { return scenes.First(scene => scene.gameObject.activeSelf); } }

    public void Run(string line)
    {
        string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#"))
        {
            return;
        }
        switch (words[0])
        {
            case "tap":
                LetGo();
                Press(words[1]);
                Frame(false);
                Frames(SettleSeconds, false);
                break;
            case "drag":
                if (held != words[1])
                {
                    LetGo();
                    Press(words[1]);
                }
                held = null;
                Move(Point(words[2]));
                Frame(false);
                Frames(SettleSeconds, false);
                break;
            case "hold":
                if (held != words[1])
                {
                    LetGo();
                    Press(words[1]);
                }
                Move(Point(words[2]));
                Frames(Number(words[3]), true);
                held = words[1];
                break;
            case "wait":
                Frames(Number(words[1]), held != null);
                break;
            case "call":
                Call(words[1], words[2], words.Skip(3).ToArray());
                break;
            case "show":
                Show(Shown.transform);
                break;
            default:
                throw new ArgumentException("unknown command: " + words[0]);
        }
    }

    /// <summary>
    /// Lifts a finger that a hold left down.
    /// </summary>
    public void LetGo()
    {
        if (held != null)
        {
            held = null;
            Frame(false);
            Frames(SettleSeconds, false);
        }
    }

    /// <summary>
    /// The object of that name in the shown scene, else in a hidden one.
    /// </summary>
    public GameObject Find(string name)
    {
        return scenes.OrderBy(scene => scene != Shown).Select(scene => Find(scene.transform, name)).FirstOrDefault(found => found != null)
            ?? throw new ArgumentException("no object named " + name);
    }

    static GameObject Find(Transform at, string name)
    {
        if (at.name == name)
        {
            return at.gameObject;
        }
        for (int i = 0; i < at.childCount; i++)
        {
            GameObject found = Find(at.GetChild(i), name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    public T Get<T>(string name)
    {
        return Find(name).GetComponent<T>();
    }

    void Press(string name)
    {
        finger = Point(name);
        Frame(true);
    }

    void Move(Vector2 to)
    {
        Vector2 from = finger;
        for (int i = 1; i <= MoveFrames; i++)
        {
            finger = from + (to - from) * ((float)i / MoveFrames);
            Frame(true);
        }
    }

    void Frames(float seconds, bool down)
    {
        for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0; i--)
        {
            Frame(down);
        }
    }

    void Frame(bool down)
    {
        Input.mouseDown = down;
        Input.mousePosition = Shown.Camera.WorldToScreenPoint(finger);
        PlayerLoop.Step();
    }

    Vector2 Point(string target)
    {
        string[] xy = target.Split(',');
        return xy.Length == 2 ? new Vector2(Number(xy[0]), Number(xy[1])) : (Vector2)Find(target).transform.position;
    }

    static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Calls a public method of the object's entity; a Color takes four numbers, an object its name.
    /// </summary>
    void Call(string name, string method, string[] args)
    {
        IEntity entity = Get<IEntity>(name) ?? throw new ArgumentException(name + " has no entity");
        MethodInfo info = entity.GetType().GetMethods().FirstOrDefault(m => m.Name == method) ?? throw new ArgumentException(name + " has no method " + method);
        int next = 0;
        object[] values = info.GetParameters().Select(parameter =>
        {
            Type type = parameter.ParameterType;
            if (type == typeof(Color))
            {
                next += 4;
                return new Color(Number(args[next - 4]), Number(args[next - 3]), Number(args[next - 2]), Number(args[next - 1]));
            }
            string arg = args[next++];
            return typeof(UnityEngine.Object).IsAssignableFrom(type) ? Find(arg).GetComponent(type) : Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
        }).ToArray();
        object result = info.Invoke(entity, values);
        if (info.ReturnType != typeof(void))
        {
            Console.WriteLine(name + "." + method + ": " + result);
        }
    }

    /// <summary>
    /// One line an object: name, parent, position, sprite, colour, animator state, sound, hidden.
    /// </summary>
    static void Show(Transform at)
    {
        GameObject item = at.gameObject;
        string line = item.name + (at.parent ? " in " + at.parent.name : "") + " at " + Text(at.position);
        SpriteRenderer renderer = item.GetComponent<SpriteRenderer>();
        if (renderer)
        {
            Color c = renderer.color;
            line += " sprite " + (renderer.sprite ? renderer.sprite.name : "none") + " colour " + Text(new Vector3(c.r, c.g, c.b)) + " alpha " + c.a.ToString("0.00", CultureInfo.InvariantCulture);
        }
        Animator animator = item.GetComponent<Animator>();
        if (animator)
        {
            line += " animator " + (animator.state ?? "-") + (animator.trigger != null ? " trigger " + animator.trigger : "");
        }
        AudioSource audio = item.GetComponent<AudioSource>();
        if (audio && audio.isPlaying)
        {
            line += " playing " + audio.clip.name;
        }
        Console.WriteLine(line + (item.activeInHierarchy ? "" : " hidden"));
        for (int i = 0; i < at.childCount; i++)
        {
            Show(at.GetChild(i));
        }
    }

    static string Text(Vector3 v)
    {
        return string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", v.x, v.y, v.z);
    }
}
