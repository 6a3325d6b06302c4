/*
 * Scene singleton holding the master mixer and separate music and effects sources. Effects play
 * one-shot on the effects source from a cached clip at "Sounds/" plus the enum name, so
 * NormalSound loads "Sounds/NormalSound".
 */
using Assets.Code.Utils;
using UnityEngine;
using UnityEngine.Audio;

namespace Code.Core
{
    public enum SoundType
    {
        NormalSound
    }

    public class SoundManager : MonoBehaviour
    {
        public static SoundManager Instance { get; private set; }

        public AudioMixer MasterAudioMixer;
        public AudioSource MusicAudioSource;
        public AudioSource SfxAudioSource;

        private void Awake()
        {
            Instance = this;
        }

        public void PlaySingleSfxOneShot(SoundType soundType)
        {
            SfxAudioSource.PlayOneShot(ResourceCache.Load<AudioClip>("Sounds/" + soundType));
        }
    }
}
