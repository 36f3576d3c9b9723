/*
 * Inherits all behavior and is shown only when its configured type is current.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TowersPanelController : ChildActionPanelController {
}
