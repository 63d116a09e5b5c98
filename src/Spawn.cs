/*
 * Loads spawn definitions from the "spawn" text asset into a static dictionary keyed by spawn_id,
 * filled lazily by the first Get. Each Spawn holds a duration, a first delay, interval bounds and
 * the spawn_table strings in their JSON order.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using Mercury.Util;

public class Spawn {
    private static Dictionary<string, Spawn> s_spawns;
    private static bool s_isInitialized;

    private readonly string m_id;
    public readonly float duration;
    public readonly float firstDelay;
    private readonly float m_minInterval;
    private readonly float m_maxInterval;
    public readonly string[] spawnTable;

    private Spawn(JSONObject data) {
        m_id = data["spawn_id"].str;
        duration = data["duration"].f;
        firstDelay = data["first_delay"].f;
        m_minInterval = data["min_interval"].f;
        m_maxInterval = data["max_interval"].f;

        JSONObject table = data["spawn_table"];
        spawnTable = new string[table.Count];
        for (int i=0; i<spawnTable.Length; i++) {
            spawnTable[i] = table[i].str;
        }
    }

    public static Spawn Get(string id) {
        if (!s_isInitialized) {
            Init();
        }

        Spawn ret = null;
        s_spawns.TryGetValue(id, out ret);
        return ret;
    }

    /// <summary>
    /// Builds a new dictionary on every call; a repeated spawn_id makes Dictionary.Add throw before
    /// the flag is set, so the next Get calls Init again.
    /// </summary>
    public static void Init() {
        s_spawns = new Dictionary<string, Spawn>();
        var data = ResourceManager.Load<TextAsset>("spawn");
        var json = new JSONObject(data.text);
        for (int i = 0; i < json.Count; ++i) {
            var entry = new Spawn(json[i]);
            s_spawns.Add(entry.Id, entry);
        }
        s_isInitialized = true;
    }

    public string Id { get { return m_id; } }
    /// <summary>
    /// Each read draws a new random value between the two bounds, so callers must keep it if they
    /// need one interval twice.
    /// </summary>
    public float Interval { get { return UnityEngine.Random.Range(m_minInterval, m_maxInterval); } }
}
