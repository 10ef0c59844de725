/*
 * Runs one timed driving round. Start hides every "Finish" object but one chosen at random, spawns
 * the car chosen in GameManager at a random "Respawn" point, shows a short countdown and later
 * starts the finish coroutine. While the car exists, LateUpdate works out speed and score each
 * frame and adds downforce, plus a throttle push limited by max_speed, which boostcar sets from
 * the car's stats. Hitting an obstacle adds 100 points and forces nitro for three seconds.
 * Finishing saves the best score and money through GameManager, shows the end panel and an
 * interstitial ad, then lets a touch on either half of the screen leave or replay the level.
 */
using UnityEngine;
using System.Collections;
using System;

public class LevelManager : MonoBehaviour {
	
	/// <summary>
	/// Other scripts reach the scene's manager through this property, which holds whichever
	/// instance ran Awake last.
	/// </summary>
	public static LevelManager me
	{
		get;
		private set;
	}
	
	void Awake()
	{
		me=this;
	}
	public bool controlPc;
	// Son1
	public AudioSource son;
	public ParticleSystem parcoeur;
	public ParticleSystem paretoile;
	public ParticleSystem pardolar;
	public IRDSCarCamera campos;
	public string[] TheCamera;// The Camera Tags
	public int incam; // Camera Index

	public GameObject[] StartPoint; // Arrey Start Points
	public int time = 60; // time
	public int countDownTime = 4; // Countdown
			
	public AudioSource ImpactSound; // Crashing Impact
	public AudioSource SwooshSound; // Passing Fruit

	public GameObject [] target;
	public Transform anticheat;
	public GameObject [] voiture;
    


	/// <summary>
	/// The time under which we do not count time in air as total air time.
	/// </summary>
	private float minairtime = 0.5f;
	
	/// <summary>
	/// Meters/second to miles/hour factor.
	/// </summary>
	private const float MpsToMph = 2.237f;
	
	/// <summary>
	/// The ArkCollected counter.
	/// </summary>
	public int ArkCollected;
	
	/// <summary>
	/// The score.
	/// </summary>
	public int score;
	public int bonus; // Obstacle points, kept on top of the distance
	
	/// <summary>
	/// The AirTime bonus.
	/// </summary>
	public int AirTimeBonus;
	
	/// <summary>
	/// The total air time.
	/// </summary>
	public int TotalAirTime;
	
	/// <summary>
	/// The drift.
	/// </summary>
	public int drift;
	
	/// <summary>
    /// The airstart.
    /// </summary>
	private float airstart;

	// Arrey for Player Spawning Points
	public GameObject[] playerspawn;
	// Arrey for Target Spawning Points
	public GameObject[] targetspawn;
	// End object (green arrow)
	public GameObject endobj;
	public GameObject Fleche; // Arrow
	public flechelook fleche; // Looks at the End Point
	public GameObject targetobj; // End Point Refrence
	public GameObject menu_fin; // Only Multiplayer

	public GameObject car;// Players Car
	public bool record;	// if he achieved final target ?

	// Gui Texts
	public EasyFontTextMesh txt_info;
	public EasyFontTextMesh txt_score;
	public EasyFontTextMesh txt_speed;

	// Controls
	public IRDSCarControllInput input;
	public IRDSLevelLoadVariables levelirds;
	public GameObject MobileControls;
	public GameObject checkdrift;

	public bool ontime; // pass to create arrow
	public bool auto_finish; // Man fell off a cliff ? then kept counting 3 seconds to finish
	
	
	public GameObject menu_game; // Game background when he wants to finish and is counting 3 seconds
	public GameObject menu_end; // End Background (appears after)
	public EasyFontTextMesh txt_fin_score; // Score Text
	public EasyFontTextMesh txt_fin_best; //Best Text

	public EasyFontTextMesh txt_fin_good_game; // Bottom Text  (restart or go back)
	public bool menu_active; // if this menu is active
	public bool end; // if we ended this level

