using System;

/// <summary>
/// Names the kind of UI part a component is (for example a UIElement).
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class ComponentMenuAttribute : Attribute
{
    public Type ComponentType { get; }

    public ComponentMenuAttribute(Type componentType)
    {
        ComponentType = componentType;
    }
}
