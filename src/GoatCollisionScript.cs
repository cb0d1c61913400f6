using System;
using UnityEngine;

public class GoatCollisionScript : MonoBehaviour
{
	/// <summary>
	/// Points for the latest scoring hit; goatCollidedWithObjectType sets it and
	/// DisplayTextOnCollision shows it, so a tag with no matching case leaves the previous value on
	/// display.
	/// </summary>
	public int score;

	public GameObject scoreObject;

	/// <summary>
	/// Only a repeat of the same collider straight after itself is skipped for scoring; hitting A,
	/// then B, then A again scores three times.
	/// </summary>
	private GameObject lastHitObject;

	private Goat goatScript;

	public GameObject Man1;

	public GameObject Man11;

	public GameObject girl;

	public GameObject girl1;

	public GameObject boy;

	public GameObject boy11;

	/// <summary>
	/// Raised with the struck object after the score is set and the popup is spawned.
	/// </summary>
	public static event Action<GameObject> GoatCollisionWithObjectType_;

	private void Start()
	{
		goatScript = transform.GetComponentInParent<Goat>();
	}

	private void OnCollisionEnter(Collision collision)
	{
		Debug.Log("colision detected" + collision.gameObject.name);
		// Only colliders tagged "Hurdle" or "Enemy" are handled; every other contact is just
		// logged.
		if (collision.collider.tag == "Hurdle" || collision.collider.tag == "Enemy")
		{
			Debug.Log("ParentOfCollionedOnbject :" + collision.transform.parent.name);
			if (collision.collider.gameObject != lastHitObject)
			{
				gameObject.animation.CrossFade("attack");
				lastHitObject = collision.collider.gameObject;
				// The score comes from the parent's tag, not the collider's own tag; a parent
				// tagged "croco" sets 40, and the popup below then shows 40. This call must come
				// before DisplayTextOnCollision, which reads score.
				goatCollidedWithObjectType(collision.gameObject.transform.parent.tag);
				DisplayTextOnCollision();
				GoatCollisionWithObjectType_(collision.gameObject);
			}
			Time.timeScale = 1f;
			if (collision.collider.tag == "Enemy")
			{
				// Retagging an enemy means any later contact with it fails the tag check above and
				// is ignored entirely.
				collision.gameObject.tag = "Untagged";
			}
			// Death handling goes by exact object name, with no regard to the tag, and stops the
			// object's waypoint movement before playing its death clip.
			if (collision.collider.gameObject.name.Equals("ELEPHANT") || collision.collider.gameObject.name.Equals("LION") || collision.collider.gameObject.name.Equals("ZEBRA") || collision.collider.gameObject.name.Equals("CROCODILE"))
			{
				Debug.Log("Deathhhhhhhhhhhhhhhhhhhhhhhh" + collision.collider.gameObject.name);
				collision.collider.gameObject.GetComponent<Way_Points>().enabled = false;
				collision.collider.gameObject.animation.Stop();
				collision.collider.gameObject.animation.Play("death");
			}
			if (collision.collider.gameObject.name.Equals("Wolf 2"))
			{
				Debug.Log("Deathhhhhhhhhhhhhhhhhhhhhhhh" + collision.collider.gameObject.name);
				collision.collider.gameObject.GetComponent<Way_Points>().enabled = false;
				collision.collider.gameObject.animation.Stop();
				collision.collider.gameObject.animation.Play("Death");
				// "lopp Sleep" follows once "Death" has played.
				collision.collider.gameObject.animation.PlayQueued("lopp Sleep");
			}
			if (collision.collider.gameObject.name.Equals("BEAR"))
			{
				Debug.Log("Deathhhhhhhhhhhhhhhhhhhhhhhh" + collision.collider.gameObject.name);
				collision.collider.gameObject.GetComponent<Way_Points>().enabled = false;
				collision.collider.gameObject.animation.Stop();
				collision.collider.gameObject.animation.Play("2LegsDeath");
			}
			// Colliders named "people", "girl" or "boy" stop the pair of figures assigned in the
			// inspector rather than the struck object.
			if (collision.collider.name == "people")
			{
				Man1.animation.Stop();
				Man11.animation.Stop();
			}
			if (collision.collider.name == "girl")
			{
				girl.animation.Stop();
				girl1.animation.Stop();
			}
			if (collision.collider.name == "boy")
			{
				boy.animation.Stop();
				boy11.animation.Stop();
			}
		}
	}

	private void DisplayTextOnCollision()
	{
		// Copies the template at the template's own position and rotation, so each popup starts
		// from the same spot.
		GameObject scorePopup = (GameObject)Instantiate(scoreObject, scoreObject.transform.position, scoreObject.transform.rotation);
		scorePopup.GetComponent<TextMesh>().text = score.ToString();
		iTween.ScaleTo(scorePopup, iTween.Hash("x", 0.4f, "y", 0.4f, "time", 0.3f, "easetype", iTween.EaseType.easeOutBack));
		// Random.Range(1f, 9f) / 10f drifts the popup 0.1 to 0.9 units sideways while it rises one
		// unit over one second.
		iTween.MoveTo(scorePopup, iTween.Hash("x", scorePopup.transform.position.x + UnityEngine.Random.Range(1f, 9f) / 10f, "y", scorePopup.transform.position.y + 1f, "time", 1f, "easetype", iTween.EaseType.easeOutBack));
		iTween.FadeTo(scorePopup, iTween.Hash("alpha", 0, "time", 1f));
		// Destroyed after two seconds, once the one-second fade has finished.
		Destroy(scorePopup, 2f);
	}

	/// <summary>
	/// Tags are matched case-sensitively; an unmatched tag leaves score unchanged.
	/// </summary>
	public void goatCollidedWithObjectType(string tag)
	{
		switch (tag)
		{
		case "poles":
			score = 10;
			break;
		case "fence":
			score = 10;
			break;
		case "animals":
			score = 20;
			break;
		case "vehical":
			score = 30;
			break;
		case "ninjas":
			score = 50;
			break;
		case "barrel":
			score = 5;
			break;
		case "horse":
			score = 10;
			break;
		case "cow":
			score = 10;
			break;
		case "zebra":
			score = 10;
			break;
		case "lion":
			score = 20;
			break;
		case "goat":
			score = 15;
			break;
		case "elephant":
			score = 25;
			break;
		case "hen":
			score = 5;
			break;
		case "dino":
			score = 10;
			break;
		case "uncatagory":
			score = 30;
			break;
		case "boat":
			score = 20;
			break;
		case "container":
			score = 20;
			break;
		case "signBoards":
			score = 10;
			break;
		case "bear":
			score = 30;
			break;
		case "croco":
			score = 40;
			break;
		case "wolf":
			score = 20;
			break;
		}
	}

	private void Update()
	{
	}
}
