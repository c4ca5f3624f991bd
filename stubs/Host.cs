// Stand-in for the Unity player: what the engine does for a person. It runs frames and reads typed
// commands, one a line, and runs a frame after each:
//   click PATH, type PATH TEXT, slide PATH VALUE, drag FROM TO, wait SECONDS, show, quit.
// drag moves the mouse where FROM is a world object (OnMouseDown, OnMouseDrag, OnMouseUp).
// A path starts at a root, e.g. Canvas/RegisterPanel/Bg/EnterBtn; a step may be a child's index.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Host
{
    /// <summary>Runs the scene built by the start, reading commands until quit or the end of input.</summary>
    public static void Run()
    {
        Engine.Frame();
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            string output = Execute(line);
            if (output != "") Console.Write(output);
        }
    }

    /// <summary>Runs one command, then a frame; returns what it prints.</summary>
    public static string Execute(string line)
    {
        string text = line.Trim();
        if (text == "") return "";
        int space = text.IndexOf(' ');
        string command = space < 0 ? text : text.Substring(0, space);
        string rest = space < 0 ? "" : text.Substring(space + 1).Trim();
        string output = "";
        try
        {
            switch (command)
            {
                case "show":
                    output = Show();
                    break;
                case "wait":
                    if (!float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) return Usage;
                    int frames = (int)Math.Round(seconds / Time.deltaTime);
                    for (int i = 1; i < frames; i++) Engine.Frame();
                    break;
                case "click":
                    Click(Shown(rest));
                    break;
                case "type":
                    int at = Split(rest);
                    Shown(rest.Substring(0, at)).GetComponent<InputField>().text = at < rest.Length ? rest.Substring(at + 1) : "";
                    break;
                case "slide":
                    int last = rest.LastIndexOf(' ');
                    if (last < 0 || !float.TryParse(rest.Substring(last + 1), NumberStyles.Float, CultureInfo.InvariantCulture, out float value)) return Usage;
                    Shown(rest.Substring(0, last)).GetComponent<Slider>().value = value;
                    break;
                case "drag":
                    int cut = Split(rest);
                    if (cut >= rest.Length) return Usage;
                    Drag(Shown(rest.Substring(0, cut)), rest.Substring(cut + 1));
                    break;
                default:
                    return "unknown command: " + command + "\n";
            }
        }
        catch (Refused e)
        {
            return e.Message + "\n";
        }
        catch (Exception e)
        {
            // As in Unity, an exception in the game's handler is logged and the game goes on.
            Engine.Log(e);
        }
        Engine.Frame();
        return output;
    }

    private const string Usage = "usage: click PATH | type PATH TEXT | slide PATH VALUE | drag FROM TO | wait SECONDS | show | quit\n";

    private class Refused : Exception
    {
        public Refused(string message) : base(message) { }
    }

    /// <summary>Where a path that may hold spaces ends: the longest start of the words that names an object.</summary>
    private static int Split(string rest)
    {
        for (int at = rest.LastIndexOf(' '); at > 0; at = rest.LastIndexOf(' ', at - 1))
            if (At(rest.Substring(0, at)) != null) return at;
        return rest.Length;
    }

    /// <summary>The object at a path, without creating anything; null where there is none.</summary>
    public static GameObject At(string path)
    {
        string[] steps = path.Split('/');
        GameObject at = Engine.roots.Find(r => Named(r, steps[0]) && r.activeSelf) ?? Engine.roots.Find(r => Named(r, steps[0]));
        for (int s = 1; s < steps.Length && at != null; s++)
        {
            Transform t = at.transform;
            GameObject next = null;
            if (int.TryParse(steps[s], out int index)) next = index < t.childCount ? t.GetChild(index).gameObject : null;
            else
                for (int i = 0; i < t.childCount && next == null; i++)
                    if (Named(t.GetChild(i).gameObject, steps[s])) next = t.GetChild(i).gameObject;
            at = next;
        }
        return at;
    }

    private static bool Named(GameObject go, string name)
    {
        return !go.destroyed && (go.name == name || go.name == name + "(Clone)");
    }

    private static GameObject Shown(string path)
    {
        GameObject go = At(path);
        if (go == null) throw new Refused("no object at " + path);
        if (!go.activeInHierarchy) throw new Refused("not shown: " + path);
        return go;
    }

    private static T Has<T>(GameObject go) where T : class
    {
        foreach (Component c in go.components)
            if (c is T t) return t;
        return null;
    }

    private static void Click(GameObject go)
    {
        PointerEventData e = new PointerEventData(EventSystem.current);
        if (Has<Button>(go) is Button b) b.onClick.Invoke();
        else if (Has<Toggle>(go) is Toggle t) t.isOn = !t.isOn;
        foreach (Component c in go.components.ToArray())
        {
            (c as IPointerDownHandler)?.OnPointerDown(e);
            (c as IPointerUpHandler)?.OnPointerUp(e);
            (c as IPointerClickHandler)?.OnPointerClick(e);
        }
    }

    /// <summary>
    /// The target is looked for once the drag is under way, as what it shows may only appear then.
    /// A world object, one with no UI drag handler, is dragged by the mouse: pressed over it, moved
    /// over TO (an object's path, or a place x,y,z) and let go.
    /// </summary>
    private static void Drag(GameObject from, string to)
    {
        if (Has<IBeginDragHandler>(from) == null && Has<IDragHandler>(from) == null && Has<IEndDragHandler>(from) == null)
        {
            Input.mousePosition = Camera.main.WorldToScreenPoint(from.transform.position);
            Mouse(from, "OnMouseDown");
            string[] xyz = to.Split(',');
            Vector3 place = xyz.Length == 3 ? new Vector3(Number(xyz[0]), Number(xyz[1]), Number(xyz[2])) : Shown(to).transform.position;
            Input.mousePosition = Camera.main.WorldToScreenPoint(place);
            Mouse(from, "OnMouseDrag");
            Mouse(from, "OnMouseUp");
            return;
        }
        PointerEventData e = new PointerEventData(EventSystem.current);
        foreach (Component c in from.components.ToArray()) (c as IBeginDragHandler)?.OnBeginDrag(e);
        foreach (Component c in from.components.ToArray()) (c as IDragHandler)?.OnDrag(e);
        e.pointerCurrentRaycast = new RaycastResult { gameObject = Shown(to) };
        foreach (Component c in from.components.ToArray()) (c as IEndDragHandler)?.OnEndDrag(e);
    }

    private static float Number(string text)
    {
        if (!float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float value)) throw new Refused(Usage.TrimEnd());
        return value;
    }

    private static void Mouse(GameObject go, string message)
    {
        foreach (Component c in go.components.ToArray())
            if (c is MonoBehaviour b && b.enabled && !b.destroyed) Engine.Call(b, message);
    }

    /// <summary>The screen: the active objects under the roots, with their texts and values.</summary>
    public static string Show()
    {
        StringBuilder sb = new StringBuilder();
        foreach (GameObject root in Engine.roots.ToArray()) Print(root, 0, sb);
        return sb.ToString();
    }

    private static void Print(GameObject go, int depth, StringBuilder sb)
    {
        if (!go.activeSelf) return;
        sb.Append(' ', depth * 2).Append(go.name);
        if (depth == 0 && Has<Canvas>(go) == null) sb.Append(' ').Append(go.transform.position);
        foreach (Component c in go.components)
        {
            if (c is Text text) sb.Append(" \"").Append(text.text).Append('"');
            else if (c is InputField input) sb.Append(" [input \"").Append(input.text).Append("\"]");
            else if (c is Slider slider) sb.Append(" [slider ").Append(slider.value.ToString("0.##", CultureInfo.InvariantCulture)).Append(']');
            else if (c is Toggle toggle) sb.Append(toggle.isOn ? " [toggle on]" : " [toggle off]");
            else if (c is Button) sb.Append(" [button]");
            else if (c is Image image) sb.Append(" [image ").Append(image.color).Append(image.sprite == null ? "" : " " + image.sprite.name).Append(']');
        }
        sb.Append('\n');
        foreach (Transform child in go.transform.children.ToArray()) Print(child.gameObject, depth + 1, sb);
    }
}
