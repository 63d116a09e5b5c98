/*
 * Drives one customer object from arrival to departure. Init resets its state and starts the entry
 * tween. When that tween finishes, the order text shows and patience starts draining in Update.
 * Serve, or running out of patience, makes it leave through the view with a pay or leave message.
 * While enabled it is in the static customerList and listens for wrong-order messages aimed at it.
 */
using System.Collections;
using System.Collections.Generic;
using DaikonForge.Tween;
using Mercury.Event;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Out of patience (or skipped), it leaves unserved with CustomerLeaveMessage.
/// </summary>
public class CustomerBehavior : MonoBehaviour
{
    /// <summary>
    /// Active customers, in the order they came.
    /// </summary>
    public static LinkedList<CustomerBehavior> customerList = new LinkedList<CustomerBehavior>();

    public Text orderText;
    public Image patienceBar;
    public GameObject wrongSign;
    public float wrongSignDuration;

    private Order m_order;
    private float m_patience;
    private float m_waited;
    private int m_payment;
    private bool m_isOrdering;
    private bool m_isLeaving;
    private CustomerView m_view;
    private TweenBase m_move;

    public bool IsOrdering
    {
        get { return m_isOrdering; }
    }

    public bool IsLeaving
    {
        get { return m_isLeaving; }
    }

    /// <summary>
    /// Null once the customer is served or leaves: it waits for no order then.
    /// </summary>
    public IOrder Order
    {
        get { return m_order; }
    }

    public float Progress
    {
        get { return m_waited / m_patience; }
    }

    private void Awake()
    {
        // The object's MessageSender will send a submit message that names this customer as its
        // target.
        SubmitOrderMessage submit = SubmitOrderMessage.Obtain();
        submit.targetToServe = this;
        GetComponent<MessageSender>().messageToSend = submit;
    }

    private void OnEnable()
    {
        customerList.AddLast(this);
        Messenger.Instance.Subscribe<WrongOrderMessage>(HandleWrongOrder);
    }

    private void OnDisable()
    {
        customerList.Remove(this);
        Messenger.Instance.Unsubscribe<WrongOrderMessage>(HandleWrongOrder);
        StopMove();
    }

    public void Init(Order order, float patience, int payment, CustomerView view)
    {
        m_order = order;
        m_patience = patience;
        m_payment = payment;
        m_view = view;
        m_waited = 0f;
        m_isOrdering = false;
        m_isLeaving = false;
        orderText.text = string.Empty;
        patienceBar.fillAmount = 1f;
        wrongSign.SetActive(false);
        // Patience does not drain during the entry tween; ordering starts in the tween's end
        // callback.
        m_move = view.Enter(this, t =>
        {
            m_isOrdering = true;
            orderText.text = m_order.ToString();
        });
    }

    private void Update()
    {
        if (m_isOrdering)
        {
            m_waited += Time.deltaTime;
            // E.g. a patience of 10 s with 2.5 s waited gives Progress 0.25 and a bar at 0.75.
            patienceBar.fillAmount = 1f - Progress;
            if (m_waited >= m_patience)
            {
                GoAway();
            }
        }
    }

    public void Serve()
    {
        // Leave runs first, so the order is already cleared when the pay message goes out.
        Leave(true);
        Messenger.Instance.TriggerMessage(new CustomerPayMessage { amount = m_payment });
    }

    public void GoAway()
    {
        // Guarded so a customer that is already leaving sends no second leave message.
        if (!m_isLeaving)
        {
            Leave(false);
            Messenger.Instance.TriggerMessage(new CustomerLeaveMessage());
        }
    }

    private void Leave(bool served)
    {
        m_isOrdering = false;
        m_isLeaving = true;
        m_order = null;
        orderText.text = string.Empty;
        // Releases the entry tween if it still runs, so the leave tween alone moves the customer.
        StopMove();
        m_move = m_view.Leave(this, served);
    }

    private void StopMove()
    {
        if (m_move != null)
        {
            m_move.Release();
            m_move = null;
        }
    }

    private bool HandleWrongOrder(BaseMessage msg)
    {
        // Every customer receives each wrong-order message; only the target shows the sign and
        // returns true.
        if (((WrongOrderMessage)msg).target != this)
        {
            return false;
        }
        StartCoroutine(ShowWrongSign());
        return true;
    }

    private IEnumerator ShowWrongSign()
    {
        wrongSign.SetActive(true);
        yield return new WaitForSeconds(wrongSignDuration);
        wrongSign.SetActive(false);
    }
}
