// The start: plays Unity's part, loading the title screen, running the typed steps of standard input and printing the screen.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Each frame run here is one sixtieth of a second long, the frames of a timed step included.
    /// </summary>
    const float frame = 1 / 60f;

    public static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene("TitleScreen");
        // This frame runs the Start of every script the load woke, so the first printed screen
        // already shows what Start set.
        Engine.Frame(frame);
        Show();
        string line;
        // The loop ends at the end of input, where ReadLine gives null, or after Application.Quit.
        while (!Application.quitCalled && (line = Console.ReadLine()) != null)
        {
            // A timed step returns false because it has already run its own frames.
            if (Step(line.Trim())) Engine.Frame(frame);
            Show();
        }
    }

    /// <summary>
    /// Runs one typed step, and says whether one frame is still to run after it.
    /// </summary>
    static bool Step(string line)
    {
        // Splitting at most once keeps everything after the first space as one argument, so
        // "muteHandler true" gives muteHandler and true.
        string[] words = line.Split(' ', 2);
        string argument = words.Length == 2 ? words[1] : null;
        // Numbers are tried before key names because Enum.TryParse also accepts digits, so "1"
        // would otherwise become a key; 0.5 runs Math.Round(0.5 * 60) = 30 frames, or fewer if a
        // script quits.
        if (float.TryParse(line, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        {
            for (int i = 0; i < Math.Round(seconds / frame) && !Application.quitCalled; i++)
            {
                Engine.Frame(frame);
            }
            return false;
        }
        // The key counts for the next frame only, since Engine.Frame clears the pressed list at
        // its end.
        if (Enum.TryParse(line, out KeyCode key))
        {
            Engine.pressed.Add(key);
            return true;
        }
        if ((words[0] == "hit" || words[0] == "pass") && argument != null)
        {
            return Touch(words[0] == "hit", argument);
        }
        return Press(words[0], argument);
    }

    static bool Touch(bool hit, string name)
    {
        GameObject sloth = GameObject.FindGameObjectWithTag("Sloth");
        // The object need not have a collider: with none, ?. gives null, which is not false.
        GameObject other = Engine.objects.Find(found => found.activeSelf && found.name == name && found.GetComponent<Collider2D>()?.enabled != false);
        if (sloth == null || other == null)
        {
            Console.WriteLine("Nothing here for the sloth to touch named " + name);
            return false;
        }
        // A hit gives each side a collision naming the other; a pass sends each side the other's
        // Collider2D, which is null where it has none.
        if (hit)
        {
            sloth.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = other });
            other.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = sloth });
        }
        else
        {
            sloth.SendMessage("OnTriggerEnter2D", other.GetComponent<Collider2D>());
            other.SendMessage("OnTriggerEnter2D", sloth.GetComponent<Collider2D>());
        }
        return true;
    }

    /// <summary>
    /// A button or a toggle: calls the public method of that name on the first script that has one.
    /// </summary>
    static bool Press(string name, string argument)
    {
        foreach (GameObject gameObject in Engine.objects.ToArray())
        {
            foreach (Component component in gameObject.components)
            {
                MethodInfo method = component.GetType().GetMethod(name);
                // Only scripts count, and GetMethod finds public methods only, matching case
                // exactly.
                if (!(component is MonoBehaviour) || method == null) continue;
                ParameterInfo[] parameters = method.GetParameters();
                object[] arguments = null;
                if (parameters.Length > 0)
                {
                    try
                    {
                        // Only the first parameter is filled, from the argument text; text that
                        // does not convert, or no argument for a value type, ends in the catch.
                        arguments = new[] { Convert.ChangeType(argument, parameters[0].ParameterType, CultureInfo.InvariantCulture) };
                    }
                    catch (Exception)
                    {
                        Console.WriteLine(name + " takes a " + parameters[0].ParameterType.Name);
                        return false;
                    }
                }
                object result = method.Invoke(component, arguments);
                if (method.ReturnType != typeof(void)) Console.WriteLine(result);
                return true;
            }
        }
        Console.WriteLine("Nothing here answers " + name);
        return false;
    }

    static void Show()
    {
        // Each active object prints as its name and its position to at most two decimals, such as
        // "Logic (0, 0)", then any text, shown sprite and playing sound.
        Console.WriteLine("== " + SceneManager.GetActiveScene().name);
        foreach (GameObject gameObject in Engine.objects)
        {
            if (!gameObject.activeSelf) continue;
            Vector3 position = gameObject.transform.position;
            string line = FormattableString.Invariant($"{gameObject.name} ({position.x:0.##}, {position.y:0.##})");
            foreach (Component component in gameObject.components)
            {
                if (component is Text text) line += " \"" + text.text + "\"";
                if (component is SpriteRenderer renderer && renderer.enabled && renderer.sprite != null) line += " [" + renderer.sprite.name + "]";
                if (component is AudioSource source && source.isPlaying) line += " playing";
            }
            Console.WriteLine(line);
        }
    }
}
