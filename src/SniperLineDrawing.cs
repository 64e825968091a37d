/*
 * Each frame, stretches a line renderer between two objects; at start, logs the world point under
 * the screen centre.
 */
using UnityEngine;

public class SniperLineDrawing : MonoBehaviour
{

    public GameObject gameObject1, gameObject2;
    public LineRenderer line;
	private Vector3 _centreInWorld = new Vector3();

	private void Start()
	{
		_centreInWorld = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width/2, Screen.height / 2, 0));
		Debug.Log("_centreInWorld" + _centreInWorld);
	}

    private void Update()
    {
        // When either end is unset, the line keeps its last positions.
        if (gameObject1 != null && gameObject2 != null)
        {
            line.SetPosition(0, gameObject1.transform.position);
            line.SetPosition(1, gameObject2.transform.position);
        }
    }
}
