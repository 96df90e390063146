/*
 * Scans the active scene, when the on-screen check button is pressed, for objects whose renderer
 * or UI graphic material uses a shader matching FindShaderName. CheckShader clears the shared
 * allPath list and walks every root object recursively through CheckAndChildren. It then logs each
 * hit as a path and a shader name, or logs a single no-match line.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

class FindShaderInSence : MonoBehaviour
{
    public bool IsEnable = true; //是否开启检查
    public bool FullCharactor = true; //是否是全字符匹配
    public string FindShaderName = "Nature"; //需要匹配的shader名字，如果FullCharactor若是true，则表示全字符匹配，否则则是包含匹配
    /// <summary>
    /// Holds (path, shader name) pairs for one scan and is emptied at the start of each scan.
    /// </summary>
    private List<(string, string)> allPath = new List<(string, string)>();

    private void OnGUI()
    {
        if (!IsEnable)
            return;
        if (GUI.Button(new Rect(Screen.width / 2, Screen.height / 2, 200, 100), "check"))
        {
            CheckShader();
        }
    }

    private void CheckShader()
    {
        allPath.Clear();
        var roots = SceneManager.GetActiveScene().GetRootGameObjects();
        foreach (var go in roots)
        {
            CheckAndChildren(go, "");
        }

        foreach (var goPath in allPath)
        {
            Debug.LogError(goPath.Item1 + ", " + goPath.Item2);
        }

        if (allPath.Count <= 0)
        {
            Debug.LogError("find 0 match " + FullCharactor);
        }
    }

    private void CheckAndChildren(GameObject go, string curPath)
    {
        // Example: root A with child B gives "/A/" and then "/A//B/", because each level adds a
        // slash on both sides of its name.
        curPath += "/" + go.gameObject.name + "/";
        Material material = null;
        if (!material)
        {
            // The Renderer is tried first, and the UI Graphic is used only when no renderer
            // material was found.
            var mr = go.GetComponent<Renderer>();
            material = mr == null ? null : mr.material;
        }

        if (!material)
        {
            var img = go.GetComponent<UnityEngine.UI.Graphic>();
            material = img == null ? null : img.material;
        }

        if (material != null)
        {
            var shaderName = material.shader.name;
            // Full matching needs an exact name, while containment matching lets the default
            // "Nature" hit any shader name that contains it.
            if (FullCharactor && shaderName == FindShaderName)
            {
                allPath.Add(new ValueTuple<string, string>(curPath, shaderName));
            }
            else if (!FullCharactor && shaderName.Contains(FindShaderName))
            {
                allPath.Add(new ValueTuple<string, string>(curPath, shaderName));
            }
        }

        var count = go.transform.childCount;
        for (int i = 0; i < count; i++)
        {
            CheckAndChildren(go.transform.GetChild(i).gameObject, curPath);
        }
    }
}
