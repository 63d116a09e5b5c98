/*
 * Sets up the restaurant scene in two separate passes. RegisterPrefabs configures the two game
 * mode prefabs and registers the customer and plate prefabs. Build assembles the restaurant under
 * ui through BuildServingTable and BuildHud, then adds the closed revive, add-stamina and
 * collection-book windows. s_ingredients is shared by both helpers: its length sizes the serving
 * table's three slot arrays and sets how many ingredient upgrade buttons there are. Build must
 * create the background before BuildHud, because BuildHud finds the AC, FunStuff and TVSet images
 * by path under the restaurant.
 */
using Mercury.Event;
using Mercury.UI;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The restaurant under the world map, where the stages play: background and TV, the serving
/// table (a slot per ingredient, the clear button), the HUD: in play bound to UIContext with the
/// quit button, in upgrade mode the funds and upgrade buttons (the world's on the AC, fun stuff and
/// TV), and the button that quits to the map; the revive, add-stamina and collection-book dialogs;
/// and the prefabs a stage loads: the game modes' settings with the pause button (it comes and
/// goes with the game), the customers and the plate.
/// </summary>
public static class GameScene
{
    /// <summary>
    /// The order and count here matter. With eight names, the table gets eight containers, senders
    /// and images, and the upgrade view gets UpgradeIngredient1 to UpgradeIngredient8.
    /// </summary>
    private static readonly string[] s_ingredients = { "bread", "patty", "lettuce", "cheese", "tomato", "onion", "egg", "bacon" };

    /// <summary>
    /// Loads the NormalGameMode and PerfectGameMode prefabs, so they must already be registered.
    /// Prefabs.Register calls RegisterGameModes just before this.
    /// </summary>
    public static void RegisterPrefabs()
    {
        // SetUp gives both modes the same shared values and returns the mode typed as itself. Only
        // the field that belongs to that mode is set afterwards: revive time for normal, failure
        // count for perfect.
        SetUp(Resources.Load<NormalGameMode>("NormalGameMode")).reviveAddTime = 15f;
        SetUp(Resources.Load<PerfectGameMode>("PerfectGameMode")).maxFail = 3;

        // Makes four customer prefabs, Customer0 to Customer3, all built the same way.
        for (int i = 0; i < 4; i++)
        {
            GameObject customer = UIBuilder.Prefab("Customer" + i);
            customer.AddComponent<Image>();
            SendMessageOnDrop drop = customer.AddComponent<SendMessageOnDrop>();
            drop.messageSender = customer.GetComponent<MessageSender>();
            // On a drop target the customer grows to 110% in x and y, and scaleOnExit returns it
            // to normal size.
            drop.scaleOnEnter = new Vector3(1.1f, 1.1f, 1f);
            drop.scaleOnExit = Vector3.one;
            CustomerBehavior behavior = customer.AddComponent<CustomerBehavior>();
            behavior.orderText = UIBuilder.Text("Order", customer.transform, "");
            behavior.patienceBar = UIBuilder.Object<Image>("Patience", customer.transform);
            // wrongSign is the "X" text's GameObject, and wrongSignDuration is one second.
            behavior.wrongSign = UIBuilder.Text("Wrong", customer.transform, "X").gameObject;
            behavior.wrongSignDuration = 1f;
        }

        // The plate is dragged at 120% and returns to normal size. Its PlateRecipeBinder reads the
        // "displayed_receipt" key, and the Recipe text child starts empty.
        GameObject plate = UIBuilder.Prefab("BurgerPlate");
        plate.AddComponent<Image>();
        ServingPlate servingPlate = plate.AddComponent<ServingPlate>();
        servingPlate.scaleOnDrag = new Vector3(1.2f, 1.2f, 1f);
        servingPlate.scaleOnNormal = Vector3.one;
        plate.AddComponent<PlateRecipeBinder>().key = "displayed_receipt";
        UIBuilder.Text("Recipe", plate.transform, "");
    }

