using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace SolveNor
{
    /// <summary>
    /// 按键值加载、播放、循环、停止、移除 WAV 声音。这里没有声音设备：读取并检查 WAV 文件，只记录播放状态
    /// </summary>
    public class PLSound
    {
        class Sound
        {
            public byte[] Data;
            public int Buffers;
            public TimeSpan Length;
            public DateTime PlayEnd = DateTime.MinValue;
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
            if (data.Length < 44 || BitConverter.ToUInt32(data, 0) != 0x46464952 || BitConverter.ToUInt32(data, 8) != 0x45564157)
                throw new InvalidDataException("Not a WAV file: " + file);
            int byteRate = BitConverter.ToInt32(data, 28);
            lock (sounds)
                sounds[key] = new Sound { Data = data, Buffers = buffers, Length = TimeSpan.FromSeconds(byteRate > 0 ? (data.Length - 44) / (double)byteRate : 0) };
        }

        public void Play(string key) { Start(key, false); }

        public void PlayLoop(string key) { Start(key, true); }

        void Start(string key, bool loop)
        {
            lock (sounds)
            {
                Sound s;
                if (sounds.TryGetValue(key, out s))
                    s.PlayEnd = loop ? DateTime.MaxValue : DateTime.Now + s.Length;
            }
        }

        public void Stop(string key)
        {
            lock (sounds)
            {
                Sound s;
                if (sounds.TryGetValue(key, out s))
                    s.PlayEnd = DateTime.MinValue;
            }
        }

        public void RemoveSound(string key)
        {
            lock (sounds)
                sounds.Remove(key);
        }
    }
}
