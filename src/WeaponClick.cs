/*
 * Clicking a placed weapon makes it the game manager's selected unit; the manager is exposed for
 * other components.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class WeaponClick :MonoBehaviour, IPointerClickHandler{
	
	private GameManager manager;

	public void Start()
	{
		manager = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManager>();	
	}

	public GameManager GameManager
	{
		get
		{
			return manager;
		}
	}
	
	public void OnPointerClick(PointerEventData eventData)
	{	
		manager.SelectedUnit = gameObject;
	}
}
