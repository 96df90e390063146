/*
 * Builds event-argument objects for game events from pooled, reusable instances instead of
 * allocating new ones. Each overload owns one static MarkedObjectPool for its exact closed generic
 * type. It takes an instance from that pool with Get, writes the event name into eventType, copies
 * the supplied values into param1 to param3 in order, and returns it. The pools are static, so
 * every caller in the program shares them. Each pool is built with the OnCheckIsUsing callback
 * inherited from EventArgsPool, which is how the pooling ties into the base class. There are seven
 * one-value, eighteen two-value and eleven three-value overloads.
 */
using Dortario.Framework;
using Dortario.Game;
using Dortario.Game.Battle;
using Dortario.PB;
using UnityEngine;

/// <summary>
/// Extends EventArgsPool with game-specific argument shapes. Callers pick an overload by the static
/// types of the values they pass, so adding a new shape means adding a field and an overload whose
/// parameter list differs from every existing one.
/// </summary>
public class GameEventArgsPool : EventArgsPool
{
    /// <summary>
    /// Static readonly initializers run before the class is first used, so every pool exists by the
    /// time any Args method can reach it; the same callback and the argument 4 are passed to all 36
    /// pools in the class.
    /// </summary>
    private readonly static MarkedObjectPool<EventArgsOne<StoreProductEnum>> arg1_StoreProductEnum = new(OnCheckIsUsing, 4);
    public static EventArgsOne<StoreProductEnum> Args1(string eventName, StoreProductEnum val0)
    {
        // The instance is taken from the pool rather than created, so whatever eventType and
        // param1 held from an earlier use is replaced by the two assignments that follow.
        EventArgsOne<StoreProductEnum> eventArgs = arg1_StoreProductEnum.Get();
        // The name is stored as given, with no check for null or empty.
        eventArgs.eventType = eventName;
        // Enum values are value types, so the stored param1 is a copy and later changes to the
        // caller's variable do not affect it.
        eventArgs.param1 = val0;
        return eventArgs;
    }

    private readonly static MarkedObjectPool<EventArgsOne<StorePageEnum>> arg1_StorePageEnum = new(OnCheckIsUsing, 4);
    public static EventArgsOne<StorePageEnum> Args1(string eventName, StorePageEnum val0)
    {
        EventArgsOne<StorePageEnum> eventArgs = arg1_StorePageEnum.Get();
        eventArgs.eventType = eventName;
        eventArgs.param1 = val0;
        return eventArgs;
    }

    /// <summary>
    /// This pool is keyed on the array type, separate from the two-value pool that also carries an
    /// enum array.
    /// </summary>
    private readonly static MarkedObjectPool<EventArgsOne<SystemIDEnum[]>> arg1_SystemIDEnumArray = new(OnCheckIsUsing, 4);
    public static EventArgsOne<SystemIDEnum[]> Args1(string eventName, SystemIDEnum[] val0)
    {
        EventArgsOne<SystemIDEnum[]> eventArgs = arg1_SystemIDEnumArray.Get();
        eventArgs.eventType = eventName;
        // Only the array reference is stored, so handlers see the caller's array itself, and any
        // later writes the caller makes to it show up in this event.
        eventArgs.param1 = val0;
        return eventArgs;
    }

    /// <summary>
    /// A dedicated pool per argument type keeps instances of different closed generic types from
    /// mixing, since each pool only ever hands out its own type.
    /// </summary>
    private readonly static MarkedObjectPool<EventArgsOne<SceneType>> arg1_SceneType = new(OnCheckIsUsing, 4);
    public static EventArgsOne<SceneType> Args1(string eventName, SceneType val0)
    {
        EventArgsOne<SceneType> eventArgs = arg1_SceneType.Get();
        eventArgs.eventType = eventName;
        eventArgs.param1 = val0;
        return eventArgs;
    }

    private readonly static MarkedObjectPool<EventArgsOne<EquipSlot>> arg1_EquipSlot = new(OnCheckIsUsing, 4);
    public static EventArgsOne<EquipSlot> Args1(string eventName, EquipSlot val0)
    {
        EventArgsOne<EquipSlot> eventArgs = arg1_EquipSlot.Get();
        eventArgs.eventType = eventName;
        eventArgs.param1 = val0;
        return eventArgs;
    }

