using UnityEngine;

/// <summary>
/// Finds nodes of a UI hierarchy by name (not by path): the first node of that name under the
/// root, depth first, the root included.
/// </summary>
public class UIReferenceCollector
{
    private readonly Transform m_Root;

    public UIReferenceCollector(Transform root)
    {
        m_Root = root;
    }

    /// <summary>The component T on the node called <paramref name="name"/>; null when no node or component is found.</summary>
    public T Get<T>(string name) where T : Component
    {
        var node = Find(m_Root, name);
        if (node == null)
        {
            Debug.LogError($"UIReferenceCollector: no node named {name} under {m_Root.name}");
            return null;
        }
        return node.GetComponent<T>();
    }

    private static Transform Find(Transform parent, string name)
    {
        if (parent.name == name) return parent;
        for (int i = 0; i < parent.childCount; i++)
        {
            var found = Find(parent.GetChild(i), name);
            if (found != null) return found;
        }
        return null;
    }
}
