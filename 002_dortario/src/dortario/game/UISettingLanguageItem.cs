/*
 * Language picker in settings. Init maps each Language enum value except FromBackEnd to its
 * position in Enum.GetValues, then walks the list's child rows by that same index. It shows only
 * rows with a mapped index, labels the picker from the row matching CurrentLanguage, and gives
 * each row a listener that switches language and closes the list. isOpenningLanguageList holds
 * whether the list is open: OnOpenLanguageListBtnClick flips it and HideLanguageList forces it
 * false.
 */
using ET;
using Dortario.Game;
using Dortario.PB;
using System.Collections.Generic;
using System;
using System.Linq;

namespace Dortario.Game
{
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UnityEngine.UI;
    
    public class UISettingLanguageItem : UIElement
    {
        [UIViewBinding]
        private uiUISettingLanguageItem ui;

        //语言类型对应在选项列的下标
        private Dictionary<Language, int> languageIndexDic = new Dictionary<Language, int>();

        //后端存下来的 已经被使用的语言在选项列的下标
        private HashSet<int> usedLanguageIndex = new HashSet<int>();
        
        //语言选项列当前的显示状态
        private bool isOpenningLanguageList;

        protected override async ETTask OnAwake()
        {
            ui.OpenLanguageListBtn.onClick.AddListener(OnOpenLanguageListBtnClick);
            Init();
        }

        protected override void OnDestroy()
        {

        }

        /// <summary>
        /// 1.跟据当前语言 初始化语言按钮
        /// 2.初始化按钮 点击事件
        /// </summary>
        private void Init()
        {
            // Only usedLanguageIndex is cleared here; languageIndexDic is filled with
            // Dictionary.Add, which throws on a repeated key, so Init can run only once per
            // instance, as OnAwake does.
            usedLanguageIndex.Clear();
            //枚举类型转整形
            var arr=Enum.GetValues(typeof(Language));
            for (int i = 0; i < arr.Length; i++)
            {
                Language lan=(Language)arr.GetValue(i);
                //后端的不允许在客户端设置的表中
                if (lan is not Language.FromBackEnd)
                {
                    // Keys are stored at their full enum position. A row index that no enum value
                    // reaches is never in usedLanguageIndex: with 6 enum values, a seventh row
                    // (index 6) is hidden.
                    languageIndexDic.Add(lan, i);
                    usedLanguageIndex.Add(i);
                }
            }

            var container = ui.Content_VerticalLayoutGroup.transform;
            Toggle currSelectedLanguage =null;
            for (int i = 0; i < container.childCount; i++)
            {
                var child = container.GetChild(i);
                Text language = child.Find("Language").GetComponent<Text>();
                Toggle toggle = child.GetComponent<Toggle>();
                //选中当前语言 根据枚举类型的下标对比
                if (i==languageIndexDic[GameEntity.LanguageCtrl.CurrentLanguage])
                {
                    ui.Label.SetText(language.text,"");
                    currSelectedLanguage = toggle;
                }
                //监听按钮点击事件
                var tempIndex = i;
                // tempIndex copies i so that each closure keeps its own row index rather than the
                // shared loop variable's final value.
                toggle.onValueChanged.AddListener((isOn) =>
                {
                    // Switch-off events do nothing; only a row turning on changes the language.
                    if (isOn)
                    {
                        //点击 切换语言
                        var languageKeysList = languageIndexDic.Keys.ToList();
                        GameEntity.LanguageCtrl.ChangeLanguage(languageKeysList[tempIndex]);
                        ui.Label.SetText(language.text,"");
                        HideLanguageList();
                    }
                });
                child.SetActive(usedLanguageIndex.Contains(i));
            }
            // This is set after the listeners exist, so if the toggle was off, turning it on runs
            // its listener, which reapplies the current language and closes the list.
            if (currSelectedLanguage!=null)
            {
                currSelectedLanguage.isOn =true;
            }
        }

        /// <summary>
        /// 点击语言按钮 展示or关闭语言选项列
        /// </summary>
        private void OnOpenLanguageListBtnClick()
        {
            isOpenningLanguageList = !isOpenningLanguageList;
            ui.LanguageList.gameObject.SetActive(isOpenningLanguageList);
        }

        /// <summary>
        /// 选择完了语言 或者在设置界面任意 关闭语言选项列
        /// </summary>
        public void HideLanguageList()
        {
            isOpenningLanguageList = false;
            ui.LanguageList.gameObject.SetActive(isOpenningLanguageList);
        }
    }
    
}
