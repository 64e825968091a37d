/*
 * Each frame, moves the two rain objects so their x and z match this object's while keeping their
 * own height, so the rain follows it horizontally.
 */
using UnityEngine;

public class UpdateRainPosition : MonoBehaviour {
	public GameObject rainObj;
	public GameObject rainCloseObj;
	
	public virtual void Start() {}
	public virtual void Update () {
		// Unassigned or destroyed objects test false in Unity and are skipped.
		if (rainObj) {
			var position = rainObj.transform.position;
			position.x = gameObject.transform.position.x;
			rainObj.transform.position = position;
			position = rainObj.transform.position;
			position.z = gameObject.transform.position.z;
			rainObj.transform.position = position;
		}
		
		if (rainCloseObj) {
			var position = rainCloseObj.transform.position;
			position.x = gameObject.transform.position.x;
			rainCloseObj.transform.position = position;
			position = rainCloseObj.transform.position;
			position.z = gameObject.transform.position.z;
			rainCloseObj.transform.position = position;
		}
	}
}
