/*
 * Runs a step-by-step selection guide on a Unity UI. A brand list is built from the inspector's
 * Brand array, and the picked brand's models are built on the next level. The crop and weather
 * buttons store string keys. When a weather is picked, TheResult maps brand, model, crop and
 * weather through a nested switch to a colour GameObject, switches it on and writes a breadcrumb
 * line. Each level change starts a pair of FadeCanvasGroup coroutines on CanvasGroup alpha. The
 * fade given an object deactivates it and releases the shared busy flag, and the handlers must run
 * in level order because TheResult reads the strings stored by the earlier steps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Drives the six-level twine guide. Each handler fades the current level out and the next one in:
/// startB goes from Lv1 to Lv2, a brand from Lv2 to Lv3, a model from Lv3 to Lv4, a crop from Lv4
/// to Lv5, and a weather choice from Lv5 to Lv6. While a transition runs, busy blocks further
/// clicks.
/// </summary>
public class Control_CorrectTwine_a : MonoBehaviour
{
    /// <summary>
    /// Display texts for the two crop buttons. They are passed on as CropsT and only appear in the
    /// breadcrumb line; the keys TheResult compares are the fixed strings "FORAGE" and "STRAW".
    /// </summary>
    public string FORAGE_text;
    public string STRAW_text;
    /// <summary>
    /// Display texts for the two weather buttons, stored as WeatherT and shown only in the
    /// breadcrumbs; TheResult compares the fixed key "Standard" instead.
    /// </summary>
    public string Standard_text;
    public string Extreme_text;

    /// <summary>
    /// Receives the summary line built by TheResult: brand, model, crop text and weather text
    /// joined by " -&gt; ".
    /// </summary>
    public Text      Breadcrumbs;

    /// <summary>
    /// Level panels in order. Start reads a CanvasGroup from each, so every level needs one, and
    /// Back finds the current level by testing activeSelf on these from Lv6 down to Lv2.
    /// </summary>
    public GameObject Lv1;
    public GameObject Lv2;
    public GameObject Lv3;
    public GameObject Lv4;
    public GameObject Lv5;
    public GameObject Lv6;

    /// <summary>
    /// Prefab cloned once per Brand entry by loadBrand under PanelBrand. Each clone needs a Text in
    /// its children and a Brand_C component, or loadBrand throws at the first entry.
    /// </summary>
    public GameObject ButtonBrand;
    public GameObject PanelBrand;
    public GameObject Back_;    

    /// <summary>
    /// Prefab cloned once per model of the picked brand by CklicBrand, under PanelBalerType; like
    /// the brand prefab it needs a Text child, plus a balerType_C component.
    /// </summary>
    public GameObject ButtonBalerType;
    public GameObject PanelBalerType;

    public GameObject PanelResult;

    /// <summary>
    /// Result objects. TheResult stores one of these in color and switches it on, and Back switches
    /// that same one off when leaving Lv6.
    /// </summary>
    public GameObject blue;
    public GameObject green;
    public GameObject orange;
    public GameObject red;
    public GameObject brown;
    public GameObject redbrown;

    /// <summary>
    /// orange_red, claas_redBrown, claas_Brown and black are picked only by the last brand case in
    /// TheResult.
    /// </summary>
    public GameObject claas01;
    public GameObject orange_red;
    public GameObject claas_redBrown;
    public GameObject claas_Brown;
    public GameObject black;

    /// <summary>
    /// The result object chosen by the latest TheResult call. It stays set after the call, which
    /// lets Back switch off the same object when it leaves Lv6.
    /// </summary>
    private  GameObject    color;

    /// <summary>
    /// Selections stored by the click handlers. BrandName, balerType, Crops and Weather are keys
    /// that TheResult matches exactly, case and spaces included; CropsT and WeatherT are display
    /// texts only.
    /// </summary>
    private  string        BrandName;
    private  string        balerType;
    private  string        Crops;
    private  string        Weather;
    private  string        CropsT;
    private  string        WeatherT;

    /// <summary>
    /// Set by each handler before it starts a transition and cleared in FadeCanvasGroup when the
    /// fade given an object ends. Handlers that find it set do nothing, so a second click during a
    /// fade is dropped, not queued.
    /// </summary>
    private  bool          busy;

    /// <summary>
    /// Serializable so the brand list and each brand's models can be edited in the inspector. The
    /// strings must equal the ones TheResult compares, character for character, or no result is
    /// chosen for them.
    /// </summary>
    [Serializable]
    public class Brand
    {
        public string name;
        /// <summary>
        /// Model names; their array order is the order of the buttons CklicBrand creates.
        /// </summary>
        public string[] balerType;
    }

    /// <summary>
    /// Alpha handles for the six levels, filled once in Start; every fade and FromTheBeginning
    /// write through these.
    /// </summary>
    private CanvasGroup Lv1Alpha;
    private CanvasGroup Lv2Alpha;
    private CanvasGroup Lv3Alpha;
    private CanvasGroup Lv4Alpha;
    private CanvasGroup Lv5Alpha;
    private CanvasGroup Lv6Alpha;

    /// <summary>
    /// Array order matters: loadBrand gives each button its index here as Id, and CklicBrand builds
    /// the models of the entry at that index.
    /// </summary>
    public Brand[]      brand;

    /// <summary>
    /// Fade durations in seconds. The fade-out is the fade that clears busy, so lerpTime_Out sets
    /// how soon the next click is accepted.
    /// </summary>
    public float        lerpTime_in  = 0.5f;
    public float        lerpTime_Out = 0.4f;

    /// <summary>
    /// Caches the CanvasGroups before any button can start a fade. SleepTimeout.NeverSleep keeps
    /// the device display from dimming while the guide is open.
    /// </summary>
    private void Start()
    {
        Lv1Alpha   = Lv1.GetComponent<CanvasGroup>();
        Lv2Alpha   = Lv2.GetComponent<CanvasGroup>();
        Lv3Alpha   = Lv3.GetComponent<CanvasGroup>();
        Lv4Alpha   = Lv4.GetComponent<CanvasGroup>();
        Lv5Alpha   = Lv5.GetComponent<CanvasGroup>();
        Lv6Alpha   = Lv6.GetComponent<CanvasGroup>();
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    /// <summary>
    /// Leaves Lv1 for Lv2. Lv2 is activated first so its alpha rise is visible, and the Lv1
    /// fade-out deactivates Lv1 and clears busy when it finishes.
    /// </summary>
    public void startB()
    {
        Lv2.SetActive(true);
        StartCoroutine(FadeCanvasGroup(Lv1Alpha, Lv1Alpha.alpha, 0, lerpTime_Out, Lv1));
        StartCoroutine(FadeCanvasGroup(Lv2Alpha, Lv2Alpha.alpha, 1, lerpTime_in, null));
        // Rebuilds the brand buttons on every call, so repeated starts do not stack duplicate
        // lists.
        loadBrand();
        // Set after the fades are started. The first step of each coroutine runs inside
        // StartCoroutine, but with a positive lerpTime that step cannot finish the fade, so
        // nothing clears busy before this line. Unlike the other handlers, this one does not test
        // busy first.
        busy = true;
    }

    /// <summary>
    /// Clears PanelBrand, then adds one button per Brand entry, labelled with its name. Example:
    /// with three entries the buttons get Id 0, 1 and 2 in array order, and a click on the third
    /// passes 2 back to CklicBrand. An empty array leaves the panel empty.
    /// </summary>
    private void loadBrand()
    {
        // Destroyed children stay in the hierarchy until the end of the frame, but they are gone
        // before rendering, so old and new buttons are never drawn together.
        DestroyEverything(PanelBrand);

        for (int i = 0; i < brand.Length; i++)
        {
            GameObject obj = Instantiate(ButtonBrand);
            // worldPositionStays false keeps the prefab's local layout values rather than
            // adjusting them to preserve its world position under the new parent.
            obj.transform.SetParent(PanelBrand.transform, false);

            Text t = obj.GetComponentInChildren<Text>();
            t.text = brand[i].name;

            // Id and name_Brand are the values CklicBrand later receives; the label and name_Brand
            // come from the same entry, so the shown name and the stored key match.
            Brand_C brand_ = obj.GetComponent<Brand_C>();
            brand_.Id = i;
            brand_.name_Brand = brand[i].name;
        }
    }

    /// <summary>
    /// Called by a brand button with the index and name set in loadBrand, and ignored while a
    /// transition runs. Back_ is shown from this level onward and hidden again when Back or
    /// FromTheBeginning returns to Lv1.
    /// </summary>
    public void CklicBrand(int id, string name_Brand)
    {
        if (busy == false)
        {
            busy = true;
            // Lv3 must be active before GetComponentsInChildren below, because that call skips
            // inactive objects by default.
            Lv3.SetActive(true);
            Back_.SetActive(true);
            StartCoroutine(FadeCanvasGroup(Lv2Alpha, Lv2Alpha.alpha, 0, lerpTime_Out, Lv2));
            StartCoroutine(FadeCanvasGroup(Lv3Alpha, Lv3Alpha.alpha, 1, lerpTime_in, null));

            // Stored for TheResult, whose switch compares this exact string.
            BrandName = name_Brand;
            // name_Breadcrumbs[1] is the second active Text under Lv3 in hierarchy order. That slot
            // must be the brand title, and Lv3 needs at least two active Text components.
            Text[] name_Breadcrumbs = Lv3.GetComponentsInChildren<Text>();

            // Removes the previous brand's model buttons, so going back and picking another brand
            // shows only the new list.
            DestroyEverything(PanelBalerType);

            print(name_Brand);

            name_Breadcrumbs[1].text = BrandName;

            // Only the entry whose index equals id builds buttons, so the loop has the effect of
            // reading brand[id]. An id outside the array builds nothing. Example: id 1 with two
            // models adds two buttons, in array order.
            for (int i = 0; i < brand.Length; i++)
            {
                if (i == id)
                {
                    for (int i1 = 0; i1 < brand[i].balerType.Length; i1++)
                    {
                        GameObject obj = Instantiate(ButtonBalerType);
                        obj.transform.SetParent(PanelBalerType.transform, false);

                        Text t = obj.GetComponentInChildren<Text>();
                        t.text = brand[i].balerType[i1];

                        balerType_C balerT = obj.GetComponent<balerType_C>();
                        // The same model string becomes the label and the value passed back to
                        // CklicbalerType, so the shown model and the key TheResult compares cannot
                        // differ.
                        balerT.name_balerType = brand[i].balerType[i1];
                    }
                }
            }
        }
    }

    /// <summary>
    /// Stores the model key and moves from Lv3 to Lv4. Nothing is built for Lv4 here; the crop
    /// choice arrives through CklicFORAGE or CklicSTRAW.
    /// </summary>
    public void CklicbalerType(string name_balerType)
    {
        if (busy == false)
        {
            busy = true;
            balerType = name_balerType;
            Lv4.SetActive(true);
            StartCoroutine(FadeCanvasGroup(Lv3Alpha, Lv3Alpha.alpha, 0, lerpTime_Out, Lv3));
            StartCoroutine(FadeCanvasGroup(Lv4Alpha, Lv4Alpha.alpha, 1, lerpTime_in, null));
        }
    }

    /// <summary>
    /// Moves from Lv4 to Lv5 and stores both the crop key and its display text. A key other than
    /// the two that TheResult tests makes no model pair match in that call.
    /// </summary>
    public void CklicCrops(string name_Crops, string text_Crops)
    {
        if (busy == false)
        {
            busy = true;
            Crops  = name_Crops;
            CropsT = text_Crops;
            Lv5.SetActive(true);
            StartCoroutine(FadeCanvasGroup(Lv4Alpha, Lv4Alpha.alpha, 0, lerpTime_Out, Lv4));
            StartCoroutine(FadeCanvasGroup(Lv5Alpha, Lv5Alpha.alpha, 1, lerpTime_in, null));
        }
    }

    // The crop buttons, which take no arguments, pass the key and the inspector's display text.
    public void CklicFORAGE() { CklicCrops("FORAGE", FORAGE_text); }
    public void CklicSTRAW() { CklicCrops("STRAW", STRAW_text); }

    /// <summary>
    /// name_Weather is compared only to "Standard", and text_Weather is only shown in the
    /// breadcrumbs. This step starts no fade itself: TheResult starts the Lv5 to Lv6 fade, which is
    /// the one that clears busy.
    /// </summary>
    public void CklicWeather(string name_Weather, string text_Weather)
    {
        if (busy == false)
        {
            busy = true;
            Weather  = name_Weather;
            WeatherT = text_Weather;

            // Runs before TheResult, so any Lv6 child turned off here that TheResult then picks is
            // switched back on. The last three children of Lv6 keep their state.
            noSetActive(Lv6);
            TheResult();
        }
    }

    // The weather buttons, which take no arguments, pass the key and the inspector's display text.
    public void CklicStandard() { CklicWeather("Standard", Standard_text); }
    public void CklicExtreme() { CklicWeather("Extreme", Extreme_text); }

    /// <summary>
    /// Chooses color from the four stored keys, then writes the breadcrumbs, shows color and fades
    /// Lv5 out and Lv6 in. The switch selects the brand, one if/else-if pair per model tests the
    /// crop, and the inner test sends "Standard" one way and every other weather value the other.
    /// Example: the first model of the first case with STRAW and "Extreme" takes the else branch
    /// and picks orange.
    /// </summary>
    private void TheResult()
    {
        // Case labels must match BrandName exactly. A brand spelled differently in the inspector
        // falls to default and assigns nothing.
        switch (BrandName)
        {
            // In every model block the order is FORAGE under "Standard", FORAGE otherwise, STRAW
            // under "Standard", STRAW otherwise. The first two models here share the same four
            // results: blue, green, green, orange.
            case "CASE IH":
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

                // Model pairs are separate if statements, not an else-if chain, so every pair is
                // tested. Within each case the model names differ, so at most one pair assigns
                // color.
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
                    // Both weather branches pick orange here, so for this model with STRAW the
                    // weather choice does not change the result.
                    if (Weather == "Standard")
                    {
                        color = orange;
                    }
                    else
                    {
                        color = orange;
                    }
                }
                // The last model in this case picks red for STRAW under either weather and for
                // FORAGE outside "Standard".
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
                break;
            case "NEW HOLLAND":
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

                if (balerType == "870" && Crops == "FORAGE")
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
            // The label holds a hyphen followed by a space; the Brand entry's name must be typed
            // the same way for this case to run.
            case "DEUTZ- FAHR":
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
            case "JOHN DEERE":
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
            case "KRONE":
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
                // This model is the only one in this case to reach redbrown, and brown is picked
                // nowhere else in TheResult.
                if (balerType == "1290 HDP" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = red;
                    }
                    else
                    {
                        color = redbrown;
                    }
                }
                else if (balerType == "1290 HDP" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = redbrown;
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
                        color = orange;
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
                        color = orange;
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
            case "KUHN":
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
            case "SUPERTINO":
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
            case "MASSEY FERGUSON":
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
                // This model picks red for three of its four combinations and redbrown only for
                // STRAW with a weather other than "Standard".
                if (balerType == "2270 XD" && Crops == "FORAGE")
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
                else if (balerType == "2270 XD" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = red;
                    }
                    else
                    {
                        color = redbrown;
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
                break;
            case "FENDT":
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

                // This model string also appears in an earlier case, where STRAW under "Standard"
                // picks green rather than the orange chosen here; the brand case keeps the two
                // apart.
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
                        color = red;
                    }
                }
                else if (balerType == "1290 XD" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = red;
                    }
                    else
                    {
                        color = redbrown;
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
            case "CHALLENGER":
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
            // Only two models are tested in this case, so any other model string listed for this
            // brand in the inspector assigns no color.
            case "WELGER":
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
            // The last case uses the widest set of objects, including orange_red, claas_redBrown,
            // claas_Brown and black, none of which other cases pick.
            case "CLAAS":
                if (balerType == "1150" && Crops == "FORAGE")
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
                else if (balerType == "1150" && Crops == "STRAW")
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

                if (balerType == "4000" && Crops == "FORAGE")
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
                else if (balerType == "4000" && Crops == "STRAW")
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
                if (balerType == "2100" && Crops == "FORAGE")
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
                else if (balerType == "2100" && Crops == "STRAW")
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
                if (balerType == "1200" && Crops == "FORAGE")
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
                else if (balerType == "1200" && Crops == "STRAW")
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
                if (balerType == "2200" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = orange;
                    }
                    else
                    {
                        color = orange_red;
                    }
                }
                else if (balerType == "2200" && Crops == "STRAW")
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
                // This model mixes objects by crop: orange_red or red for FORAGE, claas_redBrown
                // or claas_Brown for STRAW.
                if (balerType == "4200" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = orange_red;
                    }
                    else
                    {
                        color = red;
                    }
                }
                else if (balerType == "4200" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = claas_redBrown;
                    }
                    else
                    {
                        color = claas_Brown;
                    }
                }
                if (balerType == "3200" && Crops == "FORAGE")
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
                else if (balerType == "3200" && Crops == "STRAW")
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
                if (balerType == "3300" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = claas_redBrown;
                    }
                    else
                    {
                        color = claas_Brown;
                    }
                }
                else if (balerType == "3300" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = claas_Brown;
                    }
                    else
                    {
                        color = claas_Brown;
                    }
                }
                if (balerType == "3400" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = claas_redBrown;
                    }
                    else
                    {
                        color = claas_Brown;
                    }
                }
                else if (balerType == "3400" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = claas_Brown;
                    }
                    else
                    {
                        color = claas_Brown;
                    }
                }
                if (balerType == "5200" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = red;
                    }
                    else
                    {
                        color = claas_redBrown;
                    }
                }
                else if (balerType == "5200" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = claas_redBrown;
                    }
                    else
                    {
                        color = claas_Brown;
                    }
                }
                if (balerType == "5300" && Crops == "FORAGE")
                {
                    if (Weather == "Standard")
                    {
                        color = claas_Brown;
                    }
                    else
                    {
                        color = claas_Brown;
                    }
                }
                else if (balerType == "5300" && Crops == "STRAW")
                {
                    if (Weather == "Standard")
                    {
                        color = claas_Brown;
                    }
                    else
                    {
                        // black is reached by this one combination only: the last model here with
                        // STRAW and a weather other than "Standard".
                        color = black;
                    }
                }
                break;
            // Unknown brands land here and leave color as it was.
            default:
                break;
        }
        // Logs to the Unity console the same summary line that is written to Breadcrumbs below.
        print(BrandName + " -> " + balerType + " -> " + CropsT + " -> " + WeatherT);

        Breadcrumbs.text    = BrandName + " -> " + balerType + " -> " + CropsT    + " -> " + WeatherT;

        // Requires color to hold an object, which means the stored keys must have matched a model
        // pair during this or an earlier call.
        color.SetActive(true);

        // Lv6 is activated before its fade-in starts. The Lv5 fade-out is the fade given an object
        // to switch off, so it clears the busy flag set in CklicWeather.
        Lv6.SetActive(true);
        StartCoroutine(FadeCanvasGroup(Lv5Alpha, Lv5Alpha.alpha, 0, lerpTime_Out, Lv5));
        StartCoroutine(FadeCanvasGroup(Lv6Alpha, Lv6Alpha.alpha, 1, lerpTime_in, null));
    }


    /// <summary>
    /// childCount is read once and the indices stay valid through the loop, because Destroy only
    /// schedules removal and the children remain in the hierarchy until the end of the frame.
    /// Example: three children are all scheduled in one pass.
    /// </summary>
    private void DestroyEverything(GameObject parent_)
    {
        int childs = parent_.transform.childCount;
        for (int i = 0; i < childs; i++)
            GameObject.Destroy(parent_.transform.GetChild(i).gameObject);
    }

    /// <summary>
    /// Switches off every child of parent_ except the last three in hierarchy order. Example: with
    /// 8 children, indices 0 to 4 are deactivated and 5, 6 and 7 keep their state. With three or
    /// fewer children every index is among the kept ones, because the offsets go negative and match
    /// nothing, so nothing changes.
    /// </summary>
    private void noSetActive(GameObject parent_)
    {
        int childs = parent_.transform.childCount;

        int thirdLast = childs - 3;
        int secondLast = childs - 2;
        int last = childs - 1;

        for (int i = 0; i < childs; i++)
        {
            if(i != thirdLast && i != secondLast && i != last)
            {
                parent_.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Steps back one level from the deepest active one. This relies on only one level being active
    /// while busy is clear. That holds because each forward step deactivates the level it leaves
    /// when its fade-out ends.
    /// </summary>
    public void Back()
    {
        if (busy == false)
        {
            busy = true;
            // Each branch reverses a forward step: the previous level is activated and faded in
            // while the current one fades out and is deactivated, and that fade-out clears busy.
            if (Lv6.activeSelf)
            {
                Lv5.SetActive(true);
                StartCoroutine(FadeCanvasGroup(Lv6Alpha, Lv6Alpha.alpha, 0, lerpTime_Out, Lv6));
                StartCoroutine(FadeCanvasGroup(Lv5Alpha, Lv5Alpha.alpha, 1, lerpTime_in, null));

                // Hides the object TheResult showed; the next weather click chooses and shows one
                // again.
                color.SetActive(false);
            }
            else if (Lv5.activeSelf)
            {
                Lv4.SetActive(true);
                StartCoroutine(FadeCanvasGroup(Lv5Alpha, Lv5Alpha.alpha, 0, lerpTime_Out, Lv5));
                StartCoroutine(FadeCanvasGroup(Lv4Alpha, Lv4Alpha.alpha, 1, lerpTime_in, null));
            }
            else if (Lv4.activeSelf)
            {
                Lv3.SetActive(true);
                StartCoroutine(FadeCanvasGroup(Lv4Alpha, Lv4Alpha.alpha, 0, lerpTime_Out, Lv4));
                StartCoroutine(FadeCanvasGroup(Lv3Alpha, Lv3Alpha.alpha, 1, lerpTime_in, null));
            }
            else if (Lv3.activeSelf)
            {
                Lv2.SetActive(true);
                StartCoroutine(FadeCanvasGroup(Lv3Alpha, Lv3Alpha.alpha, 0, lerpTime_Out, Lv3));
                StartCoroutine(FadeCanvasGroup(Lv2Alpha, Lv2Alpha.alpha, 1, lerpTime_in, null));
            }
            else if (Lv2.activeSelf)
            {
                Lv1.SetActive(true);
                StartCoroutine(FadeCanvasGroup(Lv2Alpha, Lv2Alpha.alpha, 0, lerpTime_Out, Lv2));
                StartCoroutine(FadeCanvasGroup(Lv1Alpha, Lv1Alpha.alpha, 1, lerpTime_in, null));

                // Back_ is hidden here because Lv1 has no level before it.
                Back_.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Jumps straight to Lv1 from any level. Levels 2 to 5 are switched off at once with their
    /// alpha reset, and Lv1 fades in from whatever alpha it holds, which is 0 after startB faded it
    /// out.
    /// </summary>
    public void FromTheBeginning()
    {
        if (busy == false)
        {
            busy = true;
            // Lv1 is activated first so its fade-in below is visible.
            Lv1.SetActive(true);

            Lv2.SetActive(false);
            Lv3.SetActive(false);
            Lv4.SetActive(false);
            Lv5.SetActive(false);
            Lv6.SetActive(false);
            Back_.SetActive(false);

            // The level that was showing is switched off here at full alpha rather than faded.
            // Forward fades start from the current alpha, so without this reset that level would
            // appear at full opacity the moment it is next activated.
            Lv2Alpha.alpha = 0;
            Lv3Alpha.alpha = 0;
            Lv4Alpha.alpha = 0;
            Lv5Alpha.alpha = 0;
            // Lv6 is already inactive, but the coroutine runs on this component, not on Lv6, so it
            // still completes. It brings Lv6's alpha to 0 and is the fade that clears busy after
            // lerpTime_Out.
            StartCoroutine(FadeCanvasGroup(Lv6Alpha, Lv6Alpha.alpha, 0, lerpTime_Out, Lv6));
            StartCoroutine(FadeCanvasGroup(Lv1Alpha, Lv1Alpha.alpha, 1, lerpTime_in, null));
        }
    }

    /// <summary>
    /// Moves cg.alpha from start toward end over lerpTime seconds, then optionally deactivates
    /// SetActiveOff. Mathf.Lerp clamps its fraction to 0..1, so once the elapsed time passes
    /// lerpTime the alpha lands exactly on end. Example: start 1, end 0, lerpTime 0.4; at 0.1 s the
    /// fraction is 0.25 and alpha is 0.75, and at 0.4 s or later alpha is 0 and the loop ends.
    /// </summary>
    public IEnumerator FadeCanvasGroup(CanvasGroup cg, float start, float end, float lerpTime = 1, GameObject SetActiveOff = null)
    {
        float _timeStartedLerping   = Time.time;

        while (true)
        {
            // Time.time follows Time.timeScale, so fade lengths are in scaled game seconds. On the
            // first pass the elapsed time is 0, so alpha is set to start.
            float timeSinceStarted      = Time.time - _timeStartedLerping;
            float percentageComplete    = timeSinceStarted / lerpTime;
            float currentValue          = Mathf.Lerp(start, end, percentageComplete);

            cg.alpha = currentValue;

            // Tested after the alpha write so the final value end is applied before the loop
            // exits.
            if (percentageComplete >= 1) break;

            // Each pass waits for the next physics step, so the number of alpha updates depends on
            // the fixed timestep. The elapsed-time fraction keeps the total duration the same
            // either way.
            yield return new WaitForFixedUpdate();
        }
        // Fades given null, such as the fade-ins, leave their object active and do not touch busy.
        if (SetActiveOff != null)
        {
            SetActiveOff.SetActive(false);
            // This is the only place busy is cleared, and only for a fade that was given a panel to
            // switch off. Every transition must start exactly one fade with a non-null
            // SetActiveOff, or the handlers that test busy keep ignoring input. With the defaults,
            // input unlocks after lerpTime_Out (0.4 s), which is 0.1 s before the 0.5 s fade-in
            // ends.
            busy = false;
        }
    }

    /// <summary>
    /// true loads the "Norvevel Tools" scene, which must be in the build's scene list. false quits
    /// the application; Unity ignores that call in the editor.
    /// </summary>
    public void QuitApp(bool backToTools)
    {
        if (backToTools == true)
        {
            // LoadScene in its default single mode replaces the current scene, so this component
            // and any fades it is running end with it.
            SceneManager.LoadScene("Norvevel Tools");
        }
        else
        {
            Application.Quit();
        }
    }
}
