using UnityEngine;

public class UpdateRainPosition : MonoBehaviour {
	public GameObject rainObj;
	public GameObject rainCloseObj;
	
	public virtual void Start() {}
	/// <summary>
	/// Moves both rain objects to this object's x and z but keeps their own height, so rain follows
	/// the player horizontally.
	/// </summary>
	public virtual void Update () {
		if (rainObj) {
			var Vector = rainObj.transform.position;
			float x;
			Vector.x = x = gameObject.transform.position.x;
			rainObj.transform.position = Vector;
			Vector = rainObj.transform.position;
			float z;
			Vector.z = z = gameObject.transform.position.z;
			rainObj.transform.position = Vector;
		}
		
		if (rainCloseObj) {
			var Vector = rainCloseObj.transform.position;
			float x;
			Vector.x = x = gameObject.transform.position.x;
			rainCloseObj.transform.position = Vector;
			Vector = rainCloseObj.transform.position;
			float z;
			Vector.z = z = gameObject.transform.position.z;
			rainCloseObj.transform.position = Vector;
		}
	}
}
