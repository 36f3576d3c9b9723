/*
 * Shows one herd entry: it copies a renderer's sprite and tint into the image and labels the
 * count, so 5 becomes "x5". Hide disables and deactivates the entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class WaveHerdInfo : MonoBehaviour {
    public Image image;
    public Text text;

    private void Start() {}

    public void SetInformation(SpriteRenderer spriteRenderer, int count) {
        image.sprite = spriteRenderer.sprite;
        image.color = spriteRenderer.color;
        text.text = "x" + count;
        this.enabled = true;
    }

    public void Hide() {
        this.enabled = false;
        gameObject.SetActive(false);
    }
}
