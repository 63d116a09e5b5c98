/*
 * Makes a UI element draggable that always snaps back. Start records its parent, sibling index,
 * position and canvas root. Dragging reparents it to the root at drag scale and makes it follow
 * the pointer plus dragOffset. Ending the drag, or a ResumeGameMessage, restores the recorded
 * layout.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ServingPlate : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
	public Vector3 scaleOnDrag;
	public Vector3 scaleOnNormal;
	public Vector3 dragOffset;
	
	private RectTransform m_rectTransform;
	private RectTransform m_originalParent;
	private RectTransform m_root;
	private int m_originalIndex;
	private Vector3 m_originalPos;
	private Graphic m_graphic;

	private void Start()
	{
		m_rectTransform = transform as RectTransform;
		m_originalParent = m_rectTransform.parent as RectTransform;
		m_root = GetComponentInParent<Canvas>().transform as RectTransform;
		m_originalIndex = m_rectTransform.GetSiblingIndex();
		m_originalPos = m_rectTransform.position;
		m_graphic = GetComponent<Graphic>();

		Mercury.Event.Messenger.Instance.Subscribe<ResumeGameMessage>(OnResumeGame);
	}

	private void OnDestroy()
	{
		if (Mercury.Event.Messenger.Instance != null)
		{
			Mercury.Event.Messenger.Instance.Unsubscribe<ResumeGameMessage>(OnResumeGame);
		}
	}

	private bool OnResumeGame(Mercury.Event.BaseMessage msg)
	{
		ResetPlate();
		return false;
	}

	private void SetDraggedPosition(PointerEventData eventData)
	{
		Vector3 globalMousePos;
		// Position changes only when the screen point maps onto the plate's plane; otherwise the
		// plate keeps its last position.
		if (RectTransformUtility.ScreenPointToWorldPointInRectangle(m_rectTransform, eventData.position, eventData.pressEventCamera, out globalMousePos))
		{
			m_rectTransform.position = globalMousePos + dragOffset;
		}
	}

	private void ResetPlate()
	{
		m_rectTransform.parent = m_originalParent;
		m_rectTransform.SetSiblingIndex(m_originalIndex);
		m_rectTransform.localScale = scaleOnNormal;
		m_rectTransform.position = m_originalPos;
		m_graphic.raycastTarget = true;
	}

	public void OnBeginDrag(PointerEventData eventData)
	{
		// Turning off raycasts lets the pointer reach drop targets under the plate while it is
		// dragged.
		m_graphic.raycastTarget = false;
		// Under the canvas root it becomes the last child, so it draws over the rest of the UI.
		m_rectTransform.parent = m_root;
		m_rectTransform.localScale = scaleOnDrag;
		SetDraggedPosition(eventData);
	}

	public void OnDrag(PointerEventData eventData)
	{
		SetDraggedPosition(eventData);
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		ResetPlate();
	}
}
