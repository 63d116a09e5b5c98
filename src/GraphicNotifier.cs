/*
 * Turns EventSystem pointer down/up and drag begin/move/end callbacks into C# events. Each event
 * passes the Graphic on the same object, so one handler can serve many graphics and tell them
 * apart. RequireComponent makes sure there is a Graphic for Awake to cache.
 */
using System;

using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


[RequireComponent(typeof(Graphic))]
public class GraphicNotifier : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerDownHandler, IPointerUpHandler
{
  public event Action<Graphic, PointerEventData> onPointerDown;
  public event Action<Graphic, PointerEventData> onPointerUp;

  public event Action<Graphic, PointerEventData> onDrag;
  public event Action<Graphic, PointerEventData> onBeginDrag;
  public event Action<Graphic, PointerEventData> onEndDrag;

  /// <summary>
  /// Cached once in Awake and sent with every event as the sender.
  /// </summary>
  private Graphic m_targetGraphic;


  private void Awake()
  {
    m_targetGraphic = GetComponent<Graphic>();
  }

  #region IPointerDownHandler

  public void OnPointerDown(PointerEventData data)
  {
    // Every handler checks for subscribers first, because invoking an event with no subscribers
    // would throw a NullReferenceException.
    if (onPointerDown != null)
    {
      onPointerDown(m_targetGraphic, data);
    }
  }

  #endregion


  #region IPointerUpHandler

  public void OnPointerUp(PointerEventData data)
  {
    if (onPointerUp != null)
    {
      onPointerUp(m_targetGraphic, data);
    }
  }

  #endregion


  #region IDragHandler

  public void OnDrag(PointerEventData data)
  {
    if (onDrag != null)
      onDrag(m_targetGraphic, data);
  }

  #endregion


  
  #region IBeginDragHandler

  public void OnBeginDrag(PointerEventData data)
  {
    if (onBeginDrag != null)
      onBeginDrag(m_targetGraphic, data);
  }

  #endregion


  #region IEndDragHandler

  public void OnEndDrag(PointerEventData data)
  {
    if (onEndDrag != null)
      onEndDrag(m_targetGraphic, data);
  }

  #endregion
}
