/*
 * Wraps the stored EmailData and exposes its string-keyed mail state map. Its lookup, unlike
 * EmailCtrl.GetEmailStateEnumById, reports None for an unknown id without adding an entry.
 */
using Google.Protobuf.Collections;
using Dortario.PB;
using UnityEngine;

public class EmailDataService
{
    private EmailData data;
    
    public EmailDataService(EmailData d)
    {
        data = d;
    }

    public bool IsEmailCacheExist => data.CachedEmailData != null;
    public MapField<string, EmailStateEnum> EmailStateDic => data.EmailMapData;

    public void ClearAllLocalData()
    {
        data.EmailMapData.Clear();
    }
    
    public EmailStateEnum GetEmailStateEnumById(string id)
    {
        if (data.EmailMapData.ContainsKey(id))
        {
            return data.EmailMapData[id];
        }
        return EmailStateEnum.None;
    }
}
