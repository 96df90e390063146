/*
 * A reward cell for one tactical. InitView stores the player's tactical info and a count, then
 * UpdateUI draws the quality background, icon, stars and count from the tactical config. AddCount
 * raises the stored count and rewrites only the count text, so adding to an existing reward does
 * not redraw the rest. The stars element is built with the field, then awakened and destroyed
 * along with this element.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;

public class UITacticalRewardItem : UIElement
{
    [UIViewBinding] uiUITacticalRewardItem ui;

    private UIStarsItem starsItem = new UIStarsItem();
    private TacticalInfo tacInfo;
    private int count;

    protected override async ETTask OnAwake()
    {
        await starsItem.Awake(ui.UIStarsItem.gameObject, this);
    }

    protected override void OnDestroy()
    {
        starsItem.Destroy();
    }

    public void InitView(int tacId, int count, bool isShowCount = true)
    {
        this.tacInfo = GameEntity.DataCtrl.Tactical.GetTacticalInfoById(tacId);
        this.count = count;
        UpdateUI(isShowCount);
    }

    public void UpdateUI(bool isShowCount)
    {
        // Quality drives both the background sprite and the star count. A missing config leaves
        // the cell unchanged.
        Data_Tactical config = TacticalCfgHelper.GetTacticalCfg(tacInfo.TacticalId);
        if(config == null) {
            return;
        }
        EquipQuality quality = config.Quality;
        string path = EquipQualityCfgHelper.GetQualityTacBgPath(quality);
        starsItem.SetStar(quality.GetStar());

        ui.imgBg.SetSpritePath(path, false);
        ui.imgTactical.SetSpritePath(config.IconPath, false);
        ui.txtCount.SetText(count.ToString());
        ui.txtCount.SetActive(isShowCount);
    }

    public void PlayShowAnim()
    {
        ui.spineRewardShow.Play("start", 0, false);
    }


    /// <summary>
    /// Sets width and height to the same value, e.g. 120 gives sizeDelta (120, 120).
    /// </summary>
    public void SetWidthAndHeight(float value)
    {
        (transform as UnityEngine.RectTransform).sizeDelta = new UnityEngine.Vector2(value, value);
    }

    public void AddCount(int count)
    {
        // Adds to the running total, e.g. a count of 3 followed by AddCount(2) shows 5.
        this.count += count;
        ui.txtCount.SetText(this.count.ToString());
    }

}
