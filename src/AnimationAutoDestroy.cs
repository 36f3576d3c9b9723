/*
 * Destroys this object once layer 0's current animation length plus delay seconds have passed.
 */
using UnityEngine;

public class AnimationAutoDestroy : MonoBehaviour
{
    public float delay;

    void Start ()
    {
        Destroy(gameObject, GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length + delay);
    }

}