    /// <summary>
    /// Fills every shared JFCGameMode field with fixed values. It also gives the mode a Pause child
    /// that holds a button wired to OnBackButtonPressed. The pause button lives under the mode's
    /// own transform, so it exists only where the mode does.
    /// </summary>
    private static T SetUp<T>(T mode) where T : JFCGameMode
    {
        mode.min = -300f;
        mode.max = 300f;
        mode.xDelta = 100f;
        mode.yBase = 600f;
        mode.yDelta = 150f;
        mode.column = 3;
        mode.jumpDelta = 40f;
        mode.moveDuration = 0.5f;
        mode.poolSize = 3;
        mode.maxEmptyTime = 3f;
        mode.timeToChange = 0.7f;
        mode.changeDuration = 2f;
        mode.startGameDelay = 1f;
        mode.isRevivable = true;
        mode.moneySFX = "sfx_money";
        mode.clearSFX = "sfx_clear";
        mode.winSFX = "sfx_win";
        mode.loseSFX = "sfx_lose";
        mode.screenShotOffset = new Vector2(0f, 200f);
        mode.collectionNotificationDelay = 1f;
        SettingButtonBehaviour pause = UIBuilder.Object<SettingButtonBehaviour>("Pause", mode.transform);
        UIBuilder.Button("PauseButton", pause.transform, "Pause", pause.OnBackButtonPressed);
        return mode;
    }

    /// <summary>
    /// Builds everything under a single Restaurant object. TV and Background are separate children,
    /// and the background holds the day and night images plus the AC, FunStuff and TVSet images.
    /// </summary>
    public static void Build(Transform ui)
    {
        Transform restaurant = UIBuilder.Object("Restaurant", ui).transform;

        StageBackground background = UIBuilder.Object<StageBackground>("Background", restaurant);
        background.background = UIBuilder.Object<Image>("Day", background.transform);
        background.backgroundNight = UIBuilder.Object<Image>("Night", background.transform);
        background.funStuff = UIBuilder.Object<Image>("FunStuff", background.transform);
        background.ac = UIBuilder.Object<Image>("AC", background.transform);
        background.tv = UIBuilder.Object<Image>("TVSet", background.transform);
        TVContent tv = UIBuilder.Object<TVContent>("TV", restaurant);
        tv.screen = UIBuilder.Object<Image>("Screen", tv.transform);
        // The TV cycles on these timings: three seconds per screen, half a second of transition,
        // and alpha fades over one second down to 0.6.
        tv.screenDuration = 3f;
        tv.transitionDuration = 0.5f;
        tv.alphaDuration = 1f;
        tv.alphaLowLevel = 0.6f;

        // This must run after the Background block, because BuildHud looks up Background/AC,
        // Background/FunStuff and Background/TVSet under restaurant.
        BuildServingTable(restaurant);
        BuildHud(restaurant);
        // A bare "blocker" object that carries a NamedGameObject component.
        UIBuilder.Object("blocker", restaurant).AddComponent<NamedGameObject>();

        // Revive, AddStamina and CollectionBookNotification are built closed, and they sit
        // directly under ui rather than under the restaurant.
        ReviveUI revive = UIBuilder.Window<ReviveUI>("Revive", ui, false);
        Transform panel = revive.Dialog.transform;
        revive.HeartImage = UIBuilder.Object<Image>("Heart", panel);
        revive.displayTime = 5f;
        // The gold, video and continue buttons are kept as GameObjects on ReviveUI. "No thanks" is
        // wired to Close and is not stored.
        revive.reviveByGoldButton = UIBuilder.Button("ReviveGold", panel, "Revive (15 gold)", revive.ReviveWithGold).gameObject;
        revive.reviveByAdsButton = UIBuilder.Button("ReviveAds", panel, "Revive (video)", revive.ReviveWithAds).gameObject;
        revive.continueButton = UIBuilder.Button("Continue", panel, "Continue", revive.ContinueGame).gameObject;
        UIBuilder.Button("ReviveClose", panel, "No thanks", revive.Close);

        AddStaminaUI addStamina = UIBuilder.Window<AddStaminaUI>("AddStamina", ui, false);
        UIBuilder.Text("NoStamina", addStamina.Dialog.transform, "Not enough stamina");
        UIBuilder.Button("AddStaminaClose", addStamina.Dialog.transform, "Close", addStamina.Deactivate);

        CollectionBookNotificationUI book = UIBuilder.Window<CollectionBookNotificationUI>("CollectionBookNotification", ui, false);
        book.icon = UIBuilder.Object<Image>("Icon", book.Dialog.transform);
        book.collectionName = UIBuilder.Text("CollectionName", book.Dialog.transform, "");
        UIBuilder.Button("CollectionOK", book.Dialog.transform, "OK", book.Deactivate);
    }

