/*
 * Alice's three forms and her states; AliceState lists idle and attack per form, then form
 * transitions, teleport and Born.
 */
using UnityEngine;

namespace hero
{
    public enum AliceType
    {
        Alert, Guard, Annihilate
    }
    public enum AliceState
    {
        Alert_Idle, Guard_Idle,  Annihilate_Idle,
        Alert_Attack, Guard_Attack,  Annihilate_Attack,
        AlertToGuard, GuardToAlert, 
        ToAnnihilate,  AnnihilateToAlert,  AnnihilateToGuard,
        TeleOut, TeleIn,
        Born
    }
}
