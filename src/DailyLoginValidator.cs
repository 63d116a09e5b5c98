/*
 * Stores a claimed count and a last-claim time per sequence id in ObscuredPrefs. A reward at a
 * given position may be claimed only when it is next in line and nothing in the sequence was
 * claimed today.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Mercury.Util;

/// <summary>
/// A sequence is claimed in order, one a day; once all are claimed the next day starts it
/// again. A missed day does not reset it.
/// </summary>
public class DailyLoginValidator : IValidator
{
    private readonly string m_sequenceId;
    private readonly int m_position;
    private readonly int m_count;

    public DailyLoginValidator(string sequenceId, double position, double count)
    {
        m_sequenceId = sequenceId;
        // Positions are zero-based, so position 0 is claimable when nothing has been claimed.
        m_position = (int) position;
        m_count = (int) count;
    }

    private bool HasClaimedToday
    {
        get { return DailyValidator.IsToday(ObscuredPrefs.GetDouble(m_sequenceId + "_last_claim", 0)); }
    }

    private int ClaimedCount
    {
        get
        {
            int claimed = ObscuredPrefs.GetInt(m_sequenceId + "_claimed");
            // For example, with count 7, claimed 7 and the last claim made yesterday, this reads 0
            // and position 0 becomes valid again. On the day of the seventh claim it stays 7, so
            // every position reads AlreadyClaim.
            if (claimed >= m_count && !HasClaimedToday)
            {
                return 0;
            }
            return claimed;
        }
    }

    public RewardValidity CheckValidity(string id)
    {
        int claimed = ClaimedCount;
        if (m_position < claimed)
        {
            return RewardValidity.AlreadyClaim;
        }
        if (m_position == claimed && !HasClaimedToday)
        {
            return RewardValidity.ValidToClaim;
        }
        return RewardValidity.InvalidToClaim;
    }

    public void SaveClaimedState(string id)
    {
        // Builds on ClaimedCount rather than the stored value, so the first claim after a wrap
        // stores 1 and not 8.
        ObscuredPrefs.SetInt(m_sequenceId + "_claimed", ClaimedCount + 1);
        ObscuredPrefs.SetDouble(m_sequenceId + "_last_claim", TimeUtil.CurrentUnix);
    }
}
