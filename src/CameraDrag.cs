using UnityEngine;

public class CameraDrag : MonoBehaviour
{

    private Vector3 dragOrigin;	//Initial position of mouse
    /// <summary>
    /// These initializers are only defaults; the Inspector overrides them per instance.
    /// </summary>
    public float speed = 0.1f;
    public float dragSpeed = 2;

    public bool cameraDragging = true;
    //horizontal value of the left outer edge
    public float outerLeft = -1.5f;
    //horizontal value of the right outer edge
    public float outerRight = 1.5f;

    // Update is called once per frame
    void Update () {
	    
    }
}
