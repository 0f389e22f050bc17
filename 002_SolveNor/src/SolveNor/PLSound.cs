/*
 * Keeps WAV sounds in memory under string keys and plays them through System.Media.SoundPlayer.
 * Loading reads the file once and builds one or more players, each over its own MemoryStream on
 * the same bytes; each play or loop takes the next player in turn. A lock on the dictionary orders
 * loading, playing, stopping and removing against each other, and InitSound only stores the owner
 * form.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace SolveNor
{
    /// <summary>
    /// 按键值加载、播放、循环、停止、移除 WAV 声音，经 System.Media.SoundPlayer 播放
    /// </summary>
    public class PLSound
    {
        class Sound
        {
            // 每份一个播放器：可同时播放的份数
            public System.Media.SoundPlayer[] Players;
            /// <summary>
            /// Index of the player the next Start uses; it wraps to 0 after the last player.
            /// </summary>
            public int Next;
        }

        readonly Dictionary<string, Sound> sounds = new Dictionary<string, Sound>();
        Form owner = null;

        public bool InitSound(Form owner)
        {
            this.owner = owner;
            return true;
        }

        public void LoadSound(string key, string file) { LoadSound(key, file, 1); }

        /// <summary>
        /// buffers：可同时播放的份数
        /// </summary>
        public void LoadSound(string key, string file, int buffers)
        {
            byte[] data = File.ReadAllBytes(file);
            // The file must be at least 44 bytes and hold two fixed 32-bit values at offsets 0 and
            // 8, else InvalidDataException is thrown and nothing is stored.
            if (data.Length < 44 || BitConverter.ToUInt32(data, 0) != 0x46464952 || BitConverter.ToUInt32(data, 8) != 0x45564157)
                throw new InvalidDataException("Not a WAV file: " + file);
            // A buffers value of 0 or less still gives one player.
            Sound s = new Sound { Players = new System.Media.SoundPlayer[Math.Max(1, buffers)] };
            for (int i = 0; i < s.Players.Length; i++)
            {
                s.Players[i] = new System.Media.SoundPlayer(new MemoryStream(data));
                s.Players[i].Load();
            }
            lock (sounds)
                sounds[key] = s;
        }

        public void Play(string key) { Start(key, false); }

        public void PlayLoop(string key) { Start(key, true); }

        // 播放下一份（全部在播放时从第一份重新开始）
        void Start(string key, bool loop)
        {
            lock (sounds)
            {
                Sound s;
                // An unknown key plays nothing and raises no error.
                if (!sounds.TryGetValue(key, out s)) return;
                System.Media.SoundPlayer p = s.Players[s.Next];
                // With 3 players, successive starts use players 0, 1, 2, 0; once all are taken the
                // first one is started again.
                s.Next = (s.Next + 1) % s.Players.Length;
                if (loop) p.PlayLooping();
                else p.Play();
            }
        }

        public void Stop(string key)
        {
            lock (sounds)
            {
                Sound s;
                if (sounds.TryGetValue(key, out s))
                    foreach (System.Media.SoundPlayer p in s.Players) p.Stop();
            }
        }

        public void RemoveSound(string key)
        {
            // Stopping first means a removed sound is not left playing through players the
            // dictionary no longer reaches.
            Stop(key);
            lock (sounds)
                sounds.Remove(key);
        }
    }
}
