/*
 * Makes an object draggable through NGUI press and drag events. A press records the start
 * position, builds a plane with normal Vector3.back through it, and finds the camera for the
 * object's layer. Each drag casts the touch onto that plane and moves target to the hit point.
 * Release moves target back to the position recorded at press. OnDrag does nothing until a press
 * has set mPressed, mPlane and mCam.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider2D))]


/// <summary>
/// Make an object draggable by attaching this script to it.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Drag Object")]
public class UIDragObject : MonoBehaviour
{
    public Transform target;
    public Vector3 anchor;
    public int zority = 1;

    Transform mTrans;
    Camera mCam;
    Plane mPlane;
    Vector3 mValidPos;
    Vector3 mTargetPos;
    bool mPressed = false;
    public static float xMin, xMax, yMin, yMax;



    void OnPress(bool pressed)
    {
        if (pressed)
        {
            // Keep track of where the target is
            mTrans = (target != null) ? target : transform;
            var pos = mTrans.position;
            mTargetPos = mTrans.position;
            mValidPos = mTargetPos;

            // Create a plane to drag from
            mPlane = new Plane(Vector3.back, pos);
            mCam = UICamera.FindCameraForLayer(gameObject.layer);
            mPressed = true;

            Ray ray = mCam.ScreenPointToRay(UICamera.lastEventPosition);

            // Adjust the target's position for the object's anchor position
            var dist = 0.0f;
            mPlane.Raycast(ray, out dist);
            mTargetPos = ray.GetPoint(dist);

          
        }
        else
        {

            mPressed = false;
            // Assignments run right to left: mTargetPos takes mValidPos, last set on press, then
            // target moves there, so a release snaps the object back to where the press began.
            mValidPos = target.position = mTargetPos = mValidPos;
        }
    }

    void OnDrag(Vector2 delta)
    {


        if (mPressed)
        {

            // BasedOnDelta lets NGUI decide from how far the touch moved whether the release still
            // counts as a click.
            UICamera.currentTouch.clickNotification = UICamera.ClickNotification.BasedOnDelta;

            Ray ray = mCam.ScreenPointToRay(UICamera.currentTouch.pos);
            float dist = 0f;

            if (mPlane.Raycast(ray, out dist))
            {
                // The hit point is shifted 0.2 down and 2 along -z, e.g. a hit at (1, 2, 0) places
                // the object at (1, 1.8, -2).
                mTargetPos = ray.GetPoint(dist) + new Vector3(0f, -0.2f, -2f);
                UpdateTargetPos();
            }


        }

    }

    void UpdateTargetPos()
    {
       
            target.position = mTargetPos;

    }

}