    private readonly static MarkedObjectPool<EventArgsOne<PropsIdEnum>> arg1_PropsIdEnum = new(OnCheckIsUsing, 4);
    public static EventArgsOne<PropsIdEnum> Args1(string eventName, PropsIdEnum val0)
    {
        EventArgsOne<PropsIdEnum> eventArgs = arg1_PropsIdEnum.Get();
        eventArgs.eventType = eventName;
        eventArgs.param1 = val0;
        return eventArgs;
    }

    /// <summary>
    /// The field name differs in style from the others, but it is reached only through the
    /// MainTabEnum overload below.
    /// </summary>
    private readonly static MarkedObjectPool<EventArgsOne<MainTabEnum>> arg1_MainTab = new(OnCheckIsUsing, 4);
    public static EventArgsOne<MainTabEnum> Args1(string eventName, MainTabEnum val0)
    {
        EventArgsOne<MainTabEnum> eventArgs = arg1_MainTab.Get();
        eventArgs.eventType = eventName;
        eventArgs.param1 = val0;
        return eventArgs;
    }

    /// <summary>
    /// Two-value overloads are separated by both parameter types, so an int pair and a double pair
    /// never share a pool.
    /// </summary>
    private readonly static MarkedObjectPool<EventArgsTwo<int, int>> arg2_IntInt = new(OnCheckIsUsing, 4);
    /// <summary>
    /// Args2(name, 1, 2) resolves here because both ints match exactly; this beats the
    /// double/double and int/double overloads, which would need conversions.
    /// </summary>
    public static EventArgsTwo<int, int> Args2(string eventName, int val0, int val1)
    {
        EventArgsTwo<int, int> eventArgs = arg2_IntInt.Get();
        eventArgs.eventType = eventName;
        eventArgs.param1 = val0;
        eventArgs.param2 = val1;
        return eventArgs;
    }

    /// <summary>
    /// A string second value lands here only when the first is an int; with a string first value
    /// the string/string overload is chosen instead.
    /// </summary>
    private readonly static MarkedObjectPool<EventArgsTwo<int, string>> arg2_IntString = new(OnCheckIsUsing, 4);
    public static EventArgsTwo<int, string> Args2(string eventName, int val0, string val1)
    {
        EventArgsTwo<int, string> eventArgs = arg2_IntString.Get();
        eventArgs.eventType = eventName;
        eventArgs.param1 = val0;
        eventArgs.param2 = val1;
        return eventArgs;
    }

    private readonly static MarkedObjectPool<EventArgsTwo<int, bool>> arg2_IntBool = new(OnCheckIsUsing, 4);
    public static EventArgsTwo<int, bool> Args2(string eventName, int val0, bool val1)
    {
        EventArgsTwo<int, bool> eventArgs = arg2_IntBool.Get();
        eventArgs.eventType = eventName;
        eventArgs.param1 = val0;
        eventArgs.param2 = val1;
        return eventArgs;
    }

    /// <summary>
    /// The double/double pool also catches mixed numeric calls that have no better match.
    /// </summary>
    private readonly static MarkedObjectPool<EventArgsTwo<double, double>> arg2_DoubleDouble = new(OnCheckIsUsing, 4);
    /// <summary>
    /// Args2(name, 1.0, 2) resolves here because the int 2 converts implicitly to double and no
    /// overload takes (double, int).
    /// </summary>
    public static EventArgsTwo<double, double> Args2(string eventName, double val0, double val1)
    {
        EventArgsTwo<double, double> eventArgs = arg2_DoubleDouble.Get();
        eventArgs.eventType = eventName;
        eventArgs.param1 = val0;
        eventArgs.param2 = val1;
        return eventArgs;
    }

    private readonly static MarkedObjectPool<EventArgsTwo<string, string>> arg2_StringString = new(OnCheckIsUsing, 4);
    public static EventArgsTwo<string, string> Args2(string eventName, string val0, string val1)
    {
        EventArgsTwo<string, string> eventArgs = arg2_StringString.Get();
        eventArgs.eventType = eventName;
        eventArgs.param1 = val0;
        eventArgs.param2 = val1;
        return eventArgs;
    }

