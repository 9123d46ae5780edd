/*
 * Loads the TextAsset at Json/ plus the full type name of T, logs its text and maps that JSON into
 * a new T with LitJson.
 */
using CL;
using LitJson;
using UnityEngine;
using Object = System.Object;

public class CfgBase : CL.Singleton<CfgBase>
{
    public static T ReadFromJson<T>()
    {
        string fileName = typeof(T).ToString();
        TextAsset t = CL.MonoSingleton<ResManager>.Instance.GetRes<TextAsset>(string.Format("Json/{0}", fileName));
        Debug.Log(t.text);
        return JsonMapper.ToObject<T>(t.text);
    }
}