	/// <summary>
	/// The end flag turns every later call, from Esc or from the timed Start coroutine, into a
	/// no-op. The level's best score only ever rises, while money grows by the full score each
	/// time: a score of 350 against a best of 500 keeps 500 and adds 350 money. menu_active is set
	/// only after three one-second waits, so On_TouchStart ignores touches until then.
	/// </summary>
	IEnumerator finish()
	{
		if(!end)
		{
			end=true;
			menu_game.SetActive(false);
			yield return new WaitForSeconds(1.0F);
			menu_end.SetActive(true);
			
			int inlevel=GameManager.me.inlevel;
			
			// Check Score
			if(score>GameManager.me.lvl[GameManager.me.inlevel])
			{
				GameManager.me.lvl[GameManager.me.inlevel]=score;
			}
			GameManager.me.money+=score;
			GameManager.me.saveProgress();
			
			txt_fin_score.Text="Score: "+score.ToString();
			txt_fin_best.Text="Best: "+GameManager.me.lvl[inlevel].ToString();
			
			yield return new WaitForSeconds(1.0F);
			SA_Singleton<AndroidAdMobController>.instance.ShowInterstitialAd();
			yield return new WaitForSeconds(1.0F);
			menu_active=true;
		}
	} // -- Finish corrotine;
	
	/// <summary>
	/// Switches the car to mobile control layout 3 and hides "MobileControls". The object is looked
	/// up by name before it is hidden, because GameObject.Find does not see inactive objects, and
	/// the kept reference lets ready_to_boost show it again.
	/// </summary>
	public void enter_in_boost(GameObject obj)
	{
		IRDSPlayerControls playercontrols= car.GetComponent<IRDSPlayerControls> ();
		IRDSLevelLoadVariables levelload = GameObject.Find("LevelLoad").GetComponent<IRDSLevelLoadVariables> ();
		IRDSControlAsigment controlAsigments= levelload.controlAsigments;
		levelload.controlAsigments.mobileControlSelected = 3;
		MobileControls = GameObject.Find ("MobileControls");
		MobileControls.SetActive(false);
		PlayerControlsAsigment(ref playercontrols, controlAsigments);
		GameManager.me.saveProgress();
		
	}
	/// <summary>
	/// Shows the stored controls again if a reference is kept, selects layout 0, copies the
	/// assignments onto the car and then recalculates its limits in boostcar.
	/// </summary>
	public void ready_to_boost()
	{
		if (MobileControls != null) {
		MobileControls.SetActive(true);
		}
		
		IRDSPlayerControls playercontrols= car.GetComponent<IRDSPlayerControls> ();
		IRDSLevelLoadVariables levelload = GameObject.Find("LevelLoad").GetComponent<IRDSLevelLoadVariables> ();
		IRDSControlAsigment controlAsigments= levelload.controlAsigments;
		levelload.controlAsigments.mobileControlSelected = 0;
		PlayerControlsAsigment(ref playercontrols, controlAsigments);
		boostcar(); // Upgrade Car Backube Boost Maybe another day ?
	}
	

