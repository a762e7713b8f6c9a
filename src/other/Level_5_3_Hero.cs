/*
 * Replaces the base ShadowBreak with a fade effect played 0.1 units below this object's position.
 */
using DG.Tweening;
using Enemy;
using item;
using UnityEngine;
using UnityEngine.Rendering.Universal;
using game;
using game.manager;

namespace other
{
    public class Level_5_3_Hero : Map_5_PlayerLight
    {
        public override void ShadowBreak()
        {
            FadeFxPlayer.PlayFadeFx("Fx_FinalBoss_Phrase1_Shield",transform.position + (Vector3.up * -0.1f),0.5f,0.5f,0f);
        }
    }
}
