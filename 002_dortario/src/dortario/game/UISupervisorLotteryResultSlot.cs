/*
 * Shows one supervisor card from a lottery result. InitSupervisor stores the supervisor id, the
 * New flag and the earlier piece count, and fills in the portrait, job icon, name and quality
 * background while keeping the card content invisible. PlayShowAnimation then starts a Spine
 * reveal chosen by quality and New flag, and animates the piece progress bar. The content stays at
 * alpha 0 until the skeleton fires the event named in PLAY_EVENT. OnAwake must run first because
 * it caches the event data, the bar transform and the arrow's resting height that the later calls
 * use.
 */
using DG.Tweening;
using ET;
using Spine;
using Spine.Unity;
using UnityEngine;
using Event = Spine.Event;
using Dortario.Framework;
namespace dortario.game
{
    public class UISupervisorLotteryResultSlot : UIElement
    {
        [UIViewBinding] private uiUISupervisorLotteryResultSlot ui;
        private SupervisorQuality _Quality;
        private bool _IsNew;
        /// <summary>
        /// Piece count from before this draw; the bar tween starts from this value.
        /// </summary>
        private double _StartCount;
        private int _SupervisorId;

        /// <summary>
        /// Bar fill tween, killed before each new one so two tweens never write the bar scale at
        /// once.
        /// </summary>
        private Tween _BarTween;

        private const string PLAY_EVENT = "event1";
        /// <summary>
        /// Resolved once in OnAwake; AnimationEventTrigger compares incoming event names against
        /// it.
        /// </summary>
        private Spine.EventData animationEventData;

        /// <summary>
        /// The fill is drawn by scaling this transform on x between 0 and 1.
        /// </summary>
        private RectTransform _PieceBarRectTransform;

        private RectTransform starUpRectTransform;
        /// <summary>
        /// Resting anchored Y of the star-up arrow, captured in OnAwake so every bob starts from
        /// the same point.
        /// </summary>
        private float starUpInitY;
        private Tween starUpTween;
        private const float STAR_UP_ANIMATION_DISTANCE = 8f;
        private const float STAR_UP_ANIMATION_DURATION = 0.5f;
        protected override async ETTask OnAwake()
        {
            SkeletonData skeletonData = ui.Skeleton.Skeleton.Data;
            animationEventData = skeletonData.FindEvent(PLAY_EVENT);
            ui.Skeleton.AnimationState.Event += AnimationEventTrigger;

            _PieceBarRectTransform = ui.StarUpBar.GetComponent<RectTransform>();

            starUpRectTransform = ui.StarUpAble.GetComponent<RectTransform>();
            starUpInitY = starUpRectTransform.anchoredPosition.y;
        }

        protected override void OnDestroy()
        {
            
        }

        /// <summary>
        /// Prepares the card but leaves it unrevealed: the slot is active, the skeleton is hidden
        /// and OnlyHide sets the content alpha to 0. The bar background stays hidden until
        /// PlayBarAnim finds the supervisor below max stars.
        /// </summary>
        public void InitSupervisor(int supervisorId, bool isNew, double originCount)
        {
            _IsNew = isNew;
            _StartCount = originCount;
            _SupervisorId = supervisorId;
            ui.StarUpBG.gameObject.SetActive(false);
            
            
            gameObject.SetActive(true);
            ui.Skeleton.gameObject.SetActive(false);
            
            Data_Supervisor config = SupervisorConfigHelper.GetSupervisorConfigById(supervisorId);
            // With no config for the id, the method returns before quality, sprites, name and New
            // badge are set, and before OnlyHide runs.
            if (config == null)
            {
                return;
            }
            _Quality = config.Quality;


            // An empty portrait path disables the image instead of showing an empty sprite.
            string resPath = RoleCfgHelper.GetRolePicturePath(SupervisorConfigHelper.GetAppearanceIdById(supervisorId));
            if (!string.IsNullOrEmpty(resPath))
            {
                ui.Character.enabled = true;
                var weaponRemove = GameEntity.DataCtrl.Equip.GetAllDressedEquipIds();
                weaponRemove.Remove(EquipSlot.Weapon);
                ui.Character.SetSpritePath(resPath);
            }
            else
            {
                ui.Character.enabled = false;
            }
            
            string resPath2 = SupervisorConfigHelper.GetSupervisorJobImageById(supervisorId);
            ui.RoleTypeImage.SetSpritePath(resPath2);
            // The displayed name is the name of the supervisor's piece prop.
            string supervisorName = GamePropCfgHelper.GetPropName(config.PiecePropId);
            ui.CharacterName.SetText(supervisorName);
            
            
            string resPath3 = SupervisorConfigHelper.GetSupervisorQualityBgById(supervisorId);
            ui.QualityBg_Image.SetSpritePath(resPath3);
            

            ui.New.gameObject.SetActive(isNew);
            OnlyHide();
        }
        /// <summary>
        /// Needs InitSupervisor first: it reads _Quality and _IsNew, and the bar reads
        /// _SupervisorId and _StartCount. Alpha is reset to 0 so the quality background shows again
        /// only when the Spine event fires.
        /// </summary>
        public void PlayShowAnimation()
        {
            gameObject.SetActive(true);
            GameEntity.AudioCtrl.PlayAudio2D(161);
            ui.Skeleton.gameObject.SetActive(true);
            OnlyHide();
            
            string idleAnim = "";
            string showAnim = "";
            // An existing supervisor gets the odd-numbered variant and a new one the next even
            // number. For example, a new Epic plays "Lve_04" and then loops "Lve_04_idle". A
            // quality outside these four cases leaves both names empty.
            switch (_Quality)
            {
                case SupervisorQuality.Rare:
                    if (_IsNew)
                    {
                        idleAnim = "Lve_02_idle";
                        showAnim = "Lve_02";
                    }
                    else
                    {
                        idleAnim = "Lve_01_idle";
                        showAnim = "Lve_01";
                    }
                    break;
                case SupervisorQuality.Epic:
                    if (_IsNew)
                    {
                        idleAnim = "Lve_04_idle";
                        showAnim = "Lve_04";
                    }
                    else
                    {
                        idleAnim = "Lve_03_idle";
                        showAnim = "Lve_03";
                    }
                    break;
                case SupervisorQuality.Legendary:
                    if (_IsNew)
                    {
                        idleAnim = "Lve_06_idle";
                        showAnim = "Lve_06";
                    }
                    else
                    {
                        idleAnim = "Lve_05_idle";
                        showAnim = "Lve_05";
                    }
                    break;
                case SupervisorQuality.Mythical:
                    if (_IsNew)
                    {
                        idleAnim = "Lve_08_idle";
                        showAnim = "Lve_08";
                    }
                    else
                    {
                        idleAnim = "Lve_07_idle";
                        showAnim = "Lve_07";
                    }
                    break;
            }

            PlayBarAnim();
            // The show animation plays once on track 0, and its completion callback switches the
            // same track to the looping idle variant.
            ui.Skeleton.Play(showAnim, 0, false)
                .OnComplete(_ =>
                {
                    ui.Skeleton.Play(idleAnim, 0, true);
                });
        }