	public float max_speed;// Should be same car adjust speed calculation
	/// <summary>
	/// Sets the current car's limits from its GameManager stats. The nitro switch gives
	/// nitroBoostDurability the same value as the nitro level for 1 to 8 and leaves it as it is for
	/// 0 or any other value.
	/// </summary>
	public void boostcar()
	{
		
		
		IRDSCarControllInput car_ctrl =car.GetComponent<IRDSCarControllInput>();
		IRDSDrivetrain drivecontrol=car.GetComponent<IRDSDrivetrain>();
		Debug.Log("Speed "+car_ctrl.GetTopSpeed());
		
		// For example, speed 20 and def 15 give (20 + 15) / 3.5 = 10.
		car_ctrl.topSpeedLimit=(GameManager.me.car[GameManager.me.incar].speed+GameManager.me.car[GameManager.me.incar].def)/3.5f;
		switch(GameManager.me.car[GameManager.me.incar].atk)
		{
		case 0:
			break;
		case 1:
			break;
		case 2:
			break;
		case 3:
			break;
		case 4:
			break;
		case 5:
			break;
		case 6:
			break;
		case 7:
			break;
		case 8:
			break;
		default:
			break;
		}
		switch(GameManager.me.car[GameManager.me.incar].level)
		{
		case 0:
			break;
		case 1:
			break;
		case 2:
			break;
		case 3:
			break;
		case 4:
			break;
		case 5:
			break;
		case 6:
			break;
		case 7:
			break;
		case 8:
			break;
		default:
			break;
		}
		switch(GameManager.me.car[GameManager.me.incar].nitro)
		{
		case 0:
			break;
		case 1:
			drivecontrol.nitroBoostDurability=1f;
			break;
		case 2:
			drivecontrol.nitroBoostDurability=2f;
			break;
		case 3:
			drivecontrol.nitroBoostDurability=3f;
			break;
		case 4:
			drivecontrol.nitroBoostDurability=4f;
			break;
		case 5:
			drivecontrol.nitroBoostDurability=5f;
			break;
		case 6:
			drivecontrol.nitroBoostDurability=6f;
			break;
		case 7:
			drivecontrol.nitroBoostDurability=7f;
			break;
		case 8:
			drivecontrol.nitroBoostDurability=8f;
			break;
		default:
			break;
		
		}
		Debug.Log("Speed "+car_ctrl.GetTopSpeed());
		Debug.Log("speed"+(GameManager.me.car[GameManager.me.incar].atk
		                   +GameManager.me.car[GameManager.me.incar].nitro
		                   +GameManager.me.car[GameManager.me.incar].level
		                   +GameManager.me.car[GameManager.me.incar].def).ToString());
		
		// With atk 2, nitro 3, level 1 and def 4 the sum is 10, so max_speed is 50 + 40 = 90.
		// LateUpdate stops its extra push once the shown speed reaches this value.
		max_speed=50+(GameManager.me.car[GameManager.me.incar].atk
		              +GameManager.me.car[GameManager.me.incar].nitro
		              +GameManager.me.car[GameManager.me.incar].level
		              +GameManager.me.car[GameManager.me.incar].def)*4;
	}
	
	
	/// <summary>
	/// score is rebuilt from distance plus bonus in every LateUpdate, so only the bonus increase
	/// lasts and the direct score increase shows only until the next frame. Nitro is forced on
	/// while player nitro input is overridden. Restarting stopnitro means each hit resets the
	/// three-second window instead of stacking timers.
	/// </summary>
	public void obstacle(GameObject obj)
	{
		score+=100;
		bonus+=100;
		if(ImpactSound!=null)
		{
		ImpactSound.Play();
		}
		pardolar.Emit(10);
		IRDSCarControllInput input =car.GetComponent<IRDSCarControllInput>();
		levelirds.overrideNitroInputPlayer=true; // No Nitro Imput Allowed
		input.activateNitro=true; // Force Nitro
		StopCoroutine("stopnitro");
		StartCoroutine("stopnitro");
	}
	/// <summary>
	/// After three seconds, turns off the forced nitro and gives nitro input back to the player.
	/// </summary>
	IEnumerator stopnitro()
	{
		yield return new WaitForSeconds(3.0F);
		IRDSCarControllInput drive =car.GetComponent<IRDSCarControllInput>();
		drive.activateNitro=false;
		levelirds.overrideNitroInputPlayer=false;
	}
	/// <summary>
	/// With no car, spawns the prefab chosen in GameManager at a random "Respawn" object. Otherwise
	/// it replaces the current car at the same position and rotation, removing it from the camera's
	/// opponent list before destroying it.
	/// </summary>
	public void instancecar()
	{
		
		// IRDS :)
		GameObject go = GameManager.me.car[GameManager.me.incar].iam;
		
		if(car==null)
		{
			GameObject[] Spawn = GameObject.FindGameObjectsWithTag("Respawn");
			// Integer Random.Range excludes its upper bound, so the index stays between 0 and
			// Length - 1.
			GameObject spawnPoint = Spawn[UnityEngine.Random.Range(0, Spawn.Length)];
			
			car = Instantiate(go, spawnPoint.transform.position, spawnPoint.transform.rotation) as GameObject;
		}
		
		else if(car!=null)
		{
			// Get the old car values
			Vector3 pos =car.transform.position;
			Quaternion rot = car.transform.rotation;
			campos.RemoveOpponent(car.GetComponent<IRDSCarControllInput>());
			Destroy(car);
			car = Instantiate(go, pos, rot) as GameObject;
		}
		// name is important !
		car.name="car";
		IRDSDrivetrain drivecontrol=car.GetComponent<IRDSDrivetrain>();
		// input stuff
		input=car.GetComponent<IRDSCarControllInput>();
		input.startEngine = true;
		MobileControls = GameObject.Find ("MobileControls");
		input.activateNitro = true;
		IRDSPlayerControls playercontrols= car.GetComponent<IRDSPlayerControls> ();
		IRDSLevelLoadVariables levelload = GameObject.Find("LevelLoad").GetComponent<IRDSLevelLoadVariables> ();
		IRDSControlAsigment controlAsigments= levelload.controlAsigments;
		// Outside the editor the control type is forced to mobile; inside the editor the
		// configured type is kept.
		if(!Application.isEditor)
		{
		levelload.controlAsigments.controlType = IRDSPlayerControls.ControlType.Mobile;
		}
		levelload.controlAsigments.mobileControlSelected = 0;
		PlayerControlsAsigment(ref playercontrols, controlAsigments);	
		
		
		// ready_to_boost applies the same assignments again and runs boostcar, so max_speed
		// matches the new car.
		ready_to_boost();
	}
		
