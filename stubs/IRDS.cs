// Stand-in for the IRDS car physics plug-in: plain, with the members the race level calls. Driving is the
// host's part: it places the car and sets its velocity, ground contact and throttle.
using System.Collections.Generic;
using UnityEngine;

public class IRDSCarCamera : MonoBehaviour {
	/// <summary>The cars the camera follows; each car joins when it wakes.</summary>
	public List<IRDSCarControllInput> opponents = new List<IRDSCarControllInput>();

	public void RemoveOpponent(IRDSCarControllInput car) {
		opponents.Remove(car);
	}
}

public class IRDSCarControllInput : MonoBehaviour {
	public float topSpeedLimit = 1;
	public bool startEngine;
	public bool activateNitro;
	public bool onGround = true;
	public float throttle = 1;

	void Awake() {
		Camera.main?.GetComponent<IRDSCarCamera>()?.opponents.Add(this);
	}

	public float GetTopSpeed() => topSpeedLimit;
	public bool GetOnGround() => onGround;
	public float GetThrottleInput() => throttle;
}

public class IRDSDrivetrain : MonoBehaviour {
	public float nitroBoostDurability = 10;
}

public class IRDSLevelLoadVariables : MonoBehaviour {
	public IRDSControlAsigment controlAsigments = new IRDSControlAsigment();
	public bool overrideNitroInputPlayer;
}

/// <summary>One set of control settings of the level, copied onto the player's car.</summary>
public class IRDSControlAsigment {
	public string steeringAxis, throttleAxis, brakeAxis, shiftUpButton, shiftDownButton, handbrakeButton, clutchAxis,
		startEngineButton, nitroButton, activateSirenButton, activateSirenKey, nitroKey, throttleKey, altThrottleKey, brakesKey,
		leftKey, rightKey, handbrakeKey, shiftUpKey, shiftDownKey, clutchKey, startEngineKey;
	public bool brakeRawInput, steerRawInput, throttleRawInput, clutchRawInput, useGearShifter;
	public float steerCorrectionFactor, steerReleaseTime, steerTime, veloSteerReleaseTime, veloSteerTime, throttleReleaseTime,
		throttleTime, throttleTimeTraction, throttleReleaseTimeTraction, clutchTime, clutchReleaseTime;
	public IRDSPlayerControls.ControlType controlType;
	public GameObject[] mobileControls, gearShifterButtons;
	public int mobileControlSelected;
}

public class IRDSPlayerControls : MonoBehaviour {
	public enum ControlType { Keyboard, Mobile }

	public string steeringAxis, throttleAxis, brakeAxis, shiftUpButton, shiftDownButton, handbrakeButton, clutchAxis,
		startEngineButton, nitroButton, activateSirenButton, activateSirenKey, nitroKey, throttleKey, altThrottleKey, brakesKey,
		leftKey, rightKey, handbrakeKey, shiftUpKey, shiftDownKey, clutchKey, startEngineKey;
	public bool brakeRawInput, steerRawInput, throttleRawInput, clutchRawInput, useGearShifter;
	public float steerCorrectionFactor, steerReleaseTime, steerTime, veloSteerReleaseTime, veloSteerTime, throttleReleaseTime,
		throttleTime, throttleTimeTraction, throttleReleaseTimeTraction, clutchTime, clutchReleaseTime;
	public ControlType controlType;
	public GameObject[] mobileControls, gearShifterButtons;
	public int mobileControlSelected;

	public void SetSteerCorrectionFactor(float value) { steerCorrectionFactor = value; }
	public void SetSteerReleaseTime(float value) { steerReleaseTime = value; }
	public void SetSteerTime(float value) { steerTime = value; }
	public void SetVeloSteerReleaseTime(float value) { veloSteerReleaseTime = value; }
	public void SetVeloSteerTime(float value) { veloSteerTime = value; }
	public void SetThrottleReleaseTime(float value) { throttleReleaseTime = value; }
	public void SetThrottleTime(float value) { throttleTime = value; }
	public void SetThrottleTimeTraction(float value) { throttleTimeTraction = value; }
	public void SetThrottleReleaseTimeTraction(float value) { throttleReleaseTimeTraction = value; }
}
