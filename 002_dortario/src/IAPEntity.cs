/*
 * Plain serializable records for in-app purchase data: a store, transaction and payload wrapper,
 * the Android order with its signed JSON and SKU details, the fields inside that JSON, an iOS
 * record of the same shape, and a code-and-message reply.
 */
using System;

//安卓端态转换为IAP的订单数据
[Serializable]
public class IAPClass
{
    public string Store;

    public string TransactionID;
    public string Payload;
}

//安卓端的订单对象
[Serializable]
public class IAPClassAndroid
{
    public string json;
    public string signature;
    public string skuDetails;

    public bool isPurchaseHistorySupported;
}

//安卓端response.data.Json的层级
[Serializable]
public class IAPJsonAndroid
{
    public string orderId;
    public string packageName;
    public string productId;
    public string purchaseToken;
}

//IOS端态转换为IAP的订单数据
[Serializable]
public class IAPJsonIOS
{
    public string orderId;
    public string packageName;
    public string productId;
    public string purchaseToken;
}


[Serializable]
public class IAPCheckBack
{
    public int code;
    public string message;
}
