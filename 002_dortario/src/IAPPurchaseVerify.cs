/*
 * Keeps a persisted list of receipts awaiting server verification and performs that verification.
 * Records live in PlayerPrefs under PurchaseVerifyKey as a serialized List<PurchaseVerifyData>.
 * Awake loads them, and every add or delete rewrites the stored copy, removing the key once the
 * list is empty. On Android, StartPurchaseVerify posts the purchase token to the verification URL
 * in a coroutine and maps the response to a VerifyCode for the caller's callback; a second request
 * through the game's web request helper runs alongside without reporting back. On iOS and other
 * platforms, the callback receives Success at once.
 */
using UnityEngine;
using UnityEngine.Networking;
using System.Collections;
using System;
using System.Collections.Generic;
using Dortario.Framework;
using ET;
using UnityEngine.Purchasing;

/// <summary>
/// Serializable so FullSerializerAPI can round-trip the pending list. recipt holds the full store
/// receipt string and is the key for duplicate checks and deletion.
/// </summary>
[Serializable]
public class PurchaseVerifyData
{
    public string productId;
    public bool isSub;
    public string recipt;

    public static PurchaseVerifyData Create(string productId, bool isSubscription, string receipt)
    {
        return new PurchaseVerifyData
        {
            productId = productId,
            isSub = isSubscription,
            recipt = receipt
        };
    }
}

public class IAPPurchaseVerify
{
    public const string PurchaseVerifyKey = "PurchaseVerifyKey";
    private const string VerifyUrl = "https://pv.verify.example/verify";
    private const string PackageName = "com.example.shopapp.android";
    private const string DordaRaID = "<GB_APP_ID>";
    /// <summary>
    /// The in-memory pending list; Awake replaces it with the stored copy when one exists.
    /// </summary>
    private List<PurchaseVerifyData> verifyData = new List<PurchaseVerifyData>();

    /// <summary>
    /// Returns a new array, so callers can iterate while records are being deleted.
    /// </summary>
    public PurchaseVerifyData[] VerifyData => verifyData.ToArray();

    public void Awake()
    {
        string verDataString = PlayerPrefs.GetString(PurchaseVerifyKey, "");
        if (string.IsNullOrEmpty(verDataString))
        {
            Debug.Log("IAPPurchaseVerify : has no local info!!");
        }
        else
        {
            try
            {
                // If deserialization throws or yields another type, the current list is kept and
                // only an error is logged.
                var serRes = FullSerializerAPI.Deserialize(typeof(List<PurchaseVerifyData>), verDataString);
                if (serRes is List<PurchaseVerifyData> resList)
                {
                    verifyData = resList;
                    Debug.Log($"IAPPurchaseVerify : InitData From local :{verifyData.Count}");
                }
            }
            catch (Exception e)
            {
                Debug.LogError("IAPPurchaseVerify:支付验证数据反序列化失败：" + e.Message);
            }
        }
    }

    /// <summary>
    /// 检查是否需要验证
    /// </summary>
    /// <returns></returns>
    public bool IsNeedPurchaseVerify()
    {
        return verifyData != null && verifyData.Count > 0;
    }

    /// <summary>
    /// 增加一条验证数据（辅助函数，透明于本地存储数据异常捕获等模块）
    /// </summary>
    public void AddVerifyInfo(string productId, bool isSubscription, string receipt)
    {
        // The receipt is the identity: a second add with the same receipt is rejected, even with a
        // different product id.
        if (verifyData.FindIndex(e => e.recipt == receipt) >= 0)
        {
            Debug.LogError($"IAPPurchaseVerify:重复的订单：{productId},{receipt}");
            return;
        }
        verifyData.Add(PurchaseVerifyData.Create(productId, isSubscription, receipt));
        Debug.Log($"IAPPurchaseVerify:Add VerifyInfo：{productId}");
        SaveVerifyInfo();
    }
    public void DeleteVerifyInfo(string productId, string receipt)
    {
        // The lookup ignores productId, which appears only in the warning.
        var index = verifyData.FindIndex(e => e.recipt == receipt);
        if (index < 0)
        {
            Debug.LogWarning($"IAPPurchaseVerify: 本地未找到{productId}的数据！！");
            return;
        }
        verifyData.RemoveAt(index);
        SaveVerifyInfo();
    }
    private void SaveVerifyInfo()
    {
        try
        {
            // An empty list removes the key instead of storing an empty list, so the next Awake
            // finds no local info.
            if (verifyData.Count > 0)
            {
                var saveData = FullSerializerAPI.Serialize(typeof(List<PurchaseVerifyData>), verifyData, false);
                PlayerPrefs.SetString(PurchaseVerifyKey, saveData);
            }
            else
            {
                PlayerPrefs.DeleteKey(PurchaseVerifyKey);
            }
            // Saving immediately keeps the stored list in step with memory after every change.
            PlayerPrefs.Save();
        }
        catch (Exception e)
        {
            Debug.LogError("IAPPurchaseVerify:支付验证数据序列化保存失败：" + e.Message);
        }
    }

