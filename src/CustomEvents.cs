/*
 * A UnityEvent subclass that adds nothing beyond an empty constructor.
 */
using UnityEngine.Events;
public class CustomEvents : UnityEvent
{
    public CustomEvents()
    {   
    }       
}//END CLASS
