/*
 * Tints the attached SpriteRenderer with the level mask color at Start.
 */
using UnityEngine;

public class LevelMaskProps : MonoBehaviour {

    void Start()
    {
        GetComponent<SpriteRenderer>().color = ColorUtil.GetColorFromHex(ColorUtil.LEVEL_MASK);
    }
}
