/*
 * Runs the gameplay scene's pause menu, tutorial prompt and collision sounds. Start clears the
 * static time_chek flag, subscribes to GoatCollisionScript's static collision event, and wires the
 * pause, resume, restart and main-menu buttons. On each collision it plays a hit sound on the
 * camera's AudioSource, plus a second clip chosen by the collided object's name on the goat's
 * AudioSource. Pausing sets time_chek to 1, which Goat.Update reads to stop movement. Pausing is
 * allowed only while Objectives.objective_chek is 1. Restart and main menu load scenes by name.
 */
using UnityEngine;
using System;

public class GamePlay : MonoBehaviour {
	//Local References

		//GameObjects
		public GameObject goat;
		public GameObject scoreObject;
		public GameObject timeObject;
		public GameObject joyStick;
		
		public GameObject pauseButton;
		public GameObject pauseDialouge;
		public GameObject tutorialDialouge;
		public GameObject camera;
		
		public GameObject restartButton;
		public GameObject resumeButton;
		public GameObject mainMenuButton;
		
		//AudioClips
		public AudioClip goatHitSound;
		public AudioClip henSound;
		public AudioClip horseSound;
		public AudioClip cowSound;
		public AudioClip maleScream;
		public AudioClip metalHit;
		public AudioClip woodHit;
		public AudioClip lionSound;
		public AudioClip elephantSound;
		public AudioClip zebraSound;
		public AudioClip dinoSound;
		public AudioClip goatSound;
		public AudioClip bearSound;
		
	//Private Variables
		
		//AudioSources
		private AudioSource mainAudioSource; 
		/// <summary>
		/// Fetched from the goat in Start, so the per-object clip can play on a second source and
		/// overlap the hit sound on the camera's source.
		/// </summary>
		private AudioSource secondaryAudioSource;
		
		//Flags
		private bool gamePaused;
		
		//Collision object types
		private enum CollisionObjectType{
		/// <summary>
		/// Categories that getObjectType assigns from a collided object's parent tag.
		/// </summary>
		livingObjects,
		poles,
		fences,
		vehicals,
		animals
		}
		
		//timer reference
		public static int  time_chek;
		
	// Use this for initialization
	void Start ()
	{
	
		//reset paused
		time_chek=0;
		//Banner Control
		AdNetwork.hideBanner();
		
		//Subscribe to collision Event
		GoatCollisionScript.GoatCollisionWithObjectType_+= new Action<GameObject>(goatCollidedWithObjectType);
		
		//Pause Button
		pauseButton.GetComponent<DialogButton>().TouchDown_Click_Event+=new Action<GameObject>(pauseButtonAction);
		
		//AudioSource
		mainAudioSource = camera.GetComponent<AudioSource>();

		//AudioSource
		secondaryAudioSource = goat.GetComponent<AudioSource>();
				
		//Pause Buttons
		restartButton.GetComponent<DialogButton>().TouchDown_Click_Event+=new Action<GameObject>(restartButtonAction);
			
		// Resume reuses the pause toggle, and main menu loads another scene.
		resumeButton.GetComponent<DialogButton>().TouchDown_Click_Event+=new Action<GameObject>(resumeButtonAction);
				
		mainMenuButton.GetComponent<DialogButton>().TouchDown_Click_Event+=new Action<GameObject>(mainMenuButtonAction);
				
		
		//turn tutorial on
		checkTutorialOnGamePlayStart();
		
	}
		
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Called through GoatCollisionScript's static event. The collided object must have a parent,
	/// because the log line reads the parent's tag.
	/// </summary>
	public void goatCollidedWithObjectType(GameObject collisionObject){
	
		Debug.Log("Game Play Goat Collision with object :"+collisionObject.transform.parent.tag);
		
		mainAudioSource.clip = goatHitSound;
		// PlayOneShot plays the clip it is given whatever clip is set. The assignment only changes
		// what a plain Play call would use.
		mainAudioSource.PlayOneShot(goatHitSound);
		
		//play secondary sound
		AudioClip soundClip = returnClipForCollisionObject(collisionObject);
		
		// returnClipForCollisionObject gives null for any name it does not list, so only listed
		// objects get a second sound.
		if(soundClip!=null)
		{
		secondaryAudioSource.PlayOneShot(soundClip,1.0f);
		}
		
}
	
	void checkTutorialOnGamePlayStart(){
		
		// GetInt returns 0 when the key is absent, so the tutorial shows on first launch. Saving 1
		// hides it in later sessions.
		if(PlayerPrefs.GetInt("tutorial")!=1)
		{
		tutorialDialouge.SetActive(true);
		// Destroy with a delay removes the dialog object five seconds after it is shown.
		Destroy(tutorialDialouge,5.0f);
		PlayerPrefs.SetInt("tutorial", 1);
		PlayerPrefs.Save();
		}
	}
	
	/// <summary>
	/// Toggles on gamePaused and ignores its argument, which is why the resume button can pass
	/// null.
	/// </summary>
	void pauseButtonAction(GameObject obj){
		if(gamePaused){ 
			resumeGame();
		}
		else{ 
			pauseGame();
		}
	}
	
