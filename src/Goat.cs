/*
 * Drives the player goat each frame unless GamePlay.time_chek is 1. It enables waypoint movement
 * on Enemy objects within 15 units, or stops every Enemy and plays its idle animation. It moves
 * and turns a CharacterController from the joystick, applies jump and gravity, and picks
 * animations. Forward and downward raycasts trigger slow motion with a camera swap near hurdles or
 * enemies, and a milder slowdown over water.
 */
using UnityEngine;
using System.Collections;


[RequireComponent(typeof (CharacterController))]

public class Goat : MonoBehaviour 
{
	
	//Game Object references
	public GameObject moveJoystickObject;
	JoyStick moveJoystick;
	
	public GameObject GoatObject;
	
	
	/// <summary>
	/// Speed is the larger absolute joystick axis times speed.
	/// </summary>
	float finalSpeed;
	
	CharacterController character;
	
	public float speed = 5.0f;
	public float jumpSpeed = 1.0f;
	
	private Vector3 velocity;
	int hitCount;
	DialogButton jumpButton;
	/// <summary>
	/// Bitmask containing only the ShipsLayer layer, used for the proximity check.
	/// </summary>
	private int enemyLayer;
	/// <summary>
	/// Collected once in Start, so Enemy objects created later are not stopped or set idle.
	/// </summary>
	GameObject[] List_of_Animals;
	public Camera cam1;
	public Camera cam2;
	public int chek;

	//RayCast Hit
	
	RaycastHit hit;
	
	bool canJump = true;
	/// <summary>
	/// Only y is used; it holds the vertical velocity for jumps and gravity.
	/// </summary>
	Vector3 moveDirection = Vector3.zero;
	
	void Start() 
	{
		moveJoystick = moveJoystickObject.GetComponent<JoyStick>() ;
		character = GetComponent<CharacterController>();
		// GameObject.Find needs an active object named JumpButton, or the GetComponent call fails.
		jumpButton = GameObject.Find("JumpButton").GetComponent<DialogButton>();
		jumpButton.TouchDown_Click_Event+=JumbButton_OnClick;

		enemyLayer = 1 << LayerMask.NameToLayer("ShipsLayer");
		List_of_Animals = GameObject.FindGameObjectsWithTag ("Enemy");

	}
	public void JumbButton_OnClick(GameObject sender)
	{
		// Jumping needs the joystick enabled, which GamePlay clears on pause, and the controller
		// grounded.
		if(moveJoystick.joystickEnabled && character.isGrounded)
		{	
			moveDirection.y = jumpSpeed; 
			GoatObject.animation.CrossFade("stand_pose");
		}
	}
	
