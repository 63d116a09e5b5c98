/*
 * Keeps the callback from a NotEnoughStaminaMessage while this dialog is enabled. On close, it
 * queues a ResumeGameMessage and runs that callback once if stamina is now above zero.
 */
using UnityEngine;
using System;

public class AddStaminaUI : UIDialogWindow
{
	Action m_callback;

	void OnEnable()
	{
		Mercury.Event.Messenger.Instance.Subscribe<NotEnoughStaminaMessage>(this.OnMessageReceived);
	}

	void OnDisable()
	{
		if(Mercury.Event.Messenger.Instance != null)
			Mercury.Event.Messenger.Instance.Unsubscribe<NotEnoughStaminaMessage>(this.OnMessageReceived);
	}

	protected override bool OnMessageReceived(Mercury.Event.BaseMessage message)
	{
		var msg =(NotEnoughStaminaMessage)message;
		m_callback = msg.callback;
		return base.OnMessageReceived(message);
	}

	public override void Deactivate()
	{
		base.Deactivate();

		Mercury.Event.Messenger.Instance.QueueMessage(ResumeGameMessage.Instance, 0);

		// After it runs, the callback is cleared so it cannot fire twice. With zero stamina it is
		// kept until another message replaces it.
		if(SaveGame.stamina > 0 && m_callback != null)
		{
			m_callback();
			m_callback = null;
		}
	}
}
