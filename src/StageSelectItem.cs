/*
 * One selectable stage button on the world map. Awake takes the stage id from the GameObject name.
 * StageSelectManager later supplies the display number, world map id, a separately created text
 * label and the lock or star state. OnPressed publishes a StageSelectedMessage, but only while the
 * stage is unlocked.
 */
using UnityEngine;
using UnityEngine.UI;
using Mercury.Event;

public class StageSelectItem : BaseStageSelectData
{
    public int DisplayID;

    [SerializeField]
    string stageID;

    [SerializeField]
    string worldMapID;

    [SerializeField]
    public Text text;

    [SerializeField]
    bool isUnlocked;
    Button selectButton;

    public Sprite Locked;
    public Sprite ZeroStar;
    public Sprite OneStar;
    public Sprite TwoStars;
    public Sprite ThreeStars;

    public override string StageID { get { return stageID; } set { stageID = value; } }
    public override string WorldMapID { get { return worldMapID; } set { worldMapID = value; } }

    public Image image;

    public int Stars;

	private void Awake()
    {
        selectButton = this.GetComponent<Button>();
        // Overrides the serialized value. Example: an object named "Stage_3" gives "stage_3",
        // which StageSelectManager splits to get display number 4.
        stageID = gameObject.name.ToLower();
        if (text == null)
        {
            text = this.GetComponentInChildren<Text>();
        }
        // Clips this button's rendering to the main camera's pixel rectangle.
        this.GetComponent<CanvasRenderer>().EnableRectClipping(Camera.main.pixelRect);
    }

    public void SetData(int displayID, string worldMapID)
    {
        this.DisplayID = displayID;
        text.text = string.Empty;
        this.WorldMapID = worldMapID;
    }

    public void SetText(Text instantiatedText)
    {
        text = instantiatedText;
    }

    /// <summary>
    /// A star count outside 0 to 3 leaves the previous sprite in place but still unlocks the button
    /// and shows its number.
    /// </summary>
    public void UnlockStage(int starCount)
    {
        Stars = starCount;
        isUnlocked = true;
        selectButton.interactable = true;
        switch (starCount)
        {
            case 0:
                image.sprite = ZeroStar;
                break;

            case 1:
                image.sprite = OneStar;
                break;

            case 2:
                image.sprite = TwoStars;
                break;

            case 3:
                image.sprite = ThreeStars;
                break;
        }
        text.text = DisplayID.ToString();
    }

    /// <summary>
    /// With canBuy set, the stage becomes selectable and looks like a zero-star stage. Otherwise it
    /// is disabled, shows the locked sprite and has an empty label.
    /// </summary>
    public void LockStage(bool canBuy)
    {
        if (canBuy)
        {
            isUnlocked = true;
            selectButton.interactable = true;
            image.sprite = ZeroStar;
            text.text = DisplayID.ToString();
        }
        else
        {
            isUnlocked = false;
            selectButton.interactable = false;
            image.sprite = Locked;
            text.text = string.Empty;
        }
    }

    /// <summary>
    /// Unity calls these when a renderer on this object enters or leaves any camera's view, and
    /// they toggle the label with it.
    /// </summary>
    void OnBecameVisible()
    {
        Debug.Log("Visible");
        text.gameObject.SetActive(true);
    }

    void OnBecameInvisible()
    {
        Debug.Log("Invisible");
        text.gameObject.SetActive(false);
    }

    public void OnPressed()
    {
        if (!isUnlocked)
            return;

        var message = new StageSelectedMessage();
        message.stageId = stageID;
        Messenger.Instance.TriggerMessage(message);
    }
}
