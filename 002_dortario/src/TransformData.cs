/*
 * Abstract holder of spawn position, rotation and scale. The Initialize overloads set these values
 * and return this for chaining; the single-argument overload uses zero rotation and unit scale.
 */
using UnityEngine;

public abstract class TransformData
{
    public Vector3 SpawnPosition { get; protected set; }
    public Vector3 SpawnEulerAngles { get; protected set; }
    public Vector3 SpawnScale { get; protected set; }

    public virtual void OnGet()
    {
    }

    public TransformData Initialize(Vector3 position, Vector3 eulerAngles, Vector3 scale)
    {
        SpawnPosition = position;
        SpawnEulerAngles = eulerAngles;
        SpawnScale = scale;
        return this;
    }

    public TransformData Initialize(Vector3 position)
    {
        SpawnPosition = position;
        SpawnEulerAngles = Vector3.zero;
        SpawnScale = Vector3.one;
        return this;
    }

    public virtual void OnRecycle()
    {
        // Recycling resets all three to default, which includes setting scale to zero.
        SpawnPosition = default;
        SpawnEulerAngles = default;
        SpawnScale = default;
    }
}
