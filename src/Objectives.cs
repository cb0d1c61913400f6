/*
 * Tracks per-level destruction objectives for the goat. Start reads the saved level, loads that
 * level's target counts, shows them as icons on an objectives dialog and waits for the play
 * button. Each collision reported through the static GoatCollisionScript event lowers the count
 * matching the hit object's parent tag. Update runs a timed intro camera sequence once play is
 * first pressed. Every frame it also checks whether every count is at or below zero, and if so it
 * saves the score and loads the Game Over scene. The help button reopens the dialog, which then
 * shows progress as done/total.
 */
using UnityEngine;

public class Objectives : MonoBehaviour {
	
	/// <summary>
	/// A count of -1 means the object type is not an objective in the current level. Only
	/// initilizeValuesPerLevel sets counts above -1. A -1 count passes the &lt;= 0 completion test
	/// and keeps that type's icon from being activated.
	/// </summary>
	private int fenceCount=-1;
	private int vehicalCount =-1;
	private int animalCount=-1;
	private int barrelsCount =-1;
	private int ninjasCount=-1;
	private int polesCount=-1;
	private int horseCount=-1;
	private int cowCount=-1;
	private int zebraCount=-1;
	private int lionCount=-1;
	private int goatCount=-1;
	private int henCount=-1;

	private int elephantCount=-1;
	private int dinoCount=-1;
	private int uncatagorycount=-1;
	private int boatcount=-1;
	private int containercount=-1;
	private int signBoardCount=-1;
	private int wolfCount=-1;
	private int bearCount=-1;
	private int crocoCount=-1;
	
	/// <summary>
	/// Targets copied from the counts after a level is set up, so progress can be shown as total
	/// minus remaining. Types not in the level copy -1 here, and with no level chosen these stay 0.
	/// </summary>
	private int totalFenceCount=0;
	private int totalVehicalCount=0;
	private int totalAnimalCount=0;
	private int totalBarrelsCount=0;
	private int totalNinjasCount=0;
	private int totalPolesCount=0;
	private int totalhorseCount=0;
	private int totalcowCount=0;
	private int totalzebraCount=0;
	private int totalgoatCount=0;
	private int totallionCount=0;
	private int totalhenCount=0;
	
	private int totalelephantCount=0;
	private int totaldinoCount=0;
	private int totaluncatagorycount=0;
	private int totalboatcount=0;
	private int totalcontainercount=0;
	private int totalsignBoardCount=0;
	private int totalWolfCount=0;
	private int totalbearCount=0;
	private int totalcrocoCount=0;

    
    /// <summary>
    /// Dialog listing the objectives. It is shown at start for levels above 0 and again by the help
    /// button, and hidden by the play button.
    /// </summary>
    public GameObject objectivesDialouge;

    /// <summary>
    /// Icon objects, one per type, each with a TextMesh child for its number. Only types whose
    /// count is 0 or more are activated.
    /// </summary>
    public GameObject fenceObjective; 
    public GameObject vehicalObjective;
    public GameObject barrelObjective; 
    public GameObject ninjaObjective;
    public GameObject polesObjective;
	
	public GameObject animalObjective;
	public GameObject horseObjective;
	public GameObject cowObjective;
	public GameObject zebraObjective;
	public GameObject lionObjective;
	public GameObject goatObjective;
	public GameObject henObjective;

	public GameObject elephantObjective;
	public GameObject dinoObjective;
	public GameObject uncatagorycountObjective;
	public GameObject boatcountobjective;
	public GameObject containerObjective;
	public GameObject signBoardObjective;
	public GameObject WolfObjective;
	public GameObject bearObjective;
	public GameObject crocoObjective;



    /// <summary>
    /// Their DialogButton TouchDown_Click_Event events are wired to the play and help actions in
    /// Start.
    /// </summary>
    public GameObject playButton;
    public GameObject helpButton;

    public GameObject gameTimer;

    /// <summary>
    /// True until the help button is first pressed. It selects between the xN target text and the
    /// done/total progress text.
    /// </summary>
    private bool firstDisplay=true;

    /// <summary>
    /// GamePlay component on this same GameObject. Its joyStick is switched off while the
    /// objectives dialog is open.
    /// </summary>
    private GamePlay gamePlayScript;

