using DG.Tweening;
using game;
using so;
using UnityEngine;

namespace item
{
    /// <summary>
    /// An effect that holds its last frame, stays stayTime seconds, then fades out over fadeTime
    /// seconds and goes back to the pool: ground marks, shadows, trails.
    /// </summary>
    public class FadeFxPlayer : FxPlayer
    {
        private Tween fadeTween;

        /// <summary>
        /// delay seconds pass before the effect shows.
        /// </summary>
        public static FadeFxPlayer PlayFadeFx(string dataName, Vector3 pos, float stayTime = 0.2f, float fadeTime = 2f, float delay = 0)
        {
            if (dataName == null) return null;
            return PlayFadeFx(ResourcesDataManager.Instance.GetFxData(dataName), pos, stayTime, fadeTime, delay);
        }

        public static FadeFxPlayer PlayFadeFx(FxData data, Vector3 pos, float stayTime = 0.2f, float fadeTime = 2f, float delay = 0)
        {
            if (data == null) return null;
            FadeFxPlayer player = Load<FadeFxPlayer>();
            player.PlayFade(data, pos, stayTime, fadeTime, delay);
            return player;
        }

        /// <summary>
        /// One of the three ground marks Fx_Random_Shadow_1 to _3, mirrored at random.
        /// </summary>
        public static FadeFxPlayer RandomShadow(Vector3 pos, float stayTime = 0.2f, float fadeTime = 2f, float delay = 0)
        {
            FadeFxPlayer player = PlayFadeFx($"Fx_Random_Shadow_{Random.Range(1, 4)}", pos, stayTime, fadeTime, delay);
            player.RandomFlipX();
            return player;
        }

        private void PlayFade(FxData data, Vector3 pos, float stayTime, float fadeTime, float delay)
        {
            Color color = body.color;
            color.a = 1;
            body.color = color;
            // Hidden, and not yet at pos, until the delay has passed.
            body.enabled = delay <= 0;
            if (delay > 0)
            {
                this.DelayExecute(delay, () =>
                {
                    body.enabled = true;
                    StayThenFade(data, pos, stayTime, fadeTime);
                });
                return;
            }

            StayThenFade(data, pos, stayTime, fadeTime);
        }

        private void StayThenFade(FxData data, Vector3 pos, float stayTime, float fadeTime)
        {
            Play(data, pos);
            this.DelayExecute(stayTime, () =>
            {
                fadeTween = body.DOFade(0, fadeTime).OnComplete(ReleaseObj);
            });
        }

        /// <summary>
        /// The last frame stays; the fade ends the effect.
        /// </summary>
        public override void AnimatorStateComplete()
        {
        }

        public override void OnPushObj()
        {
            fadeTween?.Kill();
            fadeTween = null;
            base.OnPushObj();
        }
    }
}
