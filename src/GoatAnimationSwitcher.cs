/*
 * Plays a randomly chosen clip from RandomAnimationNames each time onAnimationCompleteEvent is
 * called.
 */
using UnityEngine;

public class GoatAnimationSwitcher : MonoBehaviour
{

	public AnimationClip[] RandomAnimationNames;
	private Goat goatScript ;
	
	void Start(){
	goatScript = transform.GetComponent<Goat>();
	}
		
	//Animation call back
	public void onAnimationCompleteEvent(){
	// Integer Random.Range excludes the upper bound, so the index stays inside the array.
	int index =Random.Range(0,RandomAnimationNames.Length);
	Debug.Log("OnAnimationCompleteEvent "+RandomAnimationNames[index].name);
	animation.Play(RandomAnimationNames[index].name);
	}
	  
}
