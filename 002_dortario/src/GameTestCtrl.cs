using Dortario.Framework;
using UnityEngine;

#if !UNITY_EDITOR
using OPS.Obfuscator.Attribute;

[Skip]
#endif
public class GameTestCtrl : BaseCtrl
{
    public byte TestCode { get; private set; }

    public override void InitCtrl()
    {
        TestCode = (byte)RandomUtils.GetRandomInt(0, 256);
    }

    public void TryOpenTestMode(byte code)
    {
        if (GameEntity.TestCtrl.IsTest)
        {
            return;
        }
        
        if (code == TestCode)
        {
            GameEntity.TestCtrl.IsTest = true;
            GameEntity.TipCtrl.Tip("测试模式已开启", 600f, 700f, 1f);
            CheckShowSucaiWindow();
            GameEntity.TestCtrl.transform.SetActive(true); //在命令行模式下直接测试接口开关测试ui
            var ts = GameEntity.TestCtrl.transform.Find("TestWindow");
            if (ts is null)
                return;
            ts.SetActive(false);
        }
    }

    public void CheckShowSucaiWindow()
    {
        if (GameEntity.TestCtrl.IsTest == false)
            return;
        GestureChecker checker = new GestureChecker("手势↓↑打开素材界面", "Event_ShowUISucai");
        checker.AddGestureData(new Vector2(0, -1), 120, 30);
        checker.AddGestureData(new Vector2(0, 1), 120, 30);

        GameEntity.Gesture.AddChecker(checker);
    }
}
