using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UiTests
{
    [Fact]
    public void MyContentSizeFitterCapsTheLayoutGroupsPreferredHeight()
    {
        var list = new GameObject("List", typeof(RectTransform));
        list.AddComponent<VerticalLayoutGroup>().spacing = 10;
        var fitter = list.AddComponent<MyContentSizeFitter>();
        fitter.MaxHeight = 100;
        for (int i = 0; i < 3; i++)
        {
            var item = new GameObject("Item", typeof(RectTransform));
            item.transform.SetParent(list.transform, false);
            item.AddComponent<LayoutElement>().preferredHeight = 40;
        }
        var rect = (RectTransform)list.transform;

        // Three rows of 40 with two gaps of 10 want 140; the fitter's cap is 100.
        LayoutRebuilder.ForceRebuildLayoutImmediate(rect);
        Assert.Equal(100f, rect.rect.height);

        // A cap of 0 means no cap.
        fitter.MaxHeight = 0;
        LayoutRebuilder.ForceRebuildLayoutImmediate(rect);
        Assert.Equal(140f, rect.rect.height);
        Object.DestroyImmediate(list);
    }
}
