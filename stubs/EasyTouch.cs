// Stand-in for the EasyTouch touch-input plug-in: a small working replacement with the events the scripts
// subscribe, its broadcast-message mode, and one call for the host per kind of input.
using System;
using UnityEngine;

#pragma warning disable CS0067 // the gestures that no host call makes are never raised

public class Gesture {
	public GameObject pickObject;
	public Vector2 position;
}

public class MovingJoystick {
	public string joystickName;
	public Vector2 joystickAxis;
}

public class EasyTouch : MonoBehaviour {
	public static event Action<Gesture> On_Cancel, On_TouchStart, On_TouchDown, On_TouchUp, On_SimpleTap, On_DoubleTap,
		On_LongTapStart, On_LongTap, On_LongTapEnd, On_DragStart, On_Drag, On_DragEnd, On_SwipeStart, On_Swipe, On_SwipeEnd,
		On_TouchStart2Fingers, On_TouchDown2Fingers, On_TouchUp2Fingers, On_SimpleTap2Fingers, On_DoubleTap2Fingers,
		On_LongTapStart2Fingers, On_LongTap2Fingers, On_LongTapEnd2Fingers, On_Twist, On_TwistEnd, On_PinchIn, On_PinchOut,
		On_PinchEnd, On_DragStart2Fingers, On_Drag2Fingers, On_DragEnd2Fingers, On_SwipeStart2Fingers, On_Swipe2Fingers,
		On_SwipeEnd2Fingers;

	/// <summary>The objects that get each touch as a message by name (broadcast-message mode).</summary>
	public GameObject[] receivers = new GameObject[0];
	static EasyTouch current;

	void OnEnable() {
		current = this;
	}

	void OnDisable() {
		if (current == this) current = null;
	}

	/// <summary>A tap on the picked object (or none) at a screen position: touch start, down, then up.</summary>
	public static void Tap(GameObject pickObject, Vector2 position) {
		Gesture gesture = new Gesture { pickObject = pickObject, position = position };
		Raise(On_TouchStart, "On_TouchStart", gesture);
		Raise(On_TouchDown, "On_TouchDown", gesture);
		Raise(On_TouchUp, "On_TouchUp", gesture);
	}

	static void Raise(Action<Gesture> handlers, string message, Gesture gesture) {
		handlers?.Invoke(gesture);
		if (current != null) foreach (GameObject r in current.receivers) r.Send(message, gesture);
	}
}

public static class EasyButton {
	public static event Action<string> On_ButtonDown, On_ButtonPress, On_ButtonUp;

	public static void Press(string buttonName) {
		On_ButtonDown?.Invoke(buttonName);
		On_ButtonPress?.Invoke(buttonName);
	}

	public static void Release(string buttonName) {
		On_ButtonUp?.Invoke(buttonName);
	}
}

public static class EasyJoystick {
	public static event Action<MovingJoystick> On_JoystickTouchStart, On_JoystickMoveStart, On_JoystickMove, On_JoystickMoveEnd,
		On_JoystickTouchUp, On_JoystickTap, On_JoystickDoubleTap;

	public static void Move(string joystickName, Vector2 axis) {
		On_JoystickMove?.Invoke(new MovingJoystick { joystickName = joystickName, joystickAxis = axis });
	}

	public static void End(string joystickName) {
		On_JoystickMoveEnd?.Invoke(new MovingJoystick { joystickName = joystickName });
	}
}
