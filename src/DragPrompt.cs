/*
 * Shows a looping drag hint. SetTarget places the prompt and drop surrogate, sizes and rotates the
 * arrow, and plays a time-scale-independent tween that moves the finger while growing the arrow.
 * ClearTarget undoes this and releases the tween.
 */
using UnityEngine;
using DaikonForge.Tween;

public class DragPrompt : MonoBehaviour
{
	public UIDragSurrogate dragSurrogate;
	public UIDropSurrogate dropSurrogate;
	public RectTransform arrow;
	public float arrowStepSize;
	public Animator animator;

	TweenGroup m_tween;

	public void SetTarget(Component dragSource, Component dropTarget, Vector2 srcPos, Vector2 dstPos)
	{
		transform.position = srcPos;
		dropSurrogate.transform.position = dstPos;

		// The arrow length is the position difference scaled by 100. With an arrowStepSize of 50,
		// a raw length of 130 floors to 100.
		var delta = (dstPos - srcPos) * 100;
		var dist = delta.magnitude;
		if(arrowStepSize > 0)
		{
			dist = Mathf.Floor(dist / arrowStepSize) * arrowStepSize;
		}
		arrow.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, dist);
		arrow.rotation = Quaternion.Euler(new Vector3(0, 0, Mathf.Atan2(delta.y, delta.x) * Mathf.Rad2Deg));

		dragSurrogate.SetTarget(dragSource);
		dropSurrogate.SetTarget(dropTarget);
		animator.SetTrigger("reset");

		var finger = transform.Find("Finger");
		// Auto-cleanup is off on the group so it keeps looping until ClearTarget releases it.
		m_tween = TweenGroup.Obtain()
			.SetMode(TweenGroupMode.Concurrent)
			.SetLoopType(TweenLoopType.Loop)
			.SetAutoCleanup(false)
			.AppendTween(
				finger.TweenPosition()
					.SetStartValue(srcPos)
					.SetEndValue(dstPos)
					.SetDuration(1.0f)
					.SetLoopType(TweenLoopType.Loop)
					.SetAutoCleanup(true),
				Tween<float>.Obtain()
					.SetStartValue(0)
					.SetEndValue(dist)
					.SetDuration(1.0f)
					.SetLoopType(TweenLoopType.Loop)
					.SetAutoCleanup(true)
					.OnExecute(currentValue => 
						arrow.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, currentValue)
					)	
			);
		m_tween
			.SetUpdateType(TweenUpdateType.TimeScaleIndependent)
			.Play();

	}

	public void ClearTarget()
	{
		dragSurrogate.ClearTarget();
		dropSurrogate.ClearTarget();

		var finger = transform.Find("Finger");

		finger.localPosition = Vector3.zero;

		animator.ResetTrigger("reset");
		animator.SetTrigger("clear");

		// This check lets ClearTarget run before SetTarget or twice in a row.
		if(m_tween != null)
		{
			m_tween.Release();
			m_tween = null;
		}
	}

}
