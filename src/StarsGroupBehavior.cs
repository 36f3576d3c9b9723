/*
 * Fills three child star images with lit or dimmed sprites from the list manager and then shows
 * the group; zero stars leave the group untouched.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarsGroupBehavior : MonoBehaviour {

    private GameObject[] starsItems;

    private void Start() {}

    public void ShowStarsIfNeeded(LevelsListManager listManager, int stars) {
        if (stars == 0) {
            return;
        }
        InitStarsArray();
        
        for (int i = 0; i < 3; i++) {
            // Star i is lit when i is below stars, so 2 stars light indices 0 and 1 and dim index
            // 2.
            var isEnabled = i <= stars - 1;
            var starSprite = isEnabled ? listManager.star : listManager.starDisabled;
            starsItems [i].gameObject.GetComponent<Image> ().sprite = starSprite;
        }

        gameObject.SetActive(true);
    }

    private void InitStarsArray() {
        starsItems = new GameObject[3];
        for (int i = 0; i < 3; i++) {
            starsItems [i] = transform.GetChild (i).gameObject;
        }
    }
}
