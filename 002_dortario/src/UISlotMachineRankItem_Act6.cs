/*
 * Fills one leaderboard row shown as a vertical bar with a looping drill, whose height comes from
 * the rank and the screen's aspect ratio. OnAwake finds two templates under the border nodes.
 * InitView sets head and badge, sizes bg, then scatters clones of the templates down both borders.
 * Clones pile up in gameObjectList until OnHide destroys them, so each InitView needs an OnHide
 * before the next one or the borders double up.
 */
using System.Collections.Generic;
using DG.Tweening;
using ET;
using Dortario.Framework;
using Dortario.Game;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using Spine;
using Spine.Unity;

public class UISlotMachineRankItem_Act6 : UIElement
{
    [UIViewBinding]
    private uiUISlotMachineRankItem_Act6 ui;
    private ActSlotMachineRankInfo info;
    private GameObject leftPrefab;
    private GameObject rightPrefab;
    protected override async ETTask OnAwake()
    {
        leftPrefab = transform.Find("bg/#/leftBorder/#leftPrefab").gameObject;
        rightPrefab = transform.Find("bg/#/rightBorder/#rightPrefab").gameObject;
    }

    protected override void OnDestroy()
    {
        gameObjectList = null;
        leftPrefab = null;
        rightPrefab = null;
    }
    
    /// <summary>
    /// Border clones made by InitBorderPrefab; only OnHide destroys them.
    /// </summary>
    List<GameObject> gameObjectList = new List<GameObject>();

    public void InitView(ActSlotMachineRankInfo info)
    {
        this.info = info;
        SetHeadInfo();
        SetRank();
        SetHeight();
        InitBorderPrefab();
    }
    private void SetHeadInfo()
    {
        ui.spineDrill.SetActive(true);
        var isMe = info.npcId == 9999;
        var avatarId = GameEntity.DataCtrl.PlayerData.GetCurrentAvatarId();
        ui.btnHeadBg.SetColor(ColorUtils.HexToColor(isMe ? "68F6A8" : "59694D"));
        ui.imgPlayerHead.SetSpritePath(isMe ? PlayerCfgHelper.GetAvatarPath(avatarId) : PlayerCfgHelper.GetAvatarPath(1));
        ui.rankName.SetText(isMe ? GameEntity.DataCtrl.PlayerData.GetName() : GameEntity.DataCtrl.SlotMachine.GetRankNpcName(info.npcId));
        ui.tip.SetActive(isMe);
        // Skin 02 for the player's own row (npcId 9999), 01 for every other row.
        ui.spineDrill.Skeleton.SetSkin(isMe ? "02" : "01");
        ui.spineDrill.Play("drill",0,true);
    }

    private void SetRank()
    {
        var rank = info.rankId;
        ui.rankTxt.SetText(GetRankStr(rank));
        var (orderBg, nameColor) = GetOrderBgAndNameColor(rank);
        ui.rankBg.SetColor(ColorUtils.HexToColor(orderBg)); 
        ui.rankTxt.SetColor(ColorUtils.HexToColor(nameColor));
        ui.rankScore.SetText(UnitUtils.ConvertCurrencyFormat((double)info.npcScore));
    }

    private void SetHeight()
    {
        ui.bg.rectTransform.sizeDelta = new Vector2(160, CalcHeight());
    }

    /// <summary>
    /// Height moves from the rank's base to 1.23 times it as height/width nears 2.1667. For rank 1,
    /// base 1150: an equal ratio gives percent 1 and 1414.5; a ratio of 1.778 is 0.389 off, clamps
    /// to 1, giving percent 0 and 1150; a ratio 0.115 off gives percent 0.5 and 1282.25.
    /// </summary>
    private float CalcHeight()
    {
        var SpecifiedCutOut = 2.166666666666667d;
        var currentCutOut = (float)Screen.height / (float)Screen.width;
        var minBorder = GetItemYPosition(info.rankId);
        var maxBorder = minBorder * 1.23f;
        var minLimit = 1f;
        var maxLimit = 1.23f;
        var percent = (Mathf.Clamp(maxLimit - Mathf.Abs((float)SpecifiedCutOut - currentCutOut), minLimit, maxLimit) - minLimit) / (maxLimit - minLimit);
        var targetHeight = percent * (maxBorder - minBorder) + minBorder;
        return targetHeight;
    }

    /// <summary>
    /// Clones start at y -160 and go down: each step drops a random 0 to 200, places a clone if
    /// still above -(height - 80), then drops 130 more, so clones are 130 to 330 apart. For height
    /// 500 the floor is -420: a roll of 50 puts one at -210, then -340 minus 100 is -440, below the
    /// floor, so the loop ends. Heights of 80 or less add none.
    /// </summary>
    private void InitBorderPrefab()
    {
        var barrelHeight = CalcHeight();
        var minYPos = barrelHeight - 80f;
        if (minYPos <= 0f)
            return;
        minYPos = -minYPos;
        // Shared by both calls of the local function, so it is reset to -160 before the right side
        // is filled.
        var randomY = -160;
        void CreatePrefab(GameObject prefab, Transform parent, float xPos)
        {
            // Active while cloning so the clones start active; set inactive again afterwards.
            prefab.SetActive(true);
            while (randomY > minYPos)
            {
                var offsetRandom = Random.Range (0, 200 + 1);
                randomY -= offsetRandom;
                if (randomY > minYPos)
                {
                    GameObject clone = GameObject.Instantiate (prefab, parent);
                    clone.GetComponent<RectTransform> ().anchoredPosition = new Vector2(xPos, randomY);
                    gameObjectList.Add(clone);
                    randomY -= 130;
                }
            }
            prefab.SetActive(false);
        }
        if (leftPrefab != null)
        {
            CreatePrefab(leftPrefab, ui.leftBorder,-74f);
        }
        
        randomY = -160;
        if (rightPrefab != null)
        {
            CreatePrefab(rightPrefab, ui.rightBorder,74f);
        }
    }

    /// <summary>
    /// Destroys only the clones; the two templates stay for the next InitView.
    /// </summary>
    public void OnHide()
    {
        ui.spineDrill.SetActive(false);
        gameObjectList.ForEach(x=>GameObject.Destroy(x));
        gameObjectList.Clear();
    }

    
    /// <summary>
    /// Base bar height per rank; unknown ranks use 420 like rank 6.
    /// </summary>
    private float GetItemYPosition(int rank)
    {
        switch (rank)
        {
            case 1:
                return 1150f;
            case 2:
                return 970f;
            case 3:
                return 880f;
            case 4:
                return 700f;
            case 5:
                return 600f;
            case 6:
                return 420f;
            default:
                return 420f;
        }
    }
    
    private (string,string) GetOrderBgAndNameColor(int rank)
    {
        switch (rank)
        {
            case 1:
                return ("FFE223","AD4900");
            case 2:
                return ("BBE6FF","526689");
            case 3:
                return ("FF8A7A","7D3636");
            case 4:
            case 5:
            case 6:
                return ("B7AAA4","837167");
            default:
                return ("B7AAA4","837167");
        }
    }
    
    private string GetRankStr(int rank)
    {
        switch (rank)
        {
            case 1:
                return $"{rank}st";
            case 2:
                return $"{rank}nd";
            case 3:
                return $"{rank}rd";
            case 4:
            case 5:
            case 6:
                return $"{rank}th";
            default:
                return $"{rank}th";
        }
    }
}
