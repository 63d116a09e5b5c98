/*
 * Builds and resets the serving table UI for each order. Awake registers the single instance and
 * indexes the parallel containers, slots and images arrays by object name. A SetBackgroundMessage
 * restyles the table, cashier and clear button. A SetServingTableMessage replaces the plate,
 * clears every slot, then fills container art, collider, PutIngredientMessage and table art for
 * each unlocked ingredient whose SlotName matches a mapped name. Other code reads slot senders and
 * screen positions through the public getters, which use the same name maps. Pooled slot messages
 * are released whenever they are replaced or the table is destroyed.
 */
using UnityEngine;
using Mercury.Event;
using System.Collections.Generic;
using UnityEngine.UI;

public class ServingTable : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so Instance is null before the table wakes and after
    /// it is destroyed.
    /// </summary>
    private static ServingTable s_instance;

    public static ServingTable Instance { get { return s_instance; } }

    public GameObject ServingPlate { get { return m_plate; } }

    public Image table;
    public Image kasir;
    public Image clearBtn;
    public RectTransform plateRoot;
    public Image[] containers;
    public MessageSender[] slots;
    public Image[] images;

    /// <summary>
    /// Keyed by GameObject name; Dictionary.Add throws on a repeated name, so names within each
    /// array must be unique.
    /// </summary>
    private Dictionary<string, Image> m_containerMap;
    private Dictionary<string, MessageSender> m_senderMap;
    private Dictionary<string, Image> m_imageMap;

    private GameObject m_plate;

    private void Awake()
    {
        s_instance = this;

        Messenger.Instance.Subscribe<SetBackgroundMessage>(SetBackground);
        Messenger.Instance.Subscribe<SetServingTableMessage>(SetServingTable);

        m_containerMap = new Dictionary<string, Image>();
        m_senderMap = new Dictionary<string, MessageSender>();
        m_imageMap = new Dictionary<string, Image>();
        // All three arrays are walked with the containers index, so slots and images must be at
        // least as long as containers.
        for (int i = 0; i < containers.Length; ++i)
        {
            containers[i].sprite = null;
            slots[i].messageToSend = null;
            images[i].sprite = null;

            m_containerMap.Add(containers[i].name, containers[i]);
            m_senderMap.Add(slots[i].name, slots[i]);
            m_imageMap.Add(images[i].name, images[i]);
        }
    }

    private void OnDestroy()
    {
        s_instance = null;
        if (Messenger.Instance != null)
        {
            Messenger.Instance.Unsubscribe<SetBackgroundMessage>(SetBackground);
            Messenger.Instance.Unsubscribe<SetServingTableMessage>(SetServingTable);
        }

        // Releases every pooled message a slot still holds before the table goes away.
        for (int i = 0; i < slots.Length; ++i)
        {
            if (slots[i].messageToSend != null)
            {
                slots[i].messageToSend.Release();
                slots[i].messageToSend = null;
            }
        }
    }

    private bool SetBackground(BaseMessage msg)
    {
        SetBackgroundMessage bgMsg = (SetBackgroundMessage)msg;
        World w = bgMsg.world;
        table.sprite = w.Table;
        table.SetNativeSize();
        Sprite kasirSprite = w.Kasir;
        this.kasir.sprite = kasirSprite;
        clearBtn.sprite = w.ClearImage;
        clearBtn.SetNativeSize();

        this.kasir.SetNativeSize();
        this.kasir.rectTransform.pivot = Mercury.Helper.SpriteHelper.GetNormalizedPivot(kasirSprite);

        return false;
    }

    private bool SetServingTable(BaseMessage msg)
    {
        SetServingTableMessage setServingMessage = (SetServingTableMessage)msg;
        OrderTemplate orderTemplate = setServingMessage.orderTemplate;

        // create new plate
        if (m_plate != null)
        {
            // Destroy takes effect at the end of the frame, so the old plate briefly coexists with
            // the new one.
            Destroy(m_plate);
        }

        m_plate = (GameObject)Instantiate(orderTemplate.Plate);
        m_plate.transform.SetParent(plateRoot, false);
        // As first sibling, the plate draws behind the other children of plateRoot.
        m_plate.transform.SetAsFirstSibling();

		RectTransform plateTransformm = m_plate.transform as RectTransform;
		RectTransform templatePlateTransform = orderTemplate.Plate.transform as RectTransform;
		// The template's anchoredPosition is copied onto the instance after it is parented under
		// plateRoot.
		plateTransformm.anchoredPosition = templatePlateTransform.anchoredPosition;

        // reseting
        for (int i = 0; i < containers.Length; ++i)
        {
            containers[i].sprite = null;
            // Zero sizeDelta hides slots the new order does not use, because only slots that are
            // filled below get SetNativeSize.
            containers[i].rectTransform.sizeDelta = Vector2.zero;
            if (slots[i].messageToSend != null)
                slots[i].messageToSend.Release();
            slots[i].messageToSend = null;
            images[i].sprite = null;
            images[i].rectTransform.sizeDelta = Vector2.zero;
        }
        
        // Every slot was cleared above, so only ingredients of this template appear. An ingredient
        // whose recipe book is missing or locked leaves its slot empty.
        for (int i = 0; i < orderTemplate.IngredientSlots.Length; ++i)
        {
            IIngredientSlot slot = orderTemplate.IngredientSlots[i];
            foreach (IIngredient ingre_ in slot.ValidIngredients)
            {
                Ingredient ingredient = ingre_ as Ingredient;
                RecipeBook recipeBook = RecipeBook.GetByIngredientId(ingredient.Id);
                bool ingredientIsUnlocked = recipeBook != null && recipeBook.IsUnlocked;
                if (!ingredientIsUnlocked)
                {
                    continue;
                }

                // extract container, display it if exist
                Image imgContainer = null;
                // Ingredients that share a SlotName overwrite each other here; the last unlocked
                // one in template order wins.
                if (m_containerMap.TryGetValue(ingredient.SlotName, out imgContainer))
                {
                    Sprite containerSprite = ingredient.ContainerImage;
                    imgContainer.sprite = containerSprite;
                    imgContainer.SetNativeSize();
                    imgContainer.rectTransform.pivot = Mercury.Helper.SpriteHelper.GetNormalizedPivot(containerSprite);
                    BoxCollider2D imgCollider = imgContainer.GetComponent<BoxCollider2D>();
                    if (imgCollider == null)
                    {
                        // The collider is added on first use and reused by later orders.
                        imgCollider = imgContainer.gameObject.AddComponent<BoxCollider2D>();
                    }

                    // need to flip due to flipped object, need to add extra offset
                    if (setServingMessage.activeContainer)
                    {
                        // Size is the sprite size in pixels: bounds in units times pixelsPerUnit.
                        // For example, 1.28 x 0.64 units at 100 ppu gives 128 x 64. The offset
                        // moves the box from the pivot to the sprite centre: a pivot of (64, 0)
                        // gives (-64, 0) + (64, 32) = (0, 32), and then 15 is added to y.
                        Vector3 colliderSize = imgContainer.sprite.bounds.size * imgContainer.sprite.pixelsPerUnit;
                        Vector2 colliderOffset = imgContainer.sprite.pivot * -1f + new Vector2(colliderSize.x * 0.5f, colliderSize.y * 0.5f);

                        imgCollider.size = colliderSize;
                        imgCollider.offset = colliderOffset + new Vector2(0, 15);
                    }
                    else
                    {
                        // When containers are not active, the collider is kept but shrunk to zero
                        // size.
                        imgCollider.size = Vector2.zero;
                    }
                    
                }

                // extract sender, assign message
                MessageSender slotSender = null;
                if (m_senderMap.TryGetValue(ingredient.SlotName, out slotSender))
                {
                    // release the queued message
                    if (slotSender.messageToSend != null)
                        slotSender.messageToSend.Release();

                    // Each slot gets a fresh pooled message carrying the ingredient id, which the
                    // sender delivers when triggered.
                    PutIngredientMessage message = PutIngredientMessage.Obtain();
                    message.ingredientId = ingredient.Id;

                    slotSender.messageToSend = message;
                }

                // extract value holder, display it if exist
                Image imgRepresentative = null;
                if (m_imageMap.TryGetValue(ingredient.SlotName, out imgRepresentative))
                {
                    Sprite valueHolderSprite = ingredient.TableImage;
                    imgRepresentative.sprite = valueHolderSprite;
                    imgRepresentative.SetNativeSize();
                    imgRepresentative.rectTransform.pivot = Mercury.Helper.SpriteHelper.GetNormalizedPivot(valueHolderSprite);
                }
            }
        }

        // binding
        {
            // take first ingredient that has binding
            Sprite upperSprite = orderTemplate.IngredientSlots[0].ValidIngredients[0].Effect;
            // The plate prefab must carry an AbstractRecipeBinder. It preloads the texture region
            // of the Effect sprite of slot 0's first valid ingredient, whether or not that
            // ingredient is unlocked.
            AbstractRecipeBinder binder = m_plate.GetComponent<AbstractRecipeBinder>();
            binder.PreLoadMaterial(upperSprite.texture, upperSprite.textureRect);
        }
        
        return false;
    }
    
    /// <summary>
    /// Returns null when no slot has that name.
    /// </summary>
    public MessageSender GetSlotSender(string senderName)
    {
        MessageSender sender = null;
        m_senderMap.TryGetValue(senderName, out sender);
        return sender;
    }

    /// <summary>
    /// Shifts from the pivot to the rect centre, then adds world position scaled by the canvas
    /// referencePixelsPerUnit. Example: a 200 x 100 rect with pivot (0, 0) gives offset (0.5, 0.5),
    /// a shift of (100, 50).
    /// </summary>
    private Vector2 GetPosition(Image img)
    {
        // grid data
        Rect registeredData = img.rectTransform.rect;
        Vector2 pivotOffset = (img.rectTransform.pivot - new Vector2(0.5f, 0.5f)) * -1f;

        Vector3 imageLocalOffset = new Vector3(registeredData.width * pivotOffset.x, registeredData.height * pivotOffset.y, 0);
        imageLocalOffset += img.rectTransform.position * img.canvas.referencePixelsPerUnit;

        return imageLocalOffset;
    }

    /// <summary>
    /// Looks up the table image, not the sender, under senderName; an unknown name gives
    /// Vector2.zero.
    /// </summary>
    public Vector2 GetSlotPosition(string senderName)
    {
        Image img = null;
        if (m_imageMap.TryGetValue(senderName, out img))
        {
            return GetPosition(img);
        }
        return Vector2.zero;
    }

    public Vector2 GetClearButtonPosition()
    {
        return GetPosition(clearBtn);
    }
}
