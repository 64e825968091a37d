/*
 * Turns a parent transform toward the camera each frame and lets callers reset or destroy the
 * laser handler.
 */
using UnityEngine;

public class StartFiring : MonoBehaviour {
    public Transform parent;
    public Transform mainCamTransform;
    public LaserScopeCSharp laserHandler;

    public void StartLaser() {
        laserHandler.ResetTarget();
    }

    private void Update() {
        // Skipped while no camera transform is assigned.
        if(mainCamTransform) {
                parent.LookAt(mainCamTransform);
        }
    }

    public void TurnOffLaser() {
        Destroy(laserHandler.gameObject);
    }
}
