/*
 * Runs one round of a touch-controlled level. Start shows a short message, spawns the level's
 * enemies at objects tagged StartPos, then calls fly.CreateOne every second. Kills and pickups
 * raise score and hits lower Life, and finish ends the round once: it stops spawning, records
 * score, best and money in GameManager.me, saves, and shows the end menu. After that, a touch on
 * the left half of the screen loads Menu and a touch on the right half reloads the level. Touch,
 * button and joystick input arrives through events subscribed in OnEnable and is stored in fields
 * such as joyaxis, move_cam, Jump, shoot1 and shoot2.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class easy : MonoBehaviour {
	public float camspeed=4;
	/// <summary>
	/// Player_hit takes one point off per call and starts finish once Life is 0 or below, so the
	/// default of 100 allows 99 hits before the round ends.
	/// </summary>
	public int Life=100;
	public bool ready;
	public AudioClip[] sonclip;
	public AudioSource son;
	public GameObject campos;
	public GameObject camtarget;
	public EasyFontTextMesh txtinfo;
	public EasyFontTextMesh txtscore;
	public EasyFontTextMesh txtlife;
	public GameObject Target;
	/// <summary>
	/// Each animaux_dead adds 1 and each bonus adds 100. finish multiplies the score by
	/// GameManager.me.now_level to get now_score, but adds the raw score to money.
	/// </summary>
	public int score;
	public GameObject Player;
	public float looklerp;
	public GameObject[] spawn;
	public AnimationManager[] obj_monster;
	/// <summary>
	/// Start sets this false before spawning, and finish sets it true. The round therefore ends at
	/// most once, even if water and zero Life both call finish.
	/// </summary>
	public bool end;
	public float reachTime;
	public bool Jump;
	public bool Crouch;
	public bool Shoot;
	public Vector2 move_player;
	public Vector2 move_cam;
	public Animator meca;
	public bool onetime;
	public GameObject Fleche;
	public GameObject ShootPos;
	public GameObject[] animaux;
	public GameObject[] StartPos;
	public GameObject[] prefab;
	public Texture2D[] texture;
	public float[] ampli_pow;
	public GameObject obj_texture;
	public bool random_texture;
	/// <summary>
	/// Holds a base count set in the inspector; start_ennemy adds a level-dependent amount to this
	/// field itself rather than to a local copy.
	/// </summary>
	public int zombie_count;
	public GameObject[] blood;
	public FliesSystem fly;
	public Weapon shoot;
	public bool auto_finish;
	public GameObject menu_game;
	public GameObject menu_end;
	public EasyFontTextMesh txt_fin_score;
	public EasyFontTextMesh txt_fin_best;
	public EasyFontTextMesh txt_fin_good_game;

	/// <summary>
	/// Awake assigns this before any Start runs, so other scripts can reach the running instance; a
	/// second instance would overwrite it.
	/// </summary>
	public static easy me{
		get; private set;
	}
	void Awake(){
		me = this;
	}
	
	/// <summary>
	/// finish sets this only after its final delay, and On_TouchDown ignores scene-change touches
	/// until then.
	/// </summary>
	public bool menu_active;

	public AudioSource animaux_sound;
	public AudioSource[] son_miaou;
	public GameObject End_obj;
	public bool canshoot;
	public float angle;
	public GameObject camtarget_next;
	public float cam_next_fov;
	public bool dontMove;
	/// <summary>
	/// The Move joystick writes this. It is zeroed when any joystick stops moving, when the left or
	/// right button is released, and by finish.
	/// </summary>
	public Vector2 joyaxis;
	public Vector3 fix_vector_fleche_rotation;
	public Vector3 last_pos;
	public bool shoot1;
	public bool shoot2;
	public bool twoplayer;

	/// <summary>
	/// This runs as a coroutine. The "Start" text shows for 1 s, then enemies spawn and ennemy
	/// begins 3 s later, repeating every 1 s. If auto_finish is set, the round ends 60 s after
	/// spawning, about 61 s after Start.
	/// </summary>
	IEnumerator Start () {
		SA_Singleton<AndroidAdMobController>.instance.LoadInterstitialAd (); 
		txtinfo.Text="Start";
		yield return new WaitForSeconds (1.0f);
		txtinfo.Text=string.Empty;
		ready=true;
		end=false;
		start_ennemy();
		// The method is invoked by its name, and finish cancels that same string, so the two
		// strings must match the method name.
		InvokeRepeating("ennemy",3.0f,1.0f);
		yield return new WaitForSeconds (60);
		if (auto_finish) {
			// The end flag makes this a no-op if the round has already finished another way.
			StartCoroutine ("finish");
		}
	}

	public void ennemy(){
		fly.CreateOne ();

	}

	public void start_ennemy(){
		// Levels are bucketed in fours: 0–3 add 0, 4–7 add 4, and so on up to 16–19 adding 16. Any
		// level below 0 or at 20 or above adds 0. For example, inlevel 5 with an inspector count
		// of 3 spawns 7 enemies.
		int modzombie = 0;
		StartPos=GameObject.FindGameObjectsWithTag ("StartPos");
		if (GameManager.me.inlevel >= 0 && GameManager.me.inlevel < 4) {
			modzombie = 0;
		} else if (GameManager.me.inlevel >= 4 && GameManager.me.inlevel < 8) {
			modzombie = 4;
		} else if (GameManager.me.inlevel >= 8 && GameManager.me.inlevel < 12) {
			modzombie = 8;
		} else if (GameManager.me.inlevel >= 12 && GameManager.me.inlevel < 16) {
			modzombie = 12;
		} else if (GameManager.me.inlevel >= 16 && GameManager.me.inlevel < 20) {
			modzombie = 16;
		}
		zombie_count += modzombie;
		// Each enemy picks its prefab and spawn point independently at random, so several can
		// share one point. At least one StartPos-tagged object and one prefab are required.
		for(int i=0;i<zombie_count;i++){
			Instantiate(prefab[Random.Range(0,prefab.Length)],StartPos[Random.Range(0,StartPos.Length)].transform.position,Quaternion.identity);
		}
		// This is the only place meca is assigned, and finish plays the death animation on it.
		// start_ennemy must therefore run before finish.
		shoot = GameObject.Find ("Player").GetComponent<Weapon> ();
		Player=GameObject.Find("Player");
		Fleche=GameObject.Find("fleche");
		meca=Player.GetComponent<Animator>();
	}



	/// <summary>
	/// The order matters here: input and spawning stop first, then the game menu hides. After 1 s
	/// the end menu shows and progress is saved, and after another 1 s an interstitial ad shows and
	/// scene-change touches are enabled.
	/// </summary>
	IEnumerator finish(){
		if (!end) {
			shoot1 = false;
			shoot2 = false;
			CancelInvoke("ennemy");
			meca.Play("Base Layer.dead");
			GameObject[] robot=GameObject.FindGameObjectsWithTag("Boss");
			foreach(GameObject r in robot){
				Destroy(r);
			}
			joyaxis=new Vector2(0,0);
			end=true;
			menu_game.SetActive(false);
			yield return new WaitForSeconds(1.0f);
			menu_end.SetActive(true);
			// This local copy of the level index is used for the Best label once the GameManager
			// records have been updated.
			int inlevel = GameManager.me.inlevel;
			// Example: score 12 at now_level 3 gives now_score 36, and now_level becomes 4.
			// score_level keeps the highest now_level reached, score keeps the highest now_score,
			// and lvl keeps each level's best raw score.
			GameManager.me.now_score=score*GameManager.me.now_level;
			GameManager.me.now_level +=1 ;
			if(GameManager.me.score_level<GameManager.me.now_level){
				GameManager.me.score_level= GameManager.me.now_level;
			}
			if(GameManager.me.score<GameManager.me.now_score){
				GameManager.me.score=GameManager.me.now_score;
			}
			if(score>GameManager.me.lvl[GameManager.me.inlevel]){
				GameManager.me.lvl[GameManager.me.inlevel]=score;
			}
			GameManager.me.money += score;
			// Saving happens after all the records and money are updated, so the saved data
			// includes this round.
			GameManager.me.saveProgress();
			txt_fin_score.Text = "Score: "+ score.ToString();
			txt_fin_best.Text = "Best: "+GameManager.me.lvl[inlevel].ToString();
			yield return new WaitForSeconds(1.0f);
			SA_Singleton<AndroidAdMobController>.instance.ShowInterstitialAd ();
			menu_active=true;

		}
	}
	
	/// <summary>
	/// Each kill scores one point and asks fly for one new enemy, which keeps the count on the
	/// field topped up.
	/// </summary>
	public void animaux_dead(GameObject zombie){
		score++;
		fly.CreateOne ();
		Destroy (zombie);
	}

	void Update () {
		// The score label is rewritten every frame, so direct changes to score appear without any
		// further call.
		txtscore.Text=score.ToString()+string.Empty;
	}
	
	/// <summary>
	/// The life label changes only here, so it keeps its scene value until the first hit.
	/// </summary>
	public void Player_hit(){
		Debug.Log("Player _is Rehti");
		Life--;
		txtlife.Text=Life.ToString()+string.Empty;
		if(Life <=0){
			StartCoroutine("finish");
		}
	}
	

	public void hit_water(){
		Debug.Log("WATER ");
		// Touching water ends the round at once, whatever Life remains.
		StartCoroutine("finish");
	}



	/// <summary>
	/// This shows tt for half a second and then clears the info label; it has to be started as a
	/// coroutine.
	/// </summary>
	IEnumerator texto(string tt){
		txtinfo.Text=tt;
		yield return new WaitForSeconds(0.5f);
		txtinfo.Text=string.Empty;
	}
	
	/// <summary>
	/// Bounces this object 1.3 units down and back once, relative to its position, 0.25 s each way.
	/// </summary>
	void fall(){
		TweenParms parms = new TweenParms().Prop("position", new Vector3(0,-1.3f,0) , true).Ease(EaseType.EaseInOutBounce).Loops(2,LoopType.Yoyo);
		HOTween.To(transform,0.25F,parms);
	}
	void On_Cancel( Gesture gesture )
	{
		
	}	
	void On_TouchStart(Gesture gesture){
		
	}

	/// <summary>
	/// This is an iterator, so calling it without StartCoroutine runs none of its body. The pickup
	/// is hidden and its 100 points are added at once, and the pickup reappears 5 s later.
	/// </summary>
	public IEnumerator bonus(GameObject o){
		o.SetActive (false);
		son.Play ();
		score += 100;
		yield return new WaitForSeconds (5.0f);
		o.SetActive (true);
	}
	
	void On_TouchDown( Gesture gesture )
	{
		if(ready){
			// Screen.width/2 uses integer division. For example, with width 1081 the split is at
			// 540: a touch below it goes to Menu and a touch above it reloads. A touch exactly on
			// the split does nothing.
			if(Screen.width/2 > gesture.position.x){
				if(menu_active){
					txt_fin_good_game.Text="Loading";
					Application.LoadLevel("Menu");
				}
			}else if(Screen.width/2 < gesture.position.x){
				if(menu_active){
					txt_fin_good_game.Text="Loading";
					Application.LoadLevel(Application.loadedLevelName);
				}
			}	
		}	
	}
	
	void playsound(){
		// A new random clip is picked only when nothing is playing, so repeated calls never cut
		// off the current sound.
		if(!son.isPlaying){
			son.clip=sonclip[Random.Range(0,sonclip.Length)];
			son.Play();
		}
		
	}
	
	void On_ButtonDown(string buttonName){
		// boost drives both Jump and the Weapon's shoot flag. The null check covers presses that
		// arrive before start_ennemy finds the Player's Weapon.
		if (buttonName == "boost") {
			Jump=true;
			if(shoot!=null){
				shoot.shoot=true;
			}
		}else if(buttonName == "up"){
			shoot1=true;
		}else if(buttonName == "down"){
			shoot2=true;
		}
	}

	/// <summary> 
	/// Handles the button press event.
	/// </summary>
	/// <param name="buttonName">Button name.</param>
	void On_ButtonPress(string buttonName){
	}

	/// <summary> 
	/// Handles the button up event.
	/// </summary>
	/// <param name="buttonName">Button name.</param>
	void On_ButtonUp(string buttonName){
		// Releases mirror On_ButtonDown so each flag is held only while its button is down. left
		// and right have no press branch and only clear the vertical axis.
		if (buttonName == "boost") {
			Jump=false;
			if(shoot!=null){
				shoot.shoot=false;
			}
		}else if(buttonName == "up"){
			shoot1=false;
		}else if(buttonName == "down"){
			shoot2=false;
		}else if(buttonName == "left"){
			joyaxis.y=0.0f;
		}else if(buttonName == "right"){
			joyaxis.y=0.0f;
		}
	}

	/// <summary> 
	/// Handles the joystick double tap event.
	/// </summary>
	/// <param name="move">Move.</param>
	void On_JoystickDoubleTap(MovingJoystick move){
	}

	/// <summary> 
	/// Handles the joystick tap event.
	/// </summary>
	/// <param name="move">Move.</param>
	void On_JoystickTap(MovingJoystick move){
	}

	/// <summary> 
	/// Handles the joystick touch up event.
	/// </summary>
	/// <param name="move">Move.</param>
	void On_JoystickTouchUp(MovingJoystick move){
	}

	/// <summary> 
	/// Handles the joystick move end event.
	/// </summary>
	/// <param name="move">Move.</param>
	void On_JoystickMoveEnd(MovingJoystick move){
		//initialize value to zero to free the joystick
		joyaxis=Vector2.zero;
		// joyaxis was already cleared for every joystick, including Look, so releasing the camera
		// stick also stops movement input.
		if (move.joystickName == "Move"){
			move_player=Vector2.zero;
		}
		if (move.joystickName == "Look"){
			move_cam=Vector2.zero;
		}
	}

	/// <summary> 
	/// Handles the joystick move event.
	/// </summary>
	/// <param name="move">Move.</param>
	void On_JoystickMove(MovingJoystick move){
		if (move.joystickName == "Move"){
			// The axis is copied on every move event, so it always holds the latest stick
			// position.
			joyaxis=move.joystickAxis;
			
		}
		if (move.joystickName == "Look"){
			move_cam=move.joystickAxis;
			
		}
	}

	/// <summary> 
	/// Handles the joystick move start event.
	/// </summary>
	/// <param name="move">Move.</param>
	void On_JoystickMoveStart(MovingJoystick move){
	}

	/// <summary> 
	/// Handles the joystick touch start event.
	/// </summary>
	/// <param name="move">Move.</param>
	void On_JoystickTouchStart(MovingJoystick move){
	}
	void readybis(){
		// This sets the same flag that Start sets, which enables On_TouchDown.
		ready=true;
	}
	void On_TouchUp( Gesture gesture )
	{
		
	}	
	void On_SimpleTap( Gesture gesture )
	{
		
	}	
	void On_DoubleTap( Gesture gesture )
	{
		
	}	
	void On_LongTapStart( Gesture gesture )
	{
		
	}	
	void On_LongTap( Gesture gesture )
	{
		
	}	
	void On_LongTapEnd( Gesture gesture )
	{
		
	}	
	void On_DragStart( Gesture gesture){
		
	}
	void On_Drag( Gesture gesture ){
	}
	
	void On_DragEnd( Gesture gesture){
	}
	
	void On_SwipeStart( Gesture gesture ){
	}
	
	void On_Swipe( Gesture gesture ){
	}
	
	void On_SwipeEnd( Gesture gesture ){
		
	}
	
	void On_TouchStart2Fingers( Gesture gesture ){
		
	}	
	void On_TouchDown2Fingers( Gesture gesture )
	{
		
		
	}	
	void On_TouchUp2Fingers( Gesture gesture )
	{
		
	}	
	void On_SimpleTap2Fingers( Gesture gesture )
	{
		
	}	
	void On_DoubleTap2Fingers( Gesture gesture )
	{
		
	}	
	
	void On_LongTapStart2Fingers( Gesture gesture )
	{
		
	}	
	void On_LongTap2Fingers( Gesture gesture )
	{
		
	}	
	void On_LongTapEnd2Fingers( Gesture gesture )
	{
		
	}	
	
	void On_Twist( Gesture gesture){
		
	}
	
	void On_TwistEnd( Gesture gesture){
		
	}
	
	void On_PinchIn( Gesture gesture)
	{
		
	}
	
	void On_PinchOut( Gesture gesture)
	{
		
	}
	void On_PinchEnd( Gesture gesture)
	{
		
	}
	
	void On_DragStart2Fingers( Gesture gesture){
		
	}
	void On_Drag2Fingers( Gesture gesture ){
		
	}
	void On_DragEnd2Fingers( Gesture gesture ){
		
	}
	void On_SwipeStart2Fingers( Gesture gesture ){
		
	}
	void On_Swipe2Fingers( Gesture gesture ){
		
	}
	void On_SwipeEnd2Fingers( Gesture gesture ){
		
	}
	
	public GameObject proche(GameObject[] arrayPlayers,Vector3 pos) { 
		// The 1000 start value caps the search: the method returns null if the array is empty or
		// every object is 1000 units or more away. For example, with distances 5 and 3 it returns
		// the second object.
		GameObject theClosest = null; 
		float mindist = 1000;
		foreach (GameObject p in arrayPlayers) { 
			float dist=Vector3.Distance(p.transform.position,pos);
			if (dist < mindist) { 
				mindist = dist; 
				theClosest = p; 
			} 
		} 
		return theClosest; 
	} 
	
	/// <summary>
	/// Picks a random point on the XZ plane inside the area's BoxCollider bounds, at y = 0.
	/// </summary>
	public Vector3 randompos(GameObject area){
		
		float arealeft=area.GetComponent<BoxCollider>().bounds.min.x;
		float arearight=area.GetComponent<BoxCollider>().bounds.max.x;
		float areadown=area.GetComponent<BoxCollider>().bounds.min.z;
		float areatop=area.GetComponent<BoxCollider>().bounds.max.z;
		
		// Random.Range with float bounds includes both ends, so points can lie exactly on the
		// box's edges.
		float x=Random.Range(arealeft,arearight);
		
		float z=Random.Range(areadown,areatop);
		Vector3 nextrandpos=new Vector3(x,0,z);
		
		return nextrandpos;
	}
	
	
	/// <summary>
	/// Every handler added here is removed in OnDisable and OnDestroy. Without that, the static
	/// events would keep calling this object after it is disabled or destroyed.
	/// </summary>
	void OnEnable(){
		
		// subscribe to the touch, button and joystick events
		EasyTouch.On_Cancel += On_Cancel;
		EasyTouch.On_TouchStart += On_TouchStart;
		EasyTouch.On_TouchDown += On_TouchDown;
		EasyTouch.On_TouchUp += On_TouchUp;
		EasyTouch.On_SimpleTap += On_SimpleTap;
		EasyTouch.On_DoubleTap += On_DoubleTap;
		EasyTouch.On_LongTapStart += On_LongTapStart;
		EasyTouch.On_LongTap += On_LongTap;
		EasyTouch.On_LongTapEnd += On_LongTapEnd;
		EasyTouch.On_DragStart += On_DragStart;
		EasyTouch.On_Drag += On_Drag;
		EasyTouch.On_DragEnd += On_DragEnd;
		EasyTouch.On_SwipeStart += On_SwipeStart;
		EasyTouch.On_Swipe += On_Swipe;
		EasyTouch.On_SwipeEnd += On_SwipeEnd;
		EasyTouch.On_TouchStart2Fingers += On_TouchStart2Fingers;
		EasyTouch.On_TouchDown2Fingers += On_TouchDown2Fingers;
		EasyTouch.On_TouchUp2Fingers += On_TouchUp2Fingers;
		EasyTouch.On_SimpleTap2Fingers += On_SimpleTap2Fingers;
		EasyTouch.On_DoubleTap2Fingers += On_DoubleTap2Fingers;
		
		EasyTouch.On_LongTapStart2Fingers += On_LongTapStart2Fingers;
		EasyTouch.On_LongTap2Fingers += On_LongTap2Fingers;
		EasyTouch.On_LongTapEnd2Fingers += On_LongTapEnd2Fingers;
		EasyTouch.On_Twist += On_Twist;
		EasyTouch.On_TwistEnd += On_TwistEnd;
		EasyTouch.On_PinchIn += On_PinchIn;
		EasyTouch.On_PinchOut += On_PinchOut;
		EasyTouch.On_PinchEnd += On_PinchEnd;
		EasyTouch.On_DragStart2Fingers += On_DragStart2Fingers;
		EasyTouch.On_Drag2Fingers += On_Drag2Fingers;
		EasyTouch.On_DragEnd2Fingers += On_DragEnd2Fingers;
		EasyTouch.On_SwipeStart2Fingers += On_SwipeStart2Fingers;
		EasyTouch.On_Swipe2Fingers += On_Swipe2Fingers;
		EasyTouch.On_SwipeEnd2Fingers += On_SwipeEnd2Fingers;
		
		EasyButton.On_ButtonDown += On_ButtonDown;
		EasyButton.On_ButtonPress += On_ButtonPress;
		EasyButton.On_ButtonUp += On_ButtonUp;
		
		EasyJoystick.On_JoystickTouchStart += On_JoystickTouchStart;
		EasyJoystick.On_JoystickMoveStart += On_JoystickMoveStart;
		EasyJoystick.On_JoystickMove += On_JoystickMove;
		EasyJoystick.On_JoystickMoveEnd += On_JoystickMoveEnd;
		EasyJoystick.On_JoystickTouchUp += On_JoystickTouchUp;
		EasyJoystick.On_JoystickTap+=On_JoystickTap;
		EasyJoystick.On_JoystickDoubleTap+=On_JoystickDoubleTap;
		
		
		
		
	}
	
	void OnDisable(){
		// Subscriptions added in OnEnable are removed here, so disabling and enabling again leaves
		// exactly one subscription per event.
		EasyJoystick.On_JoystickTouchStart -= On_JoystickTouchStart;
		EasyJoystick.On_JoystickMoveStart -= On_JoystickMoveStart;
		EasyJoystick.On_JoystickMove -= On_JoystickMove;
		EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;
		EasyJoystick.On_JoystickTouchUp -= On_JoystickTouchUp;
		EasyJoystick.On_JoystickTap-=On_JoystickTap;
		
		EasyJoystick.On_JoystickDoubleTap-=On_JoystickDoubleTap;
		
		EasyTouch.On_Cancel-= On_Cancel;
		EasyTouch.On_TouchStart-= On_TouchStart;
		EasyTouch.On_TouchDown-= On_TouchDown;
		EasyTouch.On_TouchUp -= On_TouchUp;
		EasyTouch.On_SimpleTap-= On_SimpleTap;
		EasyTouch.On_DoubleTap-= On_DoubleTap;
		EasyTouch.On_LongTapStart-= On_LongTapStart;
		EasyTouch.On_LongTap -= On_LongTap;
		EasyTouch.On_LongTapEnd-= On_LongTapEnd;
		EasyTouch.On_DragStart-= On_DragStart;
		EasyTouch.On_Drag-= On_Drag;
		EasyTouch.On_DragEnd-= On_DragEnd;
		EasyTouch.On_SwipeStart-= On_SwipeStart;
		EasyTouch.On_Swipe-= On_Swipe;
		EasyTouch.On_SwipeEnd-= On_SwipeEnd;
		EasyTouch.On_TouchStart2Fingers-= On_TouchStart2Fingers;
		EasyTouch.On_TouchDown2Fingers-= On_TouchDown2Fingers;
		EasyTouch.On_TouchUp2Fingers-= On_TouchUp2Fingers;
		EasyTouch.On_SimpleTap2Fingers-= On_SimpleTap2Fingers;
		EasyTouch.On_DoubleTap2Fingers-= On_DoubleTap2Fingers;
		
		EasyTouch.On_LongTapStart2Fingers-= On_LongTapStart2Fingers;
		EasyTouch.On_LongTap2Fingers-= On_LongTap2Fingers;
		EasyTouch.On_LongTapEnd2Fingers-= On_LongTapEnd2Fingers;
		EasyTouch.On_Twist-= On_Twist;
		EasyTouch.On_TwistEnd-= On_TwistEnd;
		EasyTouch.On_PinchIn-= On_PinchIn;
		EasyTouch.On_PinchOut-= On_PinchOut;
		EasyTouch.On_PinchEnd-= On_PinchEnd;
		EasyTouch.On_DragStart2Fingers-= On_DragStart2Fingers;
		EasyTouch.On_Drag2Fingers-= On_Drag2Fingers;
		EasyTouch.On_DragEnd2Fingers-= On_DragEnd2Fingers;
		EasyTouch.On_SwipeStart2Fingers-= On_SwipeStart2Fingers;
		EasyTouch.On_Swipe2Fingers-= On_Swipe2Fingers;
		EasyTouch.On_SwipeEnd2Fingers-= On_SwipeEnd2Fingers;
		
		EasyButton.On_ButtonDown -= On_ButtonDown;
		EasyButton.On_ButtonPress -= On_ButtonPress;
		EasyButton.On_ButtonUp -= On_ButtonUp;
		
		
	}
	
	
	void OnDestroy(){
		// This repeats the OnDisable removals. Removing a handler that is no longer in a delegate
		// leaves the event unchanged, so running both is harmless.
		EasyJoystick.On_JoystickTouchStart -= On_JoystickTouchStart;
		EasyJoystick.On_JoystickMoveStart -= On_JoystickMoveStart;
		EasyJoystick.On_JoystickMove -= On_JoystickMove;
		EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;
		EasyJoystick.On_JoystickTouchUp -= On_JoystickTouchUp;
		EasyJoystick.On_JoystickTap-=On_JoystickTap;
		
		EasyJoystick.On_JoystickDoubleTap-=On_JoystickDoubleTap;
		
		EasyTouch.On_Cancel-= On_Cancel;
		EasyTouch.On_TouchStart-= On_TouchStart;
		EasyTouch.On_TouchDown-= On_TouchDown;
		EasyTouch.On_TouchUp -= On_TouchUp;
		EasyTouch.On_SimpleTap-= On_SimpleTap;
		EasyTouch.On_DoubleTap-= On_DoubleTap;
		EasyTouch.On_LongTapStart-= On_LongTapStart;
		EasyTouch.On_LongTap -= On_LongTap;
		EasyTouch.On_LongTapEnd-= On_LongTapEnd;
		EasyTouch.On_DragStart-= On_DragStart;
		EasyTouch.On_Drag-= On_Drag;
		EasyTouch.On_DragEnd-= On_DragEnd;
		EasyTouch.On_SwipeStart-= On_SwipeStart;
		EasyTouch.On_Swipe-= On_Swipe;
		EasyTouch.On_SwipeEnd-= On_SwipeEnd;
		EasyTouch.On_TouchStart2Fingers-= On_TouchStart2Fingers;
		EasyTouch.On_TouchDown2Fingers-= On_TouchDown2Fingers;
		EasyTouch.On_TouchUp2Fingers-= On_TouchUp2Fingers;
		EasyTouch.On_SimpleTap2Fingers-= On_SimpleTap2Fingers;
		EasyTouch.On_DoubleTap2Fingers-= On_DoubleTap2Fingers;
		
		EasyTouch.On_LongTapStart2Fingers-= On_LongTapStart2Fingers;
		EasyTouch.On_LongTap2Fingers-= On_LongTap2Fingers;
		EasyTouch.On_LongTapEnd2Fingers-= On_LongTapEnd2Fingers;
		EasyTouch.On_Twist-= On_Twist;
		EasyTouch.On_TwistEnd-= On_TwistEnd;
		EasyTouch.On_PinchIn-= On_PinchIn;
		EasyTouch.On_PinchOut-= On_PinchOut;
		EasyTouch.On_PinchEnd-= On_PinchEnd;
		EasyTouch.On_DragStart2Fingers-= On_DragStart2Fingers;
		EasyTouch.On_Drag2Fingers-= On_Drag2Fingers;
		EasyTouch.On_DragEnd2Fingers-= On_DragEnd2Fingers;
		EasyTouch.On_SwipeStart2Fingers-= On_SwipeStart2Fingers;
		EasyTouch.On_Swipe2Fingers-= On_Swipe2Fingers;
		EasyTouch.On_SwipeEnd2Fingers-= On_SwipeEnd2Fingers;
		
		EasyButton.On_ButtonDown -= On_ButtonDown;
		EasyButton.On_ButtonPress -= On_ButtonPress;
		EasyButton.On_ButtonUp -= On_ButtonUp;
	}
	
	
}
