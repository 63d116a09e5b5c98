/*
 * Loads challenge results from the "challenge_result" text asset into a static dictionary on first
 * Get; each holds an availability time, two image URL strings and its rewards. Each SpecialReward
 * reads its display data and builds, by reflection, a validator instance and a positional argument
 * array that GetRewardObject passes to the reward type's constructor.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SpecialStageResult {
    public class SpecialReward {
        private readonly string m_id;
        private readonly string m_name;
        private readonly string m_desc;
        private readonly string m_icon;
        private readonly int m_amount;

        private readonly Type m_type;
        private readonly object[] m_param;

        private readonly Type m_validatorType;
        private readonly object[] m_validatorParam;

        internal SpecialReward(JSONObject data) {
            m_id = data["reward_id"].str;
            m_name = data["name"].str;
            m_desc = data["desc"].str;
            m_icon = data["icon"].str;
            m_amount = (int) data["amount"].i;

            m_validatorType = Type.GetType(data["validator"].str);
            var validatorParam = data["validator_param"];
            m_validatorParam = new object[validatorParam.Count];
            for (int i=0; i<validatorParam.Count; ++i) {
                ExtractJsonValue(validatorParam[i], out m_validatorParam[i]);
            }

            m_type = Type.GetType(data["type"].str);
            var addParam = data["add_param"];
            // Argument layout: id, name, description, icon sprite and amount at 0 to 4, then the
            // add_param values, then the validator; two add_param entries give eight slots, with 5
            // and 6 from add_param and 7 the validator.
            m_param = new object[addParam.Count + 6];
            m_param[0] = m_id;
            m_param[1] = m_name;
            m_param[2] = m_desc;
            // Calls the Icon getter, which loads from m_icon, so m_icon has to be assigned above
            // this line.
            m_param[3] = Icon;
            m_param[4] = m_amount;
            for (int i=5; i<m_param.Length-1; ++i) {
                ExtractJsonValue(addParam[i-5], out m_param[i]);
            }

            // Created once per reward, so a validator type name that Type.GetType cannot resolve
            // makes construction fail, since Activator.CreateInstance rejects a null type.
            m_param[m_param.Length-1] = Activator.CreateInstance(m_validatorType, m_validatorParam);
        }

        public string Id { get { return m_id; } }
        public string Name { get { return m_name; } }
        public string Description { get { return m_desc; } }
        public Sprite Icon { get { return Mercury.Util.ResourceManager.Load<Sprite>(m_icon); } }
        public int Amount { get { return m_amount; } }

        /// <summary>
        /// Same mapping as the stage validator arguments: numbers become double and any other type
        /// becomes null.
        /// </summary>
        private void ExtractJsonValue(JSONObject json, out object variable) {
            switch (json.type) {
            case JSONObject.Type.STRING:
                variable = json.str;
                break;
            case JSONObject.Type.BOOL:
                variable = json.b;
                break;
            case JSONObject.Type.NUMBER:
                variable = json.n;
                break;
            default:
                variable = null;
                break;
            }
        }

        /// <summary>
        /// Creates a new reward object on every call from the same argument array, so all of them
        /// share the validator in the last slot; a type that does not implement IReward gives null.
        /// </summary>
        public IReward GetRewardObject() {
            var obj = Activator.CreateInstance(m_type, m_param);
            return obj as IReward;
        }
    }

    private static Dictionary<string, SpecialStageResult> s_results;
    private static bool s_isInitialized;

    private readonly string m_id;

    // availablitiy
    private readonly double m_availableAfter;

    // background/screenshot
    private readonly string m_imgUrlID;
    private readonly string m_imgUrlEN;
    
    // rewards
    private readonly SpecialReward[] m_rewards;

    private SpecialStageResult(JSONObject data) {
        m_id = data["challenge_id"].str;

        // background/screenshot
        m_availableAfter = data["available_after"].n;
        m_imgUrlID = data["img_url_id"].str;
        m_imgUrlEN = data["img_url_en"].str;

        // rewards
        var rewards = data["rewards"];
        m_rewards = new SpecialReward[rewards.Count];
        for (int i=0; i<rewards.Count; ++i) {
            m_rewards[i] = new SpecialReward(rewards[i]);
        }
    }

    public static SpecialStageResult Get(string id) {
        if (!s_isInitialized) {
            Init();
        }
        
        SpecialStageResult ret = null;
        s_results.TryGetValue(id, out ret);
        return ret;
    }

    /// <summary>
    /// A duplicate challenge_id makes Dictionary.Add throw before the flag is set, so the next Get
    /// runs Init again.
    /// </summary>
    public static void Init() {
        var data = Mercury.Util.ResourceManager.Load<TextAsset>("challenge_result");
        var json = new JSONObject(data.text);
        
        s_results = new Dictionary<string, SpecialStageResult>();
        
        for (int i = 0; i < json.Count; ++i) {
            var entry = new SpecialStageResult(json[i]);
            s_results.Add(entry.Id, entry);
        }
        s_isInitialized = true;
    }

    public string Id { get { return m_id; } }

    public bool IsAvailable { 
        get {
            var curr = Mercury.Util.TimeUtil.CurrentUnix;
            // Inclusive: the result becomes available at exactly the available_after time.
            return m_availableAfter <= curr;
        }
    }

    // background/screenshot
    public string ImgUrlID { get { return m_imgUrlID; } }
    public string ImgUrlEN { get { return m_imgUrlEN; } }
    
    // rewards
    public SpecialReward[] Rewards { get { return m_rewards; } }
}
