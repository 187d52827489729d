/*
 * Drives a button's Animator from pointer events: pressing sets the "pressed" bool and fires
 * "press", and leaving the button clears "pressed" and fires "release".
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonTrigger : EventTrigger
{

    public Animator anim;

    private void Start()
    {
        // Replaces any Animator assigned in the inspector with the one on this object.
        anim = GetComponent<Animator>();
    }

    public void SetTrigger(string trigger)
    {
        if (trigger == "press") anim.SetBool("pressed", true);
        else anim.SetBool("pressed", false);

        anim.SetTrigger(trigger);
    }

    public override void OnPointerDown(PointerEventData data)
    {
        SetTrigger("press");
    }

    public override void OnPointerExit(PointerEventData data)
    {
        SetTrigger("release");
    }
}
