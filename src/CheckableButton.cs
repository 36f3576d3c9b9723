/*
 * Tracks a checked flag for a Button and shows newsprite as the image's override sprite while
 * checked, clearing the override otherwise; the sprite is refreshed on enable, after the
 * OnBeforeEnable hook, and again every frame.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public abstract class CheckableButton:MonoBehaviour
{
	public Sprite newsprite;
	private bool isChecked;
	private Button button;
	
	private void Awake()
	{
		button  = GetComponent<Button>();
	}
	
	void OnEnable () 
	{
		OnBeforeEnable();
		UpdateCheckedState();
	}
	
	private void Update()
	{
		UpdateCheckedState();	
	}
	
	protected virtual void UpdateCheckedState()
	{
		if (isChecked)
		{
			button.image.overrideSprite = newsprite;
		}
		else
		{
			button.image.overrideSprite = null;
		}
	}
	
	protected virtual void OnBeforeEnable()
	{
		
	}
	
	public bool IsChecked
	{
		get
		{
			return isChecked;
		}	
	}
	
	/// <summary>
	/// Only flips the flag; the sprite follows at the next Update or enable.
	/// </summary>
	public void SwitchCheckedState()
	{
		isChecked = !isChecked;
	}
	
	public void UnCheck()
	{
		isChecked = false;
	}
	
	public void Check()
	{
		isChecked = true;
	}
}