    /// <summary>
    /// Args2(name, 1, 2.0) lands here and not on the double/double overload, because the int first
    /// argument matches exactly.
    /// </summary>
    private readonly static MarkedObjectPool<EventArgsTwo<int, double>> arg2_IntDouble = new(OnCheckIsUsing, 4);
    public static EventArgsTwo<int, double> Args2(string eventName, int val0, double val1)
    {
        EventArgsTwo<int, double> eventArgs = arg2_IntDouble.Get();
        eventArgs.eventType = eventName;
        eventArgs.param1 = val0;
        eventArgs.param2 = val1;
        return eventArgs;
    }

    private readonly static MarkedObjectPool<EventArgsTwo<bool, double>> arg2_BoolDouble = new(OnCheckIsUsing, 4);
    /// <summary>
    /// Args2(name, true, 5) resolves here, since 5 converts implicitly to double and no overload
    /// takes (bool, int).
    /// </summary>
    public static EventArgsTwo<bool, double> Args2(string eventName, bool val0, double val1)
    {
        EventArgsTwo<bool, double> eventArgs = arg2_BoolDouble.Get();
        eventArgs.eventType = eventName;
        eventArgs.param1 = val0;
        eventArgs.param2 = val1;
        return eventArgs;
    }

    /// <summary>
    /// Pairs an array reference with an int; as with the single-array overload, the array itself is
    /// stored and not copied.
    /// </summary>
    private readonly static MarkedObjectPool<EventArgsTwo<SystemIDEnum[], int>> arg2_SystemIDEnumArrayInt = new(OnCheckIsUsing, 4);
    public static EventArgsTwo<SystemIDEnum[], int> Args2(string eventName, SystemIDEnum[] val0, int val1)
    {
        EventArgsTwo<SystemIDEnum[], int> eventArgs = arg2_SystemIDEnumArrayInt.Get();
        eventArgs.eventType = eventName;
        // Same array reference passed by the caller; a null array is stored as null.
        eventArgs.param1 = val0;
        eventArgs.param2 = val1;
        return eventArgs;
    }

    /// <summary>
    /// The enum second parameter keeps this overload distinct from the string/string and
    /// string/bool ones.
    /// </summary>
    private readonly static MarkedObjectPool<EventArgsTwo<string, StorePriceEnum>> arg2_StringStorePriceEnum = new(OnCheckIsUsing, 4);
    public static EventArgsTwo<string, StorePriceEnum> Args2(string eventName, string val0, StorePriceEnum val1)
    {
        EventArgsTwo<string, StorePriceEnum> eventArgs = arg2_StringStorePriceEnum.Get();
        eventArgs.eventType = eventName;
        eventArgs.param1 = val0;
        eventArgs.param2 = val1;
        return eventArgs;
    }

    private readonly static MarkedObjectPool<EventArgsTwo<string, bool>> arg2_StringBool = new(OnCheckIsUsing, 4);
    public static EventArgsTwo<string, bool> Args2(string eventName, string val0, bool val1)
    {
        EventArgsTwo<string, bool> eventArgs = arg2_StringBool.Get();
        eventArgs.eventType = eventName;
        eventArgs.param1 = val0;
        eventArgs.param2 = val1;
        return eventArgs;
    }

    private readonly static MarkedObjectPool<EventArgsTwo<StoreProductEnum, bool>> arg2_StoreProductEnumBool = new(OnCheckIsUsing, 4);
    public static EventArgsTwo<StoreProductEnum, bool> Args2(string eventName, StoreProductEnum val0, bool val1)
    {
        EventArgsTwo<StoreProductEnum, bool> eventArgs = arg2_StoreProductEnumBool.Get();
        eventArgs.eventType = eventName;
        eventArgs.param1 = val0;
        eventArgs.param2 = val1;
        return eventArgs;
    }

    /// <summary>
    /// The field name mentions Int, but both the pool and the overload carry a float array as the
    /// second value.
    /// </summary>
    private readonly static MarkedObjectPool<EventArgsTwo<TerrainUpgradeType, float[]>> arg2_TerrainUpgradeTypeInt = new(OnCheckIsUsing, 4);
    public static EventArgsTwo<TerrainUpgradeType, float[]> Args2(string eventName, TerrainUpgradeType val0, float[] val1)
    {
        EventArgsTwo<TerrainUpgradeType, float[]> eventArgs = arg2_TerrainUpgradeTypeInt.Get();
        eventArgs.eventType = eventName;
        eventArgs.param1 = val0;
        // The float array is stored by reference, so its contents can change after the event is
        // built if the caller reuses the array.
        eventArgs.param2 = val1;
        return eventArgs;
    }