	/// <summary>
	/// Acts only after finish has set menu_active. A touch left of the screen centre loads
	/// "Select", a touch right of it reloads the current level, and a touch exactly on the centre
	/// does nothing. Screen.width / 2 is integer division, so on a 1281-pixel screen the split is
	/// at 640.
	/// </summary>
	void On_TouchStart( Gesture gesture)
	{
		if(menu_active)
		{
			if(Screen.width/2 >gesture.position.x)
			{
				if(menu_active)
				{
					txt_fin_good_game.Text="Loading";
					Application.LoadLevel("Select");
				}
			}
			else if(Screen.width/2<gesture.position.x)
			{
				if(menu_active)
				{
					txt_fin_good_game.Text="Loading";
					Application.LoadLevel (Application.loadedLevelName);
				}
			}
		}
	}
	
	/// <summary>
	/// Unity runs this Start as a coroutine. One "Finish" object is chosen before the car spawns,
	/// and each countdown text stays up for one second. StartPoint is refilled for Restart, and
	/// checkdrift needs the car's "audioSkid" child, so the car must exist by then. Adding up the
	/// waits (1 + 1 + 1 + 35), finish starts about 38 seconds after Start.
	/// </summary>
	IEnumerator Start()
	{
		SA_Singleton<AndroidAdMobController>.instance.LoadInterstitialAd();
		endobj=Resources.Load("end") as GameObject;
		playerspawn = GameObject.FindGameObjectsWithTag("Respawn");
		targetspawn = GameObject.FindGameObjectsWithTag("Finish");
		foreach(GameObject target in targetspawn)
		{
			target.SetActive(false);
		}
		targetspawn[UnityEngine.Random.Range(0,targetspawn.Length)].SetActive(true);
		instancecar();
		
		txt_info.Text="Ready";
		yield return new WaitForSeconds(1.0F);
		txt_info.Text="GO GO GO";
		yield return new WaitForSeconds(1.0F);
		txt_info.Text=string.Empty;
		StartPoint = GameObject.FindGameObjectsWithTag("Respawn");
		yield return new WaitForSeconds(1.0F);
		checkdrift = car.transform.Find("audioSkid").gameObject;
		yield return new WaitForSeconds(35.0F);
		StartCoroutine("finish");
	}
	
	/// <summary>
	/// Hides menu_fin, plays pardolar, restarts the engine and shows the mobile controls, looking
	/// them up by name if no reference is kept. It then zeroes score and bonus, so the next score
	/// starts from distance alone.
	/// </summary>
	public void btfin()
	{
		menu_fin.SetActive(false);
		pardolar.Play();

		input.startEngine = true;
		if(MobileControls==null)
		{
		MobileControls = GameObject.Find ("MobileControls");
		}
		
		if(MobileControls!=null)
		{
		MobileControls.SetActive(true);
		}
		score=0;
		bonus=0;

	}
	public float lerp;
	public float last_time_ground;
	
	/// <summary>
	/// Speed is m/s times 2.237, floored and clamped to 0..999, so 20 m/s shows "44k". Score is the
	/// straight-line distance in metres from the first "Respawn" point, so driving back lowers it,
	/// plus the obstacle bonus.
	/// </summary>
	void LateUpdate()
	{
		if(car!=null)
		{
			// Speed
			float speed = Mathf.Clamp(Mathf.Floor(car.rigidbody.velocity.magnitude * MpsToMph), 0, 999);
			// Score
			score =(int)Vector3.Distance(car.transform.position,playerspawn[0].transform.position)+bonus;
			// A downward force of 10000 along the car's own down axis is applied every frame while
			// the car exists.
			car.rigidbody.AddForce(-car.transform.up*10000.0f);
			
			txt_score.Text=score.ToString();
			txt_speed.Text=speed.ToString()+"k";
			
			// The push scales with throttle input and reaches 55500 at full throttle. It applies
			// only on the ground and below max_speed; with max_speed 90 it stops once the shown
			// speed reads 90.
			if(input.GetOnGround()&&speed<max_speed)
			{
				car.rigidbody.AddForce(car.transform.forward*(55500.0f*input.GetThrottleInput()));
			}
		}
		
		if(checkdrift!=null)
		{
			// Actualy not used ... motor stuff
		}
		
		
		if(input!=null)
		{
			if(input.GetOnGround())
			{
				// last_time_ground keeps the latest Time.time at which the car was on the ground.
				last_time_ground=Time.time;
			}
		}
		
		// Press Esc to escape arround fast ;)
		if(Application.loadedLevelName!="Menu" && Input.GetKeyDown("escape"))
		{
			// Esc ends the round early in any scene except "Menu"; finish ignores repeated calls.
			StartCoroutine("finish");
		}
		
		
	}
		