    /// <summary>
    /// Builds the table with its fixed images, the clear button and the plate root. It then builds
    /// one container and one image per ingredient.
    /// </summary>
    private static void BuildServingTable(Transform restaurant)
    {
        ServingTable table = UIBuilder.Object<ServingTable>("ServingTable", restaurant);
        table.table = UIBuilder.Object<Image>("Table", table.transform);
        table.kasir = UIBuilder.Object<Image>("Kasir", table.transform);
        table.clearBtn = UIBuilder.Object<Image>("Clear", table.transform);
        // Sender turns the clear image into a button that sends the single shared
        // ClearIngredientMessage instance.
        Sender(table.clearBtn.gameObject).messageToSend = ClearIngredientMessage.Instance;
        table.plateRoot = UIBuilder.Object("PlateRoot", table.transform).GetComponent<RectTransform>();

        // Containers and TableImages are separate parents. Each ingredient therefore gets two
        // objects with the same name, for example "slot_bread" once under each parent.
        Transform containers = UIBuilder.Object("Containers", table.transform).transform;
        Transform images = UIBuilder.Object("TableImages", table.transform).transform;
        int count = s_ingredients.Length;
        table.containers = new Image[count];
        table.slots = new MessageSender[count];
        table.images = new Image[count];
        // Index i matches across containers, slots and images. Each slot is the MessageSender on
        // its own container, and its message is left unset here.
        for (int i = 0; i < count; i++)
        {
            string slotName = "slot_" + s_ingredients[i];
            table.containers[i] = UIBuilder.Object<Image>(slotName, containers);
            table.slots[i] = Sender(table.containers[i].gameObject);
            table.images[i] = UIBuilder.Object<Image>(slotName, images);
        }
    }

    /// <summary>
    /// A tap on the object sends its MessageSender's message.
    /// </summary>
    private static MessageSender Sender(GameObject target)
    {
        MessageSender sender = target.AddComponent<MessageSender>();
        target.AddComponent<Button>().onClick.AddListener(sender.Send);
        return sender;
    }

