// Stands in for the EZ GUI button controls and their pointer input: a button takes pointer
// events through OnInput, follows them with its control state and, on its trigger event, sends
// methodToInvoke to scriptWithMethodToInvoke. Nothing is drawn or ray-cast here: the host
// hands the events in.
using UnityEngine;

/// <summary>
/// One pointer event as a control receives it.
/// </summary>
public struct POINTER_INFO
{
	public enum INPUT_EVENT
	{
		NO_CHANGE,
		PRESS,
		RELEASE,
		TAP,
		MOVE,
		DRAG,
		RELEASE_OFF,
		MOVE_OFF,
	}

	public INPUT_EVENT evt;
}

/// <summary>
/// The UI manager's ray mode, set by the buttons.
/// </summary>
public class UIManager
{
	public enum RAY_ACTIVE_STATE
	{
		Inactive,
		Momentary,
		Constant,
	}

	public static UIManager instance = new UIManager();

	public RAY_ACTIVE_STATE RayActive = RAY_ACTIVE_STATE.Inactive;
}

public class UIButton : MonoBehaviour
{
	public enum CONTROL_STATE
	{
		NORMAL,
		OVER,
		ACTIVE,
		DISABLED,
	}

	public MonoBehaviour scriptWithMethodToInvoke;
	public string methodToInvoke = "";
	public POINTER_INFO.INPUT_EVENT whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
	// A button that acts while held (UIActionBtn keeps the ray on for it).
	public bool repeat;

	protected bool m_controlIsEnabled = true;
	protected CONTROL_STATE m_ctrlState = CONTROL_STATE.NORMAL;

	public CONTROL_STATE controlState
	{
		get { return m_ctrlState; }
	}

	/// <summary>
	/// False disables the button (state DISABLED, input ignored); true sets it back to NORMAL.
	/// </summary>
	public bool controlIsEnabled
	{
		get { return m_controlIsEnabled; }
		set { SetControlState(value ? CONTROL_STATE.NORMAL : CONTROL_STATE.DISABLED); }
	}

	// DISABLED also stops input; any other state lets it in again.
	public void SetControlState(CONTROL_STATE s)
	{
		m_ctrlState = s;
		m_controlIsEnabled = s != CONTROL_STATE.DISABLED;
	}

	// Hidden: its object is inactive or its renderer is off.
	public bool IsHidden()
	{
		return !gameObject.active || (renderer != null && !renderer.enabled);
	}

	public virtual void OnInput(ref POINTER_INFO ptr)
	{
		if (!m_controlIsEnabled || IsHidden())
			return;

		switch (ptr.evt)
		{
			case POINTER_INFO.INPUT_EVENT.PRESS:
			case POINTER_INFO.INPUT_EVENT.DRAG:
				SetControlState(CONTROL_STATE.ACTIVE);
				break;
			case POINTER_INFO.INPUT_EVENT.MOVE:
				SetControlState(CONTROL_STATE.OVER);
				break;
			case POINTER_INFO.INPUT_EVENT.RELEASE:
			case POINTER_INFO.INPUT_EVENT.TAP:
			case POINTER_INFO.INPUT_EVENT.RELEASE_OFF:
			case POINTER_INFO.INPUT_EVENT.MOVE_OFF:
				SetControlState(CONTROL_STATE.NORMAL);
				break;
		}

		if (ptr.evt == whenToInvoke && scriptWithMethodToInvoke != null && !string.IsNullOrEmpty(methodToInvoke))
			scriptWithMethodToInvoke.SendMessage(methodToInvoke);
	}

	// Returns a new button on a new object in the current scene.
	public static UIButton Create(string name, Vector3 pos)
	{
		return Create(name, pos, Quaternion.identity);
	}

	public static UIButton Create(string name, Vector3 pos, Quaternion rotation)
	{
		GameObject go = new GameObject(name);
		go.transform.position = pos;
		go.transform.rotation = rotation;
		return go.AddComponent<UIButton>();
	}
}

/// <summary>
/// A button with named states (stateNames); its trigger event moves it to the next state, with
/// wrap, before the method is sent.
/// </summary>
public class UIStateToggleBtn : UIButton
{
	public string[] stateNames = new string[0];
	protected int curState;

	public void SetToggleState(int s)
	{
		curState = s;
	}

	// An unknown name leaves the state as it is.
	public void SetToggleState(string name)
	{
		int s = System.Array.IndexOf(stateNames, name);
		if (s >= 0)
			SetToggleState(s);
	}

	public override void OnInput(ref POINTER_INFO ptr)
	{
		if (m_controlIsEnabled && !IsHidden() && ptr.evt == whenToInvoke && stateNames.Length > 0)
			curState = (curState + 1) % stateNames.Length;
		base.OnInput(ref ptr);
	}
}
