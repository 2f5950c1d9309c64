using UnityEngine;

/// <summary>
/// Model button spawned by Control_CorrectTwine for the chosen brand. It forwards its model name
/// back to that controller when pressed.
/// </summary>
public class balerType_C : MonoBehaviour
{
    /// <summary>
    /// Set by the controller right after instantiation. TheResult compares it character for
    /// character with its model strings.
    /// </summary>
    public string name_balerType;

    Control_CorrectTwine control_CorrectTwine;
    GameObject ControlRoom;

    /// <summary>
    /// Awake runs inside Instantiate, so the control room must already exist and be active under
    /// this exact name when the buttons are spawned. Otherwise Find returns null and the next line
    /// throws.
    /// </summary>
    private void Awake()
    {
        ControlRoom = GameObject.Find("ControlRoom_correctTwine");
        control_CorrectTwine = ControlRoom.GetComponent<Control_CorrectTwine>();
    }

    /// <summary>
    /// Wired to the button's click event in the prefab. It does nothing while the controller's oan
    /// flag is set.
    /// </summary>
    public void button_()
    {
        control_CorrectTwine.CklicbalerType(name_balerType);
    }
}
