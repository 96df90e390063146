/*
 * Shows a pooled chest in the scene that only reacts to clicks after a guide event enables it.
 * Taking it from the pool starts async creation of a follow widget and subscribes to that event;
 * returning it unsubscribes, kills any running tween and hides the widget. While interactable,
 * Update hit-tests the pointer every frame. On a hit, the chest moves to the UI layer and the FX
 * sorting layer, then tweens toward the bottom bar's explore tab, and the terrain recycles it when
 * the tween ends.
 */
#region

using DG.Tweening;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.Rendering;

#endregion

public class ExploreUnlockChest : GameObjectPoolItem
{
    private SortingGroup sortingGroup;
    private Sequence animSequence;
    private bool interactable;
    private ExploreUnlockChestItem_AutoFollow autoFollow;

    private void Awake()
    {
        // Cached once per instance in Awake, so it stays valid across pool reuse.
        sortingGroup = transform.Find("Chest").GetComponent<SortingGroup>();
    }

    protected override void OnBeginUse()
    {
        ShowAutoFollow().Coroutine();
        GameEntity.EventCtrl.AddListener("Event_Guide_OpenExploreChestInteractable", OnOpenChestInteractable);
    }

    protected override void OnEndUse()
    {
        GameEntity.EventCtrl.RemoveListener("Event_Guide_OpenExploreChestInteractable", OnOpenChestInteractable);
        animSequence?.Kill();
        autoFollow?.Hide();
    }

    private async ETTask ShowAutoFollow()
    {
        // The widget's position follows this transform; the field is only set once loading
        // completes, so Hide calls before then are skipped by the null checks.
        var autoFollow =
            await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<ExploreUnlockChestItem_AutoFollow>(
                "Assets/ResBundles/Prefabs/AutoFollow/ExploreUnlockChestItem.prefab",
                transform
            );
        this.autoFollow = autoFollow;
    }

    private void Update()
    {
        if (!interactable)
        {
            return;
        }

        if (GameEntity.CameraCtrl.mainCamera == null)
        {
            Debug.LogError("没有找到摄像机");
            return;
        }

        if (InputUtility.IsPointerDown())
        {
            // A zero-length ray acts as a point test at the pointer's world position, limited to
            // the layers in mask 4288.
            var hits = Physics2D.RaycastAll(
                GameEntity.CameraCtrl.mainCamera.ScreenToWorldPoint(InputUtility.PointerPos),
                Vector2.zero, 0f, 4288);
            if (hits.Length == 0)
            {
                return;
            }

            foreach (var hit in hits)
            {
                if (hit.collider.name.Equals("Chest"))
                {
                    // Cleared first so later frames cannot start the fly animation again.
                    interactable = false;
                    autoFollow?.Hide();
                    gameObject.SetLayerRecursively(LayerMask.NameToLayer("UI"));
                    GameEntity.GuideCtrl.CheckGuide(GuideCheckType.AfterClickExploreUnlockAnimChest);
                    sortingGroup.sortingLayerID = SortingLayer.NameToID("FX");
                    // Falls back to the world origin when the bottom window is not open.
                    var targetPos = GameEntity.UICtrl.GetOpenWindow<UIBottomWindow>()?.GetExploreTabPosition() ??
                                    Vector3.zero;
                    animSequence = DOTween.Sequence();
                    animSequence.Append(transform.DOMove(targetPos, 1.5f));
                    animSequence.Join(transform.DOScale(0.15f, 1.5f));
                    // Runs the tween independently of Time.timeScale, so it still plays when the
                    // game is paused.
                    animSequence.SetUpdate(true);
                    animSequence.OnComplete(() => { GameEntity.Terrain.GuideRecycleExploreChest(); });
                }
            }
        }
    }

    private void OnOpenChestInteractable(BaseEventArgs args)
    {
        interactable = true;
    }
}
