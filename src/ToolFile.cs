/*
 * Static helpers wrap MiniJSON to turn objects into JSON text and back, free cached and unused
 * Unity assets, and decode backslash-u hex escapes into characters. The deserializers cast with
 * as, so text whose top-level value is the other kind yields null.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using MiniJSON;


public class ToolFile
{
    /// <summary>
    /// 序列化Json
    /// </summary>
    public static string JsonSerialize(object o)
    {
        return Json.Serialize(o);
    }
    /// <summary>
    /// 反序列化字典
    /// </summary>
    public static Dictionary<string, object> JsonDeserializeDics(string Str)
    {
        return Json.Deserialize(Str) as Dictionary<string, object>;
    }
    /// <summary>
    /// 反序列化list
    /// </summary>
    public static List<object> JsonDeserializeList(string Str)
    {
        return Json.Deserialize(Str) as List<object>;
    }
    /// <summary>
    /// 字典序列化成json格式
    /// </summary>
    public static string JsonSerializeDics(Dictionary<string,object> dic)
    {
        return Json.Serialize(dic);
    }
    /// <summary>
    /// 垃圾回收
    /// </summary>
    public static void GarbageCollection()
    {
        Debug.Log("缓存使用情况：" + Caching.spaceOccupied);
        Caching.CleanCache();
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }
    /// <summary>
    /// 转换格式unicodeTostring
    /// </summary>
    public static string UnicodeToString(string str)
    {
        string outStr = string.Empty;
        if (!string.IsNullOrEmpty(str))
        {
            string[] strlist = str.Replace("\\", string.Empty).Split('u');
            try
            {
                for (int i = 1; i < strlist.Length; i++)
                {
                    outStr += (char)int.Parse(strlist[i], System.Globalization.NumberStyles.HexNumber);
                }
            }
            catch (FormatException ex)
            {
                // A piece that is not pure hex replaces everything decoded so far with the
                // exception message.
                outStr = ex.Message;
            }
        }
        return outStr;
    }
}
