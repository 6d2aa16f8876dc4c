using System;
using UnityEngine;

/// <summary>
/// Json辅助类，可以转换数组!
/// /// </summary>
public static class JsonHelper
{
    //<summary>
    //反序列化为数组对象
    //</summary>
    //格式：[{"Item1":"Str1", "Item2":"Str2"},{"Item1":"Str1", "Item2":"Str2"}]
    //<typeparam name="T"></typeparam>
    //<param name="json"></param>
    //<returns></returns>
    public static T[] FromJson<T>(string json)
    {
        // JsonUtility cannot read a top-level array, so it is wrapped as an object. For example,
        // [1,2] becomes {"Items":[1,2]}.
        json = "{\"Items\":" + json + "}";
        Wrapper<T> wrapper = JsonUtility.FromJson<Wrapper<T>>(json);
        return wrapper.Items;
    }

    //<summary>
    //序列化为Json格式: [{"Item1":"Str1", "Item2":"Str2"},{"Item1":"Str1", "Item2":"Str2"}]
    //</summary>
    //<typeparam name="T"></typeparam>
    //<param name="array"></param>
    //<returns></returns>
    public static string ToJson<T>(T[] array)
    {
        // The result keeps the wrapper: {"Items":[...]}.
        Wrapper<T> wrapper = new Wrapper<T>();
        wrapper.Items = array;
        return JsonUtility.ToJson(wrapper);
    }

    //<summary>
    //封装对象，重命名数组名为Items
    //</summary>
    //<typeparam name="T"></typeparam>
    [Serializable]
    private class Wrapper<T>
    {
        /// <summary>
        /// This name must stay Items to match the key FromJson adds.
        /// </summary>
        public T[] Items;
    }
}