	void Update() 
	{

		if(GamePlay.time_chek!=1)
		{



			// Each Enemy-tagged collider found must carry a Way_Points component on the same
			// object.
			Collider[] hitColider = Physics.OverlapSphere(GoatObject.transform.position,15,enemyLayer);
			Debug.Log("hitColider"+hitColider.Length);
			if(hitColider.Length>0)		
			{
				for(int i=0;i<hitColider.Length;i++)	
				{
					if(hitColider[i].gameObject.tag == "Enemy")
					{

						hitColider[i].GetComponent<Way_Points>().enabled=true;

					}			
				}
			}
			else
			{
				// With nothing in range, every collected animal's waypoints are disabled, and
				// animals with listed names play an idle clip, for example "LION" plays "idle".
				for(int j=0;j< List_of_Animals.Length;j++)
				{

					List_of_Animals[j].gameObject.GetComponent<Way_Points>().enabled=false;
					if(List_of_Animals[j].gameObject.tag == "Enemy")
					{

						if(List_of_Animals[j].gameObject.name.Equals("LION"))
						{
							List_of_Animals[j].gameObject.animation.Play("idle");
						}

						if(List_of_Animals[j].gameObject.name.Equals("ZEBRA"))
						{					
							List_of_Animals[j].gameObject.animation.Play("idleEat");					
						}
						
						if(List_of_Animals[j].gameObject.name.Equals("CROCODILE"))
						{							
							List_of_Animals[j].gameObject.animation.Play("idleRest");							
						}	

						if(List_of_Animals[j].gameObject.name.Equals("Wolf 2"))
						{							
							List_of_Animals[j].gameObject.animation.Play("Rest");							
						}

						if(List_of_Animals[j].gameObject.name.Equals("ELEPHANT"))
						{							
							List_of_Animals[j].gameObject.animation.Play("idleEat");							
						}

						if(List_of_Animals[j].gameObject.name.Equals("BEAR"))
						{							
							List_of_Animals[j].gameObject.animation.Play("4LegsRoar");							
						}
												
					}

				}
			}

			Vector2 helper = new Vector2(Mathf.Abs(moveJoystick.GetPosition().x), Mathf.Abs(moveJoystick.GetPosition().y));
			
			// Joystick (0.3, -0.8) gives helper (0.3, 0.8), so at speed 5 finalSpeed is 4.
			finalSpeed =  speed * (helper.x > helper.y ? helper.x : helper.y);
			
			//Time Scale up
			if(Time.timeScale<1)
			{
				
				// Climbs 0.03 per frame back to 1 after slow motion. From 0.2 it takes 27 frames.
				Time.timeScale +=0.03f;
				if(Time.timeScale > 1)
				Time.timeScale =1;
			}
			
			Vector3 forward = transform.TransformDirection(Vector3.forward);
			
			if(moveJoystick.GetPosition().y<0)
			{
				// A negative y moves backward at the same speed. SimpleMove takes speed per second
				// and applies its own gravity.
				character.SimpleMove(forward * -finalSpeed);
			}
			else
			{
				character.SimpleMove(forward * finalSpeed);
			}

			// The x axis turns the goat by that many degrees each frame.
			transform.Rotate (0, moveJoystick.GetPosition().x, 0);

			//To Add Jump move

			if (Input.GetButtonDown("Jump") && character.isGrounded)  //Update
			{
				// Set moveDirection.y to jumpSpeed.
				moveDirection.y = jumpSpeed; 
				GoatObject.animation.CrossFade("stand_pose");
			}
			
			// Gravity constantly accelerates the character downwards.
			moveDirection.y -= 13 * Time.deltaTime; //Update
			
			// Move the character controller using the Move() function.
			character.Move(moveDirection * Time.deltaTime);// Update
			// On the ground the fall starts again from rest.
			if(character.isGrounded) moveDirection.y = 0;
			//dragging touch
			if(Mathf.Abs(moveJoystick.GetPosition().y) >0)
			{
			
			if(Mathf.Abs(moveJoystick.GetPosition().y) < 0.5f )
			{
				// Below half deflection the walk clip plays at a fixed ±1.5.
				GoatObject.animation["move_alonge"].speed = ((moveJoystick.GetPosition().y < 0) ? -1.5f:1.5f);
				// CheckRaycasting has side effects: a hit starts the attack clip and slow motion
				// in place of walking.
				if(moveDirection.y <=0 && !CheckRaycasting())
				{
				GoatObject.animation.CrossFade("move_alonge"); 
				}
				
			}
			
			}
			
			if(Mathf.Abs(moveJoystick.GetPosition().y) >= 0.5f )
			{
				// At or above half deflection the clip speed follows the stick: y = -0.6 gives
				// -1.02, which plays the walk backward.
				GoatObject.animation["move_alonge"].speed = (1.7f * moveJoystick.GetPosition().y);
				
			     if( moveDirection.y <=0 && !CheckRaycasting())
				{
				GoatObject.animation.CrossFade("move_alonge"); 
				} 

			}
			else if(moveJoystick.GetPosition().y == 0 && moveDirection.y <=0){
				
				// Idle plays only when the stick is exactly centred and the goat is not rising.
				GoatObject.animation.CrossFade("idle_01");
				
				}
			
			
			// Over water this sets timeScale to 0.9 each frame, after the step-up above, so the
			// scale holds near 0.9.
			RayCastWater_Colision();
			}

	}
	
	public bool CheckRaycasting(){
		
		// The ray starts 0.45 above the pivot. The debug line is drawn 15 long, but the cast
		// reaches 10.
		Vector3 rayOrigin = new Vector3(transform.position.x,transform.position.y+0.45f,transform.position.z);
		Debug.DrawRay(rayOrigin, transform.forward*15, Color.red);
		
		if(Physics.Raycast(rayOrigin, transform.TransformDirection(Vector3.forward), out hit, 10))
		{
			Debug.Log ("Corocdile_ray hit object:"+hit.transform.name);
			if(hit.transform.tag=="Hurdle" || hit.transform.tag == "Enemy")
			{
				// This runs on every frame the ray hits, so camera swaps can overlap.
				// WaitForSeconds counts scaled time, so at 0.2 the swap lasts longer in real time.
				StartCoroutine(Came_Change());
				GoatObject.animation.CrossFade("attack");
				Time.timeScale=0.2f;
				return true;
			}						
		}
			return false ;
	}
	public bool RayCastWater_Colision(){
		
		Vector3 rayOrigin = new Vector3(transform.position.x,transform.position.y+0.45f,transform.position.z);
		
		// Looks 2.5 units straight down for ground tagged "water".
		if(Physics.Raycast(rayOrigin, transform.TransformDirection(Vector3.down), out hit, 2.5f))
		{
			Debug.Log ("ray hit object:"+hit.transform.name);
			if(hit.transform.tag=="water")
			{							
				Time.timeScale=0.9f;		 //Create Slow motion on water
				return true;
			}						
		}
		return false;
	}

	/// <summary>
	/// Shows cam2 in place of cam1 for one second of scaled time, then switches back.
	/// </summary>
	IEnumerator Came_Change(){
		cam1.enabled=false;
		cam2.enabled=true;
		yield return new WaitForSeconds(1f);
		cam2.enabled=false;
		cam1.enabled=true;
	}
}
