/*
 * Handles one item dragged toward four boxes. When the item's tag matches the box it enters, the
 * shared counter on Game_Manager rises, its label shows the new count, the matching dummy item
 * tweens in, and the item returns to SimplePool. Pressing the item stops its first TweenPosition
 * and draws it on top. OnItemRelease and touching a Despawner both play a heart tween, despawn the
 * item and add one to lifeCounter. The counters and lifeCounter live on the Game_Manager
 * singleton, so every item of this kind changes the same values.
 */
using UnityEngine;
using UnityEngine.UI;
public class MiniGameCollision : MonoBehaviour {

	public Text labelOne;
	public Text labelTwo;
	public Text labelThree;
	public Text labelFour;

	public GameObject dummyItemOne;
	public GameObject dummyItemTwo;
	public GameObject dummyItemThree;
	public GameObject dummyItemFour;

	public GameObject heartMinus;
	public GameObject heartMinusDown;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

  /// <summary>
  /// Only the first TweenPosition returned is disabled. Order 101 draws the held item above resting
  /// items, which use 50.
  /// </summary>
  public void OnItemPress(){
		GetComponents<TweenPosition>()[0].enabled = false;
		GetComponent<SpriteRenderer>().sortingOrder = 101;
	}
  public void OnItemRelease(){
		GetComponent<SpriteRenderer>().sortingOrder = 50;
		
		// heartMinus moves to the item's position before its scale tween plays, so the effect
		// shows where the item was let go.
		heartMinus.transform.localPosition = this.transform.localPosition;
		heartMinus.GetComponent<TweenScale>().PlayForward();
		SimplePool.Despawn(gameObject); 
		Game_Manager.Instance.lifeCounter = Game_Manager.Instance.lifeCounter + 1;
}

/// <summary>
/// Each tag pairs with one box name only: itemOne with box1 up to itemFour with box4. An item
/// entering a box that doesn't match changes nothing. The Despawner check is separate and runs
/// after the box checks.
/// </summary>
void OnTriggerEnter2D(Collider2D other) {

		if(gameObject.tag.Equals("itemOne")) {
		  if(other.name.Equals("box1")) {
				Game_Manager.Instance.counterOne = Game_Manager.Instance.counterOne + 1;
				labelOne.text = "" + Game_Manager.Instance.counterOne;
				dummyItemOne.SetActive(true);
				dummyItemOne.GetComponent<TweenPosition>().PlayForward();
				OnTriggerAction();
			}
		}

		if(gameObject.tag.Equals("itemTwo")) {
		  if(other.name.Equals("box2")) {
				Game_Manager.Instance.counterTwo = Game_Manager.Instance.counterTwo + 1;
				labelTwo.text = "" + Game_Manager.Instance.counterTwo;
				dummyItemTwo.SetActive(true);
				dummyItemTwo.GetComponent<TweenPosition>().PlayForward();
				OnTriggerAction();
			}
		}

		if(gameObject.tag.Equals("itemThree")) {
		  if(other.name.Equals("box3")) {
				Game_Manager.Instance.counterThree = Game_Manager.Instance.counterThree + 1;
				labelThree.text = "" + Game_Manager.Instance.counterThree;
				dummyItemThree.SetActive(true);
				dummyItemThree.GetComponent<TweenPosition>().PlayForward();
				OnTriggerAction();
			}
		}

		if(gameObject.tag.Equals("itemFour")) {
		  if(other.name.Equals("box4")) {
				Game_Manager.Instance.counterFour = Game_Manager.Instance.counterFour + 1;
				labelFour.text = "" + Game_Manager.Instance.counterFour;
				dummyItemFour.SetActive(true);
				dummyItemFour.GetComponent<TweenPosition>().PlayForward();
				OnTriggerAction();
			}
		}
	  // Unlike OnItemRelease, heartMinusDown is not moved to the item before its tween plays.
	  if(other.gameObject.tag.Equals("Despawner")) {
	         heartMinusDown.GetComponent<TweenScale>().PlayForward();
					 SimplePool.Despawn(gameObject);
					 Game_Manager.Instance.lifeCounter = Game_Manager.Instance.lifeCounter + 1;
				}
	}

  /// <summary>
  /// Resets the sort order and turns off the collider and UIDragObject before returning the item to
  /// the pool, so the despawned item takes no more triggers or drags.
  /// </summary>
  public void OnTriggerAction(){
		GetComponent<SpriteRenderer>().sortingOrder = 50;
    GetComponent<BoxCollider2D>().enabled = false;
		GetComponent<UIDragObject>().enabled = false;
		SimplePool.Despawn(gameObject); 
	}

  public void DespawnItem(){
		print("Desponing : " + gameObject.name);
		SimplePool.Despawn(gameObject);
	}
}
