using UnityEngine;

/// <summary>
/// An enemy drone. Enabled when the level starts, it flies toward the player, and within
/// catchDistance its camera has caught him.
/// </summary>
public class Drone : MonoBehaviour
{
    public delegate void DroneCameraCaught();
    public static event DroneCameraCaught OnDroneCameraCaught;

    public Transform player;
    public float speed = 2f;
    public float catchDistance = 5f;

    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, player.position, speed * Time.deltaTime);
        if (Vector3.Distance(transform.position, player.position) <= catchDistance)
        {
            enabled = false;
            if (OnDroneCameraCaught != null) OnDroneCameraCaught();
        }
    }

    public void AfterSlowMotionBulletHit()
    {
        GetComponent<ExplosiveObject>().Explode();
    }
}
