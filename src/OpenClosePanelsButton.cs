/*
 * Shows or hides a group of panels from a Button and flips the button image vertically on each
 * toggle to mark the state.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class OpenClosePanelsButton : MonoBehaviour
{	
	public GameObject[] panels;
	private bool isShown;
	private Button button;
	
	
	void Awake()
	{
		button = GetComponent<Button>();
	}
	

	void Start ()
	{
		isShown = true;
	}	

	
	private void UpdateSprite()
	{
		Vector3 scale = button.image.transform.localScale;
		scale.y *= -1;
		button.image.transform.localScale = scale;
	}
	
	public void TogglePanels()
	{
		// The flag is flipped before the loop, so the first toggle after Start sets every panel
		// inactive.
		SwitchCheckedState();
		foreach (var p in panels)
		{	
			p.SetActive(isShown);
		}	
		UpdateSprite();
	}
	
	public bool IsShowing
	{
		get
		{
			return isShown;
		}
	}
	
	private void SwitchCheckedState ()
	{
		isShown = !isShown;
	}
}
