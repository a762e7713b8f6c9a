/// <summary>
/// Placia_Tentacle的敌人状态机枚举
/// </summary>

namespace Enemy
{
    /// <summary>
    /// Implicit values run Idle 0 to Death 9, with the laser and charge states taking 3–8.
    /// </summary>
    public enum Placia_Tentacle_State
    {
        Idle,
        Attack,
        BothAttack,

        LaserAttack,
        PreCharge,
        ChargeLoop,
        ChargeSuccess,
        ChargeFailed,
        Recover,

        Death,

    }
}
