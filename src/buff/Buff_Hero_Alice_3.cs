using hero;

namespace buff
{
    /// <summary>
    /// Alice's third skill: she stays in the Annihilate form (entered by the skill's animation)
    /// for the time of its data. When it ends while she is still in that form, she changes back
    /// to the form she came from (Hero_Alice.BackToNormal).
    /// </summary>
    public class Buff_Hero_Alice_3 : UnstackableBuff
    {
        protected override void OnStopBuff()
        {
            var alice = AGOwner as Hero_Alice;
            if (alice == null)
            {
                return;
            }

            var aliceAnimController = alice.animator as Hero_Alice_AnimController;
            if (aliceAnimController != null && aliceAnimController.aliceType == AliceType.Annihilate)
            {
                alice.BackToNormal();
            }
        }
    }
}
