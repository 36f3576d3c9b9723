/*
 * Inherits all behavior and is shown only when its configured type is current.
 */
using UnityEngine;

public class BarriersPanelController : ChildActionPanelController {

}
