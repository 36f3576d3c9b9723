/*
 * Wave progress bar that grows along x. A reset sets the x scale to zero and the step to 67
 * divided by the wave's enemy count, and each UpdateProgress adds one step.
 */
using UnityEngine;

public class WaveProgress : MonoBehaviour {
    private float totalEnemiesInWave;
    private float maxScale;
    private float deltaScale;

    public void ResetProgressForNextWave(int enemiesInWave) {
        this.gameObject.SetActive (true);
        maxScale = 67f;
        totalEnemiesInWave = enemiesInWave;
        // With 10 enemies the step is 6.7, so ten updates reach 67; this is float division, so 0
        // enemies gives an infinite step.
        deltaScale = maxScale / totalEnemiesInWave;

        Vector3 scale = this.gameObject.transform.localScale;
        scale.x = 0;

        this.gameObject.transform.localScale = scale;
    }

    public void UpdateProgress() {
        Vector3 scale = this.gameObject.transform.localScale;
        scale.x += deltaScale;

        this.gameObject.transform.localScale = scale;
    }
}
