/*
 * Lets a button's click run a plain System.Action.
 */
using System;
using UnityEngine.UI;

public static class ButtonExtensions
{
    public static void AddOnClickListener(this Button button, Action action)
    {
        button.onClick.AddListener(() => action());
    }
}
