using UnityEngine;

/// <summary>
/// HUD score: the running total of the points GoatCollisionScript gives each hit, shown in this
/// object's TextMesh.
/// </summary>
public class ScoreScript : MonoBehaviour {

	public int score;
	public GoatCollisionScript goatCollisionScript;
	
	void Start(){
		GoatCollisionScript.GoatCollisionWithObjectType_ += goatCollidedWithObjectType;
		GetComponent<TextMesh>().text = score.ToString();
	}
	
	// GoatCollisionScript sets the points of the hit before it raises the event.
	void goatCollidedWithObjectType(GameObject collisionObject){
		score += goatCollisionScript.score;
		GetComponent<TextMesh>().text = score.ToString();
	}
	
	void OnDisable(){
		GoatCollisionScript.GoatCollisionWithObjectType_ -= goatCollidedWithObjectType;
	}
}