	/// <summary>
	/// Slot positions for objective icons. Each level moves its icons onto place1, place2 and so
	/// on, in the order its case lists them.
	/// </summary>
	public GameObject place1;
	public GameObject place2;
	public GameObject place3;
	public GameObject place4;
	public GameObject place5;
	public GameObject place6;
	public GameObject place7;
	public GameObject place8;
	public GameObject place9;
	public GameObject place10;

	/// <summary>
	/// Static, so one value is shared by all instances. It is reset to 0 in Start, set to 1 by the
	/// play button and set back to 0 when help reopens the dialog.
	/// </summary>
	public static  int objective_chek;
	public GameObject pause_Dialog;

	// animation part

	public   Camera outerCam;
	/// <summary>
	/// Whole seconds of the intro, from rounding clock_timer. The intro steps only fire while this
	/// is below 14, so a value of 14 or more set beforehand skips them all.
	/// </summary>
	public float second;
	public float clock_timer;
	/// <summary>
	/// Stays 0 until play is first pressed, then 1 for the rest of the scene. It gates the intro in
	/// Update and keeps the play button from starting the camera animation a second time.
	/// </summary>
	private int came_chek;
	/// <summary>
	/// Intro objects: out_snake plays its attack animation at 11 seconds and is swapped for snake1
	/// at 12.
	/// </summary>
	public GameObject  out_snake;
    public GameObject  snake1;
	public GameObject  Jump_button;
	public GameObject  joyStick_obj;
	public   Camera GamePlay_Cam;
	/// <summary>
	/// Static flag set to 1 when the intro hands control to the player, and reset to 0 in Start.
	/// </summary>
	public static  int  joy_stick_enable_chek;
	public  GameObject  joystick1;
	public  GameObject  joystick2;

	void Start () {

		// Static fields keep their values across scene loads, so they are reset here on each load.
		came_chek=0;
		joy_stick_enable_chek=0;
		objective_chek=0;

		// PlayerPrefs.GetInt returns 0 for a missing key, so this branch runs when no remove-ads
		// preference is saved. It only logs.
		if(PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag)!=1)
		{
			Debug.Log("Showing AdMobInterstitial At GameOver Scene");

		}

        // Requires a GamePlay component on this GameObject. Its joystick stays disabled until play
        // is pressed.
        gamePlayScript = gameObject.GetComponent<GamePlay>();
        gamePlayScript.joyStick.GetComponent<JoyStick>().joystickEnabled = false;

        // Static event, subscribed here and removed in OnDisable, so the handler does not stay
        // attached once this component is disabled or the scene unloads.
        GoatCollisionScript.GoatCollisionWithObjectType_ += goatCollidedWithObjectType;

        playButton.GetComponent<DialogButton>().TouchDown_Click_Event += playGameButtonAction;
        helpButton.GetComponent<DialogButton>().TouchDown_Click_Event += helpGameButtonAction;
        
        // A missing Level key reads as 0. A level of 0 or below skips the objectives dialog and
        // starts play at once with the help button hidden, while every count stays -1.
        int level = PlayerPrefs.GetInt("Level");

