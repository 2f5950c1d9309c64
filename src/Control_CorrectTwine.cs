/*
 * Runs a step-by-step twine picker on a Unity UI in which six level objects, Lv1 to Lv6, are shown
 * one at a time and each change of level cross-fades two CanvasGroups through FadeCanvasGroup. The
 * user picks a brand from buttons built from the brand array, then a model from buttons built for
 * that brand, then a crop and a weather condition, and each choice is kept in a private string
 * field. TheResult maps brand, model, crop and weather to one of the result GameObjects, activates
 * it and writes a breadcrumb line. A shared busy flag is set when a transition starts and is
 * cleared by the fade that deactivates the outgoing level, so clicks made during a fade are
 * ignored.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Must sit on the object named ControlRoom_correctTwine, because the spawned Brand_C and
/// balerType_C buttons look this component up there in their Awake.
/// </summary>
public class Control_CorrectTwine : MonoBehaviour
{
    
    /// <summary>
    /// Display texts for the two crop buttons. TheResult compares only the fixed keys passed next
    /// to them, so these texts reach only the breadcrumb line.
    /// </summary>
    public string FORAGE_text;
    public string STRAW_text;
    /// <summary>
    /// Display texts for the two weather buttons. The logic compares only the key Standard, so
    /// these texts can change without changing any result.
    /// </summary>
    public string Standard_text;
    public string Extreme_text;

    /// <summary>
    /// Receives the "brand -&gt; model -&gt; crop -&gt; weather" line that TheResult builds when
    /// the result level opens.
    /// </summary>
    public Text Breadcrumbs;

    /// <summary>
    /// Lv1 to Lv6 are the start, brand, model, crop, weather and result levels, in the order the
    /// forward methods move through them. Each one needs a CanvasGroup, which Start caches for
    /// fading.
    /// </summary>
    public GameObject Lv1;
    public GameObject Lv2;
    public GameObject Lv3;
    public GameObject Lv4;
    public GameObject Lv5;
    public GameObject Lv6;
    /// <summary>
    /// Prefab instantiated once per brand by loadBrand. It must carry a Brand_C component and a
    /// Text somewhere in its children, or the setup calls in the loop fail.
    /// </summary>
    public GameObject ButtonBrand;
    /// <summary>
    /// Parent for the brand buttons. Its children are destroyed and rebuilt on every startB.
    /// </summary>
    public GameObject PanelBrand;

    /// <summary>
    /// Filled in the inspector. Each name must match a case label in TheResult character for
    /// character, and each model entry must match a model string inside that case, or no result
    /// object is chosen for that model.
    /// </summary>
    public Brand[] brand;

    /// <summary>
    /// Back button. It is hidden on the start and brand levels and shown from the model level on.
    /// </summary>
    public GameObject Back_;

    /// <summary>
    /// Prefab instantiated for each model of the chosen brand. It needs a balerType_C component and
    /// a Text in its children.
    /// </summary>
    public GameObject ButtonBalerType;
    /// <summary>
    /// Parent for the model buttons. It is cleared and refilled on every accepted brand click.
    /// </summary>
    public GameObject PanelBalerType;

    public GameObject PanelResult;


    /// <summary>
    /// Result objects. TheResult points color at one of these and switches it on.
    /// </summary>
    public GameObject blue;
    public GameObject green;
    public GameObject orange;
    public GameObject red;
    public GameObject brown;
    public GameObject redorange;
    /// <summary>
    /// brownFendt and brownMF are each chosen by a single model only, 1290 UD under FENDT and 2370
    /// under MASSEY FERGUSON, for every crop and weather.
    /// </summary>
    public GameObject brownFendt;
    public GameObject brownMF;
    public GameObject black;


    /// <summary>
    /// The result object currently shown, which Back hides when leaving the result level. It keeps
    /// its value between runs, and each TheResult run overwrites it when one of its branches
    /// matches.
    /// </summary>
    GameObject color;

    /// <summary>
    /// Brand and model chosen in CklicBrand and CklicbalerType. TheResult switches on BrandName and
    /// compares balerType against the model strings inside the matching case.
    /// </summary>
    string BrandName;
    string balerType;

    /// <summary>
    /// Keys compared by TheResult: FORAGE or STRAW for the crop, and Standard or another key for
    /// the weather.
    /// </summary>
    string Crops;
    string Weather;

    /// <summary>
    /// Display texts used only in the breadcrumb line, never in the result logic.
    /// </summary>
    string CropsT;
    string WeatherT;

    /// <summary>
    /// True while a level transition runs. Every click handler except startB returns early while it
    /// is set, and the fade that is given a level to deactivate clears it when that fade ends.
    /// </summary>
    bool busy;

    /// <summary>
    /// Serializable so the brand array can be filled in the inspector.
    /// </summary>
    [System.Serializable]
    public class Brand
    {
        /// <summary>
        /// Shown on the brand button. Through Brand_C it is stored as BrandName and matched against
        /// the switch labels in TheResult.
        /// </summary>
        public string name;
        /// <summary>
        /// Model names. One button is built per entry, in array order, and its text is also the key
        /// that TheResult compares.
        /// </summary>
        public string[] balerType;
    }

    /// <summary>
    /// The fade-out is shorter than the fade-in. Because of that, busy clears, and input is
    /// accepted again, about 0.1 s before the new panel reaches full opacity.
    /// </summary>
    public float lerpTime_in = 0.5f;
    public float lerpTime_Out = 0.4f;
    /// <summary>
    /// Cached in Start so each transition can fade a level without looking up its component again.
    /// </summary>
    CanvasGroup Lv1Alpha;
    CanvasGroup Lv2Alpha;
    CanvasGroup Lv3Alpha;
    CanvasGroup Lv4Alpha;
    CanvasGroup Lv5Alpha;
    CanvasGroup Lv6Alpha;

    // Start is called before the first frame update
    void Start()
    {
        // GetComponent returns null when a level has no CanvasGroup, and the first fade of that
        // level would then fail.
        Lv1Alpha = Lv1.GetComponent<CanvasGroup>();
        Lv2Alpha = Lv2.GetComponent<CanvasGroup>();
        Lv3Alpha = Lv3.GetComponent<CanvasGroup>();
        Lv4Alpha = Lv4.GetComponent<CanvasGroup>();
        Lv5Alpha = Lv5.GetComponent<CanvasGroup>();
        Lv6Alpha = Lv6.GetComponent<CanvasGroup>();
        // Keeps the device display from dimming or locking while the app is open.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    /// <summary>
    /// Start button on Lv1. The fade-out of Lv1 is the one that clears busy afterwards, so setting
    /// the flag last still blocks clicks during the transition.
    /// </summary>
    public void startB()
    {
        Lv2.SetActive(true);
        // Lv2 is activated before either fade starts, so its fade-in is visible from the first
        // frame.
        StartCoroutine(FadeCanvasGroup(Lv1Alpha, Lv1Alpha.alpha, 0f, lerpTime_Out, Lv1));
        // Fades Lv2 up to 1 over lerpTime_in from its current alpha, which is 0 after
        // FromTheBeginning and after any earlier fade-out.
        StartCoroutine(FadeCanvasGroup(Lv2Alpha, Lv2Alpha.alpha, 1, lerpTime_in));
        // The brand buttons are rebuilt on every start, so the list always matches the current
        // contents of the brand array.
        loadBrand();
        busy = true;
    }

    /// <summary>
    /// Builds one button per brand under PanelBrand. The loop index becomes the button's Id, which
    /// CklicBrand later uses to find that same brand's models. An empty array leaves the panel
    /// empty.
    /// </summary>
    void loadBrand()
    {
        // The old buttons are only queued for destruction here. They still exist, next to the new
        // ones, until the end of the frame.
        DestroyEverything(PanelBrand);
       
        // Buttons are added in array order, and that is the order in which they sit under
        // PanelBrand.
        for (int i = 0; i < brand.Length; i++)
        {
            GameObject button = Instantiate(ButtonBrand);
            // Passing false keeps the prefab's local layout values instead of preserving its world
            // position, which suits a UI element placed under a panel.
            button.transform.SetParent(PanelBrand.transform, false);

            // Takes the first Text found in the button or its children, so the label Text must
            // come before any other Text in the prefab hierarchy.
            Text name_ = button.GetComponentInChildren<Text>();
            name_.text = brand[i].name;

            Brand_C Brand_C_ = button.GetComponent<Brand_C>();
            // Id and name are copied into the button, so a click reports them without reading the
            // brand array again.
            Brand_C_.Id = i;
            Brand_C_.name_Brand = brand[i].name;
        }
    }

    /// <summary>
    /// Moves from the brand level to the model level and builds the model buttons for brand index
    /// id. name_Brand becomes BrandName, the value TheResult switches on.
    /// </summary>
    public void CklicBrand(int id, string name_Brand )
    {
        // Clicks made during a running fade are dropped, not queued.
        if (busy == false)
        {
            // Set before anything else, so the fade-out started below is the one that clears it
            // when it ends.
            busy = true;
            Lv3.SetActive(true);
            // The back button appears from the model step onward and is hidden again when Back
            // or FromTheBeginning returns to the start screen.
            Back_.SetActive(true);
            // Lv2 fades out and is switched off at the end, which also clears busy.
            StartCoroutine(FadeCanvasGroup(Lv2Alpha, Lv2Alpha.alpha, 0f, lerpTime_Out, Lv2));
            StartCoroutine(FadeCanvasGroup(Lv3Alpha, Lv3Alpha.alpha, 1, lerpTime_in));

            BrandName = name_Brand;

            // Lv3 was activated above, and GetComponentsInChildren skips inactive objects by
            // default, so calling it before that SetActive would return no texts.
            Text[] name_Breadcrumbs = Lv3.GetComponentsInChildren<Text>();
            // Models of a previously chosen brand are removed before the new ones are added.
            DestroyEverything(PanelBalerType);

            // Writes the brand name to the Unity console.
            print(name_Brand);
            // Index 1 is the second Text in Lv3's hierarchy order, and that slot shows the chosen
            // brand. Reordering Lv3's children changes which label is overwritten.
            name_Breadcrumbs[1].text = BrandName;

            // Only the entry whose index equals id builds buttons. An id outside the array builds
            // none and leaves the model panel empty.
            for (int i = 0; i < brand.Length; i++)
            {
                if (i == id)
                {
                    // One button per model, in array order. A brand with an empty model array
                    // gives an empty panel.
                    for (int j = 0; j < brand[i].balerType.Length; j++)
                    {
                        GameObject button = Instantiate(ButtonBalerType);
                        button.transform.SetParent(PanelBalerType.transform, false);

                        Text name_ = button.GetComponentInChildren<Text>();
                        name_.text = brand[i].balerType[j];

                        // Only the model name is stored on the button, because the brand is
                        // already kept in BrandName.
                        balerType_C balerType_C_ = button.GetComponent<balerType_C>();
                        balerType_C_.name_balerType = brand[i].balerType[j];

                    }
                }
            }

        }
        
    }

    /// <summary>
    /// Stores the chosen model and moves from the model level to the crop level.
    /// </summary>
    public void CklicbalerType(string name_balerType)
    {
        if (busy == false)
        {
            busy = true;
            // Stored only after the busy check, so a click during a fade leaves the earlier choice
            // in place.
            balerType = name_balerType;
            // Lv4 is activated first so its fade-in is visible.
            Lv4.SetActive(true);
            // Lv3 is passed to the fade-out, so it is switched off and busy is cleared after
            // lerpTime_Out.
            StartCoroutine(FadeCanvasGroup(Lv3Alpha, Lv3Alpha.alpha, 0f, lerpTime_Out, Lv3));
            StartCoroutine(FadeCanvasGroup(Lv4Alpha, Lv4Alpha.alpha, 1, lerpTime_in));
        }
        
    }

    /// <summary>
    /// Stores the crop key that TheResult uses and the display text for the breadcrumb, then moves
    /// from the crop level to the weather level.
    /// </summary>
    public void CklicCrops(string name_Crops, string text_Crops)
    {
        if (busy == false)
        {
            busy = true;
            Crops = name_Crops;
            CropsT = text_Crops;
            // Lv5 is switched on before the fades start. Lv4 is switched off by its own fade-out,
            // which also releases busy.
            Lv5.SetActive(true);
            StartCoroutine(FadeCanvasGroup(Lv4Alpha, Lv4Alpha.alpha, 0f, lerpTime_Out, Lv4));
            StartCoroutine(FadeCanvasGroup(Lv5Alpha, Lv5Alpha.alpha, 1, lerpTime_in));
        }
        
    }

    // The crop buttons, which take no arguments, pass the key and the inspector's display text.
    public void CklicFORAGE() { CklicCrops("FORAGE", FORAGE_text); }
    public void CklicSTRAW() { CklicCrops("STRAW", STRAW_text); }

    /// <summary>
    /// Final step. It stores the weather choice and builds the result at once, because TheResult
    /// itself starts the fade from Lv5 to Lv6.
    /// </summary>
    public void CklicWeather(string name_Weather, string text_Weather)
    {
        if (busy == false)
        {
            busy = true;
            Weather = name_Weather;
            WeatherT = text_Weather;
            // Hides every child of Lv6 except the last three before a result object is switched
            // on. Lv6 itself is still inactive here and is activated in TheResult.
            noSetActive(Lv6);

            // busy stays set all through TheResult. It is cleared when the Lv5 fade-out started
            // there ends.
            TheResult();
        }
        
    }

    // The weather buttons, which take no arguments, pass the key and the inspector's display text.
    public void CklicStandard() { CklicWeather("Standard", Standard_text); }
    public void CklicExtreme() { CklicWeather("Extreme", Extreme_text); }

    /// <summary>
    /// Chooses the result object for the stored brand, model, crop and weather, fills in the
    /// breadcrumb and fades from the weather level to the result level. Each brand case holds one
    /// if/else-if pair per model. Because balerType holds a single string, at most one pair in a
    /// case assigns color. Within a pair, a Weather of "Standard" takes the first value, and any
    /// other key, such as Extreme, takes the second.
    /// </summary>
    void TheResult()
    {
        // The switch on the brand is what separates models that share a name. For example, 890
        // with FORAGE and Standard gives green under NEW HOLLAND but blue under KRONE, and 1270
        // with STRAW and Standard gives green under KRONE but orange under FENDT.
        switch (BrandName)
        {
            // Worked case: CASE IH, LB 324, STRAW, Extreme fails the FORAGE test, matches the
            // STRAW branch, fails the Standard test and sets color to orange. The later pairs for
            // other models all fail and leave color unchanged.
            case ("CASE IH"):

                // A crop key other than FORAGE or STRAW matches neither branch of any pair.
                if (balerType == "LB 324" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = blue;
                    }
                    else
                    {
                        color = green;
                    }
                }
                else if (balerType == "LB 324" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = green;
                    }
                    else
                    {
                        color = orange;
                    }
                }

                // Each model starts a new if rather than an else-if, so every pair in the case is
                // tested even after an earlier pair matched.
                if (balerType == "LB 334" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = blue;
                    }
                    else
                    {
                        color = green;
                    }
                }
                else if (balerType == "LB 334" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = green;
                    }
                    else
                    {
                        color = orange;
                    }
                }

                if (balerType == "LB 424 XL" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = green;
                    }
                    else
                    {
                        color = orange;
                    }
                }
                else if (balerType == "LB 424 XL" && Crops == "STRAW")
                {
                    // For LB 424 XL with straw, both weather branches give orange, so the weather
                    // does not change the result for that pairing.
                    if (Weather == "Standard")
                    {
                        color = orange;
                    }
                    else
                    {
                        color = orange;
                    }
                }

                if (balerType == "LB 434 XL" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = orange;
                    }
                    else
                    {
                        color = red;
                    }
                }
                else if (balerType == "LB 434 XL" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = red;
                    }
                    else
                    {
                        color = red;
                    }
                }

                // Leaving a case through break skips all the later brand cases.
                break;

            // Model keys such as 9040 and 1270 Plus are matched exactly, including spaces and the
            // Plus suffix.
            case ("NEW HOLLAND"):

                if (balerType == "9040" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = blue;
                    }
                    else
                    {
                        color = green;
                    }
                }
                else if (balerType == "9040" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = green;
                    }
                    else
                    {
                        color = orange;
                    }
                }

                // For 870 with forage, both weather branches give green.
                if (balerType == "870" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = green;
                    }
                    else
                    {
                        color = green;
                    }
                }
                else if (balerType == "870" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = green;
                    }
                    else
                    {
                        color = orange;
                    }
                }

                if (balerType == "890" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = green;
                    }
                    else
                    {
                        color = green;
                    }
                }
                else if (balerType == "890" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = green;
                    }
                    else
                    {
                        color = orange;
                    }
                }

                if (balerType == "1270 Plus" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = green;
                    }
                    else
                    {
                        color = orange;
                    }
                }
                else if (balerType == "1270 Plus" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = orange;
                    }
                    else
                    {
                        color = orange;
                    }
                }

                if (balerType == "1290 Plus" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = orange;
                    }
                    else
                    {
                        color = red;
                    }
                }
                else if (balerType == "1290 Plus" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = red;
                    }
                    else
                    {
                        color = red;
                    }
                }

                if (balerType == "9090 Plus" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = green;
                    }
                    else
                    {
                        color = orange;
                    }
                }
                else if (balerType == "9090 Plus" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = orange;
                    }
                    else
                    {
                        color = orange;
                    }
                }

                break;

            // The label has a space after the hyphen, and the brand name in the inspector must be
            // written the same way to reach this case.
            case ("DEUTZ- FAHR"):

                if (balerType == "578" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = blue;
                    }
                    else
                    {
                        color = green;
                    }
                }
                else if (balerType == "578" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = green;
                    }
                    else
                    {
                        color = orange;
                    }
                }

                if (balerType == "598" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = blue;
                    }
                    else
                    {
                        color = green;
                    }
                }
                else if (balerType == "598" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = green;
                    }
                    else
                    {
                        color = orange;
                    }
                }

                if (balerType == "5712" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = green;
                    }
                    else
                    {
                        color = orange;
                    }
                }
                else if (balerType == "5712" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = green;
                    }
                    else
                    {
                        color = orange;
                    }
                }

                if (balerType == "5912" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = green;
                    }
                    else
                    {
                        color = orange;
                    }
                }
                else if (balerType == "5912" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = orange;
                    }
                    else
                    {
                        color = red;
                    }
                }

                break;

            // Keys such as 1424/1424C are single strings that include the slash, not two
            // alternatives.
            case ("JOHN DEERE"):

                if (balerType == "1433" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = blue;
                    }
                    else
                    {
                        color = green;
                    }
                }
                else if (balerType == "1433" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = green;
                    }
                    else
                    {
                        color = orange;
                    }
                }

                if (balerType == "L1533" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = blue;
                    }
                    else
                    {
                        color = green;
                    }
                }
                else if (balerType == "L1533" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = green;
                    }
                    else
                    {
                        color = orange;
                    }
                }

                if (balerType == "1424/1424C" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = green;
                    }
                    else
                    {
                        color = orange;
                    }
                }
                else if (balerType == "1424/1424C" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = green;
                    }
                    else
                    {
                        color = orange;
                    }
                }

                if (balerType == "L1524" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = green;
                    }
                    else
                    {
                        color = orange;
                    }
                }
                else if (balerType == "L1524" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = green;
                    }
                    else
                    {
                        color = orange;
                    }
                }

                if (balerType == "L1534" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = orange;
                    }
                    else
                    {
                        color = orange;
                    }
                }
                else if (balerType == "L1534" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = orange;
                    }
                    else
                    {
                        color = red;
                    }
                }

                break;

            // KRONE is the only brand that can produce redorange, which happens for 1290 HDP II
            // with forage in any weather other than Standard.
            case ("KRONE"):

                if (balerType == "870 HDP" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = green;
                    }
                    else
                    {
                        color = orange;
                    }
                }
                else if (balerType == "870 HDP" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = orange;
                    }
                    else
                    {
                        color = orange;
                    }
                }

                if (balerType == "890" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = blue;
                    }
                    else
                    {
                        color = green;
                    }
                }
                else if (balerType == "890" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = green;
                    }
                    else
                    {
                        color = orange;
                    }
                }

                if (balerType == "1270" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = green;
                    }
                    else
                    {
                        color = orange;
                    }
                }
                else if (balerType == "1270" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = green;
                    }
                    else
                    {
                        color = orange;
                    }
                }

                if (balerType == "1290" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = orange;
                    }
                    else
                    {
                        color = orange;
                    }
                }
                else if (balerType == "1290" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = orange;
                    }
                    else
                    {
                        color = red;
                    }
                }

                // 1290 HDP gives red only for forage in Standard weather. Every other crop and
                // weather gives brown.
                if (balerType == "1290 HDP" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = red;
                    }
                    else
                    {
                        color = brown;
                    }
                }
                else if (balerType == "1290 HDP" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = brown;
                    }
                    else
                    {
                        color = brown;
                    }
                }

                if (balerType == "1290 HDP II" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = green;
                    }
                    else
                    {
                        color = redorange;
                    }
                }
                else if (balerType == "1290 HDP II" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = orange;
                    }
                    else
                    {
                        color = red;
                    }
                }

                if (balerType == "12130" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = green;
                    }
                    else
                    {
                        color = orange;
                    }
                }
                else if (balerType == "12130" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = orange;
                    }
                    else
                    {
                        color = orange;
                    }
                }

                break;

            // Model keys here start with LSB. The entries 1290, 1290 D and 1290 iD are separate
            // and differ only in their suffix.
            case ("KUHN"):

                if (balerType == "LSB 870" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = blue;
                    }
                    else
                    {
                        color = green;
                    }
                }
                else if (balerType == "LSB 870" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = green;
                    }
                    else
                    {
                        color = orange;
                    }
                }

                if (balerType == "LSB 890 D" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = blue;
                    }
                    else
                    {
                        color = green;
                    }
                }
                else if (balerType == "LSB 890 D" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = green;
                    }
                    else
                    {
                        color = orange;
                    }
                }

                if (balerType == "LSB 1270" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = green;
                    }
                    else
                    {
                        color = orange;
                    }
                }
                else if (balerType == "LSB 1270" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = green;
                    }
                    else
                    {
                        color = orange;
                    }
                }

                if (balerType == "LSB 1290" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = green;
                    }
                    else
                    {
                        color = orange;
                    }
                }
                else if (balerType == "LSB 1290" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = orange;
                    }
                    else
                    {
                        color = red;
                    }
                }

                if (balerType == "LSB 1290 D" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = orange;
                    }
                    else
                    {
                        color = orange;
                    }
                }
                else if (balerType == "LSB 1290 D" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = orange;
                    }
                    else
                    {
                        color = red;
                    }
                }

                if (balerType == "LSB 1290 iD" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = orange;
                    }
                    else
                    {
                        color = red;
                    }
                }
                else if (balerType == "LSB 1290 iD" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = orange;
                    }
                    else
                    {
                        color = red;
                    }
                }

                break;

            // Every straw pairing under this brand gives green in Standard weather and orange
            // otherwise.
            case ("SUPERTINO"):

                if (balerType == "SR 508" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = blue;
                    }
                    else
                    {
                        color = green;
                    }
                }
                else if (balerType == "SR 508" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = green;
                    }
                    else
                    {
                        color = orange;
                    }
                }

                if (balerType == "SR 608" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = blue;
                    }
                    else
                    {
                        color = green;
                    }
                }
                else if (balerType == "SR 608" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = green;
                    }
                    else
                    {
                        color = orange;
                    }
                }

                if (balerType == "SR 708" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = green;
                    }
                    else
                    {
                        color = orange;
                    }
                }
                else if (balerType == "SR 708" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = green;
                    }
                    else
                    {
                        color = orange;
                    }
                }

                if (balerType == "SR 612" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = green;
                    }
                    else
                    {
                        color = orange;
                    }
                }
                else if (balerType == "SR 612" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = green;
                    }
                    else
                    {
                        color = orange;
                    }
                }

                if (balerType == "SR 712" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = green;
                    }
                    else
                    {
                        color = orange;
                    }
                }
                else if (balerType == "SR 712" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = green;
                    }
                    else
                    {
                        color = orange;
                    }
                }

                break;

            // 2270 XD follows the same pattern as KRONE's 1290 HDP and FENDT's 1290 XD: red for
            // forage in Standard weather and brown in every other case.
            case ("MASSEY FERGUSON"):

                if (balerType == "2240" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = blue;
                    }
                    else
                    {
                        color = green;
                    }
                }
                else if (balerType == "2240" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = green;
                    }
                    else
                    {
                        color = orange;
                    }
                }

                if (balerType == "2250" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = blue;
                    }
                    else
                    {
                        color = green;
                    }
                }
                else if (balerType == "2250" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = green;
                    }
                    else
                    {
                        color = orange;
                    }
                }

                if (balerType == "2260" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = green;
                    }
                    else
                    {
                        color = orange;
                    }
                }
                else if (balerType == "2260" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = orange;
                    }
                    else
                    {
                        color = orange;
                    }
                }

                if (balerType == "2270" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = orange;
                    }
                    else
                    {
                        color = orange;
                    }
                }
                else if (balerType == "2270" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = orange;
                    }
                    else
                    {
                        color = red;
                    }
                }

                if (balerType == "2270 XD" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = red;
                    }
                    else
                    {
                        color = brown;
                    }
                }
                else if (balerType == "2270 XD" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = brown;
                    }
                    else
                    {
                        color = brown;
                    }
                }

                if (balerType == "2290" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = green;
                    }
                    else
                    {
                        color = orange;
                    }
                }
                else if (balerType == "2290" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = orange;
                    }
                    else
                    {
                        color = orange;
                    }
                }

                // Every crop and weather for 2370 gives brownMF, so the choices made after the
                // model do not affect this result.
                if (balerType == "2370" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = brownMF;
                    }
                    else
                    {
                        color = brownMF;
                    }
                }
                else if (balerType == "2370" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = brownMF;
                    }
                    else
                    {
                        color = brownMF;
                    }
                }

                break;

            case ("FENDT"):

                if (balerType == "990" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = blue;
                    }
                    else
                    {
                        color = green;
                    }
                }
                else if (balerType == "990" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = green;
                    }
                    else
                    {
                        color = orange;
                    }
                }

                if (balerType == "1270" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = green;
                    }
                    else
                    {
                        color = orange;
                    }
                }
                else if (balerType == "1270" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = orange;
                    }
                    else
                    {
                        color = orange;
                    }
                }

                if (balerType == "1290" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = orange;
                    }
                    else
                    {
                        color = orange;
                    }
                }
                else if (balerType == "1290" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = orange;
                    }
                    else
                    {
                        color = red;
                    }
                }

                if (balerType == "1290 XD" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = red;
                    }
                    else
                    {
                        color = brown;
                    }
                }
                else if (balerType == "1290 XD" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = brown;
                    }
                    else
                    {
                        color = brown;
                    }
                }

                if (balerType == "12130" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = green;
                    }
                    else
                    {
                        color = orange;
                    }
                }
                else if (balerType == "12130" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = orange;
                    }
                    else
                    {
                        color = orange;
                    }
                }

                // 1290 UD likewise gives brownFendt for every crop and weather.
                if (balerType == "1290 UD" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = brownFendt;
                    }
                    else
                    {
                        color = brownFendt;
                    }
                }
                else if (balerType == "1290 UD" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = brownFendt;
                    }
                    else
                    {
                        color = brownFendt;
                    }
                }

                break;

            // No model under this brand gives blue. LB33B and LB34B give green in Standard weather
            // and orange otherwise, for both crops.
            case ("CHALLENGER"):

                if (balerType == "LB33B" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = green;
                    }
                    else
                    {
                        color = orange;
                    }
                }
                else if (balerType == "LB33B" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = green;
                    }
                    else
                    {
                        color = orange;
                    }
                }

                if (balerType == "LB34B" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = green;
                    }
                    else
                    {
                        color = orange;
                    }
                }
                else if (balerType == "LB34B" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = green;
                    }
                    else
                    {
                        color = orange;
                    }
                }

                if (balerType == "LB44B" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = orange;
                    }
                    else
                    {
                        color = red;
                    }
                }
                else if (balerType == "LB44B" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = orange;
                    }
                    else
                    {
                        color = red;
                    }
                }

                break;

            // Model keys here contain a slash and are matched exactly as written.
            case ("WELGER"):

                if (balerType == "D4006/4060" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = blue;
                    }
                    else
                    {
                        color = green;
                    }
                }
                else if (balerType == "D4006/4060" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = green;
                    }
                    else
                    {
                        color = orange;
                    }
                }

                if (balerType == "D6006/6060" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = green;
                    }
                    else
                    {
                        color = orange;
                    }
                }
                else if (balerType == "D6006/6060" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = green;
                    }
                    else
                    {
                        color = orange;
                    }
                }

                break;

            // A brand name with no case assigns nothing, so color keeps the object it held before
            // this call.
            default:

                break;
        }

        // Uses the raw BrandName and balerType but the display texts for crop and weather, for
        // example "KRONE -> 890 -> " followed by the crop and weather texts from the inspector.
        Breadcrumbs.text = BrandName + " -> " + balerType + " -> " + CropsT + " -> " + WeatherT;
        // The chosen object is switched on here and stays on until Back leaves the result level.
        color.SetActive(true);
        
        // Lv6 is activated before its fade so the fade-in is visible.
        Lv6.SetActive(true);
        // Lv5's fade-out is the fade given a level to switch off, so it ends the transition and
        // clears the busy flag that CklicWeather set.
        StartCoroutine(FadeCanvasGroup(Lv5Alpha, Lv5Alpha.alpha, 0f, lerpTime_Out, Lv5));
        StartCoroutine(FadeCanvasGroup(Lv6Alpha, Lv6Alpha.alpha, 1, lerpTime_in));

    }

    /// <summary>
    /// Queues every child of parent_ for destruction. Destroy takes effect after the current
    /// frame's update, so childCount and the GetChild indices stay the same for the whole loop.
    /// With 5 children, indices 0 to 4 are each destroyed once.
    /// </summary>
    void DestroyEverything(GameObject parent_)
    {
        var count = parent_.transform.childCount;
        for (int i = 0; i < count; i++)
        {
            Destroy(parent_.transform.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Deactivates every child of parent_ except the last three in hierarchy order. With 10
    /// children, indices 0 to 6 are switched off and 7, 8 and 9 keep their state. With 2 children,
    /// thirdLast is -1, secondLast 0 and last 1, so nothing is switched off.
    /// </summary>
    void noSetActive(GameObject parent_)
    {
        var count = parent_.transform.childCount;
        var thirdLast = count - 3;
        var secondLast = count - 2;
        var last = count - 1;

        for (int i = 0; i < count; i++)
        {
            // A child that is already inactive is set inactive again, which changes nothing.
            if (i != thirdLast && i != secondLast && i != last)
            {
                parent_.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Goes back one step. The checks run from the deepest level down, and each level is
    /// deactivated only after its fade-out, so the first active level found is the one being shown.
    /// The busy guard prevents this from running while both panels are still active mid-fade.
    /// </summary>
    public void Back()
    {
        // The check and the set happen before any fade starts, so a second Back click during the
        // same fade is dropped.
        if (busy == false)
        {
            busy = true;
            // activeSelf reads the level's own flag, not its parents', so the test depends only on
            // which levels the transitions have switched on and off.
            if (Lv6.activeSelf)
            {
                Lv5.SetActive(true);
                StartCoroutine(FadeCanvasGroup(Lv6Alpha, Lv6Alpha.alpha, 0f, lerpTime_Out, Lv6));
                StartCoroutine(FadeCanvasGroup(Lv5Alpha, Lv5Alpha.alpha, 1, lerpTime_in));
                // Hides the result object that TheResult showed, as the result level is left.
                color.SetActive(false);
            }
            else if (Lv5.activeSelf)
            {
                // Going back from weather to crop keeps the earlier choices stored. They are
                // overwritten when the user picks again.
                Lv4.SetActive(true);
                StartCoroutine(FadeCanvasGroup(Lv5Alpha, Lv5Alpha.alpha, 0f, lerpTime_Out, Lv5));
                StartCoroutine(FadeCanvasGroup(Lv4Alpha, Lv4Alpha.alpha, 1, lerpTime_in));
            }
            else if (Lv4.activeSelf)
            {
                Lv3.SetActive(true);
                StartCoroutine(FadeCanvasGroup(Lv4Alpha, Lv4Alpha.alpha, 0f, lerpTime_Out, Lv4));
                StartCoroutine(FadeCanvasGroup(Lv3Alpha, Lv3Alpha.alpha, 1, lerpTime_in));
            }
            else if (Lv3.activeSelf)
            {
                Lv2.SetActive(true);
                StartCoroutine(FadeCanvasGroup(Lv3Alpha, Lv3Alpha.alpha, 0f, lerpTime_Out, Lv3));
                StartCoroutine(FadeCanvasGroup(Lv2Alpha, Lv2Alpha.alpha, 1, lerpTime_in));
            }
            else if (Lv2.activeSelf)
            {
                // Returning to the start level leaves the brand buttons in place. They are rebuilt
                // on the next startB.
                Lv1.SetActive(true);
                StartCoroutine(FadeCanvasGroup(Lv2Alpha, Lv2Alpha.alpha, 0f, lerpTime_Out, Lv2));
                StartCoroutine(FadeCanvasGroup(Lv1Alpha, Lv1Alpha.alpha, 1, lerpTime_in));
                // Back is hidden again because the start level has no previous level.
                Back_.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Jumps back to the start screen from any step. The alphas of Lv2 to Lv5 are reset to zero, so
    /// their next fade-in starts from transparent. Lv6 is faded from its current alpha, and that
    /// fade clears busy when it ends.
    /// </summary>
    public void FromTheBeginning()
    {
        // Uses the same guard as the other handlers, so a jump requested during a fade is dropped.
        if (busy == false)
        {
            busy = true;
            // Every level except Lv1 is switched off at once, with no fade.
            Lv1.SetActive(true);
            Lv2.SetActive(false);
            Lv3.SetActive(false);
            Lv4.SetActive(false);
            Lv5.SetActive(false);
            Lv6.SetActive(false);
            Back_.SetActive(false);
            Lv2Alpha.alpha = 0;
            Lv3Alpha.alpha = 0;
            Lv4Alpha.alpha = 0;
            Lv5Alpha.alpha = 0;
            // The coroutine runs on this component, not on Lv6, so it keeps running even though
            // Lv6 was just deactivated. It brings Lv6's alpha to 0 for its next fade-in, switches
            // Lv6 off again and clears busy.
            StartCoroutine(FadeCanvasGroup(Lv6Alpha, Lv6Alpha.alpha, 0f, lerpTime_Out, Lv6));
            // Lv1 fades in from its current alpha, which is 0 after startB faded it out.
            StartCoroutine(FadeCanvasGroup(Lv1Alpha, Lv1Alpha.alpha, 1, lerpTime_in));
        }
        
    }

    /// <summary>
    /// Time-based alpha fade. Mathf.Lerp clamps t to 0..1, so overshooting the last step still
    /// lands exactly on end. For example, with start 1, end 0 and lerpTime 0.4, alpha is 0.5 after
    /// 0.2 s. The object passed as SetActiveOff is deactivated at the end and also releases busy,
    /// so each transition must pass it to exactly one of its fades.
    /// </summary>
    public IEnumerator FadeCanvasGroup(CanvasGroup cg, float start, float end, float lerpTime = 1f, GameObject SetActiveOff = null)
    {
        // Progress is measured against game time, so the length of the fade follows elapsed time
        // rather than the number of frames.
        float _timeStartedLerping = Time.time;

        // The loop ends only through the break below, after alpha has been written at least once.
        while (true)
        {
            float timeSinceStarted = Time.time - _timeStartedLerping;
            // Fraction of lerpTime that has passed. For example, 0.3 s into a 0.5 s fade gives
            // 0.6.
            float percentageComplete = timeSinceStarted / lerpTime;

            // Interpolates from start, the alpha passed in when the fade began, not from the alpha
            // at each step.
            float currentValue = Mathf.Lerp(start, end, percentageComplete);

            // Written before the end check, so the final clamped value is applied before the loop
            // exits.
            cg.alpha = currentValue;

            // The check uses the unclamped fraction, so the loop stops on the first step at or
            // past lerpTime. With lerpTime 0.4, a step at 0.42 s gives 1.05 and ends the loop.
            if (percentageComplete >= 1)
                break;

            // Waits until after the next fixed-update step, so alpha advances at the fixed step
            // rate. The elapsed-time calculation keeps the total duration the same.
            yield return new WaitForFixedUpdate();
        }

        // Fades without SetActiveOff, which are the fade-ins, change only alpha and leave busy
        // alone.
        if (SetActiveOff != null)
        {
            // The outgoing level stays active until this point, so it remains visible for the
            // whole fade-out.
            SetActiveOff.SetActive(false);
            // busy is cleared here whether or not the paired fade-in has finished.
            busy = false;
        }
    }

    /// <summary>
    /// Leaves the tool, either by loading another scene or by closing the application.
    /// </summary>
    public void QuitApp(bool backToTools)
    {
        if (backToTools == true)
        {
            // Loading a scene by name requires that scene to be in the build's scene list.
            SceneManager.LoadScene("Norvevel Tools");
        }
        else
        {
            // Application.Quit has no effect while running in the Unity editor.
            Application.Quit();
        }
    }
}
