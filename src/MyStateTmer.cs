/*
 * When an animator state exits, signals time-up to the handler of the gameplay scene that is
 * loaded. GetSceneByName only finds loaded scenes, so each check passes only for a loaded scene
 * with that build index; the first match wins.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MyStateTmer : StateMachineBehaviour
{

    //OnStateExit is called when a transition ends and the state machine finishes evaluating this state
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
		if (SceneManager.GetSceneByName ("GamePlayReceptionAndEmergency").buildIndex == 4) {
			// In the reception scene, whichever of reception or emergency is active receives the
			// signal.
			if (GameHandler._instance.reception.activeInHierarchy == true) {
				ReceptionHandler._instance.timesUp ();
			} else if (GameHandler._instance.emergency.activeInHierarchy == true) {
				Emergency._instance.timesUp ();
			}
		} else if (SceneManager.GetSceneByName ("GamePlayNose").buildIndex == 5) {
			NoseHandler._instance.timesUp ();
		} else if (SceneManager.GetSceneByName ("GamePlayHand").buildIndex == 8) {
			HandHandler._instance.timesUp ();
		} else if (SceneManager.GetSceneByName ("GamePlayFoot").buildIndex == 7) {
			FootHandler._instance.timesUp ();
		} else if (SceneManager.GetSceneByName ("GamePlayHead").buildIndex == 6) {
			HeadHandler._instance.timesUp ();
		}
    }
}
