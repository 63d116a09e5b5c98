/*
 * Loads order templates from the "order_template" text asset into a static table keyed by id. The
 * first call to Get runs Init. Calling Init again rebuilds the table from scratch. Each template
 * keeps a plate resource name and an array of ingredient slots built from its JSON. Each slot
 * resolves its ingredient ids through Ingredient.Get when the asset is loaded.
 */
using System.Collections.Generic;
using UnityEngine;
using Mercury.Util;

public class OrderTemplate
{
    private static Dictionary<string, OrderTemplate> s_templates;
    private static bool s_isInitialized;

    private readonly string m_id;
    private readonly string m_plateName;
    private readonly IIngredientSlot[] m_slots;

    private OrderTemplate(JSONObject data)
    {
        m_id = data["food_id"].str;
        m_plateName = data["plate"].str;

        var slots = data["slots"];
        m_slots = new IIngredientSlot[slots.Count];
        for (int i = 0; i < slots.Count; i++)
        {
            m_slots[i] = new IngredientSlot(slots[i]);
        }
    }

    #region Static

    public static OrderTemplate Get(string id)
    {
        if (!s_isInitialized)
        {
            Init();
        }

        OrderTemplate template = null;
        // On a miss TryGetValue leaves template null, so an unknown id returns null rather than
        // throwing.
        s_templates.TryGetValue(id, out template);
        return template;
    }

    public static void Init()
    {
        var data = ResourceManager.Load<TextAsset>("order_template");
        var json = new JSONObject(data.text);

        s_templates = new Dictionary<string, OrderTemplate>();
        for (int i = 0; i < json.Count; i++)
        {
            var template = new OrderTemplate(json[i]);
            // Add throws on a repeated "food_id", which stops Init before the flag is set, so the
            // next Get tries the whole load again.
            s_templates.Add(template.Id, template);
        }

        s_isInitialized = true;
    }

    #endregion

    public string Id
    {
        get { return m_id; }
    }

    public GameObject Plate
    {
        // The plate prefab is fetched through ResourceManager on every read, not stored here.
        get { return ResourceManager.Load<GameObject>(m_plateName); }
    }

    public IIngredientSlot[] IngredientSlots
    {
        // Returns the stored array itself, so a caller that writes into it changes the template.
        get { return m_slots; }
    }

    /// <summary>
    /// Its content is always empty.
    /// </summary>
    public class IngredientSlot : IIngredientSlot
    {
        /// <summary>
        /// A single zero-length array that every slot hands back as its Content.
        /// </summary>
        private static readonly IIngredient[] s_noContent = new IIngredient[0];

        private readonly IIngredient[] m_validIngredients;
        private readonly int m_minCount;
        private readonly int m_maxCount;

        public IngredientSlot(JSONObject data)
        {
            var ingredients = data["ingredients"];
            m_validIngredients = new IIngredient[ingredients.Count];
            for (int i = 0; i < ingredients.Count; i++)
            {
                m_validIngredients[i] = Ingredient.Get(ingredients[i].str);
            }
            // "min" and "max" are read as JSON integers and cast to int.
            m_minCount = (int) data["min"].i;
            m_maxCount = (int) data["max"].i;
        }

        public IIngredient[] ValidIngredients
        {
            get { return m_validIngredients; }
        }

        public IIngredient[] Content
        {
            get { return s_noContent; }
        }

        public int MinCount
        {
            get { return m_minCount; }
        }

        public int MaxCount
        {
            get { return m_maxCount; }
        }
    }
}
