/*
 * Plays clips on one AudioSource set in the Inspector, so a new play cuts off the one before it.
 * Awake resets the source to no loop, full volume and normal pitch.
 */
using UnityEngine;
using System.Collections.Generic;

namespace data
{
    public class TypeSingletonAudioSource : MonoBehaviour
    {
        [SerializeField] AudioSource audioSource;
        [SerializeField] public AudioClip Clip;

        [SerializeField] public List<AudioClip> clipList;

        /// <summary>
        /// Picks among Count + 1 equal choices, with the extra choice and any null slot giving
        /// Clip. With 2 list clips, Clip comes up one time in three.
        /// </summary>
        public AudioClip randomClip
        {
            get
            {
                if (clipList == null)
                {
                    return Clip;
                }
                else
                {
                    int index = Random.Range(0, clipList.Count + 1);

                    if (index == clipList.Count)
                        return Clip;
                    else if (clipList[index] != null)
                        return clipList[index];
                    else
                        return Clip;
                }
            }
        }

        void Awake()
        {
            audioSource.loop = false;
            audioSource.volume = 1;
            audioSource.pitch = 1;
        }

        /// <summary>
        /// Volume and pitch are left as Awake set them.
        /// </summary>
        public void PlayClip()
        {
            audioSource.clip = randomClip;
            audioSource.Play();
        }
    }
}
