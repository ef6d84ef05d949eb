/*
 * Loads one sound per SeName member from a WAV file named after it in the given folder, into an
 * array indexed by the member's value, and plays those sounds with pitch and pan given as 0..1.
 * LoadContent must run before playSe.
 */
using System;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;

namespace MeltaZo
{
    public static class sbAudio
    {
        public enum SeName
        {
            MeltaZo01,
        }
        static SoundEffect[] se;

        public static void LoadContent(string dir) // 効果音を名前どおりの WAV ファイルから読み込む
        {
            string[] names = Enum.GetNames(typeof(SeName));
            se = new SoundEffect[names.Length];
            for (int i = 0; i < names.Length; i++) {
                using (Stream stream = TitleContainer.OpenStream(Path.Combine(dir, names[i] + ".wav"))) {
                    se[i] = SoundEffect.FromStream(stream);
                }
            }
        }

        /// <summary>
        /// Both pitch and pan map as x * 2 - 1, so a pitch of 0.75 gives 0.5 and a pan of 0 gives
        /// -1.
        /// </summary>
        public static void playSe(SeName name, float volume, float pitch, float pan)
        {
            // pitch と pan は 0..1 で 0.5 が標準と中央、SoundEffect.Play では -1..1
            se[(int)name].Play(volume, pitch * 2.0f - 1.0f, pan * 2.0f - 1.0f);
        }
    }
}
