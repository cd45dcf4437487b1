// The part of Unity that plays the game here: it loads the scenes of the build list, runs the frames, and turns each
// command into the player's click or a physics message, sent as Unity's SendMessage sends it.
using System.Globalization;
using UnityEngine;

public static class Host
{
    /// <summary>
    /// Seconds per simulated step; "wait 1.5" runs Math.Round(1.5 / 0.02) = 75 steps, so every wait
    /// is rounded to whole steps.
    /// </summary>
    const float Frame = 0.02f;

    /// <summary>
    /// Engine needs the scene list before the load, because LoadPending turns the pending name into
    /// its index in that list and builds the scene there and then.
    /// </summary>
    public static void Load(string scene)
    {
        Engine.Scenes = Scenes.BuildList;
        Application.LoadLevel(scene);
        Engine.LoadPending();
    }

    public static void Do(string line)
    {
        // At most three pieces, so a trailing argument keeps its inner spaces; blank lines and
        // lines starting with # do nothing.
        var words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith('#'))
        {
            return;
        }
        if (words[0] == "wait")
        {
            for (int i = 0; i < Math.Round(Number(words[1]) / Frame); i++)
            {
                Engine.Step(Frame);
            }
        }
        else if (words[0] == "move")
        {
            // "move x y z" splits the whole line again and sets the active car to those world
            // coordinates.
            var p = line.Split(' ').Skip(1).Select(Number).ToArray();
            Find<GameManager>().GetActiveCar().transform.position = new Vector3(p[0], p[1], p[2]);
        }
        else if (words[0] == "show")
        {
            Show();
        }
        else
        {
            // Any other line reads "Type Method [argument]" and goes to the first active behaviour
            // of that class.
            Send(words[0], words[1], words.Length > 2 ? words[2] : null);
        }
        // Applies any scene change the command asked for, so the next command already sees the new
        // scene.
        Engine.LoadPending();
    }

    /// <summary>
    /// Matches the class's short name and takes the first hit among active objects, in Objects
    /// order.
    /// </summary>
    public static MonoBehaviour Find(string type) =>
        Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).FirstOrDefault(b => b.GetType().Name == type);

    public static T Find<T>() where T : MonoBehaviour => (T)Find(typeof(T).Name);

    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    static void Send(string type, string methodName, string arg)
    {
        var target = Find(type);
        var method = target == null ? null : Engine.Method(target, methodName);
        if (method == null)
        {
            Console.WriteLine($"no active {type} with {methodName}");
            return;
        }
        var parameters = method.GetParameters();
        // Only the first parameter gets the converted argument; SendMessage then calls every
        // behaviour on that object that has a method of this name, not only the target.
        target.gameObject.SendMessage(methodName, parameters.Length == 0 ? null : Arg(arg, parameters[0].ParameterType));
    }

    /// <summary>
    /// Strings and primitives parse with the invariant culture. A comma list gives one
    /// GameObject.Find per name. A Collision wraps the named object. Any other type gives the first
    /// component of that type on the named object, or null if the object isn't found.
    /// </summary>
    static object Arg(string text, Type type)
    {
        if (type == typeof(string) || type.IsPrimitive)
        {
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
        if (type == typeof(GameObject[]))
        {
            return text.Split(',').Select(GameObject.Find).ToArray();
        }
        var go = GameObject.Find(text);
        if (type == typeof(Collision))
        {
            return new Collision { gameObject = go };
        }
        return type == typeof(GameObject) ? go : go?.GetComponents<Component>().FirstOrDefault(type.IsInstanceOfType);
    }

    static void Show()
    {
        Console.WriteLine($"[{Application.loadedLevelName}]");
        foreach (var go in Engine.Objects.Where(o => o.activeInHierarchy))
        {
            var name = go.transform.parent == null ? go.name : go.transform.parent.name + "/" + go.name;
            if (go.GetComponent<UIPanel>() != null)
            {
                Console.WriteLine("panel " + name);
            }
            if (go.GetComponent<UILabel>() is UILabel label)
            {
                Console.WriteLine($"  {name}: {label.text}");
            }
            if (go.GetComponent<UITexture>() is UITexture texture && texture.enabled)
            {
                Console.WriteLine($"  {name}: {texture.color}");
            }
            if (go.GetComponent<Renderer>() is Renderer renderer)
            {
                Console.WriteLine($"  {name}: {renderer.material?.name}");
            }
        }
    }
}
