using UnityEngine;

/// <summary>
/// Brand button spawned by Control_CorrectTwine.loadBrand. It hands back its index into the brand
/// array and the brand's display name.
/// </summary>
public class Brand_C : MonoBehaviour
{
    /// <summary>
    /// Index into Control_CorrectTwine.brand at spawn time. It stays meaningful only while that
    /// array is not reordered.
    /// </summary>
    public int Id;
    public string name_Brand;

    Control_CorrectTwine control_CorrectTwine;
    GameObject ControlRoom;

    /// <summary>
    /// Awake runs inside Instantiate, so the object "ControlRoom_correctTwine" must be findable and
    /// active before loadBrand creates these buttons.
    /// </summary>
    private void Awake()
    {
        ControlRoom = GameObject.Find("ControlRoom_correctTwine");
        control_CorrectTwine = ControlRoom.GetComponent<Control_CorrectTwine>();
    }

    /// <summary>
    /// Wired to the button's click event in the prefab. It is ignored while a screen transition is
    /// running.
    /// </summary>
    public void button_()
    {
        control_CorrectTwine.CklicBrand(Id, name_Brand);
    }
}
