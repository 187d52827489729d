/*
 * Handles hair-transplant tool drops by matching this object's name, "headHit" or "skin", against
 * the dragged tool's name when 2D triggers overlap. Each match hides hairPointer, turns off the
 * tool's collider, ToolController and UIDragObject so it cannot be dragged or trigger again, and
 * tweens it from where it was dropped. Marker, cutter, iodine and hair machine also play their
 * first TweenRotation forward; the machine instead restarts its rotation and turns on its
 * SpriteAnimation. Any other pair is only logged.
 */
using UnityEngine;

public class HairTransplantHit : MonoBehaviour {

	/// <summary>
	/// Guide pointer, hidden by every matching tool drop.
	/// </summary>
	public GameObject hairPointer;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// A tool only counts on the right target: marker, machine and hair machine on "headHit", the
	/// rest on "skin".
	/// </summary>
	void OnTriggerEnter2D(Collider2D other){
		Debug.Log (this.name + " collide with " + other.name);

		if (this.name.Equals ("headHit") && other.name.Equals ("1_Marker")) {
			hairPointer.SetActive (false);
			Debug.Log ("am hit ...");
			other.GetComponent<BoxCollider2D> ().enabled = false;
			other.GetComponent<ToolController> ().enabled = false;
			other.GetComponent<UIDragObject> ().enabled = false;
			// Starting the position tween from the tool's current spot makes it move on from where
			// it was dropped.
			other.GetComponents<TweenPosition> () [0].from = other.transform.localPosition;
			other.GetComponents<TweenPosition> () [0].ResetAndPlay ();
			// PlayForward continues from the tween's current state, while ResetAndPlay restarts it
			// from its beginning.
			other.GetComponents<TweenRotation> () [0].PlayForward();
		}

		// Trimmer, scissor, plate and needle only tween position, so they need no TweenRotation.
		if (this.name.Equals ("skin") && other.name.Equals ("2_Trimmer")) {
			hairPointer.SetActive (false);
			Debug.Log ("am hit ...");
			other.GetComponent<BoxCollider2D> ().enabled = false;
			other.GetComponent<ToolController> ().enabled = false;
			other.GetComponent<UIDragObject> ().enabled = false;
			other.GetComponents<TweenPosition> () [0].from = other.transform.localPosition;
			other.GetComponents<TweenPosition> () [0].ResetAndPlay ();
		}

		// Cutter and iodine share the "3_" prefix, yet each is matched by its full name.
		if (this.name.Equals ("skin") && other.name.Equals ("3_Cutter")) {
			hairPointer.SetActive (false);
			Debug.Log ("am hit ...");
			other.GetComponent<BoxCollider2D> ().enabled = false;
			other.GetComponent<ToolController> ().enabled = false;
			other.GetComponent<UIDragObject> ().enabled = false;
			other.GetComponents<TweenPosition> () [0].from = other.transform.localPosition;
			other.GetComponents<TweenPosition> () [0].ResetAndPlay ();
			other.GetComponents<TweenRotation> () [0].PlayForward();
		}
		// Iodine starts its rotation before the position tween, unlike the other tools.
		if (this.name.Equals ("skin") && other.name.Equals ("3_Iodine")) {
			hairPointer.SetActive (false);
			other.GetComponent<BoxCollider2D> ().enabled = false;
			other.GetComponent<ToolController> ().enabled = false;
			other.GetComponent<UIDragObject> ().enabled = false;
			other.GetComponents<TweenRotation> () [0].PlayForward();
			other.GetComponents<TweenPosition> () [0].from = other.transform.localPosition;
			other.GetComponents<TweenPosition> () [0].ResetAndPlay ();
		}
		// Same lock-and-tween steps as the trimmer.
		if (this.name.Equals ("skin") && other.name.Equals ("4_Scissor")) {
			hairPointer.SetActive (false);
			other.GetComponent<BoxCollider2D> ().enabled = false;
			other.GetComponent<ToolController> ().enabled = false;
			other.GetComponent<UIDragObject> ().enabled = false;
			other.GetComponents<TweenPosition> () [0].from = other.transform.localPosition;
			other.GetComponents<TweenPosition> () [0].ResetAndPlay ();
		}
		// Same lock-and-tween steps as the trimmer.
		if (this.name.Equals ("skin") && other.name.Equals ("5_Plate")) {
			hairPointer.SetActive (false);
			other.GetComponent<BoxCollider2D> ().enabled = false;
			other.GetComponent<ToolController> ().enabled = false;
			other.GetComponent<UIDragObject> ().enabled = false;
			other.GetComponents<TweenPosition> () [0].from = other.transform.localPosition;
			other.GetComponents<TweenPosition> () [0].ResetAndPlay ();
		}
		// Same lock-and-tween steps as the trimmer.
		if (this.name.Equals ("skin") && other.name.Equals ("6_needle")) {
			hairPointer.SetActive (false);
			other.GetComponent<BoxCollider2D> ().enabled = false;
			other.GetComponent<ToolController> ().enabled = false;
			other.GetComponent<UIDragObject> ().enabled = false;
			other.GetComponents<TweenPosition> () [0].from = other.transform.localPosition;
			other.GetComponents<TweenPosition> () [0].ResetAndPlay ();
		}
		// The machine restarts its rotation instead of playing it forward, and needs a
		// SpriteAnimation component.
		if (this.name.Equals ("headHit") && other.name.Equals ("7_Machine")) {
			hairPointer.SetActive (false);
			other.GetComponent<BoxCollider2D> ().enabled = false;
			other.GetComponent<ToolController> ().enabled = false;
			other.GetComponent<UIDragObject> ().enabled = false;
			other.GetComponents<TweenPosition> () [0].from = other.transform.localPosition;
			other.GetComponents<TweenPosition> () [0].ResetAndPlay ();
			other.GetComponents<TweenRotation> () [0].ResetAndPlay ();
			other.GetComponent<SpriteAnimation> ().enabled = true;
		}
		// The hair machine rotates with PlayForward, as the marker does.
		if (this.name.Equals ("headHit") && other.name.Equals ("8_HairMachine")) {
			hairPointer.SetActive (false);
			other.GetComponent<BoxCollider2D> ().enabled = false;
			other.GetComponent<ToolController> ().enabled = false;
			other.GetComponent<UIDragObject> ().enabled = false;
			other.GetComponents<TweenPosition> () [0].from = other.transform.localPosition;
			other.GetComponents<TweenPosition> () [0].ResetAndPlay ();
			other.GetComponents<TweenRotation> () [0].PlayForward();
		}
	}
}