        if (level > 0)
        {
            initilizeValuesPerLevel();        
            setObjectiveIconsOnDialouge();
        }
        else
        {
            // Passing null works because playGameButtonAction never reads its argument.
            playGameButtonAction(null);
            helpButton.SetActive(false);
        }

	}

	// Update is called once per frame
	void Update () {

		// Intro sequence, which runs only after play is first pressed. The times are whole seconds
		// from Mathf.RoundToInt, so each check matches on every frame within a window about one
		// second wide; for example, second is 11 for clock_timer from about 10.5 to 11.5.
		if(came_chek == 1)
			
		{
			
			clock_timer+=Time.deltaTime;
			// clock_timer keeps growing after the intro ends; only second stops updating once it
			// reaches 14.
			if(second<14)
			{
				second = Mathf.RoundToInt(clock_timer);
		
				// The play button already started this camera animation. This call repeats on each
				// frame while second is 1.
				if(second == 1.0f)
				{
					outerCam.animation.Play ();	
				}
		
				if(second == 11.0f)
				{
					out_snake.animation.Play ("attack");
				}
		
			// Hands control to the player: swaps to the gameplay camera, replaces the intro snake
			// with snake1, and shows and enables the help, jump and joystick controls. These
			// assignments repeat on each frame of that one-second window.
			if(second == 12.0f)
			{
					outerCam.enabled=false;
					
					GamePlay_Cam.enabled = true;
					
					out_snake.SetActive(false);
                    snake1.SetActive(true);
					
					helpButton.renderer.enabled = true;
					helpButton.GetComponent<DialogButton>().enabled = true;
					
					Jump_button.renderer.enabled = true;
					Jump_button.GetComponent<DialogButton>().enabled = true;
					
					joyStick_obj.GetComponent<JoyStick>().enabled = true; 
					joy_stick_enable_chek = 1;
					
					joystick1.renderer.enabled = true;
					joystick2.renderer.enabled = true;	
			
			}

			}
		}	


        // Runs every frame, even while the dialog is open or the intro is playing. With level 0 or
        // below, or a level that has no case in initilizeValuesPerLevel, every count is -1, so
        // this is true at once.
        if (checkLevelForComplete())
        {
            // Saves the current score under Earning on every frame the check passes. The scene
            // change below happens only for levels above 0.
            PlayerPrefs.SetInt("Earning", gamePlayScript.scoreObject.GetComponent<ScoreScript>().score);

            int level = PlayerPrefs.GetInt("Level");

            if (level > 0)
            {
                // Loading another scene destroys this component, which runs OnDisable and its
                // unsubscribe.
                Application.LoadLevel("Game Over");
            }
        }
		
	}
    
    /// <summary>
    /// Handler for GoatCollisionScript's static event. The objective type comes from the tag of the
    /// hit object's parent, and then only the hit object itself is retagged Untagged, so the
    /// parent's tag is unchanged. The hit object must have a parent, since transform.parent is
    /// dereferenced.
    /// </summary>
    public void goatCollidedWithObjectType(GameObject collisionObject)
    { 
        string tagName= collisionObject.transform.parent.tag;

        decreaseCountAccordingtoTag(tagName);
        
        collisionObject.transform.tag="Untagged";
    }

    /// <summary>
    /// Sets the targets for saved levels 1 to 15 and moves each targeted type's icon onto the next
    /// place slot; a level with no case leaves every count at -1. The totals are copied after the
    /// switch so the progress text has the targets. For example, level 2 sets lion to 1, cow to 2
    /// and container to 1 and places their icons at place1 to place3, while every other count stays
    /// -1.
    /// </summary>
    private void initilizeValuesPerLevel()
    {
        int level = PlayerPrefs.GetInt("Level");
        switch (level)
        {
            case 1:
                ninjasCount = 1;
				signBoardCount=3;
                ninjaObjective.transform.position = place1.transform.position;
				signBoardObjective.transform.position = place2.transform.position;
                break;
            case 2:
				
				lionCount = 1;
				cowCount=2;
				containercount=1;
				lionObjective.transform.position = place1.transform.position;
				cowObjective.transform.position = place2.transform.position;
				containerObjective.transform.position = place3.transform.position;
                break;
            case 3:
				
				signBoardCount=3;
				elephantCount=1;
				zebraCount=2;
				horseCount=1;
				signBoardObjective.transform.position = place1.transform.position;
				elephantObjective.transform.position = place2.transform.position;
				zebraObjective.transform.position = place3.transform.position;
				horseObjective.transform.position = place4.transform.position;
                break;

            case 4:
                vehicalCount = 1;
                ninjasCount = 2;
				wolfCount=2;
				horseCount=2;
				vehicalObjective.transform.position = place1.transform.position;
				ninjaObjective.transform.position = place2.transform.position;
				WolfObjective.transform.position = place3.transform.position;
				horseObjective.transform.position = place4.transform.position;
                break;
            case 5:
            
				wolfCount=2;
				ninjasCount = 1;
				lionCount = 2;
				crocoCount=1;
				zebraCount=1;
				WolfObjective.transform.position = place1.transform.position;
				ninjaObjective.transform.position = place2.transform.position;
				lionObjective.transform.position = place3.transform.position;
				crocoObjective.transform.position = place4.transform.position;
				zebraObjective.transform.position = place5.transform.position;
                break;
            case 6:
				
				cowCount=3;
				horseCount=3;
				ninjasCount = 2;
				bearCount=1;
				cowObjective.transform.position = place1.transform.position;
				horseObjective.transform.position = place2.transform.position;
				ninjaObjective.transform.position = place3.transform.position;
				bearObjective.transform.position = place4.transform.position;
                break;
            case 7:
				
				boatcount= 2;
				vehicalCount = 2;
				containercount=2;
				elephantCount=1;
				ninjasCount = 1;
				boatcountobjective.transform.position = place1.transform.position;
				vehicalObjective.transform.position = place2.transform.position;
				containerObjective.transform.position = place3.transform.position;
				elephantObjective.transform.position = place4.transform.position;
				ninjaObjective.transform.position = place5.transform.position;
                break;
            case 8:
				
				horseCount=3;
				signBoardCount=5;
				cowCount=2;
				zebraCount=2;
				bearCount=1;
				lionCount = 2;
				horseObjective.transform.position = place1.transform.position;
				signBoardObjective.transform.position = place2.transform.position;
				cowObjective.transform.position = place3.transform.position;
				zebraObjective.transform.position = place4.transform.position;
				bearObjective.transform.position = place5.transform.position;
				lionObjective.transform.position = place6.transform.position;
                break;
            case 9:
				
				ninjasCount = 2;
				wolfCount=2;
				vehicalCount = 2;
				elephantCount=2;
				dinoCount=1;
				ninjaObjective.transform.position = place1.transform.position;
				WolfObjective.transform.position = place2.transform.position;
				vehicalObjective.transform.position = place3.transform.position;
				elephantObjective.transform.position = place4.transform.position;
				dinoObjective.transform.position = place5.transform.position;
                break;
            case 10:
				
				vehicalCount= 2;
				lionCount=3;
				zebraCount=2;
				dinoCount=2;
				boatcount= 2;
				vehicalObjective.transform.position = place1.transform.position;
				lionObjective.transform.position = place2.transform.position;
				zebraObjective.transform.position = place3.transform.position;
				dinoObjective.transform.position = place4.transform.position;
				boatcountobjective.transform.position = place5.transform.position;
                break;
            case 11:
				
				ninjasCount = 3;
				wolfCount=2;
				cowCount=2;
				zebraCount=2;
				bearCount=2;
				containercount = 1;
				ninjaObjective.transform.position = place1.transform.position;
				WolfObjective.transform.position = place2.transform.position;
				cowObjective.transform.position = place3.transform.position;
				zebraObjective.transform.position = place4.transform.position;
				bearObjective.transform.position = place5.transform.position;
				containerObjective.transform.position = place6.transform.position;
                break;
            case 12:
				
				signBoardCount=5;
				lionCount=2;
				horseCount=2;
				ninjasCount = 2;
				containercount= 2;
				zebraCount=2;
				bearCount=1;
				signBoardObjective.transform.position = place1.transform.position;
				lionObjective.transform.position = place2.transform.position;
				horseObjective.transform.position = place3.transform.position;
				ninjaObjective.transform.position = place4.transform.position;
				containerObjective.transform.position = place5.transform.position;
				zebraObjective.transform.position = place6.transform.position;
				bearObjective.transform.position = place7.transform.position;
                break;
            case 13:
				
				bearCount=2;
				zebraCount=4;
				cowCount=3;
				horseCount=3;
				lionCount=3;
				dinoCount = 2;
				wolfCount=2;
				bearObjective.transform.position = place1.transform.position;
				zebraObjective.transform.position = place2.transform.position;
				cowObjective.transform.position = place3.transform.position;
				horseObjective.transform.position = place4.transform.position;
				lionObjective.transform.position = place5.transform.position;
				dinoObjective.transform.position = place6.transform.position;
				WolfObjective.transform.position = place7.transform.position;
                break;
            case 14:
				
				bearCount=2;
				zebraCount=2;
				wolfCount=2;
				dinoCount = 2;
				ninjasCount = 2;
				vehicalCount = 3;
				horseCount=3;
				bearObjective.transform.position = place1.transform.position;
				zebraObjective.transform.position = place2.transform.position;
				WolfObjective.transform.position = place3.transform.position;
				dinoObjective.transform.position = place4.transform.position;
				ninjaObjective.transform.position = place5.transform.position;
				vehicalObjective.transform.position = place6.transform.position;
				horseObjective.transform.position = place7.transform.position;
                break;

				// Level 15 has the most objective types, eight, and uses place1 to place8.
				case 15:
				
				containercount=3;
				wolfCount=2;
				ninjasCount = 2;
				horseCount=3;
				bearCount=2;
				lionCount=1;
				vehicalCount = 3;
				dinoCount=2;
				containerObjective.transform.position = place1.transform.position;
				WolfObjective.transform.position = place2.transform.position;
				ninjaObjective.transform.position = place3.transform.position;
				horseObjective.transform.position = place4.transform.position;
				bearObjective.transform.position = place5.transform.position;
				lionObjective.transform.position = place6.transform.position;
				vehicalObjective.transform.position = place7.transform.position;
				dinoObjective.transform.position = place8.transform.position;
                break;
        }

        // Types outside this level copy -1 here, which the progress text never shows because their
        // icons are not activated.
        totalFenceCount = fenceCount;
        totalVehicalCount = vehicalCount ;
        totalAnimalCount = animalCount;
        totalBarrelsCount = barrelsCount;
        totalNinjasCount = ninjasCount;
        totalPolesCount = polesCount;
        totalhorseCount=horseCount ;
        totalcowCount=cowCount ;
        totalzebraCount =zebraCount ;
        totalgoatCount =goatCount ;
        totallionCount =lionCount ;
        totalhenCount =henCount ;
		
		totalelephantCount =elephantCount ;
		totaldinoCount =dinoCount ;
		totaluncatagorycount =uncatagorycount ;
		totalboatcount =boatcount ;
		totalcontainercount =containercount ;
		totalsignBoardCount =signBoardCount ;
		totalWolfCount =wolfCount ;
		totalbearCount =bearCount ;
		totalcrocoCount =crocoCount ;
    }

    /// <summary>
    /// Tag strings must match the scene tags exactly, including vehical, signBoards and uncatagory.
    /// An unknown tag matches no case and changes nothing. A count only falls while it is above 0,
    /// so a finished objective stops at 0, and a -1 type that is not in the level stays -1 and
    /// never becomes an objective.
    /// </summary>
    private void decreaseCountAccordingtoTag(string tag)
    {
        switch (tag)
        {
            case "poles":
                if (polesCount > 0)
                {
                    polesCount--;
                }
                break;
            case "fence":
                if (fenceCount > 0)
                {
                    fenceCount--;
                }
                break;
            case "animals":
                if (animalCount > 0)
                {
                    animalCount--;
                }
                break;
            case "vehical":
                if (vehicalCount > 0)
                {
                    vehicalCount--;
                }
                break;
            case "ninjas":
                if (ninjasCount > 0)
                {
                    ninjasCount--;
                }
                break;
            case "barrel":
                if (barrelsCount > 0)
                {
                    barrelsCount--;
                }
                break;
			case "horse":
				if (horseCount > 0)
				{
					horseCount--;
				}
				break;
			case "cow":
				if (cowCount > 0)
				{
					cowCount--;
				}
				break;
			case "zebra":
				if (zebraCount > 0)
				{
					zebraCount--;
				}
				break;
			case "lion":
				if (lionCount > 0)
				{
					lionCount--;
				}
				break;
			case "goat":
				if (goatCount > 0)
				{
					goatCount--;
				}
				break;
			case "elephant":
				if (elephantCount > 0)
				{
					elephantCount--;
				}
				break;
			case "hen":
				if (henCount > 0)
				{
					henCount--;
				}
				break;


				case "dino":
				if (dinoCount > 0)
				{
					dinoCount--;
				}
				break;
				case "uncatagory":
				if (uncatagorycount > 0)
				{
					uncatagorycount--;
				}
				break;
				case "boat":
				if (boatcount > 0)
				{
					boatcount--;
				}
				break;

				case "container":
				if (containercount > 0)
				{
					containercount--;
				}
				break;

				case "signBoards":
				if (signBoardCount > 0)
				{
					signBoardCount--;
				}
				break;

				case "wolf":
				if (wolfCount > 0)
				{
					wolfCount--;
				}
				break;

				case "bear":
				if (bearCount > 0)
				{
					bearCount--;
				}
				break;

				case "croco":
				if (crocoCount > 0)
				{
					crocoCount--;
				}
				break;

        }
    }

    /// <summary>
    /// Returns true only when every count is at or below 0, with -1 counting as done. It logs on
    /// every call, and Update calls it once per frame. For example, in level 1 with ninjas at 0 and
    /// signBoards at 1, the nesting stops at the sign board check and the method returns false.
    /// </summary>
    private bool checkLevelForComplete()
    {
        Debug.Log("barrelsCount:" + barrelsCount + ", fence count:" + fenceCount);
        if (barrelsCount<=0)                                      //barrels count
        {
            if (ninjasCount<= 0)                                 //ninjas count
            {
                if (vehicalCount <= 0)                            //vehical count
                {
                    if (animalCount <= 0)                        // animals count
                    {
                        if (fenceCount <= 0)                    // fences count
                        {
                            if (polesCount <=0 )                // poles count 
                            {

								if (horseCount <= 0 )                // horse count 
								{
									if (cowCount <= 0 )                // cow count 
									{
										if (zebraCount <= 0 )                // zebra count 
										{
											if (lionCount <= 0 )                // lion count 
											{
												if (goatCount <= 0 )                // goat count 
												{
													if (elephantCount <= 0 )                // elephant count 
													{
														if (henCount <= 0 )                // hen count 
														{
															if (dinoCount <= 0 )                // dino count 
															{
																if (uncatagorycount <= 0 )                // uncatagory count 
																{
																	if (boatcount <= 0 )                // boat count 
																	{
																		if (containercount <= 0 )                // container count 
																		{
																			if (signBoardCount <= 0 )                // sign board count 
																			{
																				if (wolfCount <= 0 )                // wolf count 
																				{
																					if (bearCount <= 0 )                // bear count 
																					{
																						if (crocoCount <= 0 )                // croco count 
																						{
																		                    // The level-complete marker is written and saved on
																		                    // each call that passes, before true is returned.
																		                    PlayerPrefs.SetString("GameOver","LevelComplete");
																		                    PlayerPrefs.Save();
																		                    return true;
																		                }
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
								
                            }
                        }
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Activates every icon whose count is 0 or more, so an objective already at 0 still appears.
    /// Before help is ever pressed the text is the target, such as x3. After that it is done/total,
    /// taken from the saved total; for example, a total of 3 with 1 left gives 2/3. Icons for -1
    /// types are left in whatever active state they already have.
    /// </summary>
    private void setObjectiveIconsOnDialouge()
    {
        if (fenceCount >= 0)
        {
            fenceObjective.SetActive(true);
            if (firstDisplay)
            {
                fenceObjective.GetComponentInChildren<TextMesh>().text = "x" + fenceCount.ToString();
            }
            else
            {
                // Progress counts destroyed objects, so a total of 2 with none left shows 2/2.
                fenceObjective.GetComponentInChildren<TextMesh>().text = (totalFenceCount - fenceCount).ToString() + "/" +totalFenceCount.ToString();
            }
        }
        if (vehicalCount >= 0)
        {
            vehicalObjective.SetActive(true); 
            if (firstDisplay)
            {
                vehicalObjective.GetComponentInChildren<TextMesh>().text = "x" + vehicalCount.ToString();
            }
            else
            {
                vehicalObjective.GetComponentInChildren<TextMesh>().text = (totalVehicalCount - vehicalCount).ToString() + "/" + totalVehicalCount.ToString();
            }
        }
        if (animalCount >= 0)
        {
            animalObjective.SetActive(true);
            if (firstDisplay)
            {
                animalObjective.GetComponentInChildren<TextMesh>().text = "x" + animalCount.ToString();
            }
            else
            {
                animalObjective.GetComponentInChildren<TextMesh>().text = (totalAnimalCount - animalCount).ToString() + "/" + totalAnimalCount.ToString();
            }
        }
        if (barrelsCount >= 0)
        {
            barrelObjective.SetActive(true); 
            if (firstDisplay)
            {
                barrelObjective.GetComponentInChildren<TextMesh>().text = "x" + barrelsCount.ToString();
            }
            else
            {
                barrelObjective.GetComponentInChildren<TextMesh>().text = (totalBarrelsCount - barrelsCount).ToString() + "/" + totalBarrelsCount.ToString();
            }
        }
        if (ninjasCount >= 0)
        {
            ninjaObjective.SetActive(true);
            if (firstDisplay)
            {
                ninjaObjective.GetComponentInChildren<TextMesh>().text = "x" + ninjasCount.ToString();
            }
            else
            {
                ninjaObjective.GetComponentInChildren<TextMesh>().text = (totalNinjasCount - ninjasCount).ToString() + "/" + totalNinjasCount.ToString();
            }
        }
        if (polesCount >= 0)
        {
            polesObjective.SetActive(true);
            if (firstDisplay)
            {
                polesObjective.GetComponentInChildren<TextMesh>().text = "x" + polesCount.ToString();
            }
            else
            {
                polesObjective.GetComponentInChildren<TextMesh>().text = (totalPolesCount - polesCount).ToString() + "/" + totalPolesCount.ToString();
            }

        }
		if (horseCount >= 0)
		{
			horseObjective.SetActive(true);
			if (firstDisplay)
			{
				horseObjective.GetComponentInChildren<TextMesh>().text = "x" + horseCount.ToString();
			}
			else
			{
				horseObjective.GetComponentInChildren<TextMesh>().text = (totalhorseCount - horseCount).ToString() + "/" + totalhorseCount.ToString();
			}
			
		}
		if (cowCount >= 0)
		{
			cowObjective.SetActive(true);
			if (firstDisplay)
			{
				cowObjective.GetComponentInChildren<TextMesh>().text = "x" + cowCount.ToString();
			}
			else
			{
				cowObjective.GetComponentInChildren<TextMesh>().text = (totalcowCount - cowCount).ToString() + "/" + totalcowCount.ToString();
			}
			
		}
		if (zebraCount >= 0)
		{
			zebraObjective.SetActive(true);
			if (firstDisplay)
			{
				zebraObjective.GetComponentInChildren<TextMesh>().text = "x" + zebraCount.ToString();
			}
			else
			{
				zebraObjective.GetComponentInChildren<TextMesh>().text = (totalzebraCount - zebraCount).ToString() + "/" + totalzebraCount.ToString();
			}
			
		}
		if (lionCount >= 0)
		{
			lionObjective.SetActive(true);
			if (firstDisplay)
			{
				lionObjective.GetComponentInChildren<TextMesh>().text = "x" + lionCount.ToString();
			}
			else
			{
				lionObjective.GetComponentInChildren<TextMesh>().text = (totallionCount - lionCount).ToString() + "/" + totallionCount.ToString();
			}
			
		}
		if (goatCount >= 0)
		{
			goatObjective.SetActive(true);
			if (firstDisplay)
			{
				goatObjective.GetComponentInChildren<TextMesh>().text = "x" + goatCount.ToString();
			}
			else
			{
				goatObjective.GetComponentInChildren<TextMesh>().text = (totalgoatCount - goatCount).ToString() + "/" + totalgoatCount.ToString();
			}
			
		}
		if (elephantCount >= 0)
		{
			elephantObjective.SetActive(true);
			if (firstDisplay)
			{
				elephantObjective.GetComponentInChildren<TextMesh>().text = "x" + elephantCount.ToString();
			}
			else
			{
				elephantObjective.GetComponentInChildren<TextMesh>().text = (totalelephantCount - elephantCount).ToString() + "/" + totalelephantCount.ToString();
			}
			
		}
		if (henCount >= 0)
		{
			henObjective.SetActive(true);
			if (firstDisplay)
			{
				henObjective.GetComponentInChildren<TextMesh>().text = "x" + henCount.ToString();
			}
			else
			{
				henObjective.GetComponentInChildren<TextMesh>().text = (totalhenCount - henCount).ToString() + "/" + totalhenCount.ToString();
			}
			
		}
		if (dinoCount >= 0)
		{
			dinoObjective.SetActive(true);
			if (firstDisplay)
			{
				dinoObjective.GetComponentInChildren<TextMesh>().text = "x" + dinoCount.ToString();
			}
			else
			{
				dinoObjective.GetComponentInChildren<TextMesh>().text = (totaldinoCount - dinoCount).ToString() + "/" + totaldinoCount.ToString();
			}
			
		}
		if (uncatagorycount >= 0)
			
		{
			uncatagorycountObjective.SetActive(true);
			if (firstDisplay)
			{
				uncatagorycountObjective.GetComponentInChildren<TextMesh>().text = "x" + uncatagorycount.ToString();
			}
			else
			{
				uncatagorycountObjective.GetComponentInChildren<TextMesh>().text = (totaluncatagorycount - uncatagorycount ).ToString() + "/" +totaluncatagorycount.ToString();
			}
			
		}

		if (boatcount >= 0)
		{
			boatcountobjective.SetActive(true);
			if (firstDisplay)
			{
				boatcountobjective.GetComponentInChildren<TextMesh>().text = "x" + boatcount.ToString();
			}
			else
			{
				boatcountobjective.GetComponentInChildren<TextMesh>().text = (totalboatcount - boatcount).ToString() + "/" +totalboatcount.ToString();
			}
			
		}
		if (containercount >= 0)
		{
			containerObjective.SetActive(true);
			if (firstDisplay)
			{
				containerObjective.GetComponentInChildren<TextMesh>().text = "x" + containercount.ToString();
			}
			else
			{
				containerObjective.GetComponentInChildren<TextMesh>().text = (totalcontainercount - containercount ).ToString() + "/" +totalcontainercount.ToString();
			}
			
		}
		if (signBoardCount >= 0)
		{
			signBoardObjective.SetActive(true);
			if (firstDisplay)
			{
				signBoardObjective.GetComponentInChildren<TextMesh>().text = "x" + signBoardCount.ToString();
			}
			else
			{
				signBoardObjective.GetComponentInChildren<TextMesh>().text = (totalsignBoardCount - signBoardCount).ToString() + "/" + totalsignBoardCount.ToString();
			}
			
		}
		if (wolfCount >= 0)
		{
			WolfObjective.SetActive(true);
			if (firstDisplay)
			{
				WolfObjective.GetComponentInChildren<TextMesh>().text = "x" + wolfCount.ToString();
			}
			else
			{
				WolfObjective.GetComponentInChildren<TextMesh>().text = (totalWolfCount - wolfCount).ToString() + "/" + totalWolfCount.ToString();
			}
			
		}
		if (bearCount >= 0)
		{
			bearObjective.SetActive(true);
			if (firstDisplay)
			{
				bearObjective.GetComponentInChildren<TextMesh>().text = "x" + bearCount.ToString();
			}
			else
			{
				bearObjective.GetComponentInChildren<TextMesh>().text = (totalbearCount - bearCount).ToString() + "/" +totalbearCount.ToString();
			}
			
		}
		// The order of these blocks only decides activation order; icon positions were already set
		// in initilizeValuesPerLevel.
		if (crocoCount >= 0)
		{
			crocoObjective.SetActive(true);
			if (firstDisplay)
			{
				crocoObjective.GetComponentInChildren<TextMesh>().text = "x" + crocoCount.ToString();
			}
			else
			{
				crocoObjective.GetComponentInChildren<TextMesh>().text = (totalcrocoCount - crocoCount).ToString() + "/" + totalcrocoCount.ToString();
			}
			
		}

    }

    /// <summary>
    /// Closes the dialog and starts play: sets objective_chek to 1, shows the timer and enables the
    /// joystick. Only the first press starts the outer camera animation and sets came_chek to 1,
    /// which starts the intro in Update. Later presses, after help, just resume.
    /// </summary>
    private void playGameButtonAction(GameObject obj)
    {
		objective_chek=1;
        gameTimer.SetActive(true);
        objectivesDialouge.SetActive(false);
        
        // This sets joystickEnabled on GamePlay's joyStick. The intro separately sets enabled on
        // the JoyStick component of joyStick_obj at 12 seconds.
        gamePlayScript.joyStick.GetComponent<JoyStick>().joystickEnabled = true;

		if(came_chek==0)
		{
			outerCam.animation.Play ();
			came_chek=1;
		}


    }

    /// <summary>
    /// Does nothing while the pause dialog is active in the hierarchy. Otherwise it reopens the
    /// objectives dialog, disables the joystick, sets objective_chek to 0 and turns firstDisplay
    /// off for good, so the refreshed icons show progress instead of targets.
    /// </summary>
    private void helpGameButtonAction(GameObject obj)
    {
		if (!pause_Dialog.activeInHierarchy)
		{
			objective_chek=0;
        firstDisplay = false;
        objectivesDialouge.SetActive(true);

        gamePlayScript.joyStick.GetComponent<JoyStick>().joystickEnabled = false;

        setObjectiveIconsOnDialouge();
		}
        

    }



    /// <summary>
    /// Pairs with the subscription in Start. A static event otherwise keeps a reference to this
    /// component and would keep calling goatCollidedWithObjectType after the component is gone.
    /// </summary>
    private void OnDisable()
    {
        GoatCollisionScript.GoatCollisionWithObjectType_ -= goatCollidedWithObjectType;
    }
}
