/*
 * Plays sound effects and runs a single background song through a small fade state machine.
 * PlayMusic and StopMusic only set the state and the queued song name. Update does the work each
 * frame: it fades the current song out, starts the queued song once playback has stopped, then
 * fades it in, writing musicVol times the fade level to the media player. Effects load through the
 * game's content manager, and a per-name instance cache keeps a sound from overlapping itself.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Media;
using System.Collections.Generic;

namespace XnaUtils
{
    public class SoundComponent : GameComponent
    {
        enum FadeState
        {
            FadeIn,
            Play,
            FadeOut,
            Stop
        }

        /// <summary>
        /// Fade level from 0 to 1, multiplied by musicVol to get the player volume; e.g. musicVol
        /// 0.8 at a fade of 0.5 gives 0.4.
        /// </summary>
        private float fadeVolume = 0.0f;
        /// <summary>
        /// Fade rate per second. A fade-in at 1.0 takes one second and a fade-out at 0.5 takes two.
        /// </summary>
        private float fadeDelta = 0.0f;
        private float musicVol = 1.0f;
        private FadeState state = FadeState.Stop;
        private string nextSong = "";
        private Dictionary<string, SoundEffectInstance> instances =
            new Dictionary<string, SoundEffectInstance>();

        public float SoundVolume
        {
            get { return SoundEffect.MasterVolume; }
            set { SoundEffect.MasterVolume = value; }
        }

        public float MusicVolume
        {
            get { return musicVol; }
            set
            {
                musicVol = value;
                // Outside Play, the next fading Update writes the new volume instead.
                if (state == FadeState.Play)
                {
                    MediaPlayer.Volume = musicVol;
                }
            }
        }

        public SoundComponent(Game game) : base(game)
        {
            // Registered as a game service so other code can fetch it by type.
            game.Services.AddService(typeof(SoundComponent), this);
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        public override void Update(GameTime gameTime)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

            if (state == FadeState.FadeOut)
            {
                fadeVolume -= (fadeDelta * elapsed);

                if (fadeVolume <= 0)
                {
                    fadeVolume = 0;
                    MediaPlayer.Stop();
                    state = FadeState.Stop;
                }

                MediaPlayer.Volume = musicVol * fadeVolume;
            }

            // Runs after the fade-out check, so a song that finishes fading this frame is replaced
            // in the same frame and starts fading in at once.
            if (state == FadeState.Stop && nextSong != "")
            {
                Song song = Game.Content.Load<Song>(nextSong);
                MediaPlayer.Play(song);
                MediaPlayer.IsRepeating = true;
                fadeVolume = 0;
                fadeDelta = 1.0f;
                nextSong = "";
                state = FadeState.FadeIn;
            }

            if (state == FadeState.FadeIn)
            {
                fadeVolume += (fadeDelta * elapsed);

                if (fadeVolume >= 1)
                {
                    fadeVolume = 1;
                    state = FadeState.Play;
                }

                MediaPlayer.Volume = musicVol * fadeVolume;
            }

            base.Update(gameTime);
        }

        public void PlaySound(string name)
        {
            SoundEffect sound = GetSound(name);
            sound.Play();
        }

        public void PlaySoundOnce(string name)
        {
            SoundEffectInstance inst = GetSoundInstance(name);

            // There is one cached instance per name, so a repeat call while the sound plays is
            // dropped rather than overlapping it.
            if (inst.State == SoundState.Playing)
            {
                return;
            }

            inst.Play();
        }

        public SoundEffect GetSound(string name)
        {
            return Game.Content.Load<SoundEffect>(name);
        }

        public SoundEffectInstance GetSoundInstance(string name)
        {
            SoundEffectInstance ret;

            if (instances.TryGetValue(name, out ret))
                return ret;

            SoundEffect se = GetSound(name);
            ret = se.CreateInstance();
            instances.Add(name, ret);

            return ret;
        }

        public void PreloadSounds(params string[] names)
        {
            foreach (string name in names)
            {
                GetSound(name);
            }
        }

        public void PlayMusic(string name)
        {
            // The fade-out starts from the current fade level, so a switch during a fade-in begins
            // from that partial volume.
            if (state != FadeState.Stop)
            {
                fadeDelta = 0.5f;
                state = FadeState.FadeOut;
            }

            nextSong = name;
        }

        public void StopMusic()
        {
            // Also works from Stop: fadeVolume is already 0, so the next Update stops the player
            // and returns to Stop.
            state = FadeState.FadeOut;
            nextSong = "";
            fadeDelta = 0.5f;
        }
    }
}
