using UnityEngine;

/// <summary>
/// Drop target of the scar level, on ScarSurgery's spots (pimpleOne, pimpleTwo) and on its
/// injection, laser and machine pointers. The tool whose turn it is on this target is locked, the
/// pointer hidden and the step started: through the tool's tween to the spot where the step goes
/// through one (the scene hangs the step on that tween's end), else at once. pimpleTwo takes the
/// steps named One and pimpleOne those named Two, as each of those steps turns off the collider of
/// the spot it ran on.
/// </summary>
public class ScarSurgeryHit : MonoBehaviour {

	public ScarSurgery scarSurgery;

	void OnTriggerEnter2D(Collider2D other){
		Debug.Log (this.name + " collide with " + other.name);
		ScarSurgery s = scarSurgery;
		Game_Manager gm = Game_Manager.Instance;
		GameObject tool = other.gameObject;
		bool one = gameObject == s.pimpleTwo, two = gameObject == s.pimpleOne;
		GameObject pointer = one ? s.pointerHandOne : two ? s.pointerHnadTwo : gameObject;

		// Iodine and scissor glide to the spot from where they were dropped, [0] for the steps named
		// One and [1] for those named Two; [2] takes them back to the tray.
		if ((tool == s.iodine && (one && !s.isPimpleOneHit || two && !s.isPimpleTwoHit))
			|| (tool == s.scissor && (one && !s.isSpillOne || two && !s.isSpillTwo))) {
			Lock (other, pointer);
			other.GetComponent<TweenRotation> ().PlayForward ();
			other.GetComponents<TweenPosition> () [one ? 0 : 1].from = other.transform.localPosition;
			other.GetComponents<TweenPosition> () [one ? 0 : 1].ResetAndPlay ();
		}
		if (tool == s.tube && one && !s.isTubeOne) {
			Lock (other, pointer);
			s.OnTubeOneAppear ();
		}
		if (tool == s.tube && two && !s.isTubeTwo) {
			Lock (other, pointer);
			s.OnTubeTwoAppear ();
		}
		// The plaster serves both spots and nothing resets it, so it stays free; each spot shows its
		// plaster once, and the second one sends the tray back.
		if (tool == s.plaster && (one && !gm.isPlasticOne || two && !gm.isPlasticTwo)) {
			pointer.SetActive (false);
			if (one) {
				s.plasterOne.SetActive (true);
				gm.isPlasticOne = true;
			} else {
				s.plasterTwo.SetActive (true);
				gm.isPlasticTwo = true;
			}
			if (gm.isPlasticOne && gm.isPlasticTwo)
				s.PlasterTrayReverse ();
		}
		if (tool == s.injection && (gameObject == s.injectionPointerOne && !gm.isInjectionOne
			|| gameObject == s.injectionPointerTwo && !gm.isInJectionTwo || gameObject == s.injectionPointerThree && !gm.isInJectionThree)) {
			Lock (other, pointer);
			if (gameObject == s.injectionPointerOne) gm.isInjectionOne = true;
			if (gameObject == s.injectionPointerTwo) gm.isInJectionTwo = true;
			if (gameObject == s.injectionPointerThree) gm.isInJectionThree = true;
			s.TweenRotationPlay ();
		}
		if (tool == s.laserTool && gameObject == s.laserPointer) {
			Lock (other, pointer);
			s.LaserAppear ();
		}
		if (tool == s.machine && (gameObject == s.machinePointerOne || gameObject == s.machinePointerTwo || gameObject == s.machinePointerThree)) {
			Lock (other, pointer);
			// MachineBackToTray plays both rotations back.
			other.GetComponents<TweenRotation> () [0].PlayForward ();
			other.GetComponents<TweenRotation> () [1].PlayForward ();
			if (gameObject == s.machinePointerOne) s.MachineRotateAndImageScale ();
			if (gameObject == s.machinePointerTwo) s.MachineRotateAndImageScaleAgain ();
			if (gameObject == s.machinePointerThree) s.MahineImageOneAppear ();
		}
	}

	void Lock (Collider2D other, GameObject pointer) {
		pointer.SetActive (false);
		other.GetComponent<BoxCollider2D> ().enabled = false;
		other.GetComponent<ToolController> ().enabled = false;
		other.GetComponent<UIDragObject> ().enabled = false;
	}
}
