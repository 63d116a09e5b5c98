/*
 * Loads regular stage definitions from the "stage" text asset into a static dictionary on first
 * use and links them into a chain: each stage names its previous stage through buy_condition and
 * its next through next_stage, and Status opens a stage once the previous one has a positive
 * score. The world, spawn, order template, collection books, sprites and game mode are resolved by
 * id each time their property is read. Scores and play counts go through SaveGame, and SubmitScore
 * hands scores to SocialAdapter.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using Mercury;
using Mercury.Util;

public class Stage : IStage {
    private static Dictionary<string, Stage> s_stages;
    private static bool s_isInitialized;

    private readonly string m_stageId;
    private readonly string m_idStr;

    // parent world
    private readonly string m_worldId;

    // leaderboard
    private readonly string m_leaderbordId;
    
    // world map
    private readonly int m_worldMapId;
    
    // additional content
    private readonly string m_bundleId;
    private readonly string m_nextStageId;
    private readonly string m_prevStageId;
    
    private readonly string[] m_bookIds;
    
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

    private Stage(JSONObject data) { 
        m_stageId  = data["stage_id"].str;
        // Display number is the id from index 6 on, plus one: an id such as "stage_4" gives "5";
        // an id shorter than seven characters or with a non-numeric tail makes Substring or
        // int.Parse throw.
        m_idStr = (int.Parse(m_stageId.Substring(6))+1).ToString();

        // world
        m_worldId  = data["world_id"].str;

        // leaderboard
        m_leaderbordId  = data["leaderboard_id"].str;

        // world map
        m_worldMapId  = (int) data["world_map_id"].i;

        // requirement
        m_prevStageId  = data["buy_condition"].str;

        // bundle id
        m_bundleId = data["bundle_id"].str;

        // next stage id
        m_nextStageId = data["next_stage"].str;

        // books
        var books = data["book_id"];
        m_bookIds = new string[books.Count];
        for (int i = 0; i < books.Count; ++i) {
            m_bookIds[i] = books[i].str;
        }

        // content
        var content = data["tv_content"];
        // Same "atlas.image" format as special stages: the first tv_content entry is the
        // transition sprite and the rest fill the content arrays, which are one shorter than
        // tv_content.
        var token = content[0].str.Split(new char[] { '.' });
        m_tvTransitionAtlasString  = token[0];
        m_tvTransitionImgString  = token[1];

        m_tvContentAtlasStrings = new string[content.Count - 1];
        m_tvContentImgStrings = new string[content.Count - 1];
        
        for (int i = 0; i < content.Count - 1; ++i) {
            token = content[i + 1].str.Split(new char[] { '.' });
            m_tvContentAtlasStrings[i]  = token[0];
            m_tvContentImgStrings[i]  = token[1];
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
    
    public static Stage Get(string id) {
        if (!s_isInitialized) {
            Init();
        }
        
        Stage ret = null;
        s_stages.TryGetValue(id, out ret);
        return ret;
    }

    public static Stage[] GetAll() {
        if (!s_isInitialized) {
            Init();
        }
        // Builds a new array each call from the dictionary's enumeration, which does not promise
        // asset order.
        Stage[] ret = new Stage[s_stages.Count];
        int i = 0;
        foreach (var pair in s_stages) {
            ret[i] = pair.Value;
            ++i;
        }
        return ret;
    }

    public static List<Stage> GetByWorldId(string worldId) {
        if (!s_isInitialized) {
            Init();
        }
        List<Stage> ret = new List<Stage>();
        // Linear scan over every stage; the returned list is new and empty when no stage has that
        // world id.
        foreach (var val in s_stages.Values) {
            if (val.m_worldId.Equals(worldId)) {
                ret.Add(val);
            }
        }
        return ret;
    }

    /// <summary>
    /// A duplicate stage_id makes Dictionary.Add throw before the flag is set, so the next lookup
    /// runs Init again.
    /// </summary>
    public static void Init() {
        s_stages = new Dictionary<string, Stage>();

        var data = ResourceManager.Load<TextAsset>("stage");
        var json = new JSONObject(data.text);

        for (int i = 0; i < json.Count; ++i) {
            var entry = new Stage(json[i]);
            s_stages.Add(entry.Id, entry);
        }
        s_isInitialized = true;
    }

    public string Id { get { return m_stageId; } }

    /// <summary>
    /// Localized prefix followed by the one-based number built in the constructor.
    /// </summary>
    public string Name { get { return Localization.Get("ui.title.Stage") + m_idStr; } }

    public World World { get { return World.Get(m_worldId); } }

    public string LeaderboardId { get { return m_leaderbordId; } }

    public int WorldMapId { get { return m_worldMapId; } }

    public string Bundle { get { return m_bundleId; } }

    public IStage NextStage { 
        get {
            // An empty or missing next_stage ends the chain; an id with no loaded stage also
            // yields null through Get.
            if (String.IsNullOrEmpty(m_nextStageId)) {
                return null;
            }
            return Get(m_nextStageId);
        }
    }
    public IStage PrevStage {
        get {
            if (String.IsNullOrEmpty(m_prevStageId)) {
                return null;
            }
            return Get(m_prevStageId);
        }
    }
    
    public ICollectionBook[] BookToUnlock { 
        get {
            ICollectionBook[] ret = new ICollectionBook[m_bookIds.Length];
            for (int i = 0; i < m_bookIds.Length; ++i) {
                ICollectionBook book = null;
                // Each id is tried as a recipe book first and falls back to DummyCollectionBook
                // only when that returns null; results keep the book_id order.
                book = RecipeBook.Get(m_bookIds[i]);
                if (book == null) {
                    book = DummyCollectionBook.Get(m_bookIds[i]);
                }
                ret[i] = book;
            }
            return ret;
        }
    }
    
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
            // Highest threshold first: with stars at 100, 200 and 300, a score of 300 yields 3 and
            // 99 yields 0.
            if (score >= Star3) {
                return 3;
            } else if (score >= Star2) {
                return 2;
            } else if (score >= Star1) {
                return 1;
            } else {
                return 0;
            }
        }
    }

    public bool Status {
        get {
            // The first stage of a chain and a stage whose buy_condition names no loaded stage are
            // always open; otherwise any score above zero on the previous stage opens this one.
            if (String.IsNullOrEmpty(m_prevStageId)) return true;

            var previousStage = PrevStage;
            if (previousStage == null) {
                return true;
            }
            return previousStage.Score > 0;
        }
    }

    public int Score { get { return SaveGame.GetStageScore(m_stageId); } }
    public int PlayCount { get { return SaveGame.GetStagePlayCount(m_stageId); } }

    public void SubmitScore(int score, System.Action<bool> onSubmitSuccessCallback = null) {
        SocialAdapter.SubmitStageScore(m_stageId, score, onSubmitSuccessCallback);
    }

    /// <summary>
    /// Adds amount plays. Unlike special stages, there is no cooldown stamp.
    /// </summary>
    public void AddPlayCount(int amount = 1) {
        SaveGame.AddStagePlayCount(m_stageId, amount);
    }
}
