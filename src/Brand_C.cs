using UnityEngine;

/// <summary>
/// Brand button spawned by loadBrand of Control_CorrectTwine or Control_CorrectTwine_a. It hands
/// back its index into the brand array and the brand's display name.
/// </summary>
public class Brand_C : MonoBehaviour
{
    /// <summary>
    /// Index into the controller's brand at spawn time. It stays meaningful only while that
    /// array is not reordered.
    /// </summary>
    public int Id;
    public string name_Brand;

    Control_CorrectTwine control_CorrectTwine;
    Control_CorrectTwine_a control_CorrectTwine_a;
    GameObject ControlRoom;

    /// <summary>
    /// Awake runs inside Instantiate, so the object "ControlRoom_correctTwine" must be findable and
    /// active before loadBrand creates these buttons.
    /// </summary>
    private void Awake()
    {
        ControlRoom = GameObject.Find("ControlRoom_correctTwine");
        control_CorrectTwine = ControlRoom.GetComponent<Control_CorrectTwine>();
        control_CorrectTwine_a = ControlRoom.GetComponent<Control_CorrectTwine_a>();
    }

    /// <summary>
    /// Wired to the button's click event in the prefab. It is ignored while a screen transition is
    /// running.
    /// </summary>
    public void button_()
    {
        // Only one of the two controllers is on the control room.
        if (control_CorrectTwine != null)
        {
            control_CorrectTwine.CklicBrand(Id, name_Brand);
        }
        else
        {
            control_CorrectTwine_a.CklicBrand(Id, name_Brand);
        }
    }
}
