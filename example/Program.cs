// The start: plays the engine's part for the scripts of src/ with the stand-in of stubs/. It loads
// level 0 and runs frames from the commands on standard input, one a line (see README.md).
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Run(Console.In, Console.Out);
    }

    /// <summary>
    /// Levels are numbered in the order they are added, so MainMenu is level 0 and Game is level 1.
    /// Reset clears the last run and seeds Random again, so the same input gives the same output.
    /// </summary>
    public static void Run(TextReader input, TextWriter output)
    {
        Engine.Reset();
        Engine.AddLevel("MainMenu", Levels.MainMenu);
        Engine.AddLevel("Game", Levels.Game);
        output.WriteLine("Loaded level " + Engine.Load(0));
        string line;
        // Quit is checked before each read, so no line after the frame that quit is read or run.
        while (!Engine.quit && (line = input.ReadLine()) != null)
        {
            Do(line, output);
        }
    }

    public static void Do(string line, TextWriter output)
    {
        // Empty entries are dropped, so extra spaces do no harm, and a blank line gives no words
        // and falls to the empty case.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words.Length == 0 ? "" : words[0])
            {
                case "run":
                    // With no count, one frame runs. The loop also stops on the frame that quits,
                    // and each level load that ends a frame is printed, even when later frames run
                    // on.
                    int frames = words.Length > 1 ? int.Parse(words[1]) : 1;
                    for (int i = 0; i < frames && !Engine.quit; i++)
                    {
                        string level = Engine.Frame();
                        if (level != null)
                        {
                            output.WriteLine("Loaded level " + level);
                        }
                    }
                    if (Engine.quit)
                    {
                        output.WriteLine("Quit");
                    }
                    break;
                case "key":
                    // Keys, clicks and the scroll axis last one frame, because Engine.Frame clears
                    // them at its end. Other axes, the mouse position and the right button stay
                    // until changed.
                    Input.keys.Add(words[1]);
                    break;
                case "axis":
                    Input.axes[words[1]] = Number(words[2]);
                    break;
                case "scroll":
                    Input.axes["Mouse ScrollWheel"] = Number(words[1]);
                    break;
                case "mouse":
                    // Screen pixels count up from the bottom. GUI.Button turns y into 600 - y, so
                    // mouse 400 290 is 310 pixels from the top.
                    Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
                    break;
                case "click":
                    Input.click = true;
                    break;
                case "hold":
                case "release":
                    Input.rightHeld = words[0] == "hold";
                    break;
                case "plot":
                    ((GuiGraphScript)Component(typeof(GuiGraphScript))).AddPlotPoint(int.Parse(words[1]));
                    break;
                case "":
                    break;
                case "show":
                    Show(output);
                    break;
                case "save":
                    Save(((GUITexture)GameObject.Find(words[1]).GetComponent(typeof(GUITexture))).texture, words[2]);
                    output.WriteLine("Saved " + words[2]);
                    break;
                default:
                    output.WriteLine("Unknown command: " + line);
                    break;
            }
        }
        catch (Exception e)
        {
            // Any failure prints one line and the input goes on: a missing word, a bad number, an
            // unknown object, or an exception a script throws in a frame (Send passes it on
            // unwrapped). A frame that throws skips its remaining steps.
            output.WriteLine("Error in '" + line + "': " + e.Message);
        }
    }

    static float Number(string word)
    {
        // Invariant culture, so 0.5 parses the same whatever the system's locale.
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    static Component Component(Type type)
    {
        // Returns the first object in scene order with a component of this type or a subclass of
        // it, or null if none has one.
        return Engine.scene.ConvertAll(o => o.GetComponent(type)).Find(c => c != null);
    }

    // Each object with its name, tag, position and rotation, and each component with its public fields.
    static void Show(TextWriter output)
    {
        foreach (GameObject o in Engine.scene)
        {
            output.WriteLine(o.name + " [" + o.tag + "] position " + Text(o.transform.position) + " rotation " + Text(o.transform.eulerAngles));
            foreach (Component c in o.GetComponents(typeof(Component)))
            {
                // Position and rotation are already on the object's line.
                if (c is Transform)
                {
                    continue;
                }
                string line = "  " + c.GetType().Name;
                // Only public instance fields, inherited ones included; properties such as name
                // are not listed.
                foreach (FieldInfo field in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    line += " " + field.Name + "=" + Text(field.GetValue(c));
                }
                output.WriteLine(line);
            }
        }
    }

    /// <summary>
    /// Order matters: Material and Component are Objects, and string is IEnumerable, so each is
    /// tested before the broader case. A component field prints its object's name, for example
    /// target=Character on MouseOrbit.
    /// </summary>
    static string Text(object value)
    {
        if (value is Vector3 v)
        {
            return Numbers(v.x, v.y, v.z);
        }
        if (value is Color c)
        {
            return Numbers(c.r, c.g, c.b, c.a);
        }
        if (value is Rect r)
        {
            return Numbers(r.x, r.y, r.width, r.height);
        }
        if (value is Material m)
        {
            return Text(m.color);
        }
        if (value is Component k)
        {
            return k.gameObject.name;
        }
        if (value is UnityEngine.Object o)
        {
            // An unnamed object, such as a Texture2D made without a name, prints its type name.
            return o.name ?? o.GetType().Name;
        }
        if (value is float f)
        {
            // At most three decimals: 10.4876 prints as 10.488, and 0.5 as 0.5.
            return f.ToString("0.###", CultureInfo.InvariantCulture);
        }
        if (value is string s)
        {
            return "\"" + s.Replace("\n", "\\n") + "\"";
        }
        // Covers lists such as UnityScript arrays, printed as [1,2,none], with each item formatted
        // by Text.
        if (value is IEnumerable list)
        {
            string items = "";
            foreach (object item in list)
            {
                items += (items == "" ? "" : ",") + Text(item);
            }
            return "[" + items + "]";
        }
        return value == null ? "none" : Convert.ToString(value, CultureInfo.InvariantCulture);
    }

    static string Numbers(params float[] values)
    {
        return "(" + string.Join(", ", Array.ConvertAll(values, f => Text(f))) + ")";
    }

    // Writes the texture as a binary PPM image, top row first.
    static void Save(Texture2D texture, string file)
    {
        using (BinaryWriter writer = new BinaryWriter(File.Create(file)))
        {
            // The P6 header is ASCII: the magic, then width and height, then the maximum 255, each
            // ending in a newline. Three bytes per pixel follow.
            writer.Write(System.Text.Encoding.ASCII.GetBytes("P6\n" + texture.width + " " + texture.height + "\n255\n"));
            // Texture rows count up from the bottom, so rows run from height - 1 down to put the
            // image's top row first.
            for (int y = texture.height - 1; y >= 0; y--)
            {
                for (int x = 0; x < texture.width; x++)
                {
                    Color c = texture.GetPixel(x, y);
                    foreach (float channel in new[] { c.r, c.g, c.b })
                    {
                        // Each channel is clamped to 0..1 and scaled, and the cast truncates, so
                        // 0.5 becomes 127. Alpha is dropped.
                        writer.Write((byte)(Math.Clamp(channel, 0, 1) * 255));
                    }
                }
            }
        }
    }
}
