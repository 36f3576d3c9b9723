/*
 * Component with empty Start and Update, so it has no effect.
 */
using UnityEngine;

public class PlayButtonController : MonoBehaviour {
	void Start () {
		
	}
	
	void Update () {
		
	}
}
