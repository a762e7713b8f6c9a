/*
 * Holds three sound clips, shout, jump and land, each played by its own private method with no
 * other logic.
 */
using UnityEngine;

namespace other
{
    public class Level_4_5_Challenge_BossShow : MonoBehaviour
    {
        [SerializeField] private data.FxAudioSourceClip shoutClip;
        [SerializeField] private data.FxAudioSourceClip jumpClip;
        [SerializeField] private data.FxAudioSourceClip landClip;

        private void PlayShout()
        {
            shoutClip.PlayClip();
        }
        private void PlayJump()
        {
            this.jumpClip.PlayClip();
        }

        private void PlayLand()
        {
            landClip.PlayClip();
        }
    }
}