    /// <summary>
    /// Differs from the single PropsIdEnum overload by its extra double, so the two use separate
    /// pools.
    /// </summary>
    private readonly static MarkedObjectPool<EventArgsTwo<PropsIdEnum, double>> arg2_PropsIdEnumDouble = new(OnCheckIsUsing, 4);
    public static EventArgsTwo<PropsIdEnum, double> Args2(string eventName, PropsIdEnum val0, double val1)
    {
        EventArgsTwo<PropsIdEnum, double> eventArgs = arg2_PropsIdEnumDouble.Get();
        eventArgs.eventType = eventName;
        eventArgs.param1 = val0;
        eventArgs.param2 = val1;
        return eventArgs;
    }

    private readonly static MarkedObjectPool<EventArgsTwo<TechnologyBuffEnum, bool>> arg2_TechnologyBuffEnumBool = new(OnCheckIsUsing, 4);
    public static EventArgsTwo<TechnologyBuffEnum, bool> Args2(string eventName, TechnologyBuffEnum val0, bool val1)
    {
        EventArgsTwo<TechnologyBuffEnum, bool> eventArgs = arg2_TechnologyBuffEnumBool.Get();
        eventArgs.eventType = eventName;
        eventArgs.param1 = val0;
        eventArgs.param2 = val1;
        return eventArgs;
    }

    /// <summary>
    /// Vector3 is a Unity struct, so the position stored in param2 is a copy taken at this call.
    /// </summary>
    private readonly static MarkedObjectPool<EventArgsTwo<BattleTextEffectEnum, Vector3>> arg2_BattleTextEffectEnumVector3 = new(OnCheckIsUsing, 4);
    public static EventArgsTwo<BattleTextEffectEnum, Vector3> Args2(string eventName, BattleTextEffectEnum val0, Vector3 val1)
    {
        EventArgsTwo<BattleTextEffectEnum, Vector3> eventArgs = arg2_BattleTextEffectEnumVector3.Get();
        eventArgs.eventType = eventName;
        eventArgs.param1 = val0;
        // Later edits to the caller's Vector3 do not reach the stored value.
        eventArgs.param2 = val1;
        return eventArgs;
    }

    /// <summary>
    /// Args2(name, 3, somePosition) resolves here; an int first value with a Vector3 second matches
    /// no other overload.
    /// </summary>
    private readonly static MarkedObjectPool<EventArgsTwo<int, Vector3>> arg2_IntVector3 = new(OnCheckIsUsing, 4);
    public static EventArgsTwo<int, Vector3> Args2(string eventName, int val0, Vector3 val1)
    {
        EventArgsTwo<int, Vector3> eventArgs = arg2_IntVector3.Get();
        eventArgs.eventType = eventName;
        eventArgs.param1 = val0;
        eventArgs.param2 = val1;
        return eventArgs;
    }

    /// <summary>
    /// Carries two battle-related values together so a handler gets both from one event argument
    /// object.
    /// </summary>
    private readonly static MarkedObjectPool<EventArgsTwo<BattleType, BattleResult>> arg2_BattleTypeBattleResult = new(OnCheckIsUsing, 4);
    public static EventArgsTwo<BattleType, BattleResult> Args2(string eventName, BattleType val0, BattleResult val1)
    {
        EventArgsTwo<BattleType, BattleResult> eventArgs = arg2_BattleTypeBattleResult.Get();
        eventArgs.eventType = eventName;
        eventArgs.param1 = val0;
        eventArgs.param2 = val1;
        return eventArgs;
    }

    /// <summary>
    /// Last of the two-value overloads; a string first value with this type as the second is
    /// matched only here.
    /// </summary>
    private readonly static MarkedObjectPool<EventArgsTwo<string, ABTestGroup>> arg2_StringABTestGroup = new(OnCheckIsUsing, 4);
    public static EventArgsTwo<string, ABTestGroup> Args2(string eventName, string val0, ABTestGroup val1)
    {
        EventArgsTwo<string, ABTestGroup> eventArgs = arg2_StringABTestGroup.Get();
        eventArgs.eventType = eventName;
        eventArgs.param1 = val0;
        eventArgs.param2 = val1;
        return eventArgs;
    }

