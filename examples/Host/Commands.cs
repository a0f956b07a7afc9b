/*
 * Turns one typed line into an action on the loaded scene and returns a one-line reply. Run splits
 * the line into words and dispatches on the first, and a missing word or an unparsable number
 * becomes a reply instead of an exception. Actions resolve names through Find, and most check
 * reachability with Refuse. They then fire the UI events, registered Build handlers or physics
 * messages on the objects and advance the engine with Engine.Step before replying. Show renders
 * the scene state and the visible widgets grouped under their panels, plus the sounds, ads, social
 * events and errors logged since the previous show, tracked by the four counters.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Assets.Scripts.Singleton;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The typed commands: what a person does to the screen, and `show`, the screen as text.
public static class Commands
{
    /// <summary>
    /// These count how many entries of each log an earlier Show already reported. Since reads only
    /// after them and then moves each to the end of its list, so every show lists only new entries.
    /// They are static, so they carry over between calls.
    /// </summary>
    static int soundsSeen;
    static int adsSeen;
    static int errorsSeen;
    static int fbSeen;

    public static string Run(string line)
    {
        // A null separator splits on any whitespace and empty entries are dropped, so "click
        // Play" with two spaces and a tab-separated line both give two words.
        string[] a = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        // Blank lines and lines whose first word starts with # are comments and get an empty
        // reply.
        if (a.Length == 0 || a[0].StartsWith("#"))
        {
            return string.Empty;
        }
        try
        {
            // Arguments are read by index without a length check. A short line such as "hold Play"
            // throws IndexOutOfRangeException at a[2], which is caught below. Only touch has an
            // optional argument, and it defaults to 0 seconds.
            switch (a[0])
            {
                case "click": return Click(a[1]);
                case "set": return SetValue(a[1], a[2]);
                case "hold": return Hold(a[1], F(a[2]));
                case "touch": return Touch(F(a[1]), F(a[2]), a.Length > 3 ? F(a[3]) : 0f);
                case "drag": return Drag(a[1], a[2]);
                case "hit": return Hit(a[1], a[2], F(a[3]));
                case "enter": return Trigger(a[1], a[2], "OnTriggerEnter2D");
                case "exit": return Trigger(a[1], a[2], "OnTriggerExit2D");
                case "wait": Engine.Run(F(a[1])); return "waited " + a[1] + " s";
                case "show": return Show();
                case "quit": return "bye";
                default: return "unknown command: " + a[0];
            }
        }
        catch (IndexOutOfRangeException)
        {
            return "missing argument: " + line;
        }
        catch (FormatException)
        {
            return "bad number: " + line;
        }
        catch (Exception e)
        {
            // a handler called straight from a command threw (as Unity would log it)
            Engine.Errors.Add(line.Trim() + ": " + e.GetType().Name + ": " + e.Message);
            return "error: " + e.GetType().Name + ": " + e.Message;
        }
    }

    static float F(string s)
    {
        // Invariant culture makes "0.5" parse the same on any locale. "0,5" throws
        // FormatException, which Run reports as a bad number.
        return float.Parse(s, CultureInfo.InvariantCulture);
    }

    // an object of the loaded scene by name, active ones first; "NAME#2" is the second active one of that name
    public static GameObject Find(string name)
    {
        // With hash > 0, a name that starts with # or has no # is looked up whole. For "Coin#2",
        // baseName is "Coin" and k is 2, so the first active Coin is skipped and the second is
        // returned, or null if there are fewer. A non-numeric suffix throws FormatException,
        // reported as a bad number.
        int hash = name.LastIndexOf('#');
        if (hash > 0)
        {
            string baseName = name.Substring(0, hash);
            int k = int.Parse(name.Substring(hash + 1));
            return Engine.SceneObjects.Where(g => g.name == baseName && g.activeInHierarchy).Skip(k - 1).FirstOrDefault();
        }
        // Without a suffix, an active match wins over an inactive one, so a hidden copy does not
        // shadow the shown one. An inactive match is still returned, which lets Refuse report it
        // as not shown rather than missing.
        List<GameObject> all = Engine.SceneObjects.Where(g => g.name == name).ToList();
        return all.FirstOrDefault(g => g.activeInHierarchy) ?? all.FirstOrDefault();
    }

    static string Click(string name)
    {
        GameObject go = Find(name);
        string why = Refuse(go, name);
        if (why != null)
        {
            return why;
        }
        // Only a Button is clickable here, and its listeners run directly.
        Button b = go.GetComponent<Button>();
        if (b == null)
        {
            return "cannot click " + name + ": no Button";
        }
        if (!b.enabled || !b.interactable)
        {
            return "cannot click " + name + ": button disabled";
        }
        b.onClick.Invoke();
        // One engine step lets Updates react to the click before the reply checks whether the game
        // asked to quit.
        Engine.Step();
        return "clicked " + name + (Engine.QuitRequested ? " (the game quit)" : string.Empty);
    }

    // why a person could not reach this object, or null
    static string Refuse(GameObject go, string name)
    {
        if (go == null)
        {
            return "no object named " + name;
        }
        // Checks run in order: missing, then hidden in the hierarchy, then an Image that ignores
        // raycasts. An object without an Image passes the third check.
        if (!go.activeInHierarchy)
        {
            return "cannot use " + name + ": not shown";
        }
        Image img = go.GetComponent<Image>();
        if (img != null && !img.raycastTarget)
        {
            return "cannot use " + name + ": not a raycast target";
        }
        return null;
    }

    static string SetValue(string name, string value)
    {
        GameObject go = Find(name);
        string why = Refuse(go, name);
        if (why != null)
        {
            return why;
        }
        Toggle t = go.GetComponent<Toggle>();
        Slider s = go.GetComponent<Slider>();
        if (t != null)
        {
            // A Toggle takes precedence when both a Toggle and a Slider exist. Any word other than
            // 1, true or on switches it off, so "set Music 0" and "set Music yes" both give off.
            t.isOn = value == "1" || value == "true" || value == "on";
        }
        else if (s != null)
        {
            // A slider value must parse as an invariant number, or the FormatException becomes
            // "bad number".
            s.value = F(value);
        }
        else
        {
            return "cannot set " + name + ": no Toggle or Slider";
        }
        Engine.Step();
        return "set " + name + " " + value;
    }

    static string Hold(string name, float seconds)
    {
        GameObject go = Find(name);
        string why = Refuse(go, name);
        if (why != null)
        {
            return why;
        }
        (Action down, Action up) p;
        // Only objects registered with Build.Pointer can be held; having a Button is not enough.
        if (!Build.Pointers.TryGetValue(go, out p))
        {
            return "cannot hold " + name + ": no pointer handlers";
        }
        p.down();
        // Down and up are separated by at least 1/60 s of engine time, so "hold Jump 0" still
        // lasts a sixtieth of a second. The reply echoes the seconds as given.
        Engine.Run(Math.Max(seconds, 1f / 60));
        p.up();
        Engine.Step();
        return "held " + name + " " + seconds + " s";
    }

    static string Touch(float x, float y, float seconds)
    {
        Vector2 pos = new Vector2(x, y);
        // The engine's mouse is pressed at (x, y), kept down for at least 1/60 s, released at the
        // same point, then stepped. No object lookup or Refuse check takes place.
        Engine.SetMouse(true, pos);
        Engine.Run(Math.Max(seconds, 1f / 60));
        Engine.SetMouse(false, pos);
        Engine.Step();
        return "touched " + x + "," + y;
    }

    static string Drag(string name, string slotName)
    {
        GameObject go = Find(name);
        GameObject slot = Find(slotName);
        // The ?? operator reports the dragged object's problem first; the slot is checked only
        // when the object passes.
        string why = Refuse(go, name) ?? Refuse(slot, slotName);
        if (why != null)
        {
            return why;
        }
        // The order is: begin drag at the object's position, drag with the position moved to the
        // slot, a step, the slot's drop handlers, the Build.Drop callback with the dragged object,
        // end drag, and a final step. Only MonoBehaviours on the two objects themselves get these
        // calls, not their children.
        PointerEventData data = new PointerEventData { position = go.transform.position };
        foreach (IBeginDragHandler h in go.GetComponents<MonoBehaviour>().OfType<IBeginDragHandler>().ToList())
        {
            h.OnBeginDrag(data);
        }
        data.position = slot.transform.position;
        foreach (IDragHandler h in go.GetComponents<MonoBehaviour>().OfType<IDragHandler>().ToList())
        {
            h.OnDrag(data);
        }
        Engine.Step();
        foreach (IDropHandler h in slot.GetComponents<MonoBehaviour>().OfType<IDropHandler>().ToList())
        {
            h.OnDrop(data);
        }
        Action<GameObject> drop;
        if (Build.Drops.TryGetValue(slot, out drop))
        {
            drop(go);
        }
        foreach (IEndDragHandler h in go.GetComponents<MonoBehaviour>().OfType<IEndDragHandler>().ToList())
        {
            h.OnEndDrag(data);
        }
        Engine.Step();
        // The reply reports the parent, so a drop that moved the object under the slot shows up as
        // "(now under Slot1)".
        return "dragged " + name + " to " + slotName + (go.transform.parent != null ? " (now under " + go.transform.parent.name + ")" : string.Empty);
    }

    static string Hit(string name, string otherName, float speed)
    {
        GameObject go = Find(name);
        GameObject other = Find(otherName);
        // No Refuse check is made here, so collisions can involve hidden objects or objects that
        // are not UI.
        if (go == null || other == null)
        {
            return "no object named " + (go == null ? name : otherName);
        }
        Vector2 point = go.transform.position;
        // a contact begins, then stays for a physics step, as Unity reports it
        foreach (string message in new[] { "OnCollisionEnter2D", "OnCollisionStay2D" })
        {
            // Both sides get the same contact point, the first object's position, and opposite
            // velocities. With speed 8, go sees (8, 0) and other sees (-8, 0).
            Engine.Send(go, message, new Collision2D(other, new Vector2(speed, 0), point));
            Engine.Send(other, message, new Collision2D(go, new Vector2(-speed, 0), point));
        }
        Engine.Step();
        return "hit " + name + " with " + otherName + " at " + speed;
    }

    static string Trigger(string name, string otherName, string message)
    {
        GameObject go = Find(name);
        GameObject other = Find(otherName);
        if (go == null || other == null)
        {
            return "no object named " + (go == null ? name : otherName);
        }
        // Each side receives the other's Collider2D, and ColliderOf may add one first.
        Engine.Send(go, message, ColliderOf(other));
        Engine.Send(other, message, ColliderOf(go));
        Engine.Step();
        // The reply word is cut from the message name: "OnTriggerEnter2D" minus its first nine
        // letters is "Enter2D", which becomes "enter" once "2D" is removed and it is lowercased.
        // "OnTriggerExit2D" gives "exit".
        return message.Substring(9).Replace("2D", string.Empty).ToLower() + " " + name + " / " + otherName;
    }

    static Collider2D ColliderOf(GameObject go)
    {
        // An object without a Collider2D gets a BoxCollider2D added permanently, so later triggers
        // and physics see it too.
        return go.GetComponent<Collider2D>() ?? go.AddComponent<BoxCollider2D>();
    }

    // the screen as text
    static string Show()
    {
        StringBuilder sb = new StringBuilder();
        StorageLocal s = StorageLocal.Instance;
        sb.Append("scene ").Append(SceneManager.GetActiveScene().name)
          .Append(" | gold ").Append(s.getGold())
          .Append(" | level ").Append(s.Level)
          .Append(" | mode ").Append(s.iskillerMode ? "killer" : "parkour")
          .Append(" | spins ").Append(s.GetNumberSpinning())
          .Append(" | music ").Append(SoundManager.MusicVolume.ToString("0.##", CultureInfo.InvariantCulture))
          .Append(" sfx ").Append(SoundManager.SFXVolume.ToString("0.##", CultureInfo.InvariantCulture))
          .Append(" | timeScale ").Append(Time.timeScale.ToString("0.##", CultureInfo.InvariantCulture))
          .Append(OneSignal.Initialized ? " | notifications on" : string.Empty).AppendLine();
        // FindObjectOfType returns one mover; when there is none, the player line is left out. The
        // position is rounded to one decimal.
        PlayerMoverMent player = UnityEngine.Object.FindObjectOfType<PlayerMoverMent>();
        if (player != null)
        {
            Vector3 p = player.transform.position;
            sb.Append("  player at (").Append(p.x.ToString("0.#", CultureInfo.InvariantCulture)).Append(", ")
              .Append(p.y.ToString("0.#", CultureInfo.InvariantCulture)).Append(")").AppendLine(player.isrun ? " running" : string.Empty);
        }

        // Only active objects appear. Each reportable widget is filed under its nearest panel
        // ancestor, never under itself. A widget with no panel above it is not listed.
        List<GameObject> shown = Engine.SceneObjects.Where(g => g.activeInHierarchy).ToList();
        HashSet<GameObject> panels = new HashSet<GameObject>(shown.Where(IsPanel));
        Dictionary<GameObject, List<string>> parts = new Dictionary<GameObject, List<string>>();
        foreach (GameObject p in shown.Where(panels.Contains))
        {
            parts[p] = new List<string>();
        }
        foreach (GameObject g in shown)
        {
            string part = null;
            Text t = g.GetComponent<Text>();
            Button b = g.GetComponent<Button>();
            Image img = g.GetComponent<Image>();
            // Each object gets one label, and the first match wins. The order is: non-empty
            // enabled text, with its RGB when not white, then a clickable button in brackets, then
            // a holdable element in angle brackets, then toggle or slider values. A button whose
            // Image ignores raycasts is left out, matching what Refuse rejects.
            if (t != null && t.enabled && !string.IsNullOrEmpty(t.text))
            {
                part = g.name + "=\"" + t.text + "\"" + (t.color != Color.white ? "(" + t.color.r + "," + t.color.g + "," + t.color.b + ")" : string.Empty);
            }
            else if (b != null && b.enabled && b.interactable && (img == null || img.raycastTarget))
            {
                part = "[" + g.name + "]";
            }
            else if (Build.Pointers.ContainsKey(g))
            {
                part = "<" + g.name + ">";
            }
            else if (g.GetComponent<Toggle>() != null)
            {
                part = g.name + "=" + (g.GetComponent<Toggle>().isOn ? "on" : "off");
            }
            else if (g.GetComponent<Slider>() != null)
            {
                part = g.name + "=" + g.GetComponent<Slider>().value.ToString("0.##", CultureInfo.InvariantCulture);
            }
            if (part == null)
            {
                continue;
            }
            for (Transform p = g.transform.parent; p != null; p = p.parent)
            {
                if (panels.Contains(p.gameObject))
                {
                    parts[p.gameObject].Add(part);
                    break;
                }
            }
        }
        // A panel line is printed when it has widgets or its name marks it as a panel. A named
        // empty panel still shows as "pnShop: ", while a panel found only by its script and
        // holding nothing is skipped.
        foreach (KeyValuePair<GameObject, List<string>> p in parts.Where(p => p.Value.Count > 0 || IsPanelName(p.Key.name)))
        {
            sb.Append("  ").Append(p.Key.name).Append(": ").AppendLine(string.Join(" ", p.Value));
        }
        if (GUI.Labels.Count > 0)
        {
            sb.Append("  on screen: ").AppendLine(string.Join(" ", GUI.Labels));
        }
        sb.Append(Since("sounds", SoundManager.Played, ref soundsSeen, false));
        sb.Append(Since("ads", Advertisement.Shown, ref adsSeen, false));
        sb.Append(Since("facebook", Facebook.Unity.FB.LoggedEvents, ref fbSeen, false));
        // Errors are sorted, so identical messages anywhere among the new entries are counted
        // together. The other logs merge only repeats that follow each other.
        sb.Append(Since("errors", Engine.Errors, ref errorsSeen, true));
        return sb.ToString().TrimEnd();
    }

    // the entries added since the last show; repeats in a row counted, or all repeats when byKind
    static string Since(string label, List<string> list, ref int seen, bool byKind)
    {
        // A list shorter than the count already seen has been cleared or replaced, so all its
        // entries count as new.
        if (seen > list.Count)
        {
            seen = 0;
        }
        // error texts are cut before their stack line
        List<string> news = new List<string>();
        string last = null;
        int count = 0;
        // Every list is cut, not only errors: "NullReferenceException: x at Foo.Bar()" becomes
        // "NullReferenceException: x".
        IEnumerable<string> items = list.Skip(seen).Select(x => x.Split(new[] { " at " }, StringSplitOptions.None)[0]);
        if (byKind)
        {
            items = items.OrderBy(x => x);
        }
        // A trailing null flushes the last run. For a, a, b: the second a raises count to 2, b
        // emits "2x a", and null emits "b", giving "2x a, b".
        foreach (string x in items.Append(null))
        {
            if (x != last && last != null)
            {
                news.Add(count > 1 ? count + "x " + last : last);
            }
            count = x == last ? count + 1 : 1;
            last = x;
        }
        // Every entry is marked as seen, whether or not any were new.
        seen = list.Count;
        return news.Count == 0 ? string.Empty : "  " + label + ": " + string.Join(", ", news) + Environment.NewLine;
    }

    // panel names, or objects carrying a screen the player sees (a UI script with texts or buttons)
    static bool IsPanel(GameObject g)
    {
        // An object counts as a panel by its name, or by carrying a MonoBehaviour whose type name
        // is in Seen. The short class name is compared, not the type itself.
        return IsPanelName(g.name) || g.GetComponents<MonoBehaviour>().Any(m => Seen.Contains(m.GetType().Name));
    }

    static bool IsPanelName(string n)
    {
        // These are case-sensitive prefix checks: "pnShop" and "PnX" match but "pNx" does not.
        // "Panel" may appear anywhere in the name, as in "WinPanel".
        return n.StartsWith("pn") || n.StartsWith("Pn") || n.StartsWith("BG") || n.Contains("Panel");
    }

    /// <summary>
    /// These are the type names of screen scripts. An object carrying any of them is grouped as a
    /// panel even when its name does not look like one.
    /// </summary>
    static readonly HashSet<string> Seen = new HashSet<string>
    {
        "UIStartScreen", "UILuckyWheel", "UIGiftLuchkyWheel", "UIDialogFlashSales", "FlashSales", "SaleOffController",
        "UIGameController", "UIWinPanel", "UIRestart", "UIBuyJumpPanel", "UIMenuClick", "UIHealthPanel", "SimulatorScr",
        "UITutorial_Controller", "UITutorialManager", "ChooseJump", "Coutin", "FPSDisplay",
    };
}
