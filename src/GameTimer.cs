/*
 * Tracks elapsed level time with pauses subtracted and draws a time bar with OnGUI that shrinks
 * over a set duration. All timestamps come from Time.timeSinceLevelLoad: elapsed time equals now
 * minus start minus paused_seconds. SetTimeDuration sets both the shrink rate and the Toggle
 * period, and StartTime starts the countdown. Toggle fires once every timeDelay seconds when
 * polled.
 */
using UnityEngine;

public class GameTimer : MonoBehaviour {

	private bool isStarted;
	public bool isPaused;
	private float timeDelay;
	private float offsetx;
	/// <summary>
	/// Last computed elapsed time. While paused, GetElapsedTime returns this frozen value.
	/// </summary>
	private double seconds=-1;
	
	//time stamps
	private double start = -1;
	/// <summary>
	/// Elapsed time at the last Toggle trigger.
	/// </summary>
	private double startTime = -1;
	private double start_paused_seconds = -1;
	private double paused_seconds = -1;
	
	// Resources
	public Texture2D texture_gameplay_timebar_clock;
	public Texture2D  texture_gameplay_timebar;
	public Texture2D  texture_gameplay_timerbar_back;
	Rect  timebar_rect;
	
	//Awake: the engine loads no resources in a constructor
	void Awake(){
	texture_gameplay_timebar_clock=(Texture2D)Resources.Load("GamePlay/timebar_clock", typeof(Texture2D));
	texture_gameplay_timebar=(Texture2D)Resources.Load("GamePlay/timebar", typeof(Texture2D));
	texture_gameplay_timerbar_back=(Texture2D) Resources.Load("GamePlay/timebar_back", typeof(Texture2D));
	timebar_rect = new Rect(Utils.getX(525),Utils.getY(25),Utils.getX(texture_gameplay_timebar.width),Utils.getX(texture_gameplay_timebar.height));				
	}
		
	//reset time stamp to reset time
	public void ResetTime() {
		timebar_rect.width = Utils.getX(texture_gameplay_timebar.width) ;
		// Restores the bar to full width and restarts the clock from now.
		start = Time.timeSinceLevelLoad ;		
	}
	
	void OnGUI(){
		GUI.depth=2;
		// Textures are drawn in order back panel, bar, clock, so each later one appears on top.
		DrawBackground(520,20,texture_gameplay_timerbar_back,-5, -5);	
		DrawTimeBarBackground(525,25,texture_gameplay_timebar,-5,-5);	
		DrawBackground(445,0,texture_gameplay_timebar_clock,-10,-10);	
	}
	
	
	void DrawBackground(float x,float y,Texture2D texture_,float offsetX,float offsetY){
		
		//Offset X and Y using percentage value
		offsetX = texture_.width*(offsetX/100.0f);		
		// Offsets are percentages of the texture size, and only the height uses one: -5 on a
		// texture 100 high draws it 95 high.
		offsetY = texture_.height*(offsetY/100.0f);		
		//draw background
		GUI.DrawTexture(new Rect (Utils.getX(x),Utils.getY(y),Utils.getX(texture_.width),Utils.getY(texture_.height + offsetY)),texture_);
		
	}
	
	void DrawTimeBarBackground(float x,float y,Texture2D texture_,float offsetX,float offsetY){
		
		//Offset X and Y using percentage value
		offsetX = Utils.getX(texture_.width)*(offsetX/100.0f);		
		offsetY = Utils.getY(texture_.height)*(offsetY/100.0f);		
		
		//draw background
		
		if(!isPaused && isStarted) 
		timebar_rect.width = Utils.getX(texture_gameplay_timebar.width) - Utils.getX(offsetx) * (float)(Time.timeSinceLevelLoad - start - paused_seconds);
			
		// While started and not paused, the width is the full width minus offsetx per unpaused
		// second. For a 200-wide texture and a 40 s duration, offsetx is 5, so 10 s removes 50
		// units, each passed through Utils.getX.
		GUI.DrawTexture(timebar_rect,texture_);	
		
	}
	
	///////////////////
	//
	//
	//Methods
	//
	//
	//////////////////
	
	//reset the trigger
	public void reset() {
		ResetTime();
		
		// Until StartTime sets isStarted, the bar stays at full width.
		isStarted = false ;
		isPaused = false ;
		
		//Pause controls
		start_paused_seconds = 0.0f ;
		paused_seconds = 0.0f ;
		
		start = Time.timeSinceLevelLoad ;
		startTime = 0.0f ;
	}

	public void StartTime() {
		reset();
		
		startTime = 0.0f ;
		start = Time.timeSinceLevelLoad ;
		isStarted = true ;
	}
	
	public void Pause(){
		// Pause stamps the moment, and Resume adds the span to paused_seconds. A pause at 30 s
		// with resume at 34 s adds 4, so elapsed time skips those seconds.
		start_paused_seconds = Time.timeSinceLevelLoad ;
		isPaused = true ;
	}
	
	public void Resume(){
		isPaused = false ;
		
		paused_seconds += (Time.timeSinceLevelLoad - start_paused_seconds) ;
	}
	
	public void SetTimeDuration(float t){
		timeDelay = t;
		// Zero seconds makes offsetx infinite.
		offsetx = texture_gameplay_timebar.width/timeDelay;
	}
	
	public void Increment(float t){
		// Moving start later shortens elapsed time. If start passes the present, the timer resets.
		start += t ;
		
		if(start > Time.timeSinceLevelLoad) reset() ; 
	}
	
	public void Decrement(float t){
		start -= t ;
		
		// Moving start earlier lengthens elapsed time. A negative start resets the timer.
		if(start < 0) reset() ;
	}
	
	public int GetElapsedTime(){
		
		if(!isPaused){
			seconds=Time.timeSinceLevelLoad - start - paused_seconds;
			// The cast truncates, so 9.8 s reports 9.
			return (int)seconds;
		}	

		return (int) seconds ;
	}
	
	public bool Toggle() {
		if(!isPaused){
			seconds=
			 Time.timeSinceLevelLoad - start - paused_seconds  ;
		
		//Check if we have a true time trigger
		
		if(seconds - startTime >= timeDelay){
			// Rebasing on the current elapsed time means the next trigger needs another full
			// timeDelay. With a 10 s delay, polling fires at about 10 s, then 20 s.
			startTime = seconds ;	

			return true ;			
		}
		else return false ;
		
		}
		else return false;
	}
}
