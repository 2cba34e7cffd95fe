using UnityEngine;

[AddComponentMenu("EZ GUI/Controls/Action Button")]
public class UIActionBtn : UIButton
{
    /// <summary>
    /// Sets the UIManager's raycast mode before passing input on to UIButton.
    /// </summary>
    public override void OnInput(ref POINTER_INFO ptr)
    {
        if (!m_controlIsEnabled || IsHidden())
        {
            // don't allow further action when disabled
            base.OnInput(ref ptr);
            return;
        }

        // A repeating button keeps the ray active while it is held. Other buttons get one
        // momentary ray, only on their trigger event.
        if (repeat)	// set the RayActive state based on the control held state
            UIManager.instance.RayActive = (controlState == CONTROL_STATE.ACTIVE) ? UIManager.RAY_ACTIVE_STATE.Constant : UIManager.RAY_ACTIVE_STATE.Inactive;
        else if (ptr.evt == whenToInvoke)	// only allow momentary clicks for one camera update
            UIManager.instance.RayActive = UIManager.RAY_ACTIVE_STATE.Momentary;

        base.OnInput(ref ptr);
    }

    /*
	 ***************************************************
	 * Static Methods
	 ***************************************************
	 */

    // returns a new button, adds it to the current scene
    public static new UIActionBtn Create(string name, Vector3 pos)
    {
        // Creates a new GameObject with this component. The caller still has to set up the sprite
        // and its settings.
        GameObject go = new GameObject(name);
        go.transform.position = pos;
        return (UIActionBtn)go.AddComponent(typeof(UIActionBtn));
    }

    // returns a new button, adds it to the current scene
    public static new UIActionBtn Create(string name, Vector3 pos, Quaternion rotation)
    {
        GameObject go = new GameObject(name);
        go.transform.position = pos;
        go.transform.rotation = rotation;
        return (UIActionBtn)go.AddComponent(typeof(UIActionBtn));
    }
}