    /// <summary>
    /// 开始购买验证
    /// </summary>
    /// <param name="productID"></param>
    /// <param name="isSubscription"></param>
    /// <param name="receipt"></param>
    /// <param name="afterVerifyAction"></param>
    public void StartPurchaseVerify(string productID, bool isSubscription, string receipt,
        Action<VerifyCode, string> afterVerifyAction)
    {
        if (GameEntity.Platform.IsAndroid)
        {
            // The receipt parses as an IAPClass whose Payload holds a second JSON layer; its json
            // field, when present, holds the purchase token. An empty json leaves the token empty,
            // and the request is still sent.
            IAPClass aPClass = JsonUtility.FromJson<IAPClass>(receipt);
            IAPClassAndroid playLoad = JsonUtility.FromJson<IAPClassAndroid>(aPClass.Payload);
            var purchaseToken = "";
            if (!string.IsNullOrEmpty(playLoad.json))
            {
                IAPJsonAndroid json = JsonUtility.FromJson<IAPJsonAndroid>(playLoad.json);
                purchaseToken = json.purchaseToken;
            }

            WWWForm wForm = new WWWForm();
            wForm.AddField("gb_id", DordaRaID);
            wForm.AddField("purchaseToken", purchaseToken);
            wForm.AddField("productId", productID);
            wForm.AddField("packageName", PackageName);
            wForm.AddField("isSubscription", isSubscription ? 1 : 0);
            Debug.Log(
                $"{{gb_id:{DordaRaID}, purchaseToken:{purchaseToken}, productId:{productID}, packageName:{PackageName}, isSubscription:{(isSubscription ? 1 : 0)}}}");
            // The coroutine runs on TimerCtrl because this class is not a MonoBehaviour and has no
            // StartCoroutine of its own.
            GameEntity.TimerCtrl.StartCoroutine(SendPost(VerifyUrl, wForm, afterVerifyAction));
            
            // Runs alongside the form post without being awaited; its result never reaches
            // afterVerifyAction.
            requestMPPayVerify(productID,purchaseToken,isSubscription).Coroutine();
        }
        else if (GameEntity.Platform.IsIOS)
        {
            // iOS and other platforms skip the server and report Success synchronously, so IAPCtrl
            // handles the order before this call returns.
            afterVerifyAction?.Invoke(VerifyCode.Success, "ios no verify");
        }
        else
        {
            afterVerifyAction?.Invoke(VerifyCode.Success, "editor no verify");
        }
    }

    IEnumerator SendPost(string url, WWWForm wForm, Action<VerifyCode, string> afterVerifyAction)
    {
        using (UnityWebRequest www = UnityWebRequest.Post(url, wForm))
        {
            yield return www.SendWebRequest();
            // Any transport or HTTP failure maps to NetworkError, which IAPCtrl may retry.
            if (www.result != UnityWebRequest.Result.Success)
            {
                Debug.Log("IAPPurchaseVerify:https请求错误:" + www.error);
                afterVerifyAction?.Invoke(VerifyCode.NetworkError, www.error);
                yield break;
            }
            try
            {
                string resText = www.downloadHandler.text;
                IAPCheckBack back = JsonUtility.FromJson<IAPCheckBack>(resText);
                Debug.Log("IAPPurchaseVerify:购买验证:Code = " + back.code);
                // Response codes map as follows: 200 to Success, 201 to Success_Sandbox, 101 to
                // InvalidToken, and any other code to ServerError with the raw response text.
                if (back.code is 200)
                {
                    afterVerifyAction?.Invoke(VerifyCode.Success, "reality");
                }
                else if (back.code is 201)
                {
                    afterVerifyAction?.Invoke(VerifyCode.Success_Sandbox, "sandbox");
                }
                else if (back.code is 101)
                {
                    afterVerifyAction?.Invoke(VerifyCode.InvalidToken, back.message);
                }
                else
                {
                    afterVerifyAction?.Invoke(VerifyCode.ServerError, resText);
                }
            }
            catch (Exception e)
            {
                Debug.Log("IAPPurchaseVerify: Error Occur:" + e.Message);
                // A response that fails to parse reports ClientError, which IAPCtrl never retries.
                afterVerifyAction?.Invoke(VerifyCode.ClientError, e.Message);
            }
        }
    }
    
    async ETTask requestMPPayVerify(string productID, string payload, bool isSubscription )
    {
        // Allows up to 3 attempts, retrying only on network errors, with a 0.1 second pause
        // between attempts. Three network errors in a row give three requests and two pauses, with
        // none after the last.
        int reTryTimes = 3;
        int count = 0;

        bool success = false;
        while (!success && count < reTryTimes)
        {
            var res = await GameEntity.WebRequest.RequestMPPayVerify(productID, payload, isSubscription?1:0);
            success = res.Item1;
            var errorInfo = res.Item3;
            if (errorInfo.ErrorType != WebErrorType.NetworkError)
            {
                //不是网络错误，就不要重试了
                break;
            }
            //网络错误，等一会儿再重试
            count++;
            if (count < reTryTimes)
            {
                await new WaitForSeconds(0.1f);
            }
        }
    }
}
