using UnityEngine;

/// <summary>
/// This records the world position on Awake and snaps back to it on any frame the item has moved.
/// </summary>
public class LockUIItem : MonoBehaviour {

	private Vector3 position;
	private RectTransform rect;

	// Use this for initialization
	void Awake () {
		position = gameObject.GetComponent<RectTransform>().position;
		rect = GetComponent<RectTransform>();
	}
	
	// Update is called once per frame
	void Update () {
		if (position != rect.position){
			rect.position = position;
		}
	}
}
