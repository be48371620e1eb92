// The host's part, as Unity would do it: starts at Cover, takes typed commands, prints the log as it goes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Each simulated step advances 1/30 s (about 0.0333 s). Most input commands step once by this
    /// after acting, so their effects show in the next `screen`.
    /// </summary>
    public const float Frame = 1f / 30;

    public static void Main(string[] args)
    {
        // Log lines go straight to the console, so they interleave with the echoed commands and
        // printed results in the order they happen.
        StandIn.OnLog = Console.WriteLine;
        AdServer.StartFromProxySetting();
        // Called after the ad server setup and before the input loop, so the first typed command
        // already sees the Cover scene after one step.
        Start();
        string line;
        // The loop ends when a `quit` command sets QuitRequested or when input runs out and
        // ReadLine returns null.
        while (!StandIn.QuitRequested && (line = Console.ReadLine()) != null)
        {
            // Blank lines and lines whose first non-space character is # are skipped without being
            // echoed.
            if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            // A failing command prints "error: " plus the message and the loop goes on, so one bad
            // line in a script does not end the run. The step that would follow the command is
            // skipped when the command throws before reaching it.
            try { Console.Write(Run(line)); }
            catch (Exception e) { Console.WriteLine("error: " + e.Message); }
        }
    }

    public static void Start()
    {
        // Registration comes first because LoadFirstScene names "Cover", which Scenes.Register
        // supplies.
        Scenes.Register();
        StandIn.LoadFirstScene("Cover");
        StandIn.Step(Frame);
    }

    static List<string> Words(string line)
    {
        // A quoted span becomes one word without its quotes; otherwise words split on whitespace.
        // For example, `click X.Set "a b" 3` gives ["click", "X.Set", "a b", "3"], and `""` gives
        // an empty word.
        return Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value).ToList();
    }

    /// <summary>Runs one command and gives back what it prints besides the log.</summary>
    public static string Run(string line)
    {
        // An empty word list makes w[0] throw, and a command with too few words throws on the
        // missing index. Main reports both as errors.
        var w = Words(line);
        switch (w[0])
        {
            // A void method or a null return prints nothing; any other return value is printed on
            // its own line after the step.
            case "click": var result = Click(w[1], w.Skip(2).ToList()); StandIn.Step(Frame); return result == null ? "" : result + "\n";
            case "tap": Tap(w[1]); StandIn.Step(Frame); return "";
            // Only the exact word "on" shows the renderer; any other word hides it.
            case "visible": StandIn.Visible(Named(w[1]).GetComponent<Renderer>(), w[2] == "on"); StandIn.Step(Frame); return "";
            case "pause": StandIn.ApplicationPause(w[1] == "on"); StandIn.Step(Frame); return "";
            // Key names are parsed ignoring case, so "escape" and "Escape" give the same KeyCode.
            case "key": StandIn.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true)); StandIn.Step(Frame); return "";
            // A plain click at one point is a drag whose start and end are the same point, so it
            // also takes three frames.
            case "mouse": Mouse(F(w[1]), F(w[2]), F(w[1]), F(w[2])); return "";
            case "drag": Mouse(F(w[1]), F(w[2]), F(w[3]), F(w[4])); return "";
            case "touch": case "leave": StandIn.Trigger(Collider(w[1]), Collider(w[2]), w[0] == "touch"); StandIn.Step(Frame); return "";
            // Wait is given the frame length and does its own stepping; no extra step follows.
            case "wait": StandIn.Wait(F(w[1]), Frame); return "";
            case "push": case "pushclick":
                // Each argument is split at its first '=' only: "url=a=b" gives key "url" with
                // value "a=b", and a bare "x" gives value "". A repeated key makes ToDictionary
                // throw, which Main prints as an error.
                var note = w.Skip(1).Select(p => p.Split(new[] { '=' }, 2)).ToDictionary(p => p[0], p => p.Length > 1 ? p[1] : "");
                if (w[0] == "push") NativeGCMAgent.Deliver(note); else NativeNotificationAgent.Click(note);
                StandIn.Step(Frame);
                return "";
            // `screen` and `quit` do not step, so looking at the screen never advances the game.
            case "screen": return Screen();
            case "quit": StandIn.QuitRequested = true; return "";
        }
        return "unknown command: " + w[0] + "\n";
    }

    /// <summary>
    /// The invariant culture makes "0.5" parse the same whatever the machine's locale is.
    /// </summary>
    static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    /// <summary>
    /// Three frames pass: one with the button down at the start point, one after the pointer moves
    /// to the end point, and one after release at the end point.
    /// </summary>
    static void Mouse(float x1, float y1, float x2, float y2)
    {
        StandIn.MouseDown(new Vector3(x1, y1, 0));
        StandIn.Step(Frame);
        Input.mousePosition = new Vector3(x2, y2, 0);
        StandIn.Step(Frame);
        StandIn.MouseUp(new Vector3(x2, y2, 0));
        StandIn.Step(Frame);
    }

    static GameObject Named(string name)
    {
        // The first active match in StandIn.Objects order wins, and inactive objects with the same
        // name are passed over.
        var g = StandIn.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        if (g == null) throw new ArgumentException("no active object named " + name);
        return g;
    }

    /// <summary>A tap on a toggle flips it, which calls the handler wired to it.</summary>
    static void Tap(string name)
    {
        var t = Named(name).GetComponent<Toggle>();
        if (t == null || !Usable(t)) throw new ArgumentException("no shown, interactable toggle named " + name);
        t.isOn = !t.isOn;
    }

    static Collider Collider(string name)
    {
        // Only an active object that carries a Collider qualifies. The first such object in
        // StandIn.Objects order is used.
        var g = StandIn.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy && o.GetComponent<Collider>() != null);
        if (g == null) throw new ArgumentException("no active collider named " + name);
        return g.GetComponent<Collider>();
    }

    /// <summary>A button wired to a public method: [object[#n]/]Type.Method, args converted to its parameters; or a public static method.</summary>
    public static object Click(string target, IList<string> args)
    {
        // A target such as "win#2/CarParkGameRule.OnReset" gives object "win", nth 2 and target
        // "CarParkGameRule.OnReset". Without '/', nth stays 1 and any object may match.
        string objectName = null;
        int nth = 1;
        if (target.Contains("/"))
        {
            objectName = target.Substring(0, target.LastIndexOf('/'));
            target = target.Substring(target.LastIndexOf('/') + 1);
            var hash = objectName.LastIndexOf('#');
            // The check hash > 0 means a '#' at the very start of the object name stays part of
            // the name.
            if (hash > 0) { nth = int.Parse(objectName.Substring(hash + 1)); objectName = objectName.Substring(0, hash); }
        }
        // A target without a '.' makes dot -1, and Substring then throws.
        var dot = target.LastIndexOf('.');
        string typeName = target.Substring(0, dot), methodName = target.Substring(dot + 1);
        MonoBehaviour component = null;
        // The type is looked up by its full name, only in the assembly that holds Main.
        var type = typeof(Main).Assembly.GetType(typeName);
        var flags = BindingFlags.Static | BindingFlags.Public;
        // The static path is taken only when the type exists, no object was named, and it has a
        // public static method of that name. In every other case a live component is searched for
        // by its short type name.
        if (type == null || objectName != null || !type.GetMethods(flags).Any(m => m.Name == methodName))
        {
            var found = StandIn.Objects.Where(g => g.activeInHierarchy && (objectName == null || g.name == objectName))
                .SelectMany(g => g.GetComponents<MonoBehaviour>()).Where(c => c.GetType().Name == typeName).ToList();
            if (found.Count < nth) throw new ArgumentException("no active " + typeName + (objectName == null ? "" : " on " + objectName));
            component = found[nth - 1];
            type = component.GetType();
            flags = BindingFlags.Instance | BindingFlags.Public;
        }
        // Among overloads with at least as many parameters as arguments, the closest count wins.
        // With one argument and overloads (int) and (int, int), (int) is chosen, and ties keep
        // GetMethods order.
        var method = type.GetMethods(flags)
            .Where(m => m.Name == methodName && m.GetParameters().Length >= args.Count)
            .OrderBy(m => Math.Abs(m.GetParameters().Length - args.Count)).FirstOrDefault();
        if (method == null) throw new ArgumentException(typeName + " has no public " + methodName + " for " + args.Count + " arguments");
        // These methods are refused even when found, so a script cannot fake a store reply.
        if (StoreAnswers.Contains(typeName + "." + methodName)) throw new ArgumentException(typeName + "." + methodName + " is the store's answer, not a button");
        // Button checks apply only to component targets. If no button is wired to the method it
        // can be called freely, but if buttons exist at least one must be usable.
        var buttons = component == null ? new List<Button>() : StandIn.ButtonsFor(component, methodName);
        if (buttons.Count > 0 && !buttons.Any(Usable))
            throw new ArgumentException("the button for " + typeName + "." + methodName + " is hidden or locked");
        var ps = method.GetParameters();
        // Missing arguments fall back to the parameter's default, then to a zeroed value type,
        // then to null.
        var values = ps.Select((p, i) => i < args.Count ? Convert(args[i], p.ParameterType) : p.IsOptional ? p.DefaultValue : p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null).ToArray();
        // For a static method the component is still null, which Invoke takes as no instance.
        return method.Invoke(component, values);
    }

    /// <summary>What only the store calls back; no player can press it.</summary>
    static readonly HashSet<string> StoreAnswers = new HashSet<string> { "ZallalinSDK.OnBuy", "Garage.BuySucceeded", "SceneButton.BuySucceeded", "ZallalinSDK.CloseAdMobeInterstitialAllTheTime" };

    /// <summary>
    /// All four conditions must hold; a visible but non-interactable button counts as unusable.
    /// </summary>
    static bool Usable(Selectable s) { return s.enabled && s.interactable && s.gameObject.activeInHierarchy && Shown(s.transform); }

    /// <summary>Not at zero scale, nor under a parent at zero scale.</summary>
    static bool Shown(Transform t)
    {
        // The walk goes up to the root. Only a scale exactly equal to zero hides something; a tiny
        // non-zero scale still counts as shown.
        for (; t != null; t = t.parent) if (t.localScale == Vector3.zero) return false;
        return true;
    }

    static object Convert(string s, Type t)
    {
        // Enum values parse ignoring case.
        if (t.IsEnum) return Enum.Parse(t, s, true);
        var element = t.IsArray ? t.GetElementType() : t;
        if (typeof(UnityEngine.Object).IsAssignableFrom(element))
        {
            // Objects are given by their names, comma-separated for an array.
            var objects = s.Split(',').Select(n => element == typeof(GameObject) ? (object)Named(n) : Named(n).GetComponent(element)).ToArray();
            if (!t.IsArray) return objects[0];
            var array = Array.CreateInstance(element, objects.Length);
            // The results are copied into an array of the exact element type, because Invoke
            // needs, for example, a Transform[] rather than an object[].
            Array.Copy(objects, array, objects.Length);
            return array;
        }
        // Other parameter types convert with the invariant culture, so "3" becomes an int and
        // "true" a bool.
        return System.Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
    }

    /// <summary>What a player would see: the scene, money, the level's camera, vehicle, light and materials,
    /// each active text, image, slider, toggle and load not at zero scale, and each panel's state.</summary>
    public static string Screen()
    {
        var o = new StringWriter();
        o.WriteLine("scene: " + Application.loadedLevelName);
        // Each header line is written only when its object exists, so the set of lines tells which
        // scene is loaded.
        var main = UnityEngine.Object.FindObjectOfType<Main>();
        if (main != null) o.WriteLine("money: " + main.GetUserData().money);
        var rule = UnityEngine.Object.FindObjectOfType<CarParkGameRule>();
        if (rule != null && rule.userCar != null)
        {
            var follow = rule.followCamera;
            o.WriteLine("camera: " + follow.nowView + " on " + (follow.target == null ? "nothing" : follow.target.root.name));
            // The car is checked before the loader, so if both could be controlled only the car is
            // reported.
            o.WriteLine("driving: " + (rule.userCar.canControl ? rule.userCar.name : rule.userLoader.canControl ? rule.userLoader.name : "nothing"));
        }
        var light = GameObject.Find("Directional light");
        if (light != null) o.WriteLine("light: " + light.GetComponent<Light>().intensity.ToString("0.00"));
        var changer = UnityEngine.Object.FindObjectOfType<SceneChanger>();
        if (changer != null)
            foreach (var m in new[] { changer.road, changer.cliff, changer.two, changer.ground, changer.bottom })
                o.WriteLine("material " + m.name + ": " + (m.GetTexture("_MainTex") == null ? "none" : m.GetTexture("_MainTex").name));
        // Panel state is reported even under a zero-scale parent. Text, images, sliders, toggles
        // and loads are reported only when shown.
        foreach (var g in StandIn.Objects.Where(g => g.activeInHierarchy))
        {
            var u = g.GetComponent<UITween>();
            if (u != null) o.WriteLine("panel " + g.name + ": " + (u.isShow ? "shown" : "hidden"));
            if (!Shown(g.transform)) continue;
            var t = g.GetComponent<Text>();
            // Multi-line text is joined with " / " so each element stays on one output line.
            if (t != null && t.enabled && t.text != "") o.WriteLine("text " + g.name + ": " + t.text.Replace("\n", " / "));
            var i = g.GetComponent<Image>();
            // An image counts when it has a sprite or is partly filled. For example, no sprite
            // with fill 0.5 prints "image X: fill 0.50".
            if (i != null && i.enabled && (i.sprite != null || i.fillAmount < 1)) o.WriteLine("image " + g.name + ": " + (i.sprite == null ? "" : i.sprite.name + " ") + "fill " + i.fillAmount.ToString("0.00"));
            var s = g.GetComponent<Slider>();
            if (s != null) o.WriteLine("slider " + g.name + ": " + s.value.ToString("0.00"));
            var tg = g.GetComponent<Toggle>();
            if (tg != null) o.WriteLine("toggle " + g.name + ": " + (tg.isOn ? "on" : "off"));
            var pit = g.GetComponent<PitArea>();
            if (pit != null) o.WriteLine("load " + g.name + ": " + pit.value.ToString("0.00"));
        }
        if (StandIn.GuiText != null) o.WriteLine("gui: " + StandIn.GuiText);
        return o.ToString();
    }
}