    /// <summary>
    /// Three-value overloads follow the same pattern, setting param1, param2 and param3 in
    /// parameter order.
    /// </summary>
    private readonly static MarkedObjectPool<EventArgsThree<int, int, int>> arg3_IntIntInt = new(OnCheckIsUsing, 4);
    /// <summary>
    /// Args3(name, 1, 2, 3) resolves here because all three ints match exactly; the
    /// int/double/double overload would need two conversions.
    /// </summary>
    public static EventArgsThree<int, int, int> Args3(string eventName, int val0, int val1, int val2)
    {
        EventArgsThree<int, int, int> eventArgs = arg3_IntIntInt.Get();
        eventArgs.eventType = eventName;
        eventArgs.param1 = val0;
        eventArgs.param2 = val1;
        eventArgs.param3 = val2;
        return eventArgs;
    }

    private readonly static MarkedObjectPool<EventArgsThree<int, bool, double>> arg3_IntBoolDouble = new(OnCheckIsUsing, 4);
    /// <summary>
    /// Args3(name, 1, true, 2) resolves here, because int 2 converts to double and there is no
    /// implicit conversion from int to bool that would select the int/bool/bool overload.
    /// </summary>
    public static EventArgsThree<int, bool, double> Args3(string eventName, int val0, bool val1, double val2)
    {
        EventArgsThree<int, bool, double> eventArgs = arg3_IntBoolDouble.Get();
        eventArgs.eventType = eventName;
        eventArgs.param1 = val0;
        eventArgs.param2 = val1;
        eventArgs.param3 = val2;
        return eventArgs;
    }

    /// <summary>
    /// Chosen only when both trailing values are bool, such as Args3(name, 4, false, true).
    /// </summary>
    private readonly static MarkedObjectPool<EventArgsThree<int, bool, bool>> arg3_IntBoolBool = new(OnCheckIsUsing, 4);
    public static EventArgsThree<int, bool, bool> Args3(string eventName, int val0, bool val1, bool val2)
    {
        EventArgsThree<int, bool, bool> eventArgs = arg3_IntBoolBool.Get();
        eventArgs.eventType = eventName;
        eventArgs.param1 = val0;
        eventArgs.param2 = val1;
        eventArgs.param3 = val2;
        return eventArgs;
    }

    /// <summary>
    /// Args3(name, 1, 2.0, 3) lands here: 3 converts implicitly to double and cannot convert to
    /// string, so the int/double/string overload does not apply.
    /// </summary>
    private readonly static MarkedObjectPool<EventArgsThree<int, double, double>> arg3_IntDoubleDouble = new(OnCheckIsUsing, 4);
    public static EventArgsThree<int, double, double> Args3(string eventName, int val0, double val1, double val2)
    {
        EventArgsThree<int, double, double> eventArgs = arg3_IntDoubleDouble.Get();
        eventArgs.eventType = eventName;
        eventArgs.param1 = val0;
        eventArgs.param2 = val1;
        eventArgs.param3 = val2;
        return eventArgs;
    }

    /// <summary>
    /// A string third value selects this pool; the string is stored as given, including null.
    /// </summary>
    private readonly static MarkedObjectPool<EventArgsThree<int, double, string>> arg3_IntDoubleString = new(OnCheckIsUsing, 4);
    public static EventArgsThree<int, double, string> Args3(string eventName, int val0, double val1, string val2)
    {
        EventArgsThree<int, double, string> eventArgs = arg3_IntDoubleString.Get();
        eventArgs.eventType = eventName;
        eventArgs.param1 = val0;
        eventArgs.param2 = val1;
        eventArgs.param3 = val2;
        return eventArgs;
    }

    /// <summary>
    /// Args3(name, 1, 2, true) resolves here, since the bool third value rules out the three-int
    /// overload.
    /// </summary>
    private readonly static MarkedObjectPool<EventArgsThree<int, int, bool>> arg3_IntIntBool = new(OnCheckIsUsing, 4);
    public static EventArgsThree<int, int, bool> Args3(string eventName, int val0, int val1, bool val2)
    {
        EventArgsThree<int, int, bool> eventArgs = arg3_IntIntBool.Get();
        eventArgs.eventType = eventName;
        eventArgs.param1 = val0;
        eventArgs.param2 = val1;
        eventArgs.param3 = val2;
        return eventArgs;
    }