	//pause game
	void pauseGame(){
		//Pause game only in Objective 1
		if(Objectives.objective_chek == 1){
			// A value of 1 makes Goat.Update skip all movement. Disabling the joystick also blocks
			// the jump button handler in Goat. If objective_chek is not 1, the press does nothing
			// and gamePaused stays false.
			time_chek=1;
			JoyStick joyStickScript = joyStick.GetComponent<JoyStick>() ;
			joyStickScript.joystickEnabled = false ;
			pauseDialouge.SetActive(true);
			gamePaused=true;
		}
	}
	
	//resume game
	void resumeGame(){
		// Resuming is unconditional: it clears both flags and re-enables the joystick whatever
		// objective is active.
		time_chek=0;
		JoyStick joyStickScript = joyStick.GetComponent<JoyStick>() ;
		joyStickScript.joystickEnabled = true ;
		pauseDialouge.SetActive(false);
		gamePaused=false;
	}
	
	//call back to check Objects
	private CollisionObjectType getObjectType(GameObject checkObject){
		
		// Tags that are not listed fall back to poles. The tag is read from the parent, so the
		// collider must sit on a child object. For example, a parent tagged "container" maps to
		// animals.
		CollisionObjectType Otype = CollisionObjectType.poles ;
		string checkType = checkObject.transform.parent.tag;
		
		switch(checkType){
			
			case "Poles":
				Otype =  CollisionObjectType.poles;
			break;
			
			case "Fence":
				Otype =  CollisionObjectType.fences;
			break;
			
			case "Living":
				Otype =  CollisionObjectType.livingObjects;
			break;
			
			case "Vehicals":
				Otype =  CollisionObjectType.vehicals;
			break;
			
			case "animal":
				Otype =  CollisionObjectType.animals;
			break;
			
			case "horse":
				Otype =  CollisionObjectType.animals;
			break;
			
			case "cow":
				Otype =  CollisionObjectType.animals;
			break;
			
			case "elephant":
				Otype =  CollisionObjectType.animals;
			break;
			
			case "lion":
				Otype =  CollisionObjectType.animals;
			break;
			
			case "goat":
				Otype =  CollisionObjectType.animals;
			break;
			
			case "container":
				Otype =  CollisionObjectType.animals;
			break;
			
			case "bear":
				Otype =  CollisionObjectType.animals;
			break;
			
			case "croco":
				Otype =  CollisionObjectType.animals;
			break;
			
			case "wolf":
				Otype =  CollisionObjectType.animals;
			break;
		}
		
		return Otype ;	
			
	}
	
	//returns Score
	private int getScore(){
		return scoreObject.GetComponent<ScoreScript>().score;
	}

	//Decide sound clips
	private AudioClip returnClipForCollisionObject(GameObject obj){
		
		// The name must match exactly and case matters: "Cow" and "horse" match, "cow" does not.
		// For example, "city bus2" gives woodHit, and any unlisted name leaves clip null.
		string collisionObjectName = obj.transform.name;
		AudioClip clip = null;
		
		switch(collisionObjectName){
			
			case "hen":
				clip = henSound;
				break;
			
			case "Cow":
				clip = cowSound;
				break;
			
			case "horse":
				clip = horseSound;
				break;
			
			case "townFence_2_ends":
			case "cart_small_with_wheels":
			case "Wagon":
			case "Barre":
			case "powerlinepole1":	
			case "powerlinepole2":	
			case "powerlinepole3":
			case "telephonepole_prp":
			case "Coffin_Box":
			case "CargoContainerType":
			case "city bus":
			case "city bus2":	
			case "SignBoardss":	
				clip = woodHit;
				break;
			
			case "Tractor_02":
				clip = metalHit;
				break;	
				
			case "man":
			case "Boat3":
			case "Boat2":	
			case "Boat1":
			case "Boat":	
			case "people":
			case "girl":
			case "boy":
				clip = maleScream;
				break;	
				
			case "ELEPHANT":
				clip = elephantSound;
				break;	
				
			case "LION":
				clip = lionSound;
				break;
				
			case "ZEBRA":
				clip = zebraSound;
				break;		
			
			case "Raptor":
				clip = dinoSound;
				break;	
				
			case "GOAT":
				clip = goatSound;
				break;	
				
			case "Wolf 2":
			case "BEAR":
				clip = bearSound;
				break;			
			
		}
			return clip;	
	}
			
			
	//Menu and Pause Screen buttons
	void restartButtonAction(GameObject obj)
	{
	// Reloading Env1 runs Start again, which resets the static time_chek that outlives the scene.
	Application.LoadLevel("Env1");
	}
	
	void resumeButtonAction(GameObject obj)
	{
		// The resume button lives in the pause dialog, so gamePaused is true here and the toggle
		// takes the resumeGame branch.
		pauseButtonAction(null);
	}
	
	void mainMenuButtonAction(GameObject obj)
	{
	Application.LoadLevel("Main Menu");
	}
	
	void OnDisable()
	{
	// Removes the handler from the static event, which would otherwise keep calling this component
	// after it is disabled or its scene is unloaded.
	GoatCollisionScript.GoatCollisionWithObjectType_-= new Action<GameObject>(goatCollidedWithObjectType);
	}
}
