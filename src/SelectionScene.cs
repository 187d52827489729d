/*
 * A menu that shows ParticleManager's LevelCompleted object when it starts. It hides that object
 * on GoAhead or on a back press, and a back press also pops the menu through MenuManager.
 */
using UnityEngine;

public class SelectionScene : BaseMenu {

  public SpriteRenderer sp;

  void Start() {
    Singleton<ParticleManager>.Instance.LevelCompleted.SetActive (true);
  }

  public void GoAhead(){
    Singleton<ParticleManager>.Instance.LevelCompleted.SetActive (false);
  }
  public void Delay(){
  }
  // To Detect Back Button Press.
	public override void OnBackBtnPress() 
	{ 
		Singleton<MenuManager>.Instance.PopMenu();
		Singleton<ParticleManager>.Instance.LevelCompleted.SetActive (false);
	}
}// END CLASS
