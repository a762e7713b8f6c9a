/*
 * Level 1-1 adds a tutorial pointer. After the base StartPlay it shows an arrow at (-22.5, -9) and
 * hides it when the hero reaches Born or after 60 seconds, whichever comes first.
 */
using game.manager;
using hero;
using ui;
using UnityEngine;
using UnityEngine.Events;
using data;
using game.manager;
using timeline;

public class Level_1_1_GameShow : GameShowController
{

    public override void StartPlay()
    {
        base.StartPlay();
        HandPoint.Instance.SetArrowWithCollider(new Vector3(-22.5f, -9));
        this.WaitExecute(() => BaseHero.Hero.heroState == HeroState.Born, Step_11_Start);
        this.DelayExecute(60f,Step_11_Start);
    }
    
    private void Step_11_Start()
    {
        HandPoint.Instance.Disable();
    }
}
