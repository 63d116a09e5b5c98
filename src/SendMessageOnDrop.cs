/*
 * Acts as a UI drop target. While something is dragged over it, the object grows to scaleOnEnter.
 * Dropping sends the attached MessageSender's message and restores scaleOnExit.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[RequireComponent(typeof(Mercury.Event.MessageSender))]
public class SendMessageOnDrop : MonoBehaviour, IDropHandler, IPointerEnterHandler, IPointerExitHandler
{
	public Mercury.Event.MessageSender messageSender;

	public Vector3 scaleOnEnter;
	public Vector3 scaleOnExit;

	public void OnDrop(PointerEventData data)
	{
		// Only pointer events that carry a dragged object count.
		if (data.pointerDrag != null)
		{
			messageSender.Send();
			transform.localScale = scaleOnExit;
		}
	}

	public void OnPointerEnter(PointerEventData data)
	{
		if (data.pointerDrag != null)
		{
			transform.localScale = scaleOnEnter;
		}
	}

	public void OnPointerExit(PointerEventData data)
	{
		if (data.pointerDrag != null)
		{
			transform.localScale = scaleOnExit;
		}
	}
}
