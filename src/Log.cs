/*
 * Prints debug values to the Unity console after a blue bold "Log:" prefix made with rich-text
 * tags. Both Debug overloads flatten arrays into space-separated text and print null as "null";
 * the single-object overload also flattens List<T>. Output then goes through Print.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class Log
{
    #region Extensions
    public static void DrawRay(Vector3 start, Vector3 dir, Color color = new Color(), float duration = 0f, bool depthTest = true)
    {
        UnityEngine.Debug.DrawRay(start, dir, color, duration, depthTest);
    }
    #endregion
    #region Public
    /// <summary>
    /// When called with one reference-type array, such as a string[], C# binds this overload in
    /// normal form, so the array's elements become separate args.
    /// </summary>
    public static void Debug(params object[] args)
    {
        string text = string.Empty;

        List<object> list = new List<object>();
        for (int i = 0; i < args.Length; i++)
        {
            // Only indexes enter the format string, so braces inside the values print as they are.
            // Example: args 1 and null give " 1  null ".
            text += " {" + i + "} ";

            if (args[i] is Array)
            {
                list.Add(ArrayToString(args[i] as Array));
                continue;
            }

            if (args[i] != null)
            {
                list.Add(args[i]);
            }
            else {
                list.Add("null");
            }
        }

        string lString = string.Format(text, list.ToArray());
        Print(lString);
    }

    public static void Debug(object template)
    {
        if (template == null)
        {
            Print("null");
            return;
        }

        // Only List<T> instances pass IsList; they are copied into an object array so the Array
        // branch below prints them.
        if (template.IsList())
        {
            IList lList = (template as IList);
            object[] lObjects = new object[lList.Count];

            for (int i = 0; i < lList.Count; i++)
            {
                lObjects[i] = lList[i];
            }

            template = lObjects;
        }

        if (template is Array)
        {
            string lString = ArrayToString(template as Array);
            Print(lString);
        }
        else {
            Print(template);
        }
    }
    #endregion
    #region Private


    private static void Print(object print)
    {
        UnityEngine.Debug.Log("<color=blue><b>Log: </b></color>" + GetLogFor(print));
    }

    private static string GetLogFor(object target)
    {
        return target.ToString();
    }

    private static string ArrayToString(Array arr)
    {
        string lString = string.Empty;

        // foreach also visits every element of a multi-dimensional array. Each item gets a leading
        // space, and an empty array gives an empty string.
        foreach (var item in arr)
        {
            if (item != null)
            {
                lString += " " + item.ToString();
            }
            else {
                lString += " null";
            }
        }

        return lString;
    }

    private static bool IsList(this object o)
    {
        if (o == null) return false;
        return o is System.Collections.IList && o.GetType().IsGenericType && o.GetType().GetGenericTypeDefinition().IsAssignableFrom(typeof(List<>));
    }

    private static bool IsDictionary(this object o)
    {
        if (o == null) return false;
        return o is System.Collections.IDictionary && o.GetType().IsGenericType && o.GetType().GetGenericTypeDefinition().IsAssignableFrom(typeof(Dictionary<,>));
    }
    #endregion
}
