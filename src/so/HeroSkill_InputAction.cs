using System.Collections.Generic;
using data;
using UnityEngine.InputSystem;

namespace so
{
    /// <summary>
    /// The hero map: a press for each of the three skills (keys 1, 2, 3; gamepad shoulders and
    /// left trigger) and for the move skill (Q, gamepad right stick press), and for each of those
    /// four its own confirm (left mouse button, gamepad south) and cancel (right mouse button,
    /// gamepad east) of a point being chosen; own ones, because a skill switches and drops its
    /// actions without touching the others'. They are handed out as ActionThings, to which the
    /// hero's skill actions add their listeners; DisposeInputAction drops those listeners when the
    /// hero goes with its scene.
    /// </summary>
    public class HeroSkill_InputAction : BaseInputAction<HeroSkill_InputAction>
    {
        private readonly List<ActionThing> skillPress = new List<ActionThing>();
        private readonly List<ActionThing> skillExecute = new List<ActionThing>();
        private readonly List<ActionThing> skillCancel = new List<ActionThing>();

        /// <summary>
        /// The move skill's press; its confirm and cancel are SkillExecute(3) and SkillCancel(3).
        /// </summary>
        public ActionThing MovePress { get; private set; }

        protected override string MapName => "Hero";

        protected override void CreateActions()
        {
            skillPress.Add(NewActionThing("Skill_1", "<Keyboard>/1", "<Gamepad>/leftShoulder"));
            skillPress.Add(NewActionThing("Skill_2", "<Keyboard>/2", "<Gamepad>/rightShoulder"));
            skillPress.Add(NewActionThing("Skill_3", "<Keyboard>/3", "<Gamepad>/leftTrigger"));
            MovePress = NewActionThing("Move", "<Keyboard>/q", "<Gamepad>/rightStickPress");
            for (int i = 0; i < 4; i++)
            {
                skillExecute.Add(NewActionThing($"Execute_{i + 1}", "<Mouse>/leftButton", "<Gamepad>/buttonSouth"));
                skillCancel.Add(NewActionThing($"Cancel_{i + 1}", "<Mouse>/rightButton", "<Gamepad>/buttonEast"));
            }
        }

        private ActionThing NewActionThing(string name, string keyboardPath, string gamepadPath)
        {
            InputAction action = AddAction(name, InputActionType.Button);
            action.AddBinding(keyboardPath);
            action.AddBinding(gamepadPath);
            return new ActionThing(action);
        }

        /// <summary>
        /// The press of skill index (0 to 2).
        /// </summary>
        public ActionThing SkillPress(int index)
        {
            return skillPress[index];
        }

        /// <summary>
        /// The confirm of skill index (0 to 2, 3 for the move skill).
        /// </summary>
        public ActionThing SkillExecute(int index)
        {
            return skillExecute[index];
        }

        /// <summary>
        /// The cancel of skill index (0 to 2, 3 for the move skill).
        /// </summary>
        public ActionThing SkillCancel(int index)
        {
            return skillCancel[index];
        }

        /// <summary>
        /// Removes every listener from the map's actions.
        /// </summary>
        public void DisposeInputAction()
        {
            var all = new List<ActionThing>(skillPress) { MovePress };
            all.AddRange(skillExecute);
            all.AddRange(skillCancel);
            foreach (ActionThing actionThing in all)
            {
                actionThing.RemoveAllListeners();
            }
        }
    }
}
