using UnityEngine;

/// <summary>
/// A vehicle. Enabled when the level starts, it drives to its end point, if it has one, and raises
/// OnEnemyCarEscaped there.
/// </summary>
public class SimpleVehicle : MonoBehaviour
{
    public delegate void EnemyCarEscaped();
    public static event EnemyCarEscaped OnEnemyCarEscaped;

    public Transform endPoint;
    public float speed = 5f;

    void Update()
    {
        if (!endPoint) return;
        transform.position = Vector3.MoveTowards(transform.position, endPoint.position, speed * Time.deltaTime);
        if (Vector3.Distance(transform.position, endPoint.position) < 0.01f)
        {
            enabled = false;
            if (OnEnemyCarEscaped != null) OnEnemyCarEscaped();
        }
    }
}
