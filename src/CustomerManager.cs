/*
 * Schedules customer arrivals for a stage and spawns customers with random orders. SetData takes
 * the stage's spawn settings and the world's patience and tip upgrades, and Reset builds the list
 * of arrival times. Start hooks Update to the game update until Stop is called. Each spawn picks a
 * customer kind, prices a random order and hands it to a pooled customer object.
 */
using System.Collections.Generic;
using Mercury;
using UnityEngine;

/// <summary>
/// Arrivals: the first after firstDelay, then one every Interval until duration. At most
/// poolSize on screen; one comes early after maxEmptyTime without customers.
/// </summary>
public class CustomerManager
{
    private readonly CustomerView m_view;
    private readonly OrderTemplate m_template;
    private readonly float m_maxEmptyTime;
    private readonly List<float> m_arrivals = new List<float>();

    private Spawn m_spawn;
    private int m_poolSize;
    private int m_patienceBonus;
    private int m_tipBonus;
    private float m_elapsed;
    private float m_emptyTime;

    public CustomerManager(CustomerView view, OrderTemplate template, float maxEmptyTime)
    {
        m_view = view;
        m_template = template;
        m_maxEmptyTime = maxEmptyTime;
    }

    public int CustomerOnQueue
    {
        get
        {
            int count = 0;
            // Reads the static list of active customers and skips those already leaving.
            foreach (CustomerBehavior customer in CustomerBehavior.customerList)
            {
                if (!customer.IsLeaving)
                {
                    ++count;
                }
            }
            return count;
        }
    }

    public bool HasMoreCustomer
    {
        get { return m_arrivals.Count > 0; }
    }

    public float Progress
    {
        get { return m_elapsed / m_spawn.duration; }
    }

    public int RemainingCustomer
    {
        get { return m_arrivals.Count; }
    }

    public float RemainingTime
    {
        get { return m_spawn.duration - m_elapsed; }
    }

    public void SetData(IStage stage, int poolSize)
    {
        m_spawn = stage.Spawn;
        m_poolSize = poolSize;
        World world = stage.World;
        // Without a world both bonuses are 0, so no scaling applies.
        m_patienceBonus = world != null ? UpgradedValue(world.GetPatienceUpgrade()) : 0;
        m_tipBonus = world != null ? UpgradedValue(world.GetBonusUpgrade()) : 0;
    }

    private static int UpgradedValue(IUpgradable upgrade)
    {
        return upgrade.GetUpgradedValue(upgrade.UpgradeLevel);
    }

    public void Reset()
    {
        Reset(0f);
    }

    /// <summary>
    /// Puts the clock at that share of the duration and draws the arrivals from there on.
    /// </summary>
    public void Reset(float completionRatio)
    {
        m_elapsed = completionRatio * m_spawn.duration;
        m_emptyTime = 0f;
        m_arrivals.Clear();
        // E.g. duration 60, firstDelay 2, Interval 5 and ratio 0.5 give elapsed 30 and arrivals at
        // 32, 37, 42, 47, 52 and 57.
        for (float time = m_elapsed + m_spawn.firstDelay; time < m_spawn.duration; time += m_spawn.Interval)
        {
            m_arrivals.Add(time);
        }
    }

    public void Start()
    {
        // Removing first keeps a repeated Start from subscribing twice.
        MercuryGame.Instance.onGameUpdate -= Update;
        MercuryGame.Instance.onGameUpdate += Update;
    }

    public void Stop()
    {
        MercuryGame.Instance.onGameUpdate -= Update;
    }

    private void Update(float dt)
    {
        m_elapsed = Mathf.Min(m_elapsed + dt, m_spawn.duration);
        // Any waiting customer resets the empty timer.
        m_emptyTime = CustomerOnQueue > 0 ? 0f : m_emptyTime + dt;
        if (m_elapsed >= m_spawn.duration)
        {
            // At the end, pending arrivals are dropped, so HasMoreCustomer turns false.
            m_arrivals.Clear();
        }
        else if (m_arrivals.Count > 0 && m_view.Count < m_poolSize && (m_elapsed >= m_arrivals[0] || m_emptyTime >= m_maxEmptyTime))
        {
            // An early spawn also takes the earliest pending time, so the total count of arrivals
            // stays the same.
            m_arrivals.RemoveAt(0);
            m_emptyTime = 0f;
            SpawnCustomer();
        }
    }

    private void SpawnCustomer()
    {
        string[] table = m_spawn.spawnTable;
        // The int Random.Range excludes its upper bound, so every table index can be picked.
        Customer customer = Customer.Get(table[Random.Range(0, table.Length)]);

        Order order = new Order(m_template);
        order.Randomize();
        int value = 0;
        foreach (IIngredientSlot slot in order.IngredientSlots)
        {
            foreach (IIngredient ingredient in slot.Content)
            {
                // Each ingredient adds its upgraded value at its current level.
                value += UpgradedValue((Ingredient)ingredient);
            }
        }
        // Integer math, and the tip bonus applies to the customer's payment only: value 30,
        // Payment 20 and tip 15 give 20 * 115 / 100 = 23, so 53 in all.
        int payment = value + customer.Payment * (100 + m_tipBonus) / 100;
        // Float division here: a patience of 10 with a bonus of 20 gives 12.
        float patience = customer.Patience * (100 + m_patienceBonus) / 100f;

        customer.Obtain().GetComponent<CustomerBehavior>().Init(order, patience, payment, m_view);
    }
}
