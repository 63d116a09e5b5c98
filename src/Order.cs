/*
 * Holds an order as one ingredient list per slot, each slot shaped by its template's valid
 * ingredients and count limits. Ingredients go into the first slot that fits, or Randomize
 * generates them. Sort then puts each slot in template order, so Compare can check two orders slot
 * by slot and position by position.
 */
using System.Collections.Generic;

/// <summary>
/// Two orders match when, after Sort, every slot holds the same ingredients.
/// </summary>
public class Order : IOrder
{
    private readonly Slot[] m_slots;

    public Order(OrderTemplate template)
    {
        IIngredientSlot[] templateSlots = template.IngredientSlots;
        // There is one slot per template slot, so orders built from the same template line up in
        // Compare. The cast throws InvalidCastException for any template slot that is not an
        // OrderTemplate.IngredientSlot.
        m_slots = new Slot[templateSlots.Length];
        for (int i = 0; i < templateSlots.Length; ++i)
        {
            m_slots[i] = new Slot((OrderTemplate.IngredientSlot)templateSlots[i]);
        }
    }

    public IIngredientSlot[] IngredientSlots
    {
        get { return m_slots; }
    }

    /// <summary>
    /// Goes into the first slot that takes it and is not full; false when none.
    /// </summary>
    public bool AddIngredient(Ingredient ingredient)
    {
        for (int i = 0; i < m_slots.Length; ++i)
        {
            Slot slot = m_slots[i];
            // Earlier slots fill first. Example: with two slots that both take cheese and a
            // MaxCount of 1, the first cheese goes to slot 0 and the second to slot 1.
            if (slot.content.Count < slot.template.MaxCount && System.Array.IndexOf(slot.template.ValidIngredients, ingredient) >= 0)
            {
                slot.content.Add(ingredient);
                return true;
            }
        }
        return false;
    }

    public void Clear()
    {
        for (int i = 0; i < m_slots.Length; ++i)
        {
            m_slots[i].content.Clear();
        }
    }

    /// <summary>
    /// Orders each slot as its template lists the ingredients, so the putting order does not matter.
    /// </summary>
    public void Sort()
    {
        for (int i = 0; i < m_slots.Length; ++i)
        {
            IIngredient[] valid = m_slots[i].template.ValidIngredients;
            // An ingredient missing from the template list gets index -1 and sorts before all the
            // others.
            m_slots[i].content.Sort((a, b) => System.Array.IndexOf(valid, a) - System.Array.IndexOf(valid, b));
        }
    }

    /// <summary>
    /// Fills each slot with MinCount to MaxCount of its ingredients whose recipe is unlocked.
    /// </summary>
    public void Randomize()
    {
        Clear();
        for (int i = 0; i < m_slots.Length; ++i)
        {
            Slot slot = m_slots[i];
            List<IIngredient> unlocked = new List<IIngredient>();
            foreach (IIngredient ingredient in slot.template.ValidIngredients)
            {
                RecipeBook book = RecipeBook.GetByIngredientId(ingredient.Id);
                if (book != null && book.IsUnlocked)
                {
                    unlocked.Add(ingredient);
                }
            }
            // The integer Random.Range excludes its upper bound, hence the +1; MinCount 1 and
            // MaxCount 3 give 1 to 3. A slot with no unlocked ingredients stays empty, and the
            // same ingredient can be picked more than once.
            int count = unlocked.Count > 0 ? UnityEngine.Random.Range(slot.template.MinCount, slot.template.MaxCount + 1) : 0;
            for (int n = 0; n < count; ++n)
            {
                slot.content.Add(unlocked[UnityEngine.Random.Range(0, unlocked.Count)]);
            }
        }
        Sort();
    }

    public bool Compare(IOrder other)
    {
        IIngredientSlot[] otherSlots = other.IngredientSlots;
        if (otherSlots.Length != m_slots.Length)
        {
            return false;
        }
        for (int i = 0; i < m_slots.Length; ++i)
        {
            // Content returns a copy, and ingredients are compared by reference. Unless both
            // orders are sorted, the same ingredients in a different order count as different.
            IIngredient[] mine = m_slots[i].Content;
            IIngredient[] theirs = otherSlots[i].Content;
            if (mine.Length != theirs.Length)
            {
                return false;
            }
            for (int n = 0; n < mine.Length; ++n)
            {
                if (mine[n] != theirs[n])
                {
                    return false;
                }
            }
        }
        return true;
    }

    public override string ToString()
    {
        List<string> ids = new List<string>();
        foreach (Slot slot in m_slots)
        {
            foreach (IIngredient ingredient in slot.content)
            {
                ids.Add(ingredient.Id);
            }
        }
        // Ids from all slots are joined by spaces with no mark between slots, for example "bread
        // cheese ham".
        return string.Join(" ", ids.ToArray());
    }

    private class Slot : IIngredientSlot
    {
        public readonly OrderTemplate.IngredientSlot template;
        public readonly List<IIngredient> content = new List<IIngredient>();

        public Slot(OrderTemplate.IngredientSlot template)
        {
            this.template = template;
        }

        public IIngredient[] Content
        {
            get { return content.ToArray(); }
        }

        public IIngredient[] ValidIngredients
        {
            get { return template.ValidIngredients; }
        }
    }
}
