using UnityEngine;

/// <summary>
/// Model button spawned by Control_CorrectTwine or Control_CorrectTwine_a for the chosen brand. It
/// forwards its model name back to that controller when pressed.
/// </summary>
public class balerType_C : MonoBehaviour
{
    /// <summary>
    /// Set by the controller right after instantiation. TheResult compares it character for
    /// character with its model strings.
    /// </summary>
    public string name_balerType;

    Control_CorrectTwine control_CorrectTwine;
    Control_CorrectTwine_a control_CorrectTwine_a;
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
        control_CorrectTwine_a = ControlRoom.GetComponent<Control_CorrectTwine_a>();
    }

    /// <summary>
    /// Wired to the button's click event in the prefab. It does nothing while the controller's busy
    /// flag is set.
    /// </summary>
    public void button_()
    {
        // Only one of the two controllers is on the control room.
        if (control_CorrectTwine != null)
        {
            control_CorrectTwine.CklicbalerType(name_balerType);
        }
        else
        {
            control_CorrectTwine_a.CklicbalerType(name_balerType);
        }
    }
}
