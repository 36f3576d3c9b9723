/*
 * On back press, calls the attached SceneLoader's JustLoadScene with 0.
 */
using UnityEngine;

public class LevelsListBackHandler : BackHandler {

	protected override void HandleBackPressed()
	{
        gameObject.GetComponent<SceneLoader>().JustLoadScene(0);
	}
}
