/*
 * Builds all reward lists from the "rewards" text asset through reflection. Each entry's "type"
 * string and optional "validator" string are resolved with Type.GetType, and a constructor is then
 * picked by argument count. Init fills the static fields, and the star table is keyed by the JSON
 * object's own keys. RandomReward and GroupedReward get localized names and nested child rewards
 * built recursively through CreateAll. Other reward types receive the raw name and description
 * strings. All fields stay null until Init runs.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Mercury.Util;

/// <summary>
/// An entry names its reward and validator classes and their extra constructor arguments;
/// RandomReward and GroupedReward entries hold "rewards" with no validator.
/// </summary>
public static class Rewards
{
    public static IReward[] DailyLogin;
    public static IReward LuckyDraw;
    public static IReward[] VIPRewards;
    public static IReward[] CrossPromotions;
    public static Dictionary<string, IReward[]> StarRewards;
    public static IReward[] SpecialStageRewards;

    public static void Init()
    {
        var data = ResourceManager.Load<TextAsset>("rewards");
        var json = new JSONObject(data.text);

        DailyLogin = CreateAll(json["daily_login"]);
        LuckyDraw = Create(json["lucky_draw"]);
        VIPRewards = CreateAll(json["vip"]);
        CrossPromotions = CreateAll(json["cross_promotion"]);
        SpecialStageRewards = CreateAll(json["special_stage"]);

        var stars = json["star"];
        StarRewards = new Dictionary<string, IReward[]>();
        for (int i = 0; i < stars.Count; i++)
        {
            // keys[i] and stars[i] are read at the same index, so each key maps to the list stored
            // under it.
            StarRewards.Add(stars.keys[i], CreateAll(stars[i]));
        }
    }

    private static IReward[] CreateAll(JSONObject list)
    {
        var rewards = new IReward[list.Count];
        for (int i = 0; i < list.Count; i++)
        {
            rewards[i] = Create(list[i]);
        }
        return rewards;
    }

    private static IReward Create(JSONObject data)
    {
        string id = data["reward_id"].str;
        string name = GetString(data, "name");
        string desc = GetString(data, "desc");
        string iconName = GetString(data, "icon");
        // An empty or missing icon name gives a null sprite, with no load call.
        Sprite icon = string.IsNullOrEmpty(iconName) ? null : ResourceManager.Load<Sprite>(iconName);
        var addParam = data["add_param"];

        IValidator validator = null;
        string validatorName = GetString(data, "validator");
        if (!string.IsNullOrEmpty(validatorName))
        {
            // The validator's parameters form its whole argument list, so its class needs a
            // constructor with exactly that many parameters.
            validator = (IValidator) Construct(Type.GetType(validatorName), GetValues(data["validator_param"]));
        }

        Type type = Type.GetType(data["type"].str);
        if (type == typeof(RandomReward))
        {
            return new RandomReward(id, Localization.Get(name), Localization.Get(desc), icon, validator,
                CreateAll(data["rewards"]));
        }
        if (type == typeof(GroupedReward))
        {
            // The group mode is the first "add_param" string, parsed by enum name; a name that is
            // not in GroupMode makes Enum.Parse throw.
            var mode = (GroupedReward.GroupMode) Enum.Parse(typeof(GroupedReward.GroupMode), addParam[0].str);
            return new GroupedReward(id, Localization.Get(name), Localization.Get(desc), icon, validator, mode,
                CreateAll(data["rewards"]));
        }

        // Generic rewards get id, name, desc, icon and amount first, then each "add_param" value,
        // and last the validator if there is one. For example, two add_param values plus a
        // validator call a seven-parameter constructor.
        var args = new List<object> { id, name, desc, icon, (int) data["amount"].i };
        args.AddRange(GetValues(addParam));
        if (validator != null)
        {
            args.Add(validator);
        }
        return (IReward) Construct(type, args.ToArray());
    }

    private static string GetString(JSONObject data, string key)
    {
        var value = data[key];
        // A missing key gives null instead of throwing, so optional fields read as null.
        return value == null ? null : value.str;
    }

    /// <summary>
    /// Numbers come as double; a missing array gives none.
    /// </summary>
    private static object[] GetValues(JSONObject list)
    {
        var count = list == null ? 0 : list.Count;
        var values = new object[count];
        for (int i = 0; i < count; i++)
        {
            switch (list[i].type)
            {
                case JSONObject.Type.STRING:
                    values[i] = list[i].str;
                    break;
                case JSONObject.Type.BOOL:
                    values[i] = list[i].b;
                    break;
                case JSONObject.Type.NUMBER:
                    values[i] = list[i].n;
                    break;
            }
        }
        return values;
    }

    /// <summary>
    /// Converts an enum name to the enum and a number to the parameter's number type.
    /// </summary>
    private static object Construct(Type type, object[] args)
    {
        foreach (ConstructorInfo constructor in type.GetConstructors())
        {
            ParameterInfo[] parameters = constructor.GetParameters();
            // Constructors are matched by parameter count alone, and the first one with the right
            // count is used without checking parameter types.
            if (parameters.Length != args.Length)
            {
                continue;
            }

            var converted = new object[args.Length];
            for (int i = 0; i < args.Length; i++)
            {
                Type parameterType = parameters[i].ParameterType;
                if (parameterType.IsEnum && args[i] is string)
                {
                    converted[i] = Enum.Parse(parameterType, (string) args[i]);
                }
                else if (args[i] is double)
                {
                    // A double is converted to the parameter's type; for example 3.0 passed to an
                    // int parameter becomes 3.
                    converted[i] = Convert.ChangeType(args[i], parameterType);
                }
                else
                {
                    converted[i] = args[i];
                }
            }
            return constructor.Invoke(converted);
        }

        throw new MissingMethodException(type.Name + " has no constructor taking " + args.Length + " arguments");
    }
}
