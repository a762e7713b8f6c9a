// Stand-in for Unity's StateMachineBehaviour (UnityEngine.AnimationModule): a script put on
// animator states. The states that list it in their RuntimeAnimatorController data get
// OnStateExit when the animator leaves them and OnStateEnter when it enters them.
namespace UnityEngine
{
    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }
}
