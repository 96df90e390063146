/*
 * Expands an adventurer type into a list: a concrete type yields just itself, while None yields
 * every enum value below 100 except None.
 */
using System.Linq;

public static class AdventurerTypeExtend
{
    public static AdventurerType[] GetIncludeTypes(this AdventurerType type)
    {
        AdventurerType[] results = null;
        if (type == AdventurerType.None)
        {
            AdventurerType[] types = System.Enum.GetValues(typeof(AdventurerType)).Cast<AdventurerType>()
                .Where(x => (int)x < 100).ToArray();
            // Sized one less than types to leave out None, which the loop skips; count tracks the
            // next free slot.
            results = new AdventurerType[types.Length - 1];
            int count = 0;
            foreach (AdventurerType t in types)
            {
                if (t != AdventurerType.None)
                {
                    results[count++] = t;
                }
            }
        }
        else
        {
            results = new AdventurerType[] { type };
        }

        return results;
    }
}
