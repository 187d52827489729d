/*
 * Moves this object toward the last touched world position at 15 units per second. The target is
 * refreshed from the pointer position whenever at least one touch is present; otherwise it stays
 * where it was.
 */
using UnityEngine;
using UnityEngine.UI;

public class GoalKeeperMovement : MonoBehaviour
{
    Vector2 touchPosition;
    Vector2 targetPosition;

    // Use this for initialization
    void Start()
    {
        targetPosition = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = Vector2.MoveTowards(transform.position, targetPosition, 15 * Time.deltaTime);

        if (Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);
            touchPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            targetPosition = touchPosition;
        }
    }
}
