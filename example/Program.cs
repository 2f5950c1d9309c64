// Plays the Unity engine's part for the twine guide: builds in code the scene that the editor would
// hold, runs its frames and delivers the clicks typed on standard input, a button's label a line.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// One simulated second of frames, run after each click.
    /// </summary>
    public const int FramesPerClick = 50;

    /// <summary>
    /// The brands and models that both controllers' TheResult hold, in their order: each row is a
    /// brand's name, then its models.
    /// </summary>
    static readonly string[][] SharedBrands =
    {
        new[] { "CASE IH", "LB 324", "LB 334", "LB 424 XL", "LB 434 XL" },
        new[] { "NEW HOLLAND", "9040", "870", "890", "1270 Plus", "1290 Plus", "9090 Plus" },
        new[] { "DEUTZ- FAHR", "578", "598", "5712", "5912" },
        new[] { "JOHN DEERE", "1433", "L1533", "1424/1424C", "L1524", "L1534" },
        new[] { "KRONE", "870 HDP", "890", "1270", "1290", "1290 HDP", "1290 HDP II", "12130" },
        new[] { "KUHN", "LSB 870", "LSB 890 D", "LSB 1270", "LSB 1290", "LSB 1290 D", "LSB 1290 iD" },
        new[] { "SUPERTINO", "SR 508", "SR 608", "SR 708", "SR 612", "SR 712" },
        new[] { "MASSEY FERGUSON", "2240", "2250", "2260", "2270", "2270 XD", "2290" },
        new[] { "FENDT", "990", "1270", "1290", "1290 XD", "12130" },
        new[] { "CHALLENGER", "LB33B", "LB34B", "LB44B" },
        new[] { "WELGER", "D4006/4060", "D6006/6060" },
    };

    /// <summary>
    /// What each controller's TheResult holds beyond the shared part: models that follow a shared
    /// brand's, or a brand of its own at the end.
    /// </summary>
    static readonly Dictionary<string, string[][]> OwnBrands = new Dictionary<string, string[][]>
    {
        ["Control_CorrectTwine"] = new[]
        {
            new[] { "MASSEY FERGUSON", "2370" },
            new[] { "FENDT", "1290 UD" },
        },
        ["Control_CorrectTwine_a"] = new[]
        {
            new[] { "CLAAS", "1150", "4000", "2100", "1200", "2200", "4200", "3200", "3300", "3400", "5200", "5300" },
        },
    };

    /// <summary>
    /// The scene's own buttons, each with the controller's handler it is wired to.
    /// </summary>
    static readonly Dictionary<GameObject, Action> Wired = new Dictionary<GameObject, Action>();

    static GameObject Canvas;

    public static int Main(string[] args)
    {
        string controller = args.Length > 0 ? args[0] : "Control_CorrectTwine";
        if (args.Length > 1 || !OwnBrands.ContainsKey(controller))
        {
            Console.Error.WriteLine("usage: Example [" + string.Join(" | ", OwnBrands.Keys) + "]");
            return 2;
        }

        LoadScene(controller);
        Console.Write(ScreenText());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Console.Write(Click(line));
            if (Application.quitRequested)
            {
                Console.WriteLine("The app asked to quit.");
                break;
            }
            if (SceneManager.requestedScene != null)
            {
                Console.WriteLine("The app asked to load the scene \"" + SceneManager.requestedScene + "\".");
                break;
            }
        }
        return 0;
    }

    /// <summary>
    /// Builds the scene with the named controller on "ControlRoom_correctTwine", sets its inspector
    /// fields by name, runs the first frame and returns the controller.
    /// </summary>
    public static MonoBehaviour LoadScene(string controllerName = "Control_CorrectTwine")
    {
        Engine.Reset();
        Wired.Clear();
        Type type = typeof(Brand_C).Assembly.GetType(controllerName);
        var control = (MonoBehaviour)new GameObject("ControlRoom_correctTwine").AddComponent(type);
        void Set(string field, object value) => type.GetField(field).SetValue(control, value);
        Action Handler(string method) => (Action)Delegate.CreateDelegate(typeof(Action), control, method);
        var quitApp = (Action<bool>)Delegate.CreateDelegate(typeof(Action<bool>), control, "QuitApp");

        const string forage = "Forage", straw = "Straw", standard = "Standard weather", extreme = "Extreme weather";
        Set("FORAGE_text", forage);
        Set("STRAW_text", straw);
        Set("Standard_text", standard);
        Set("Extreme_text", extreme);
        Set("brand", Brands(type.GetField("brand").FieldType.GetElementType(), controllerName));

        Canvas = new GameObject("Canvas");
        GameObject lv1 = Level("Lv1", true);
        Label(lv1, "Which twine for your baler?");
        Button(lv1, "Start", Handler("startB"));
        Button(lv1, "Quit", () => quitApp(false));

        GameObject lv2 = Level("Lv2", false);
        Label(lv2, "Choose the brand of your baler");
        Set("PanelBrand", Child(lv2, "PanelBrand"));

        GameObject lv3 = Level("Lv3", false);
        Label(lv3, "Choose the model");
        Label(lv3, "");
        Set("PanelBalerType", Child(lv3, "PanelBalerType"));

        GameObject lv4 = Level("Lv4", false);
        Label(lv4, "What do you bale?");
        Button(lv4, forage, Handler("CklicFORAGE"));
        Button(lv4, straw, Handler("CklicSTRAW"));

        GameObject lv5 = Level("Lv5", false);
        Label(lv5, "What is the weather?");
        Button(lv5, standard, Handler("CklicStandard"));
        Button(lv5, extreme, Handler("CklicExtreme"));

        GameObject lv6 = Level("Lv6", false);
        GameObject back = Button(Canvas, "Back", Handler("Back"));
        back.SetActive(false);
        Set("Lv1", lv1);
        Set("Lv2", lv2);
        Set("Lv3", lv3);
        Set("Lv4", lv4);
        Set("Lv5", lv5);
        Set("Lv6", lv6);
        Set("Back_", back);
        Set("ButtonBrand", Prefab<Brand_C>("ButtonBrand"));
        Set("ButtonBalerType", Prefab<balerType_C>("ButtonBalerType"));

        // The GameObject fields still empty are the colours, bar PanelResult, which no script reads.
        // Each gets a blank placeholder for its art that shows only the field's name.
        foreach (FieldInfo field in type.GetFields())
        {
            if (field.FieldType == typeof(GameObject) && field.GetValue(control) == null && field.Name != "PanelResult")
            {
                GameObject art = Child(lv6, field.Name);
                art.AddComponent<Text>().text = field.Name;
                art.SetActive(false);
                field.SetValue(control, art);
            }
        }
        Set("Breadcrumbs", Label(lv6, ""));
        Button(lv6, "From the beginning", Handler("FromTheBeginning"));
        Button(lv6, "Tools", () => quitApp(true));

        Engine.RunFrame();
        return control;
    }

    /// <summary>
    /// The controller's brand array, as the inspector would hold it.
    /// </summary>
    static Array Brands(Type brandType, string controllerName)
    {
        var table = new List<string[]>(SharedBrands);
        foreach (string[] own in OwnBrands[controllerName])
        {
            int i = table.FindIndex(row => row[0] == own[0]);
            if (i < 0)
            {
                table.Add(own);
            }
            else
            {
                table[i] = table[i].Concat(own.Skip(1)).ToArray();
            }
        }

        Array brands = Array.CreateInstance(brandType, table.Count);
        for (int i = 0; i < table.Count; i++)
        {
            object brand = Activator.CreateInstance(brandType);
            brandType.GetField("name").SetValue(brand, table[i][0]);
            brandType.GetField("balerType").SetValue(brand, table[i].Skip(1).ToArray());
            brands.SetValue(brand, i);
        }
        return brands;
    }

    static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        child.transform.SetParent(parent.transform, false);
        return child;
    }

    static Text Label(GameObject parent, string text)
    {
        Text label = Child(parent, "Text").AddComponent<Text>();
        label.text = text;
        return label;
    }

    static GameObject Level(string name, bool shown)
    {
        GameObject level = Child(Canvas, name);
        level.AddComponent<CanvasGroup>().alpha = shown ? 1f : 0f;
        level.SetActive(shown);
        return level;
    }

    static GameObject Button(GameObject parent, string label, Action onClick)
    {
        GameObject button = Child(parent, label);
        Label(button, label);
        Wired[button] = onClick;
        return button;
    }

    /// <summary>
    /// A button prefab: a Text child and the script T, under no level.
    /// </summary>
    static GameObject Prefab<T>(string name) where T : Component
    {
        var prefab = new GameObject(name);
        Label(prefab, "");
        prefab.AddComponent<T>();
        return prefab;
    }

    /// <summary>
    /// What clicking the label's button does: a brand or model button's button_(), a scene button's
    /// handler; null where the label is not on a button.
    /// </summary>
    static Action OnClick(Text label)
    {
        GameObject parent = label.transform.parent?.gameObject;
        if (parent == null)
        {
            return null;
        }
        Brand_C brand = parent.GetComponent<Brand_C>();
        balerType_C model = parent.GetComponent<balerType_C>();
        if (brand != null)
        {
            return brand.button_;
        }
        if (model != null)
        {
            return model.button_;
        }
        return Wired.GetValueOrDefault(parent);
    }

    /// <summary>
    /// Each active Text of the screen a line, buttons in brackets.
    /// </summary>
    public static string ScreenText()
    {
        return string.Concat(Canvas.GetComponentsInChildren<Text>().Select(t => (OnClick(t) != null ? "[" + t.text + "]" : t.text) + "\n")) + "\n";
    }

    /// <summary>
    /// Clicks the button on screen with that label, runs the frames and returns the screen; a label
    /// not on screen is said so, and nothing is clicked.
    /// </summary>
    public static string Click(string label, int frames = FramesPerClick)
    {
        Action onClick = Canvas.GetComponentsInChildren<Text>().Where(t => t.text == label).Select(OnClick).FirstOrDefault(a => a != null);
        if (onClick == null)
        {
            return "No button \"" + label + "\" on screen.\n";
        }
        onClick();

        for (int i = 0; i < frames; i++)
        {
            Engine.RunFrame();
        }
        return ScreenText();
    }
}
