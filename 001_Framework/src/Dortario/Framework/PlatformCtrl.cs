/*
 * Caches the running platform in Awake and answers platform checks from the cached value, which
 * the CurrentPlatform setter can override, e.g. to act as Android while in the editor.
 */
using UnityEngine;
namespace Dortario.Framework
{
    public class PlatformCtrl : BaseCtrl
    {
        private RuntimePlatform m_platform;
        public RuntimePlatform CurrentPlatform
        {
            get => m_platform;
            set => m_platform = value;
        }
        public bool IsEditor
        {
            // Only the Windows and macOS editors count here; any other editor platform reads as
            // not editor.
            get => CurrentPlatform == RuntimePlatform.WindowsEditor ||
                    CurrentPlatform == RuntimePlatform.OSXEditor;
        }
        public bool IsAndroid
        {
            get => CurrentPlatform == RuntimePlatform.Android;
        }
        public bool IsIOS
        {
            get => CurrentPlatform == RuntimePlatform.IPhonePlayer;
        }

        void Awake()
        {
            m_platform = Application.platform;
        }
    }
}
