/*
 * Maps skin quality to equipment quality. S, SS and SSS become Legendary1, and any other value v
 * becomes v * 10 + 1, so 2 becomes 21.
 */
using Dortario.PB;

namespace Dortario.Game
{
    public static class SkinQualityExtend
    {
        public static EquipQuality ToEquipQuality(this SkinQuality quality)
        {
            if (quality == SkinQuality.S || quality == SkinQuality.SS || quality == SkinQuality.SSS)
                return EquipQuality.Legendary1;

            return (EquipQuality)((int)quality * 10 + 1);
        }
    }
}
