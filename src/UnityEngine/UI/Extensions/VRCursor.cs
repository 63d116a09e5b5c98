/*
 * Each frame the object moves to the scaled mouse position, publishes that position to
 * VRInputModule, and on a left click submits to the object of the last trigger collider it
 * entered.
 */
using UnityEngine;

namespace UnityEngine.UI.Extensions
{
    [AddComponentMenu("UI/Extensions/VR Cursor")]
    public class VRCursor : MonoBehaviour
    {

        public float xSens, ySens;
        Collider currentCollider;
        void Update()
        {
            Vector3 mousePos = new Vector3();
            // x and y are the screen mouse position scaled by the sensitivities, with y shifted
            // down by 1, and z is kept. For example, mouse (100, 200) at sensitivity 0.01 gives
            // (1, 1).
            mousePos.x = Input.mousePosition.x * xSens; mousePos.y = Input.mousePosition.y * ySens - 1f; mousePos.z = transform.position.z;
            transform.position = mousePos;
            VRInputModule.cursorPosition = transform.position;
            // Clicks submit nothing when no collider is current.
            if (Input.GetMouseButtonDown(0) && currentCollider)
            {
                VRInputModule.PointerSubmit(currentCollider.gameObject);
            }
        }

        void OnTriggerEnter(Collider other)
        {

            VRInputModule.PointerEnter(other.gameObject);
            // A newly entered collider replaces the previous one, so the most recent entry is the
            // submit target.
            currentCollider = other;
        }

        void OnTriggerExit(Collider other)
        {
            VRInputModule.PointerExit(other.gameObject);
            currentCollider = null;
        }
    }
}
