/*
 * Fills the start-game dialog for the selected stage while enabled: name, the three star score
 * goals, power-up prices and earned stars. It also loads the play and upgrade senders with
 * messages carrying that stage id. Power-up buttons are wired once in Start, and a failed purchase
 * opens a gold offer.
 */
using Mercury.Event;
using UnityEngine;
using UnityEngine.UI;

public class StartGameConfirmationDialog : MonoBehaviour
{
    public MessageSender playMessageSender;
    public MessageSender upgradeMessageSender;

    public Text StageNamePlay;

    public GameObject[] Stars;
    public ButtonPowerUpPair[] buyPowerUpBtns;

    [System.Serializable]
    public class ButtonPowerUpPair
    {
        public Button button;
        public PowerUps.PowerUpType type;

    }

    [Header("Star Goal")]
    public Text starScoreText1;
    public Text starScoreText2;
    public Text starScoreText3;

    public Text ochaPrice;
    public Text hourglassPrice;
    public Text botPrice;

    private void Start()
    {
        // pair is declared inside the loop so each listener captures its own entry. Capturing i
        // instead would read Length at click time and go out of range.
        for (int i = 0; i < buyPowerUpBtns.Length; i++)
        {
            ButtonPowerUpPair pair = buyPowerUpBtns[i];
            pair.button.AddOnClickListener(() =>
            {
                BuyPowerup(pair.type);
            });
        }
    }

    void OnEnable()
    {
        // Subscribed only while enabled, so a disabled dialog ignores selections.
        Messenger.Instance.Subscribe<StageSelectedMessage>(HandleStageSelected);
    }

    void OnDisable()
    {
        if (Messenger.Instance != null)
        {
            Messenger.Instance.Unsubscribe<StageSelectedMessage>(HandleStageSelected);
        }
    }

    bool HandleStageSelected(BaseMessage message)
    {
        var parsedMessage = ((StageSelectedMessage)message);

        var stageId = parsedMessage.stageId;

        Stage currentStageChapter = Stage.Get(stageId);

        StageNamePlay.text = currentStageChapter.Name;
        starScoreText1.text = currentStageChapter.Star1.ToString();
        starScoreText2.text = currentStageChapter.Star2.ToString();
        starScoreText3.text = currentStageChapter.Star3.ToString();

        // All three power-ups show the one gold price that PowerUps.Buy charges.
        ochaPrice.text = PowerUps.GOLD_PRICE.ToString();
        hourglassPrice.text = PowerUps.GOLD_PRICE.ToString();
        botPrice.text = PowerUps.GOLD_PRICE.ToString();

        // Replaces the messages held by both senders so they carry the newly selected stage id.
        PrepareMessage(parsedMessage);

        DisplayStars(currentStageChapter.TotalStar);
        return false;
    }
    /// <summary>
    /// Example: three star objects and starCount 2 turn on the first two and turn off the third. A
    /// count above Length shows them all.
    /// </summary>
    void DisplayStars(int starCount)
    {
        for (int i = 1; i <= Stars.Length; i++)
        {
            if (i <= starCount)
            {
                Stars[i - 1].SetActive(true);
            }
            else
            {
                Stars[i - 1].SetActive(false);
            }
        }
    }

    void PrepareMessage(StageSelectedMessage parsedMessage)
    {
        var message = new PlayStageMessage();
        message.stageId = parsedMessage.stageId;

        playMessageSender.messageToSend = message;

        UpgradeStageMessage upgradeMessage = new UpgradeStageMessage();
        upgradeMessage.stageId = parsedMessage.stageId;

        upgradeMessageSender.messageToSend = upgradeMessage;
    }

    void BuyPowerup(PowerUps.PowerUpType type)
    {
        var success = PowerUps.Buy(type);

        // Buy reports failure, and the gold offer is shown in its place.
        if (!success)
        {
            AnnouncementBroker.ShowOffer(IapItem.IAPItemType.GOLD);
        }
    }
}
