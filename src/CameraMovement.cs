/*
 * Drags a map camera vertically with the mouse or the first touch, lets it coast after release,
 * and clamps it to the map. A press that does not hit a UI-layer raycast starts a drag through
 * HandleInput. While the button or touch stays down, LateUpdate follows the pointer. On release,
 * the last per-frame step decays as inertia. The vertical bounds come from the map rect and the
 * camera half-height cached in Start, so the map layout and the main camera must be ready by then.
 */
using Mercury;
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;

public class CameraMovement : MonoBehaviour
{
    private Vector3 ResetCamera;
    private Vector3 Origin;
    private Vector3 Diference;
    private Boolean Drag = false;
    public RectTransform mapReference;
    private float time;
    public bool underInertia = false;
    private Vector3 velocity;
    private RectTransform cameraFocus;
    private bool cameraFocused = false;
    private bool afterFirstUpdate = false;

    private float yLimit;
    private float center;
    private float cameraMaxY;

    public float upperLimit = 8f;
    public float lowerLimit = -9.7f;
    public float SmoothTime = 2f;

    private void Start()
    {
        cameraFocused = false;
        afterFirstUpdate = false;
        // Cached once; for example a centred rect 40 units tall gives max.y 20 and center 0, and
        // with a camera half-height of 5 the clamp range becomes -15 to 15.
        yLimit = mapReference.rect.max.y;
        center = mapReference.rect.center.y;
        cameraMaxY = Camera.main.Extents().y;
    }

    public void Init(Vector2 position)
    {
        Debug.Log("Set position = " + position.ToString());

        // The Vector2 converts with z 0; the clamp in the next LateUpdate resets x to the map's x
        // and z to -100.
        transform.position = position;
    }

    public void Init(RectTransform rect)
    {
        // Forces layout so the rect is current before its center is converted to world space.
        Canvas.ForceUpdateCanvases();
        transform.position = rect.TransformPoint(rect.rect.center);
    }



    private void LateUpdate()
    {
        if (Input.GetMouseButtonDown(0))
        {
            if (!isTouchingCanvasElement(Input.mousePosition))
            {
                Vector2 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                HandleInput(mousePos - (Vector2)Camera.main.transform.position, mousePos);
            }
        }
        else if (Input.GetMouseButton(0) && Drag)
        {
            Vector2 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            HandleInput(mousePos - (Vector2)Camera.main.transform.position, mousePos);
        }
        else if (Input.touches.Length > 0)
        {
            Touch touchTest = Input.GetTouch(0);

            if (touchTest.phase == TouchPhase.Began)
            {
                if(!isTouchingCanvasElement(touchTest.position))
                {
                    Vector2 mousePos = Camera.main.ScreenToWorldPoint(touchTest.position);
                    HandleInput(mousePos - (Vector2)Camera.main.transform.position, mousePos);
                }
            }
            else if(Drag)
            {
                Vector2 mousePos = Camera.main.ScreenToWorldPoint(touchTest.position);
                HandleInput(mousePos - (Vector2)Camera.main.transform.position, mousePos);
            }
        }
        else
        {
            Drag = false;
        }

        if (Drag)
        {
            // Origin is the world point first pressed and Diference is the pointer's current
            // offset from the camera, so subtracting keeps the pressed point under the pointer.
            var position = Origin - Diference;
            // The per-frame step is kept as velocity for the coasting phase after release.
            velocity = new Vector3(ResetCamera.x, position.y, ResetCamera.z) - transform.position;

            var newY = Mathf.Clamp(position.y, center - yLimit + cameraMaxY, center + yLimit - cameraMaxY);
            transform.position = new Vector3(ResetCamera.x, newY, ResetCamera.z);
        }
        else if (!Drag && underInertia && time <= SmoothTime)
        {
            transform.position += velocity;
            // Lerp clamps t to 0..1, so the first coasting frame keeps the full step and once time
            // reaches 1 the velocity is zero, before the default SmoothTime of 2 ends the phase.
            velocity = Vector3.Lerp(velocity, Vector3.zero, time);
            time += Time.smoothDeltaTime;
        }
        else
        {
            underInertia = false;
        }

        /// clamp
        {
            var position = transform.position;
            // Runs every frame whatever the drag state, and also pins x to the map and z to -100,
            // overriding the values set above.
            var newY = Mathf.Clamp(position.y, center - yLimit + cameraMaxY, center + yLimit - cameraMaxY);
            transform.position = new Vector3(mapReference.position.x, newY, -100);
        }
    }

    private void CameraPositionInitProcedure()
    {
        Canvas.ForceUpdateCanvases();

        if (!cameraFocused)
        {
            cameraFocused = true;
            
        }
    }

    private void HandleInput(Vector2 diff, Vector2 origin)
    {
        Diference = diff;
        // Only the first call of a press records Origin and restarts the inertia timer; later
        // calls just update the offset.
        if (Drag == false)
        {
            Drag = true;
            Origin = origin;

            underInertia = true;
            time = 0f;
        }
    }


    private bool isTouchingCanvasElement(Vector2 screenPos)
    {
        if (EventSystem.current == null) return false;

        bool retVal = false;

        PointerEventData ped = new PointerEventData(EventSystem.current);
        ped.position = screenPos;
        var raycastResults = new List<RaycastResult>();

       EventSystem.current.RaycastAll(ped, raycastResults); //  raycastResults is output here
        if( raycastResults.Count > 0){

            foreach(RaycastResult obj in raycastResults)
            {
                // NameToLayer returns -1 when no layer is named UI, so then no hit matches and the
                // press drags the map.
                if (obj.gameObject.layer == LayerMask.NameToLayer("UI"))
                {
                    retVal = true;
                    break;
                }
            }
        }

        return retVal;
    }
}
