using UnityEngine;


// This script main objective is to hide the Umbrella objet when the chicken colide with her
// The workarround to this is to animate the object, so the events of the animation will start the logic.
public class Umbrela : MonoBehaviour
{
    /// <summary>
    /// Called by an animation event, so the sprite is hidden at the right moment of the clip; the
    /// object and its collider stay active.
    /// </summary>
    public void AnimationEventTakeUmbrelaOff()
    {
        GetComponent<SpriteRenderer>().enabled = false;  // tira 
    }

}
