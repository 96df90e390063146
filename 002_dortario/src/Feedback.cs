/*
 * Builds a JSON message describing a player's feedback. Generate wraps the rich-text body from
 * Rendering in a post envelope with a fixed title, logs it and returns it. Rendering emits one
 * line per field, each a one-element array holding a text tag. The fields combine game metadata,
 * registration and feedback times, the scene text and the free-form message.
 */
using System;
using System.Globalization;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;


public struct Feedback
{
    public string CurrentScene;//当前场景信息

    public string FeedbackStr; //玩家反馈的信息
    
    private string Rendering()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append("[\n");
        builder.Append(Format("包名", Application.identifier));
        builder.Append(Format("版本号", Application.version));
        builder.Append(Format("平台", "Android"));
        builder.Append(Format("注册时间", GameEntity.DataCtrl.TerrainData.GetRegisterTime().ToString(CultureInfo.InvariantCulture)));
        builder.Append(Format("反馈时间", DateTime.Now.ToString(CultureInfo.InvariantCulture)));
        builder.Append(Format("关卡进度", CurrentScene));
        builder.Append(Format("国家", "暂无"));
        builder.Append(Format("渠道", "暂无"));
        builder.Append(Format("总在线时长", "暂无"));
        builder.Append(Format("总消费金额", "暂无"));
        builder.Append(Format("总广告数", GameEntity.DataCtrl.AdData.GetAdTotalCount().ToString(CultureInfo.InvariantCulture)));
        builder.Append(Format("A/B测试", "暂无"));
        builder.Append(Format("反馈", FeedbackStr));
        // Every Format entry ends with a comma; dropping the final character removes the last one
        // so the array stays valid JSON.
        builder.Remove(builder.Length - 1, 1);
        builder.Append("\n]");
        return builder.ToString();
    }
    public static string Generate(Feedback feedback)
    {
        StringBuilder builder = new StringBuilder();
        builder.Append("{\"msg_type\": \"post\",");
        builder.Append("\"content\": {");
        builder.Append("\"post\": {");
        builder.Append("\"zh_cn\": {");
        builder.Append("\"title\": \"玩家反馈\",");
        builder.AppendFormat("\"content\": {0}",feedback.Rendering());
        builder.Append("}");
        builder.Append("}");
        builder.Append("}");
        builder.Append("}");
        Debug.Log(builder.ToString());
        return builder.ToString();
    }

    private string Format(string key, string value)
    {
        // The value passes through Escape so quotes, backslashes and line breaks in player text
        // stay inside the JSON string.
        return "[{\"tag\":\"text\",\"text\": \"" + key + ":" + Escape(value) + "\"}],";
    }

    private static string Escape(string value)
    {
        // Null or empty input is returned unchanged; a null then concatenates as empty text in
        // Format.
        if (string.IsNullOrEmpty(value))
        {
            return value;
        }
        return value.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n", "\\n").Replace("\r", "\\r");
    }
}
