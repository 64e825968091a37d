using UnityEngine;

namespace UnityStandardAssets.SceneUtils
{
    // This simple script casts a ray from the mouse cursor into the
    // world, and places the object at the first hit. This is useful
    // for placing scene props such as tables, target points, etc.
    public class PlaceTargetWithMouse : MonoBehaviour
    {

		public GameObject setTargetOn;
        public float surfaceOffset = 1.5f;


        // Update is called once per frame
        private void Update()
        {
            if (!Input.GetMouseButtonDown(0))
            {
                return;
            }

            // This needs a camera tagged MainCamera.
            var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (!Physics.Raycast(ray, out hit))
            {
                return;
            }

            // The object lifts off the surface along its normal, 1.5 units by default.
            transform.position = hit.point + hit.normal*surfaceOffset;

			if (setTargetOn != null)
				setTargetOn.SendMessage ("SetTarget", transform);
    
        }


    }
}
