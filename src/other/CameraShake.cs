namespace other
{
    /// <summary>
    /// 鏡頭震動: shakes the live camera through its noise (CinemachineSwitcher.Shake), as the
    /// virtual camera's Perlin noise would: amplitude and frequency gains for a time.
    /// </summary>
    public class CameraShake : Mono_Singleton<CameraShake>
    {
        /// <summary>
        /// intensity is the amplitude gain and time the seconds it lasts; frequency, when given,
        /// the frequency gain (quicker or slower trembling), else the noise profile's.
        /// </summary>
        public void ShakeCamera(float intensity = 3f, float time = 0.5f, float? frequency = null)
        {
            Mono_Singleton<CinemachineSwitcher>.Instance.Shake(intensity, frequency, time);
        }
    }
}
