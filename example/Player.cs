/*
 * Drives the game from typed command lines. The constructor resets the host, installs the scene
 * builders and loads scene 0, then runs one frame. Install has to come before LoadScene because
 * the scenes are built in a sceneLoaded handler. Run splits a line into words and dispatches on
 * the first one. click and tap act on one object and then run a frame, key escape and wait advance
 * frames, and screen returns a text dump of the active scene.
 */
using System;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The player's side: loads scene 0, runs fixed frames and answers the commands click, tap, key
/// escape, wait and screen.
/// </summary>
public class Player
{
    /// <summary>
    /// Length of one fixed frame, a thirtieth of a second. Wait and the commands measure time in
    /// these frames.
    /// </summary>
    public const float FrameSeconds = 1f / 30;

    public Player()
    {
        Host.Reset();
        Scenes.Install();
        SceneManager.LoadScene(0);
        Host.Frame(FrameSeconds);
    }

    public string Run(string line)
    {
        // Empty entries are dropped, so repeated spaces give no empty words. A blank line yields
        // no words and an empty reply.
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return "";
        switch (words[0])
        {
            case "click":
                // The remaining words are joined back with single spaces, so an object whose name
                // contains spaces can still be clicked.
                return Click(string.Join(" ", words, 1, words.Length - 1));
            case "tap":
                // Coordinates are parsed with the invariant culture, so 1.5 means one and a half
                // whatever the system locale.
                return Tap(Number(words[1]), Number(words[2]));
            case "key":
                // Only escape is understood; any other key, or none, breaks out to the
                // unknown-command reply.
                if (words.Length < 2 || words[1] != "escape") break;
                // The key's frame, and the next, in which a scene it asked for loads.
                Host.PressKey(KeyCode.Escape);
                Wait(2 * FrameSeconds);
                return "";
            case "wait":
                Wait(Number(words[1]));
                return "";
            case "screen":
                return Screen();
        }
        return "unknown command: " + line + "\n";
    }

    static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

    /// <summary>Runs the game that many real seconds, in fixed frames.</summary>
    public void Wait(float seconds)
    {
        // The frame count is the rounded quotient: 1 second gives 30 frames, 0.1 gives 3, and
        // anything under half a frame gives none. The quit check runs before every frame, so
        // waiting stops as soon as the host reports a quit.
        for (int i = 0; i < Math.Round(seconds / FrameSeconds) && !Host.HasQuit; i++) Host.Frame(FrameSeconds);
    }

    /// <summary>
    /// Button takes precedence over Toggle, and Toggle over a pointer-click handler. A
    /// non-interactable button is reported and not invoked, a toggle is flipped by assigning isOn,
    /// and a handler gets null event data. After any of these, one frame runs.
    /// </summary>
    string Click(string name)
    {
        GameObject target = Find(name, SceneManager.GetActiveScene().GetRootGameObjects());
        if (target == null) return "no active " + name + "\n";
        var button = target.GetComponent<Button>();
        var toggle = target.GetComponent<Toggle>();
        var handler = target.GetComponent<IPointerClickHandler>();
        if (button != null)
        {
            if (!button.interactable) return name + " is disabled\n";
            button.onClick.Invoke();
        }
        else if (toggle != null) toggle.isOn = !toggle.isOn;
        else if (handler != null) handler.OnPointerClick(null);
        else return name + " is not clickable\n";
        Wait(FrameSeconds);
        return "";
    }

    /// <summary>
    /// Depth-first search in hierarchy order. An inactive object is skipped together with its whole
    /// subtree. The first match wins, so among repeated names such as Label or Price only the
    /// earliest active one can be reached.
    /// </summary>
    static GameObject Find(string name, GameObject[] objects)
    {
        foreach (GameObject go in objects)
        {
            if (!go.activeInHierarchy) continue;
            if (go.name == name) return go;
            var children = new GameObject[go.transform.childCount];
            for (int i = 0; i < children.Length; i++) children[i] = go.transform.GetChild(i).gameObject;
            GameObject found = Find(name, children);
            if (found != null) return found;
        }
        return null;
    }

    /// <summary>
    /// Every MonoBehaviour that handles pointer clicks competes, with no distance limit. The
    /// comparison uses the component's own z, so only x and y count, and the strict less-than keeps
    /// the first one found on a tie. Tapping 4 0 picks a handler sitting at (4, 0), whose distance
    /// is 0.
    /// </summary>
    string Tap(float x, float y)
    {
        MonoBehaviour nearest = null;
        float best = float.MaxValue;
        foreach (MonoBehaviour mb in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
        {
            if (!(mb is IPointerClickHandler)) continue;
            float distance = Vector3.Distance(mb.transform.position, new Vector3(x, y, mb.transform.position.z));
            if (distance < best)
            {
                best = distance;
                nearest = mb;
            }
        }
        if (nearest == null) return "nothing to tap\n";
        ((IPointerClickHandler)nearest).OnPointerClick(null);
        Wait(FrameSeconds);
        return "tapped " + nearest.name + "\n";
    }

    /// <summary>What the screen shows: labels, images, buttons and toggles, then the world's units.</summary>
    public string Screen()
    {
        // UI lines and world lines go to separate builders, so every UI line comes before every
        // world unit in the reply.
        var ui = new StringBuilder();
        var world = new StringBuilder();
        foreach (GameObject root in SceneManager.GetActiveScene().GetRootGameObjects()) Describe(root, 0, ui, world);
        return ui.ToString() + world.ToString();
    }

    /// <summary>
    /// Objects with these tags print as one positioned line, and their children are not visited.
    /// </summary>
    static readonly string[] WorldTags = { "TowerSpot", "BarrierSpot", "Tower", "Barrier", "Enemy" };

    static void Describe(GameObject go, int depth, StringBuilder ui, StringBuilder world)
    {
        if (!go.activeInHierarchy) return;
        if (Array.IndexOf(WorldTags, go.tag) >= 0)
        {
            Vector3 p = go.transform.position;
            // Positions print with at most two decimals, so 4 shows as 4 and 1.5 as 1.5.
            world.AppendFormat(CultureInfo.InvariantCulture, "{0} [{1}] at {2:0.##} {3:0.##}\n", go.name, go.tag, p.x, p.y);
            return;
        }
        var line = new StringBuilder();
        var text = go.GetComponent<Text>();
        var image = go.GetComponent<Image>();
        var button = go.GetComponent<Button>();
        var toggle = go.GetComponent<Toggle>();
        // Disabled Text or Image components are left out. The image shows its override sprite when
        // one is set, otherwise its sprite, followed by the colour's own string form.
        if (text != null && text.enabled) line.Append(" \"" + text.text + "\"");
        if (image != null && image.enabled)
        {
            Sprite sprite = image.overrideSprite != null ? image.overrideSprite : image.sprite;
            line.Append(" image " + (sprite != null ? sprite.name : "none") + " " + image.color);
        }
        if (button != null) line.Append(button.interactable ? " enabled" : " disabled");
        if (toggle != null) line.Append(toggle.isOn ? " on" : " off");
        // An object is listed only if it showed something or has children, indented two spaces per
        // depth level, so an empty leaf is hidden.
        if (line.Length > 0 || go.transform.childCount > 0)
        {
            ui.Append(new string(' ', depth * 2)).Append(go.name).Append(':').Append(line).Append('\n');
        }
        for (int i = 0; i < go.transform.childCount; i++) Describe(go.transform.GetChild(i).gameObject, depth + 1, ui, world);
    }
}
