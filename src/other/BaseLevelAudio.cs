/*
 * Level audio base: on Awake, SetAudioFx assigns the level's effect clips, then PreLoad preloads
 * them; both hooks are empty here.
 */
using UnityEngine;

namespace other
{
    public class BaseLevelAudio : MonoBehaviour

    {
        protected virtual void Awake()
        {
            SetAudioFx();

            PreLoad();
        }

        protected virtual void SetAudioFx() 
        {
        }

        protected virtual void PreLoad() 
        {
        }
    }
}
