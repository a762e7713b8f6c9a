/*
 * Damage-over-time component buff on a Damageable. SetUp stores the DamagerBuffParameter.
 * BuffDataInit builds a BuffCauseDamager from it when the buff is enabled. Each effect tick then
 * makes the giver's Damager deal that damage to the target. The damage tag is taken from the
 * giver's normal damager.
 */
using plug;
using UnityEngine;
using UnityEngine.Events;
using data;
using Damageable = plug.Damageable;


namespace buff
{
    public class Damageable_Buff : ABComponentBuff<Damageable>
    {
        public DamagerBuffParameter Parameter;
        private Damager giver;
        public BuffCauseDamager buffCauseDamager;
        public UnityAction<Damageable> onDamage;
        public BaseBuff SetUp(DamagerBuffParameter buffData)
        {
            Parameter = buffData;
            base.SetUp(buffData);
            return this;
        }

        protected override void BuffDataInit()
        {
            // ParameterInit runs only when CheckBuffEnable leaves buffEnable true; otherwise giver
            // and buffCauseDamager are not set here.
            CheckBuffEnable();
            if (buffEnable)
            {
                ParameterInit();
            }
        }

        private void ParameterInit()
        {
            giver = buffGiver.GetAbComponent<Damager>();
            // Attack ranges from min to max with floating attack on, and the magic flag is copied
            // from the buff parameter.
            DamagerParameter gemDamagerPar = new DamagerParameter
            {
                MinAtk = Parameter.MinAtk,
                MaxAtk = Parameter.MaxAtk,
                IsMagic = Parameter.isMagic,
                IsAtkFloat = true,
                TagType = giver.normalCauseDamager.Parameter.TagType
            };
            buffCauseDamager = new BuffCauseDamager(gemDamagerPar);
        }

        public override void ResetParameter()
        {
            // SetUp is re-run with the stored parameter before the base reset.
            SetUp(Parameter);
            base.ResetParameter();
        }

        protected override void EachTimsTakeEffect()
        {
            base.EachTimsTakeEffect();
            // Damage is dealt by the giver's Damager to this buff's target.
            giver.CauseDamage(buffCauseDamager, this.plug);
        }

        public void OnCauseDamage(Damageable damageable)
        {
            
        }
    }
}