	// If we whant to restart te level ( Il wont update the track, only restart poistions)
	public void Restart()
	{

		// Uses the first StartPoint entry, which Start refills from "Respawn" objects. Only the
		// pose is reset; velocity is left as it is.
		car.transform.position = StartPoint[0].transform.position;
		car.transform.rotation = StartPoint[0].transform.rotation;

	}
	
	
	// This doenst work not used ... mutliplayer stuff
	
	public void ChangeCam()
	{
		
	}
	
	
	/// <summary>
	/// Copies every axis, key, timing and mobile setting from the level's assignment onto the car's
	/// IRDSPlayerControls. Callers set mobileControlSelected first so the chosen layout reaches the
	/// car.
	/// </summary>
	private void PlayerControlsAsigment(ref IRDSPlayerControls playercontrols, IRDSControlAsigment controlAsigments)
	{
		playercontrols.steeringAxis = controlAsigments.steeringAxis;
		playercontrols.throttleAxis = controlAsigments.throttleAxis;
		playercontrols.brakeAxis = controlAsigments.brakeAxis;
		playercontrols.shiftUpButton = controlAsigments.shiftUpButton;
		playercontrols.shiftDownButton = controlAsigments.shiftDownButton;
		playercontrols.handbrakeButton = controlAsigments.handbrakeButton;
		playercontrols.clutchAxis = controlAsigments.clutchAxis;
		playercontrols.startEngineButton = controlAsigments.startEngineButton;
		playercontrols.nitroButton = controlAsigments.nitroButton;
		playercontrols.activateSirenButton = controlAsigments.activateSirenButton;
		playercontrols.activateSirenKey = controlAsigments.activateSirenKey;
		playercontrols.nitroKey = controlAsigments.nitroKey;
		
		playercontrols.throttleKey = controlAsigments.throttleKey;
		playercontrols.altThrottleKey = controlAsigments.altThrottleKey;
		playercontrols.brakesKey = controlAsigments.brakesKey;
		playercontrols.leftKey = controlAsigments.leftKey;
		playercontrols.rightKey = controlAsigments.rightKey;
		playercontrols.handbrakeKey = controlAsigments.handbrakeKey;
		playercontrols.shiftUpKey = controlAsigments.shiftUpKey;
		playercontrols.shiftDownKey = controlAsigments.shiftDownKey;
		playercontrols.clutchKey = controlAsigments.clutchKey;
		playercontrols.startEngineKey = controlAsigments.startEngineKey;
		playercontrols.brakeRawInput = controlAsigments.brakeRawInput;
		playercontrols.steerRawInput = controlAsigments.steerRawInput;
		playercontrols.throttleRawInput = controlAsigments.throttleRawInput;
		playercontrols.clutchRawInput = controlAsigments.clutchRawInput;
		playercontrols.SetSteerCorrectionFactor(controlAsigments.steerCorrectionFactor);
		playercontrols.SetSteerReleaseTime(controlAsigments.steerReleaseTime);
		playercontrols.SetSteerTime(controlAsigments.steerTime);
		playercontrols.SetVeloSteerReleaseTime(controlAsigments.veloSteerReleaseTime);
		playercontrols.SetVeloSteerTime(controlAsigments.veloSteerTime);
		playercontrols.SetThrottleReleaseTime(controlAsigments.throttleReleaseTime);
		playercontrols.SetThrottleTime(controlAsigments.throttleTime);
		playercontrols.SetThrottleTimeTraction(controlAsigments.throttleTimeTraction);
		playercontrols.SetThrottleReleaseTimeTraction(controlAsigments.throttleReleaseTimeTraction);
		playercontrols.clutchTime = controlAsigments.clutchTime;
		playercontrols.clutchReleaseTime = controlAsigments.clutchReleaseTime;
		playercontrols.controlType = controlAsigments.controlType;
		playercontrols.mobileControls = controlAsigments.mobileControls;
		
		playercontrols.mobileControlSelected = controlAsigments.mobileControlSelected;
		playercontrols.gearShifterButtons = controlAsigments.gearShifterButtons;
		playercontrols.useGearShifter = controlAsigments.useGearShifter;
	}

}
