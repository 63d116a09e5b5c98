/*
 * Loads special stage definitions from the "challenge_stage" text asset into an id dictionary and
 * a list that keeps asset order, both filled lazily by the first Get or GetAll. Each stage
 * resolves its result, spawn, order template, sprites and game mode by id when the property is
 * read, and builds its optional validator by reflection from a type name plus JSON arguments.
 * Cooldown state lives in ObscuredPrefs under the stage id plus "_last": AddPlayCount stamps the
 * current Unix time, RemainingCooldown and Status read it, and the FastForwardCD overloads move it
 * back.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using Mercury;
using Mercury.Util;

using CodeStage.AntiCheat.ObscuredTypes;

public class SpecialStage : IStage {
    private static Dictionary<string, SpecialStage> s_stages;
    private static SpecialStage[] s_stageList;
    private static bool s_isInitialized;

    private readonly string m_stageId;

    // stage information
    private readonly string m_name;

    // leaderboard
    private readonly string m_leaderbordId;

    // cooldown
    private readonly float m_cd;

    // result
    private readonly string m_challengeId;

    // limited time
    private readonly double m_validityStart;
    private readonly double m_validityEnd;

    // validity checker
    private readonly Type m_validator;
    /// <summary>
    /// Constructor arguments for m_validator in validator_param order; JSON numbers arrive as
    /// double, so they only match constructor parameters of that type.
    /// </summary>
    private readonly object[] m_validatorParam;
    private IStageValidator m_additionalValidator;

    // additional content
    private readonly string m_bundleId;
    
    private readonly string m_tvTransitionAtlasString;
    private readonly string m_tvTransitionImgString;

    private readonly string[] m_tvContentAtlasStrings;
    private readonly string[] m_tvContentImgStrings;
        
    // stage content
    private readonly string m_orderId;
    private readonly string m_spawnId;
    private readonly string m_mode;
    
    // stage vitals
    private readonly float m_goal;
    private readonly float m_goal_0;
    private readonly float m_goal_1;
    private readonly float m_goal_2;

    private SpecialStage(JSONObject data) { 
        m_stageId  = data["stage_id"].str;

        // name
        m_name  = data["name"].str;

        // leaderboard
        m_leaderbordId  = data["leaderboard_id"].str;

        // cooldown
        m_cd = data["cooldown"].f;
    
        // challenge result
        m_challengeId  = data["challenge_id"].str;

        // validity
        m_validityStart = data["validity_start"].n;
        m_validityEnd = data["validity_end"].n;

        // validity checker
        m_validator = Type.GetType(data["validator"].str);
        var validatorParam = data["validator_param"];
        m_validatorParam = new object[validatorParam.Count];
        for (int i=0; i<validatorParam.Count; ++i) {
            // Strings, booleans and numbers keep their value; any other JSON type becomes a null
            // argument.
            switch (validatorParam[i].type) {
            case JSONObject.Type.STRING:
                m_validatorParam[i] = validatorParam[i].str;
                break;
            case JSONObject.Type.BOOL:
                m_validatorParam[i] = validatorParam[i].b;
                break;
            case JSONObject.Type.NUMBER:
                m_validatorParam[i] = validatorParam[i].n;
                break;
            default:
                m_validatorParam[i] = null;
                break;
            }
        }

        // bundle id
        m_bundleId = data["bundle_id"].str;

        // content
        var content = data["tv_content"];
        // The first tv_content entry is the transition sprite written as "atlas.image":
        // "atlasA.img1" gives atlas "atlasA" and image "img1", and further dotted parts are
        // ignored.
        var token = content[0].str.Split(new char[] { '.' });
        m_tvTransitionAtlasString = token[0];
        m_tvTransitionImgString = token[1];

        // The remaining entries become content sprites, so these arrays are one shorter than
        // tv_content; three entries give two content sprites, and content[0] requires at least one
        // entry.
        m_tvContentAtlasStrings = new string[content.Count - 1];
        m_tvContentImgStrings = new string[content.Count - 1];
        
        for (int i = 0; i < content.Count - 1; ++i) {
            token = content[i + 1].str.Split(new char[] { '.' });
            m_tvContentAtlasStrings[i] = token[0];
            m_tvContentImgStrings[i] = token[1];
        }
        
        // order info
        m_orderId = data["food_id"].str;

        // spawn
        m_spawnId = data["spawn_id"].str;

        // gamemode
        m_mode = data["mode"].str;

        // vitals
        m_goal = data["goal"].f;
        m_goal_0 = data["goal_0"].f;
        m_goal_1 = data["goal_1"].f;
        m_goal_2 = data["goal_2"].f;
    }
    
    public static SpecialStage Get(string id) {
        if (!s_isInitialized) {
            Init();
        }
        
        SpecialStage ret = null;
        s_stages.TryGetValue(id, out ret);
        return ret;
    }

    public static SpecialStage[] GetAll() {
        if (!s_isInitialized) {
            Init();
        }

        // Returns the shared array itself in asset order, so a caller that replaces an element
        // changes it for every later caller.
        return s_stageList;
    }
    
    /// <summary>
    /// Replaces both collections on every call; a duplicate stage_id makes Dictionary.Add throw
    /// before the flag is set, so the next Get or GetAll calls Init again.
    /// </summary>
    public static void Init() {
        var data = ResourceManager.Load<TextAsset>("challenge_stage");
        var json = new JSONObject(data.text);

        s_stages = new Dictionary<string, SpecialStage>();
        s_stageList = new SpecialStage[json.Count];

        for (int i = 0; i < json.Count; ++i) {
            var entry = new SpecialStage(json[i]);
            s_stages.Add(entry.Id, entry);

            s_stageList[i] = entry;
        }
        s_isInitialized = true;
    }

    public string Id { get { return m_stageId; } }

    public string Name { get { return m_name; } }
    
    public string LeaderboardId { get { return m_leaderbordId; } }

    public float Cooldown { get { return m_cd; } }

    public float RemainingCooldown {
        get {
            double last = ObscuredPrefs.GetDouble(m_stageId+"_last", 0);
            double curr = TimeUtil.CurrentUnix;
            // Cooldown minus seconds elapsed since the stamp: cooldown 3600, stamp 1000 and now
            // 1600 leave 3000; the value turns negative once the cooldown has passed, and with no
            // stamp the default 0 counts the whole Unix time as elapsed.
            return (float) (m_cd - (curr - last));
        }
    }

    public SpecialStageResult Result { get { return SpecialStageResult.Get(m_challengeId); } }

    public bool IsValid { 
        get {
            var curr = TimeUtil.CurrentUnix;
            // Both ends are inclusive, so the stage is valid at exactly its start and end times.
            return m_validityStart <= curr && m_validityEnd >= curr;
        }
    }
    public double RemainingTime {
        get {
            var curr = TimeUtil.CurrentUnix;            
            return m_validityEnd - curr;
        }
    }

    public IStageValidator AdditionalValidator { 
        get {
            // Built once by reflection and cached; with no resolved type this returns null, and an
            // instance that is not an IStageValidator leaves the cache null, so the next read
            // builds again.
            if (m_additionalValidator == null) {
                if (m_validator == null) {
                    return null;
                }
                var validatorInstance = Activator.CreateInstance(m_validator, m_validatorParam);
                m_additionalValidator = validatorInstance as IStageValidator;
            }
            return m_additionalValidator;
        }
    }

    public string Bundle { get { return m_bundleId; } }

    public Sprite TVTransition { get { return ResourceManager.LoadSpriteSlice(m_tvTransitionAtlasString, m_tvTransitionImgString); } }

    public Sprite[] TVContent {
        get {
            var ret = new Sprite[m_tvContentImgStrings.Length];
            for (int i = 0; i < m_tvContentImgStrings.Length; ++i) {
                ret[i] = ResourceManager.LoadSpriteSlice(m_tvContentAtlasStrings[i], m_tvContentImgStrings[i]);
            }
            return ret;
        }
    }

    public OrderTemplate OrderTemplate { get { return OrderTemplate.Get(m_orderId); } }

    public Spawn Spawn { get { return Spawn.Get(m_spawnId); } }

    public BaseGameMode GameMode { get { return ResourceManager.Load<BaseGameMode>(m_mode); } }

    public float Goal { get { return m_goal; } }
    public float Star1 { get { return m_goal_0; } }
    public float Star2 { get { return m_goal_1; } }
    public float Star3 { get { return m_goal_2; } }

    public int TotalStar {
        get {
            var score = Score;
            // Thresholds are checked from the highest down: with stars at 100, 200 and 300, a
            // score of 250 fails Star3, passes Star2 and yields 2.
            if (score >= Star3) return 3;
            if (score >= Star2) return 2;
            if (score >= Star1) return 1;
            return 0;
        }
    }

    public bool Status {
        get {
            double last = ObscuredPrefs.GetDouble(m_stageId+"_last", 0);
            double curr = TimeUtil.CurrentUnix;
            // Playable once the time since the stamp reaches the cooldown; without a stamp the
            // default 0 makes the elapsed time the full current Unix time.
            return (curr - last) >= m_cd;
        }
    }

    public int Score { get { return SaveGame.GetStageScore(m_stageId); } }
    public int PlayCount { get { return SaveGame.GetStagePlayCount(m_stageId); } }

    public void SubmitScore(int score, Action<bool> onSubmitSuccessCallback = null) {
        SocialAdapter.SubmitSpecialStageScore(m_stageId, score, onSubmitSuccessCallback);
    }

    /// <summary>
    /// Adds amount plays. It also restarts the cooldown by stamping the current time.
    /// </summary>
    public void AddPlayCount(int amount = 1) {
        SaveGame.AddStagePlayCount(m_stageId, amount);
        ObscuredPrefs.SetDouble(m_stageId+"_last", TimeUtil.CurrentUnix);
    }

    public void FastForwardCD() {
        double last = ObscuredPrefs.GetDouble(m_stageId+"_last", 0);
        // Moving the stamp back by one cooldown adds that much elapsed time: cooldown 3600, stamp
        // 1000 and now 1600 give a stamp of -2600 and 4200 elapsed, so Status becomes true.
        ObscuredPrefs.SetDouble(m_stageId+"_last", last-m_cd);
    }

    public void FastForwardCD(float amount) {
        double last = ObscuredPrefs.GetDouble(m_stageId+"_last", 0);
        // A negative amount moves the stamp forward and lengthens the wait.
        ObscuredPrefs.SetDouble(m_stageId+"_last", last-amount);
    }

    /// <summary>
    /// Special stages report no world, map id 0 and no neighbouring stages.
    /// </summary>
    public World World { get { return null; } }
    public int WorldMapId { get { return 0; } }
    public IStage NextStage { get { return null; } }
    public IStage PrevStage { get { return null; } }
}
