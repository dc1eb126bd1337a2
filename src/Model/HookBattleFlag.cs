/*
 * States with fixed integer values; None is 0, the default of an unset field.
 */
namespace ETModel
{
    public enum HookBattleFlag
    {
        None = 0,
        Waitting = 1,
        WaitForConsumer = 2,
        Finish = 3,
    }
}
