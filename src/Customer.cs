/*
 * Loads customer kinds from the customer text asset into a static table keyed by id, and pools the
 * scene objects of each kind. Get fills the table on first use and returns null for an unknown id.
 * Obtain hands out an inactive pooled object or a new one made from the prefab. ClearPool destroys
 * every pooled object of every kind.
 */
using System.Collections.Generic;
using UnityEngine;
using Mercury.Util;

/// <summary>
/// Payment comes on top of the order's ingredients. Each kind pools the objects of its prefab.
/// </summary>
public class Customer
{
    private static Dictionary<string, Customer> s_customers;
    private static bool s_isInitialized;

    private readonly string m_id;
    private readonly string m_prefabName;
    private readonly float m_patience;
    private readonly int m_payment;
    private readonly List<GameObject> m_pool = new List<GameObject>();

    private Customer(JSONObject data)
    {
        m_id = data["customer_id"].str;
        m_prefabName = data["prefab"].str;
        m_patience = data["patience"].f;
        // Payment is read as a long and cut to int.
        m_payment = (int) data["payment"].i;
    }

    #region Static

    public static Customer Get(string id)
    {
        if (!s_isInitialized)
        {
            Init();
        }

        Customer customer = null;
        s_customers.TryGetValue(id, out customer);
        return customer;
    }

    public static void Init()
    {
        var data = ResourceManager.Load<TextAsset>("customer");
        var json = new JSONObject(data.text);

        s_customers = new Dictionary<string, Customer>();
        for (int i = 0; i < json.Count; i++)
        {
            var customer = new Customer(json[i]);
            s_customers.Add(customer.Id, customer);
        }

        s_isInitialized = true;
    }

    public static void ClearPool()
    {
        // Before the table exists there is no pool to clear.
        if (!s_isInitialized)
        {
            return;
        }

        foreach (var customer in s_customers.Values)
        {
            for (int i = 0; i < customer.m_pool.Count; i++)
            {
                // Objects destroyed elsewhere compare equal to null and are skipped.
                if (customer.m_pool[i] != null)
                {
                    Object.Destroy(customer.m_pool[i]);
                }
            }
            customer.m_pool.Clear();
        }
    }

    #endregion

    public string Id
    {
        get { return m_id; }
    }

    public GameObject Prefab
    {
        // Loaded on each read; Obtain reads it only when the pool has no free object.
        get { return ResourceManager.Load<GameObject>(m_prefabName); }
    }

    public float Patience
    {
        get { return m_patience; }
    }

    public int Payment
    {
        get { return m_payment; }
    }

    /// <summary>
    /// A deactivated object is back in the pool.
    /// </summary>
    public GameObject Obtain()
    {
        for (int i = 0; i < m_pool.Count; i++)
        {
            // Takes the first inactive live object in list order and activates it before returning
            // it.
            if (m_pool[i] != null && !m_pool[i].activeSelf)
            {
                m_pool[i].SetActive(true);
                return m_pool[i];
            }
        }

        // The new object is added active and counts as in use until it is deactivated.
        var customerObject = Object.Instantiate(Prefab);
        m_pool.Add(customerObject);
        return customerObject;
    }
}
