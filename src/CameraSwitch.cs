using UnityEngine;
using UnityEngine.UI;

// Utility Script for cycling between different cameras
public class CameraSwitch : MonoBehaviour
{
    public GameObject[] objects;

    // This is the currently used camera
    private int m_CurrentActiveObject;
	public Text text;

    private void OnEnable()
    {
		// objects must not be empty. This shows the name at index 0 but does not activate it.
		text.text = objects [m_CurrentActiveObject].name;
    }

	// used for camera switch button
    public void NextCamera()
    {

		// The index wraps after the last entry, so with 3 objects the cycle is 0→1→2→0.
		int nextactiveobject = m_CurrentActiveObject + 1 >= objects.Length ? 0 : m_CurrentActiveObject + 1;

        // switch off the camera that is active, switch on the new one:
        for (int i=0; i<objects.Length; i++)
        {
			objects[i].SetActive (i == nextactiveobject);
        }

		m_CurrentActiveObject = nextactiveobject;
		text.text = objects [m_CurrentActiveObject].name;
    }
}