        /// <summary>
        /// Tweens a local copy of the old count up to the backpack count over 0.5 s. Example: old
        /// 3, now 8, next star needs 10 gives text "3/10", scale rising from 0.3 to 0.8, then text
        /// "8/10". With 12 pieces the scale stops at 1 and the arrow starts bobbing.
        /// </summary>
        private void PlayBarAnim()
        {
            _BarTween?.Kill();
            int pieceId = SupervisorConfigHelper.GetSupervisorConfigById(_SupervisorId).PiecePropId;
            int curStarNum = GameEntity.DataCtrl.Supervisor.GetNowStarById(_SupervisorId);
            int maxStarNum = SupervisorConfigHelper.GetSupervisorMaxStarById(_SupervisorId);
            double originPieceCount = _StartCount;
            double afterGetPieceCount = GameEntity.BackpackCtrl.GetPropsCount(pieceId, true);


            double nextStarPieceCount = SupervisorConfigHelper.GetSupervisorStarConfig(_SupervisorId, curStarNum)
                ?.UpgradeNeedPieceNum ?? 0;
            // At max stars there is nothing to fill: the bar is hidden, "Max" is shown and no
            // tween starts.
            if (curStarNum >= maxStarNum)
            {
                _BarTween?.Kill();
                ui.StarUpBG.gameObject.SetActive(false);
                ui.MaxLevel.SetText("Max");
                return;
            }
            ui.MaxLevel.SetText("");
            
            ui.StarsText.SetText($"{originPieceCount}/{nextStarPieceCount}");
            ui.StarUpBG.gameObject.SetActive(true);
            
            // The setter writes the captured local, so OnUpdate reads the interpolated value each
            // frame; the text changes only on completion.
            _BarTween = DOTween.To(() => originPieceCount, x => originPieceCount = x, afterGetPieceCount, 0.5f)
                .OnUpdate(() =>
                {
                    float originRatio = (float)(originPieceCount / nextStarPieceCount);
                    originRatio = Mathf.Clamp(originRatio, 0f, 1f);
                    _PieceBarRectTransform.localScale = new Vector3(originRatio, 1f, 1f);

                })
                .OnComplete(() =>
                {
                    float nextRatio = (float)(afterGetPieceCount / nextStarPieceCount);
                    nextRatio = Mathf.Clamp(nextRatio, 0f, 1f);
                    _PieceBarRectTransform.localScale = new Vector3(nextRatio, 1f, 1f);
                    ui.StarsText.SetText($"{afterGetPieceCount}/{nextStarPieceCount}");
                });
            // Uses the final count and runs at once, so the arrow appears while the bar is still
            // filling.
            if (afterGetPieceCount >= nextStarPieceCount)
            {
                PlayStarUpAnimation();
            }
            else
            {
                StopStarUpAnimation();
            }
        }
        
        private void PlayStarUpAnimation()
        {
            ui.StarUpAble.gameObject.SetActive(true);
            if (starUpRectTransform == null)
            {
                return;
            }
            // Kills the tween and then resets Y, so a loop cut off mid-bob doesn't shift where the
            // next loop rests.
            starUpTween?.Kill();
            starUpRectTransform.anchoredPosition = new Vector2(starUpRectTransform.anchoredPosition.x, starUpInitY);
            // Loops forever up 8 units and back, with 0.5 s per leg, until StopStarUpAnimation or
            // the next play kills it.
            starUpTween = starUpRectTransform.DOAnchorPosY(starUpInitY + STAR_UP_ANIMATION_DISTANCE, STAR_UP_ANIMATION_DURATION)
                .SetEase(Ease.InOutSine)
                .SetLoops(-1, LoopType.Yoyo);
        }
        
        private void StopStarUpAnimation()
        {
            starUpTween?.Kill();
            ui.StarUpAble.gameObject.SetActive(false);
        }

        /// <summary>
        /// Reveals the card content when the named event arrives; all other events are ignored.
        /// </summary>
        private void AnimationEventTrigger(TrackEntry trackEntry, Event e)
        {
            if (e.Data.Name == animationEventData.Name)
            {
                ui.QualityBg_CanvasGroup.alpha = 1f;
            }
        }

        public void OnlyHide()
        {
            ui.QualityBg_CanvasGroup.alpha = 0f;
        }
        public void Inactive()
        {
            gameObject.SetActive(false);
        }
    }
}
