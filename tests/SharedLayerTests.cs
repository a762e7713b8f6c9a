using game.manager;
using item;
using other;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The shared layer the rest of the game stands on: events, the scene change, pools, the animator state
    /// machine and delayed calls, each through the objects the started game holds.
    /// </summary>
    public class SharedLayerTests
    {
        [Fact]
        public void An_event_added_once_runs_once_and_a_removed_listener_no_longer_runs()
        {
            Fresh.Run(Events, Fresh.NewDataFolder());
        }

        static void Events()
        {
            Play.Start();
            int once = 0, kept = 0, removed = 0;
            UnityEngine.Events.UnityAction<int> onRemoved = x => removed++;
            BaseEvent<EventCenter>.Instance.AddListener<int>("Test", x => once++, true);
            BaseEvent<EventCenter>.Instance.AddListener<int>("Test", x => kept++);
            BaseEvent<EventCenter>.Instance.AddListener("Test", onRemoved);
            BaseEvent<EventCenter>.Instance.EventTrigger("Test", 1);
            BaseEvent<EventCenter>.Instance.RemoveListener("Test", onRemoved);
            BaseEvent<EventCenter>.Instance.EventTrigger("Test", 2);
            Assert.Equal((1, 2, 1), (once, kept, removed));
        }

        [Fact]
        public void A_scene_change_drops_the_scene_listeners_and_keeps_the_global_ones()
        {
            Fresh.Run(SceneChange, Fresh.NewDataFolder());
        }

        static void SceneChange()
        {
            Play.Start();
            Play.Type("wait 3\n");
            int scene = 0, global = 0;
            BaseEvent<SceneEventCenter>.Instance.AddListener("Test", () => scene++);
            BaseEvent<EventCenter>.Instance.AddListener("Test", () => global++);
            Play.Type("click LayerPanel/Middle/MainPanel/StartBtn\nclick LayerPanel/Middle/SavePanel/Slot_0/Choose\n");
            BaseEvent<SceneEventCenter>.Instance.EventTrigger("Test");
            BaseEvent<EventCenter>.Instance.EventTrigger("Test");
            Assert.Equal((0, 1), (scene, global));
        }

        [Fact]
        public void A_pushed_pool_object_is_popped_again_instead_of_a_new_one()
        {
            Fresh.Run(Pool, Fresh.NewDataFolder());
        }

        static void Pool()
        {
            Play.Start();
            Play.Type("wait 1\n");
            FxPlayer first = FxPlayer.PlayFx("Fx_WaveFlagDisappear", Vector3.zero);
            FxPlayer second = FxPlayer.PlayFx("Fx_WaveFlagDisappear", Vector3.one);
            Assert.NotSame(first, second);
            // The effect's clip is 0.5 s: before it ends the effect is still out of the pool.
            Play.Type("wait 0.4\n");
            Assert.False(first.isInPool);
            Play.Type("wait 0.2\n");
            Assert.True(first.isInPool);
            FxPlayer third = FxPlayer.PlayFx("Fx_WaveFlagDisappear", Vector3.zero);
            Assert.Same(first, third);
            Assert.False(third.isInPool);
        }

        [Fact]
        public void A_locked_animator_state_refuses_a_change_and_completes_after_its_clip_time_only()
        {
            Fresh.Run(AnimatorStates, Fresh.Slot(new[] { "0-1", "1-1", "1-2", "1-3" }, false));
        }

        /// <summary>
        /// The digging chick of level 1-4 (Dig, its lock state, has a clip of 1.5 s; Trigger 1 s), once it stands idle
        /// between the digs it starts by itself.
        /// </summary>
        static void AnimatorStates()
        {
            Play.Start();
            Play.Type("wait 3\nclick LayerPanel/Middle/MainPanel/StartBtn\nclick LayerPanel/Middle/SavePanel/Slot_0/Choose\nwait 4\n"
                + "click LayerPanel/Buttom/LevelMapUi_WorldMap_Panel/Cities/New_Level_1-4\nclick LayerPanel/Middle/HomeUi_Level_Panel/StartBtn\nwait 5\n");
            var chick = Object.FindObjectOfType<ChickDig>();
            for (int i = 0; i < 40 && chick.curState != ChickDigState.Idle; i++)
            {
                Play.Type("wait 0.1\n");
            }
            chick.WaveChange(1);
            chick.SetState(ChickDigState.Idle);
            Assert.Equal(ChickDigState.Dig, chick.curState);
            Play.Type("wait 1.4\n");
            Assert.Equal(ChickDigState.Dig, chick.curState);
            // The dig's clip has played: its completion turns the triggered chick to Trigger.
            Play.Type("wait 0.2\n");
            Assert.Equal(ChickDigState.Trigger, chick.curState);
            // Half way through Trigger the state changes to Dig: Trigger's completion, due 0.5 s
            // later, must not complete the new Dig early.
            Play.Type("wait 0.5\n");
            chick.SetState(ChickDigState.Dig);
            Play.Type("wait 1.3\n");
            Assert.Equal(ChickDigState.Dig, chick.curState);
            Play.Type("wait 0.4\n");
            Assert.Equal(ChickDigState.Trigger, chick.curState);
        }

        [Fact]
        public void A_delayed_call_runs_after_its_game_time()
        {
            Fresh.Run(Delay, Fresh.NewDataFolder());
        }

        static void Delay()
        {
            Play.Start();
            Play.Type("wait 1\n");
            int ran = 0;
            GameStartUiManger.Instance.DelayExecute(1f, () => ran++);
            Play.Type("wait 0.9\n");
            Assert.Equal(0, ran);
            Play.Type("wait 0.2\n");
            Assert.Equal(1, ran);
        }
    }
}