    /// <summary>
    /// Both strings are stored as references, and since strings are immutable the stored text
    /// cannot change afterwards.
    /// </summary>
    private readonly static MarkedObjectPool<EventArgsThree<string, string, bool>> arg3_StringStringBool = new(OnCheckIsUsing, 4);
    public static EventArgsThree<string, string, bool> Args3(string eventName, string val0, string val1, bool val2)
    {
        EventArgsThree<string, string, bool> eventArgs = arg3_StringStringBool.Get();
        eventArgs.eventType = eventName;
        eventArgs.param1 = val0;
        eventArgs.param2 = val1;
        eventArgs.param3 = val2;
        return eventArgs;
    }

    /// <summary>
    /// The leading enum sets this apart from the int/bool/double overload, so each keeps its own
    /// pool.
    /// </summary>
    private readonly static MarkedObjectPool<EventArgsThree<CurrencyEnum, bool, double>> arg3_CurrencyEnumBoolDouble = new(OnCheckIsUsing, 4);
    public static EventArgsThree<CurrencyEnum, bool, double> Args3(string eventName, CurrencyEnum val0, bool val1, double val2)
    {
        EventArgsThree<CurrencyEnum, bool, double> eventArgs = arg3_CurrencyEnumBoolDouble.Get();
        eventArgs.eventType = eventName;
        eventArgs.param1 = val0;
        eventArgs.param2 = val1;
        eventArgs.param3 = val2;
        return eventArgs;
    }

    /// <summary>
    /// Vector2 is a Unity struct, so param3 holds a copy of the caller's vector taken at this call.
    /// </summary>
    private readonly static MarkedObjectPool<EventArgsThree<PropsIdEnum, double, Vector2>> arg3_PropsIdEnumDoubleVector2 = new(OnCheckIsUsing, 4);
    public static EventArgsThree<PropsIdEnum, double, Vector2> Args3(string eventName, PropsIdEnum val0, double val1, Vector2 val2)
    {
        EventArgsThree<PropsIdEnum, double, Vector2> eventArgs = arg3_PropsIdEnumDoubleVector2.Get();
        eventArgs.eventType = eventName;
        eventArgs.param1 = val0;
        eventArgs.param2 = val1;
        // Assigning the struct copies its components, so the event keeps the values as they were
        // at this call.
        eventArgs.param3 = val2;
        return eventArgs;
    }

    /// <summary>
    /// Extends the two-value enum/Vector3 shape with a double, and uses its own pool rather than
    /// the two-value one.
    /// </summary>
    private readonly static MarkedObjectPool<EventArgsThree<BattleTextEffectEnum, Vector3, double>> arg3_BattleTextEffectEnumVector3Double = new(OnCheckIsUsing, 4);
    public static EventArgsThree<BattleTextEffectEnum, Vector3, double> Args3(string eventName, BattleTextEffectEnum val0, Vector3 val1, double val2)
    {
        EventArgsThree<BattleTextEffectEnum, Vector3, double> eventArgs = arg3_BattleTextEffectEnumVector3Double.Get();
        eventArgs.eventType = eventName;
        eventArgs.param1 = val0;
        eventArgs.param2 = val1;
        eventArgs.param3 = val2;
        return eventArgs;
    }

    /// <summary>
    /// Last of the three-value overloads; its MainTabEnum first value separates it from the
    /// single-value MainTabEnum pool and from the three-int overload.
    /// </summary>
    private readonly static MarkedObjectPool<EventArgsThree<MainTabEnum, int, int>> arg3_MainTabEnumIntInt = new(OnCheckIsUsing, 4);
    public static EventArgsThree<MainTabEnum, int, int> Args3(string eventName, MainTabEnum val0, int val1, int val2)
    {
        EventArgsThree<MainTabEnum, int, int> eventArgs = arg3_MainTabEnumIntInt.Get();
        eventArgs.eventType = eventName;
        eventArgs.param1 = val0;
        eventArgs.param2 = val1;
        eventArgs.param3 = val2;
        return eventArgs;
    }

}
