// The start: does the Unity player's part for the game (folders, scenes, frames) and passes a player's input to it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    const int FrameCap = 20000;
    static readonly List<string> _log = new List<string>();
    static bool _advancing;
    static Dictionary<BasePanel, string> _shown = new Dictionary<BasePanel, string>();
    static readonly Dictionary<BasePanel, List<string>> _during = new Dictionary<BasePanel, List<string>>();

    static int Main(string[] args)
    {
        string save = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".football-manager-save");
        string data = FindData();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--save") save = Path.GetFullPath(args[i + 1]);
            else if (args[i] == "--data") data = Path.GetFullPath(args[i + 1]);
        }
        if (data == null || !Directory.Exists(data))
        {
            Console.WriteLine("usage: mono Start.exe [--save DIR] [--data DIR]   (DIR of --data holds Club.txt, Player.txt, Staff.txt)");
            return 1;
        }
        Console.SetError(TextWriter.Null);   // the engine's log is printed below, in turn with the screen
        Boot(save, data);
        string line;
        while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) continue;
            if (line == "quit") break;
            Step(line);
        }
        return 0;
    }

    // Sets the folders and builds scene 0, as the Unity player does when the game starts.
    internal static void Boot(string save, string data)
    {
        Directory.CreateDirectory(save);
        Console.WriteLine("save folder: " + save);

        Host.SetPaths(save, data, data);
        Host.Scenes = Scenes.Names;
        Host.SceneBuilder = Scenes.Build;
        Host.LogMessage += (kind, text) => _log.Add((kind == "Log" ? "" : kind.ToLower() + ": ") + text);
        GameManager.AdvanceStarted += () => _advancing = true;
        GameManager.AdvanceFinished += () => _advancing = false;

        Scenes.MakeNone();
        Host.LoadScene(Scenes.Names[0]);
        Run();
    }

    // One line of the player's input, then frames until the game waits again.
    internal static void Step(string line)
    {
        Console.WriteLine("> " + line);
        try
        {
            if (line.StartsWith("frames ")) { for (int n = int.Parse(line.Substring(7)); n > 0; n--) Host.Frame(); }
            else Input(line);
        }
        catch (TargetInvocationException e)
        {
            _log.Add("exception: " + e.InnerException);
        }
        catch (Exception e)
        {
            _log.Add("error: " + e.Message);
        }
        Run();
    }

    // src/Assets/StreamingAssets, looked for upwards from the program's folder and the current folder
    static string FindData()
    {
        foreach (string start in new[] { AppDomain.CurrentDomain.BaseDirectory, Directory.GetCurrentDirectory() })
            for (var dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
            {
                string p = Path.Combine(dir.FullName, "src", "Assets", "StreamingAssets");
                if (Directory.Exists(p)) return p;
            }
        return null;
    }

    // Frames run until the game waits for the player: no scene loading, no advancing, input unlocked, no match being
    // played, and the screen still for a while (texts appear letter by letter, panels move on after a pause).
    internal static void Run()
    {
        int n = 0, still = 0;
        string screen = null;
        while (n < FrameCap && !Host.QuitRequested && (n < 5 || Host.FrameCount < Scenes.Built + 5 || still < 60 || Busy()))
        {
            Host.Frame();
            n++;
            Hints hints = Scenes.Current == "Loading" ? UnityEngine.Object.FindObjectOfType<Hints>() : null;   // the loading screen's hint, once
            if (hints && hints._hintText.text.Length > 0 && !_log.Contains("hint: " + hints._hintText.text)) _log.Add("hint: " + hints._hintText.text);
            string now = Screen();
            still = now == screen ? still + 1 : 0;
            screen = now;
        }
        foreach (string l in _log) Console.WriteLine("  | " + l.Replace("\n", "\n  | "));
        _log.Clear();
        if (n == FrameCap) Console.WriteLine("  (still busy after " + n + " frames)");
        Print();
    }

    static bool Busy()
    {
        if (Scenes.Current == "Loading" || _advancing) return true;
        if (UIManager.Instance != null && UIManager.Instance.InputLocked()) return true;
        return ActivePanels().Any(p => p is ActiveMatch_Panel) || (Scenes.Current == Scenes.Names[0] && !ActivePanels().Any());
    }

    // The active panels' texts, but the news bar's, which scroll for ever; each panel's are kept till the screen prints.
    static string Screen()
    {
        var s = new StringBuilder(Scenes.Current);
        foreach (BasePanel panel in ActivePanels())
        {
            var texts = _during[panel] = new List<string>();
            foreach (Text text in panel.GetComponentsInChildren<Text>())
                if (!UnderNewsBar(text.transform)) { s.Append('|').Append(text.text); texts.Add(text.text); }
        }
        return s.ToString();
    }

    static bool UnderNewsBar(Transform t)
    {
        for (; t != null; t = t.parent) if (t.GetComponent<NewsBar>() != null) return true;
        return false;
    }

    static IEnumerable<BasePanel> ActivePanels()
    {
        return Active(typeof(BasePanel)).Cast<BasePanel>().Where(p => p.IsActive());
    }

    // Active instances of a component type, in a stable order; `Type[i]` in input and output counts in this order.
    internal static List<Component> Active(Type t)
    {
        return Resources.FindObjectsOfTypeAll(t).Cast<Component>().Where(c => c && c.gameObject.activeInHierarchy).ToList();
    }

    // A panel's texts, one line each; the texts of one list item (made from a prefab) share a line, as do those of an array.
    static string Texts(BasePanel panel)
    {
        var lines = new List<(string key, string label, List<string> values)>();
        foreach (Text text in panel.GetComponentsInChildren<Text>())
        {
            if (Owner(text.transform) != panel) continue;   // a sub-panel's texts show under it
            string shown = Shown(text.text);
            if (shown.Trim().Length == 0) continue;
            string path = PathOf(text.transform, panel.transform, out string row);
            string key = row ?? Regex.Replace(path, @"\[\d+\]$", "");
            if (lines.Count > 0 && lines[lines.Count - 1].key == key) lines[lines.Count - 1].values.Add(shown);
            else lines.Add((key, row ?? path, new List<string> { shown }));
        }
        return string.Concat(lines.Select(l => "  " + (l.values.Count > 1 ? l.key : l.label) + ": " + string.Join(" | ", l.values) + "\n"));
    }

    // The screen, a panel shown as before in short.
    static void Print()
    {
        DateTime date = DateManager.GetDate();
        Console.WriteLine("== " + Scenes.Current + (date.Year > 1 ? ", " + date.ToString("d MMM yyyy", CultureInfo.InvariantCulture) : ""));
        // a panel shown and gone within the step (a pop-up that closes itself): the texts it showed last
        foreach (var gone in _during.Where(p => p.Key && !p.Key.IsActive() && !_shown.ContainsKey(p.Key)))
            Console.WriteLine("[" + gone.Key.GetType().Name + " \"" + gone.Key.name + "\"] shown and gone: "
                + string.Join(" | ", gone.Value.Select(Shown).Where(t => t.Trim().Length > 0)));
        _during.Clear();
        var shown = new Dictionary<BasePanel, string>();
        foreach (BasePanel panel in ActivePanels())
        {
            shown[panel] = Texts(panel);
            bool same = _shown.TryGetValue(panel, out string before) && before == shown[panel];
            Console.Write("[" + panel.GetType().Name + " \"" + panel.name + "\"]" + (same ? " as before\n" : "\n" + shown[panel]));
        }
        _shown = shown;
    }

    // Rich text as it shows: transparent runs (colour alpha 00, text still typing) hidden, tags dropped.
    static string Shown(string text)
    {
        text = Regex.Replace(text, "<color=#[0-9A-Fa-f]{6}00>.*?</color>", "", RegexOptions.Singleline);
        return Regex.Replace(text, "<[^>]+>", "").Replace("\n", " / ");
    }

    static BasePanel Owner(Transform t)
    {
        for (; t != null; t = t.parent) if (t.GetComponent<BasePanel>() != null) return t.GetComponent<BasePanel>();
        return null;
    }

    // The text's place under the panel, by object names; an item made from a prefab is named Type[i], i its place among
    // the active ones of its kind (as input names it), and `row` is the path of the innermost such item.
    static string PathOf(Transform t, Transform root, out string row)
    {
        var parts = new List<string>();
        int item = -1;
        for (; t != null && t != root; t = t.parent)
        {
            var c = t.GetComponent<MonoBehaviour>();
            bool isItem = c != null && t.name.EndsWith("(Clone)") && c.GetType().Assembly == typeof(BasePanel).Assembly;
            parts.Insert(0, isItem ? c.GetType().Name + "[" + Active(c.GetType()).IndexOf(c) + "]" : t.name);
            if (isItem && item < 0) item = parts.Count;
        }
        row = item < 0 ? null : string.Join("/", parts.Take(parts.Count - item + 1));
        return parts.Count == 0 ? "." : string.Join("/", parts);
    }

    // Handlers that the scenes' store buttons call once a purchase is paid; the store answers unpaid, so no button reaches them.
    static readonly HashSet<string> PaidOnly = new HashSet<string> { "UpgradeCoachingBadgePopUp.OnDoUpgrade", "UpgradeTierPopUp.OnUpgradeToTier1" };

    // `Type[i].Handler args` calls a handler; `Type[i].field[j] = value` types into an input field, sets a toggle or slider,
    // or picks an option of a list (by number).
    internal static void Input(string line)
    {
        int eq = line.IndexOf(" = ", StringComparison.Ordinal);
        string lhs = eq < 0 ? line.Split(' ')[0] : line.Substring(0, eq).Trim();
        int dot = lhs.IndexOf('.');
        if (dot < 0) throw new ArgumentException("expected Component.Handler or Component.field = value");
        string typeName = Indexed(lhs.Substring(0, dot), 0, out int index), member = lhs.Substring(dot + 1);
        Type type = typeof(BasePanel).Assembly.GetType(typeName) ?? throw new ArgumentException("no component " + typeName);
        var all = Active(type);   // a navigation button brings in a hidden panel: BringIn reaches the hidden ones too
        if (member == "BringIn" && eq < 0)
            all.AddRange(Resources.FindObjectsOfTypeAll(type).Cast<Component>().Where(c => c && !all.Contains(c) && !Scenes.IsPrefab(c)));
        if (index >= all.Count) throw new ArgumentException("no active " + typeName + "[" + index + "]");
        object target = all[index];

        if (eq < 0)
        {
            string[] args = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Skip(1).ToArray();
            if (PaidOnly.Contains(typeName + "." + member)) throw new ArgumentException(lhs + " is called by a completed purchase only");
            if (target is ResignPopup rp && member == "ResignPressed" && !rp.CanResignBtns.Any(b => b && b.activeInHierarchy)) throw new ArgumentException(lhs + " is refused while the pop-up shows no resign button");
            if (member == "onClick")   // the object's own button: what the game wired to it in code
            {
                Button button = ((Component)target).GetComponent<Button>() ?? throw new ArgumentException(typeName + " has no button");
                if (!button.interactable) throw new ArgumentException(lhs + " is not interactable: the game has switched the button off");
                button.onClick.Invoke();
                return;
            }
            MethodInfo m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public)
                .FirstOrDefault(x => x.Name == member && x.GetParameters().Count(p => !p.IsOptional) <= args.Length && x.GetParameters().Length >= args.Length)
                ?? throw new ArgumentException(typeName + " has no handler " + member + " taking " + args.Length + " argument(s)");
            m.Invoke(target, m.GetParameters().Select((p, i) => i < args.Length ? Convert(args[i], p.ParameterType) : p.DefaultValue).ToArray());
            return;
        }

        string value = line.Substring(eq + 3).Trim();
        member = Indexed(member, -1, out int element);
        FieldInfo f = Scenes.Field(type, member) ?? throw new ArgumentException(typeName + " has no field " + member);
        object current = f.GetValue(target);
        if (element >= 0) current = ((Array)current).GetValue(element);
        switch (current)
        {
            case InputField input: input.text = value; break;
            case Toggle toggle: toggle.isOn = Convert(value, typeof(bool)).Equals(true); break;
            case Slider slider: slider.value = float.Parse(value, CultureInfo.InvariantCulture); break;
            case Dropdown dropdown: dropdown.value = int.Parse(value); break;
            case ScrollRect scroll: scroll.content.anchoredPosition += new Vector2(0f, float.Parse(value, CultureInfo.InvariantCulture)); break;
            default: throw new ArgumentException(lhs + " is not a field, toggle, slider, option list or scrolling list");
        }
    }

    // `Name[i]`: Name, and i in `index` (`none` where no index is written)
    static string Indexed(string s, int none, out int index)
    {
        index = none;
        if (!s.EndsWith("]")) return s;
        int b = s.IndexOf('[');
        index = int.Parse(s.Substring(b + 1, s.Length - b - 2));
        return s.Substring(0, b);
    }

    static object Convert(string s, Type t)
    {
        if (t == typeof(string)) return s;
        if (t == typeof(bool)) return s == "on" || s == "true" || s == "1";
        if (t.IsEnum) return Enum.Parse(t, s, true);
        if (typeof(Component).IsAssignableFrom(t))   // `Type[i]`: the i-th active component of that type
        {
            Type named = typeof(BasePanel).Assembly.GetType(Indexed(s, -1, out int i));
            var all = named != null && i >= 0 && t.IsAssignableFrom(named) ? Active(named) : throw new ArgumentException("expected a " + t.Name + " as Type[i]: " + s);
            return i < all.Count ? all[i] : throw new ArgumentException("no active " + s);
        }
        return System.Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
    }
}
