/*
 * Aims an AI laser at hit points parented to the main camera, which slowly converge. The laser
 * sweeps back and forth between the first two points. ResetTarget starts this once by detaching
 * the laser, showing the line and tweening every point toward the parent's origin. Update turns
 * the laser toward the current point each frame, except during slow motion. When the beam reaches
 * that point, Update switches to the other one. Once the first two points coincide, the static
 * OnCharacterDied event fires.
 */
using UnityEngine;

public class LaserScopeCSharp : MonoBehaviour
{
    public AI AIComponent;

    public Transform mainCamTransform;

    public Transform PlayerHitSpawnPoints;
    public Transform positionOfLaserHitting;

    public float laserLookAtTargetSpeed = 0.4f;
    public float playerDistance;
    public float PlayerHitSpawnPointsConvergeSpeed = 20;

    public Transform targetSpawnPoint;
    LineRenderer lineRenderer;

    bool rotation;
    bool isStarted = false;

    public delegate void CharacterDied();
    public static event CharacterDied OnCharacterDied;

    void Awake()
    {
        lineRenderer = transform.GetComponent<LineRenderer>();
        lineRenderer.enabled = false;
    }


    /// <summary>
    /// Guarded by isStarted, so repeated calls do nothing.
    /// </summary>
    public void ResetTarget()
    {
        if (isStarted == true) return;

        isStarted = true;

        // Unparenting keeps the laser fixed in the world while the camera carries the hit points.
        transform.parent = null;

        lineRenderer.enabled = true;

        PlayerHitSpawnPoints.parent = mainCamTransform;

        PlayerHitSpawnPoints.localEulerAngles = Vector3.zero;
        PlayerHitSpawnPoints.localPosition = positionOfLaserHitting.localPosition;

        // Random.Range with integers excludes the upper bound, so any child can be chosen; at
        // least one child is required.
        targetSpawnPoint = PlayerHitSpawnPoints.GetChild(UnityEngine.Random.Range(0, PlayerHitSpawnPoints.childCount)).transform;

        transform.LookAt(targetSpawnPoint.position);

        rotation = true;

        for (int i = 0; i < PlayerHitSpawnPoints.childCount; i++)
        {
            // Each child moves to local zero over PlayerHitSpawnPointsConvergeSpeed seconds (20 by
            // default), so despite the name a larger value means slower convergence.
            iTween.MoveTo(PlayerHitSpawnPoints.GetChild(i).gameObject, iTween.Hash("position", Vector3.zero,
                                                                                   "islocal", true,
                                                                                   "time", PlayerHitSpawnPointsConvergeSpeed,
                                                                                   "easetype", iTween.EaseType.linear));
        }
    }

    private void Update()
    {
        if (rotation == true && targetSpawnPoint && SessionManager.isSlowMotion == false)
        {
            Quaternion rot = Quaternion.LookRotation(targetSpawnPoint.position - transform.position);
            // Frame-rate dependent easing; at 60 fps and speed 0.4, each frame closes about 0.67%
            // of the remaining angle.
            transform.rotation = Quaternion.Slerp(transform.rotation, rot, Time.deltaTime * laserLookAtTargetSpeed);

            // Projects a point along the beam at the target's distance; the gap between that point
            // and the target measures how far off the aim is.
            Vector3 pos = transform.position + transform.forward * Vector3.Distance(transform.position, targetSpawnPoint.position);
            playerDistance = Vector3.Distance(pos, targetSpawnPoint.position);

            if (playerDistance <= 0.1f)
            {
                // A name containing "1" selects child 0; any other name selects child 1.
                if (targetSpawnPoint.name.Contains("1"))
                {
                    targetSpawnPoint = PlayerHitSpawnPoints.GetChild(0).transform;
                }
                else
                {
                    targetSpawnPoint = PlayerHitSpawnPoints.GetChild(1).transform;
                }


                // Requires at least two children and fires only once the tweens bring both to
                // exactly the same position.
                if (Vector3.Distance(PlayerHitSpawnPoints.GetChild(0).position, PlayerHitSpawnPoints.GetChild(1).position) == 0)
                {
                    if (OnCharacterDied != null) OnCharacterDied();
                }
            }
        }
    }
}
