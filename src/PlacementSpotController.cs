/*
 * Empty placement spot: a click makes it the game manager's selected unit, and placing a weapon on
 * it destroys it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class PlacementSpotController :MonoBehaviour,IPointerClickHandler{
	
	private GameManager manager;

	public void Start()
	{
		manager = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManager>();	
	}

	
	public void OnPointerClick(PointerEventData eventData)
	{	
		manager.SelectedUnit = gameObject;
	}

	public void OnWeaponSetInThisSpot()
	{
		Destroy(gameObject);
	}
}