    /// <summary>
    /// The play HUD is bound to context keys and holds the last-order banner and the Quit control.
    /// The upgrade view starts hidden and holds the funds text and the upgrade buttons, while
    /// BackToMap sits outside both.
    /// </summary>
    private static void BuildHud(Transform restaurant)
    {
        InGameUI inGame = UIBuilder.Object<InGameUI>("HUD", restaurant);
        Transform hud = UIBuilder.Object("PlayHud", inGame.transform).transform;
        inGame.playHud = hud.gameObject;
        Bind(hud, "StageName", "stage_name", "{0}");
        Bind(hud, "Stamina", "stamina_global", "Stamina {0}");
        Bind(hud, "Money", "money", "Money {0}");
        // Under .NET composite formatting, {0:0} rounds to a whole number, so 12.6 shows as "Time
        // 13". {0:0%} multiplies by 100, so 0.25 shows as "Goal 25%".
        Bind(hud, "Time", "game_timer", "Time {0:0}");
        Bind(hud, "Goal", "game_goal_progress", "Goal {0:0%}");
        Bind(hud, "CustomersLeft", "customer_remain", "Customers to come {0}");

        LastOrderBinder lastOrder = UIBuilder.Object<LastOrderBinder>("LastOrderBanner", hud);
        // The banner watches the same customer_remain key as the CustomersLeft text.
        lastOrder.key = "customer_remain";
        lastOrder.target = UIBuilder.Object<Image>("LastOrder", lastOrder.transform);
        UIBuilder.Text("LastOrderLabel", lastOrder.target.transform, "Last order!");
        // The banner moves from x -800 to x 800 on these timings: 0.3 s in, 1 s of stay, 0.3 s
        // out.
        lastOrder.inDuration = 0.3f;
        lastOrder.stayDuration = 1f;
        lastOrder.outDuration = 0.3f;
        lastOrder.start = new Vector2(-800f, 0f);
        lastOrder.end = new Vector2(800f, 0f);
        lastOrder.sfx = "sfx_last_order";

        // Quit is a text label that Sender turns into a button. Each click sends this one
        // QuitStageMessage instance.
        MessageSender quit = Sender(UIBuilder.Text("Quit", hud, "Quit").gameObject);
        quit.messageToSend = new QuitStageMessage();
        // Listeners run in the order added, so a click first sends the quit message and then
        // changes to the world map. The MainMenuManager is looked up once here, while the button
        // is built, so one must already exist when BuildHud runs.
        UIBuilder.Button("BackToMap", inGame.transform, "Map", quit.Send).onClick.AddListener(Object.FindObjectOfType<MainMenuManager>().ChangeToWorldMap);

        // Built inactive, with the funds shown in a format of two values: money, then gold.
        Transform upgradeView = UIBuilder.Object("UpgradeView", inGame.transform, false).transform;
        inGame.upgradeView = upgradeView.gameObject;
        inGame.funds = UIBuilder.Text("Funds", upgradeView, "");
        inGame.fundsFormat = "Money {0}  Gold {1}";
        inGame.ingredientButtons = new UpgradeButton[s_ingredients.Length];
        for (int i = 0; i < s_ingredients.Length; i++)
        {
            // Names are one-based, so index 0 becomes UpgradeIngredient1.
            inGame.ingredientButtons[i] = UpgradeButton("UpgradeIngredient" + (i + 1), upgradeView);
        }
        // These three buttons hang under the background images found by path. This is why Build
        // creates the background before calling BuildHud.
        inGame.patienceButton = UpgradeButton("UpgradePatience", restaurant.Find("Background/AC"));
        inGame.bonusButton = UpgradeButton("UpgradeBonus", restaurant.Find("Background/FunStuff"));
        inGame.bonusTimeButton = UpgradeButton("UpgradeBonusTime", restaurant.Find("Background/TVSet"));
    }

    /// <summary>
    /// Hidden until an upgrade mode names what it upgrades.
    /// </summary>
    private static UpgradeButton UpgradeButton(string name, Transform parent)
    {
        // The label is "" rather than null, so UIBuilder.Button still adds a Text component. The
        // next lines rely on that Text to serve as the button's label.
        Button button = UIBuilder.Button(name, parent, "", null);
        UpgradeButton upgrade = button.gameObject.AddComponent<UpgradeButton>();
        upgrade.icon = UIBuilder.Object<Image>("Icon", button.transform);
        upgrade.label = button.GetComponent<Text>();
        // The format takes six values, {0} to {5}.
        upgrade.format = "{0} Lv {1}/{2}: {3} money, {4} gold. {5}";
        button.onClick.AddListener(upgrade.Upgrade);
        // The click listener is attached before the object is deactivated.
        button.gameObject.SetActive(false);
        return upgrade;
    }

    /// <summary>
    /// Adds a ContextText to a new empty text under hud and gives it a context key and a format
    /// string.
    /// </summary>
    private static void Bind(Transform hud, string name, string key, string format)
    {
        ContextText binder = UIBuilder.Text(name, hud, "").gameObject.AddComponent<ContextText>();
        binder.key = key;
        binder.format = format;
    }
}
