using game;
using UnityEngine;

namespace ui
{
    /// <summary>
    /// World UI of one character: it stays on the character's UiPoint. Init binds it to its
    /// character when it is taken for it.
    /// </summary>
    public class BaseCharacterUi : MonoBehaviour
    {
        public BaseCharacter character { get; private set; }

        public virtual void Init(BaseCharacter character)
        {
            this.character = character;
            FollowCharacter();
        }

        protected virtual void LateUpdate()
        {
            if (character != null)
            {
                FollowCharacter();
            }
        }

        private void FollowCharacter()
        {
            transform.position = character.uiPoint != null ? character.uiPoint.position : character.transform.position;
        }
    }
}
