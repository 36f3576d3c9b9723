using UnityEngine;

/// <summary>
/// Matching arrays: counts[i] belongs to spriteRenderers[i].
/// </summary>
public class HerdCountInfo {
    public SpriteRenderer[] spriteRenderers;
    public int[] counts;

    public HerdCountInfo(SpriteRenderer[] spriteRenderers, int[] counts) {
        this.spriteRenderers = spriteRenderers;
        this.counts = counts;
    }
}
