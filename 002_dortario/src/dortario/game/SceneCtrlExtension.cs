/*
 * Adds a SceneCtrl overload that builds the scene asset path from a bare scene name and passes all
 * callbacks through.
 */
using Dortario.Framework;
using System;

namespace Dortario.Game
{
    public static class SceneCtrlExtension
    {
        public static void LoadSceneAsync(this SceneCtrl sceneCtrl, string loadSceneName,
            Action onStart, Action<float> onProgress, Action onDone, Action onUnload)
        {
            // A scene named "Main" maps to Assets/GameMain/ArmyRes/Scenes/Main.unity.
            string scenePath = $"Assets/GameMain/ArmyRes/Scenes/{loadSceneName}.unity";
            sceneCtrl.LoadSceneAsync(loadSceneName, scenePath, onStart, onProgress, onDone, onUnload);
        }
    }
}
