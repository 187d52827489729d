/*
 * Handles hair-sampling drops by matching this object's name against the tool's name when 2D
 * triggers overlap. On the object named "level", tools "1" to "5" hide the machine pointer, stop
 * being draggable, then tween position and scale from where they were dropped. On the object named
 * "somthing", the "1_cutter" tool hides the plate pointer, is locked and tweened the same way
 * without scaling, and this object's own collider is switched off.
 */
using UnityEngine;

public class HairSamplingHit : MonoBehaviour {

	/// <summary>
	/// Guide pointer shown until the cutter reaches the plate.
	/// </summary>
	public GameObject pointerToPlate;
	/// <summary>
	/// Guide pointer shown until a numbered tool reaches the machine.
	/// </summary>
	public GameObject pointerToMachine;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Names alone decide the branch, so renaming either object in the scene silently disables its
	/// case; a pair that matches no case is only logged.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other){
		Debug.Log (this.name + " collide with " + other.name);

		if (this.name.Equals ("level") && other.name.Equals ("1")) {
			pointerToMachine.SetActive (false);
			Debug.Log ("Am hit bro ...");
			// Disabling the collider, ToolController and UIDragObject stops the tool from being
			// dragged again or firing more triggers.
			other.GetComponent<BoxCollider2D> ().enabled = false;
			other.GetComponent<ToolController> ().enabled = false;
			other.GetComponent<UIDragObject> ().enabled = false;
			// Setting "from" to the drop point makes the tween start where the player let go; its
			// end point comes from the tween component itself.
			other.GetComponents<TweenPosition> () [0].from = other.transform.localPosition;
			other.GetComponents<TweenPosition> () [0].ResetAndPlay ();
			// Needs a TweenScale on each numbered tool; the cutter case below has none.
			other.GetComponents<TweenScale> () [0].ResetAndPlay ();
		}
		if (this.name.Equals ("level") && other.name.Equals ("2")) {
			pointerToMachine.SetActive (false);
			Debug.Log ("Am hit bro ...");
			other.GetComponent<BoxCollider2D> ().enabled = false;
			other.GetComponent<ToolController> ().enabled = false;
			other.GetComponent<UIDragObject> ().enabled = false;
			other.GetComponents<TweenPosition> () [0].from = other.transform.localPosition;
			other.GetComponents<TweenPosition> () [0].ResetAndPlay ();
			other.GetComponents<TweenScale> () [0].ResetAndPlay ();
		}
		if (this.name.Equals ("level") && other.name.Equals ("3")) {
			pointerToMachine.SetActive (false);
			Debug.Log ("Am hit bro ...");
			other.GetComponent<BoxCollider2D> ().enabled = false;
			other.GetComponent<ToolController> ().enabled = false;
			other.GetComponent<UIDragObject> ().enabled = false;
			other.GetComponents<TweenPosition> () [0].from = other.transform.localPosition;
			other.GetComponents<TweenPosition> () [0].ResetAndPlay ();
			other.GetComponents<TweenScale> () [0].ResetAndPlay ();
		}
		if (this.name.Equals ("level") && other.name.Equals ("4")) {
			pointerToMachine.SetActive (false);
			Debug.Log ("Am hit bro ...");
			other.GetComponent<BoxCollider2D> ().enabled = false;
			other.GetComponent<ToolController> ().enabled = false;
			other.GetComponent<UIDragObject> ().enabled = false;
			other.GetComponents<TweenPosition> () [0].from = other.transform.localPosition;
			other.GetComponents<TweenPosition> () [0].ResetAndPlay ();
			other.GetComponents<TweenScale> () [0].ResetAndPlay ();
		}
		if (this.name.Equals ("level") && other.name.Equals ("5")) {
			pointerToMachine.SetActive (false);
			Debug.Log ("Am hit bro ...");
			other.GetComponent<BoxCollider2D> ().enabled = false;
			other.GetComponent<ToolController> ().enabled = false;
			other.GetComponent<UIDragObject> ().enabled = false;
			other.GetComponents<TweenPosition> () [0].from = other.transform.localPosition;
			other.GetComponents<TweenPosition> () [0].ResetAndPlay ();
			other.GetComponents<TweenScale> () [0].ResetAndPlay ();
		}
		if(this.name.Equals ("somthing") && other.name.Equals ("1_cutter")){
			pointerToPlate.SetActive (false);
			// Only this case disables this object's own collider, so after the cutter no other
			// tool can trigger it.
			GetComponent<BoxCollider2D> ().enabled = false;

			Debug.Log ("Am hit bro ...");
			other.GetComponent<BoxCollider2D> ().enabled = false;
			other.GetComponent<ToolController> ().enabled = false;
			other.GetComponent<UIDragObject> ().enabled = false;
			other.GetComponents<TweenPosition> () [0].from = other.transform.localPosition;
			other.GetComponents<TweenPosition> () [0].ResetAndPlay ();
		}
	}
}
