/*
 * Names the two scroll axes, with horizontal as zero and vertical as one.
 */
namespace CircularScrollView;

public enum EDirection
{
    Horizontal = 0,
    Vertical = 1,
}
