/*
 * UI element bound to its view, with empty awake and destroy steps and no logic of its own.
 */
using ET;
using Dortario.Framework;
using UnityEngine;

    public class UIBattleCharacterAttentionItem : UIElement
    {
        [UIViewBinding]
        private uiUIBattleCharacterAttentionItem ui;

        protected override async ETTask OnAwake()
        {

        }

        protected override void OnDestroy()
        {

        }
    }
