// Stand-in for the JalveVio keypad SDK (COM class TallaRia) and the radio base stations and keypads behind it.
// No hardware exists here: the class keeps each base's ID, channel, buzzer and keypad zone and a few keypads in
// memory, answers BaseCmd/KeyCmd with BaseEvent/KeyEvent as the device does, and raises keypad presses as KeyVote
// once a vote mode is set. Presses are read from the text file named by the environment variable
// JALVEVIO_PRESS_FILE (default: keypad-presses.txt beside the program): one line "keypadId,value" per press, or
// "R,keypadId,code" for a request (chair) press while request mode is on; lines are consumed as they are read.
// Like the keypad, it sends no answer with more keys than a choice vote's limit.
// Events are raised on the thread that made the call (the UI thread), as the COM object does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace JalveVio
{
    public class TallaRia
    {
        /// <summary>BaseEvent modes: 1 base connected, 2 base lost (ID 0: port closed), 3 "channel,buzzer",
        /// 4 "min,max" keypad zone, 5 request press (ID the keypad, sInfo its code).</summary>
        public event __TallaRia_KeyVoteEventHandler BaseEvent;
        /// <summary>KeyEvent: the answering keypad, mode 1 ID written "id,offTime", mode 2 info "id,offTime".</summary>
        public event __TallaRia_KeyVoteEventHandler KeyEvent;
        public event __TallaRia_KeyVoteEventHandler KeyVote;

        private class Base { public int Channel = 26, Buzzer = 0, KeyMin = 1, KeyMax = 400; }
        private class Keypad { public int ID, OffTime = 10; public bool Off; }

        private readonly Dictionary<short, Base> Bases = new Dictionary<short, Base>();
        private readonly List<short> Connected = new List<short>();
        private readonly List<Keypad> Keypads = new List<Keypad> { new Keypad { ID = 1 }, new Keypad(), new Keypad(), new Keypad() };
        private Keypad LastKeypad = null;
        private short VoteModeNow = 0;
        private int ChoicesLimit = 0;
        private bool RequestMode = false;
        private Timer PressTimer;
        private SynchronizationContext Context;

        public static string PressFile
        {
            get { return Environment.GetEnvironmentVariable("JALVEVIO_PRESS_FILE") ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "keypad-presses.txt"); }
        }

        /// <summary>Opens the bases on a port (any name); no IDs: the one base found answers as base 1.</summary>
        public void Connect(string comPort, short[] baseIds)
        {
            Context = SynchronizationContext.Current;
            DisConnectQuiet();
            if (baseIds.Length == 0)
                baseIds = new short[] { 1 };
            foreach (Keypad k in Keypads)
                k.Off = false;
            foreach (short id in baseIds)
            {
                if (!Bases.ContainsKey(id))
                    Bases.Add(id, new Base());
                Connected.Add(id);
                Raise(BaseEvent, id, 1, "");
            }
            PressTimer = new Timer(o => ReadPresses(), null, 100, 100);
        }

        public void DisConnect()
        {
            DisConnectQuiet();
            Raise(BaseEvent, 0, 2, "");
        }

        private void DisConnectQuiet()
        {
            if (PressTimer != null)
                PressTimer.Dispose();
            PressTimer = null;
            Connected.Clear();
            VoteModeNow = 0;
        }

        /// <summary>A base drops off (cable pulled).</summary>
        public void Unplug(short baseId)
        {
            if (Connected.Remove(baseId))
                Raise(BaseEvent, baseId, 2, "");
        }

        public void BaseCmd(short ID, short cmd, string info)
        {
            Context = SynchronizationContext.Current ?? Context;
            if (!Connected.Contains(ID))
                return;
            Base b = Bases[ID];
            int[] v = info.Split(',').Select(s => int.TryParse(s, out int n) ? n : 0).ToArray();
            if (cmd == 1 && v[0] == 2 && v.Length >= 4)
            {
                b.Channel = v[2];
                b.Buzzer = v[3];
                if (v[1] != ID)
                {
                    // The base takes its new number and reconnects under it.
                    Bases.Remove(ID);
                    Bases[(short)v[1]] = b;
                    Connected.Remove(ID);
                    Raise(BaseEvent, ID, 2, "");
                    Connected.Add((short)v[1]);
                    Raise(BaseEvent, (short)v[1], 1, "");
                    return;
                }
            }
            else if (cmd == 2 && v[0] == 2 && v.Length >= 3)
            {
                b.KeyMin = v[1];
                b.KeyMax = v[2];
            }
            if (cmd == 1)
                Raise(BaseEvent, ID, 3, b.Channel + "," + b.Buzzer);
            else if (cmd == 2)
                Raise(BaseEvent, ID, 4, b.KeyMin + "," + b.KeyMax);
        }

        public void KeyCmd(short ID, short cmd, string info)
        {
            Context = SynchronizationContext.Current ?? Context;
            if (Connected.Count == 0)
                return;
            string[] v = info.Split(',');
            if (cmd == 1 && v[0] == "2" && v.Length >= 3)
            {
                // The next switched-on keypad without a number answers the write.
                Keypad k = Keypads.FirstOrDefault(o => o.ID == 0 && !o.Off);
                if (k == null)
                    return;
                k.ID = int.Parse(v[1]);
                k.OffTime = int.Parse(v[2]);
                LastKeypad = k;
                Raise(KeyEvent, (short)k.ID, 1, k.ID + "," + k.OffTime);
            }
            else if (cmd == 1 && v[0] == "1")
            {
                Keypad k = LastKeypad != null && !LastKeypad.Off ? LastKeypad : Keypads.FirstOrDefault(o => o.ID > 0 && !o.Off);
                if (k != null)
                    Raise(KeyEvent, (short)k.ID, 2, k.ID + "," + k.OffTime);
            }
            else if (cmd == 2)
            {
                foreach (Keypad k in Keypads)
                    k.Off = true;
            }
        }

        /// <summary>Sets the keypads' vote mode; from then on presses are raised as KeyVote.</summary>
        public void VoteMode(short mode, string info)
        {
            Context = SynchronizationContext.Current ?? Context;
            VoteModeNow = mode;
            // Mode 5 "type,count,limit,0": the keypad takes no more keys than the limit (0: any number).
            string[] v = info.Split(',');
            ChoicesLimit = mode == 5 && v.Length > 2 && int.TryParse(v[2], out int limit) ? limit : 0;
        }

        public void EnableRequest(bool enable)
        {
            RequestMode = enable;
        }

        private void ReadPresses()
        {
            if (VoteModeNow == 0 && !RequestMode)
                return;
            string[] lines;
            try
            {
                using (FileStream fs = new FileStream(PressFile, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                    lines = new StreamReader(fs).ReadToEnd().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                    // Only what was read is consumed (FileShare does not lock other processes out: a line written
                    // after an empty read stays for the next one).
                    if (lines.Length > 0)
                        fs.SetLength(0);
                }
            }
            catch (IOException)
            {
                return;
            }
            foreach (string line in lines)
            {
                string[] v = line.Split(',');
                if (v[0].Trim().ToUpper() == "R" && v.Length >= 3 && short.TryParse(v[1], out short reqId))
                {
                    if (RequestMode)
                        Raise(BaseEvent, reqId, 5, v[2].Trim());
                }
                else if (v.Length >= 2 && short.TryParse(v[0], out short keyId) && VoteModeNow != 0)
                {
                    string keys = line.Substring(line.IndexOf(',') + 1).Trim();
                    if (ChoicesLimit == 0 || keys.Length <= ChoicesLimit)
                        Raise(KeyVote, keyId, VoteModeNow, keys);
                }
            }
        }

        private void Raise(__TallaRia_KeyVoteEventHandler handler, short id, short mode, string info)
        {
            if (handler == null)
                return;
            if (Context != null)
                Context.Post(o => handler(id, mode, info), null);
            else
                handler(id, mode, info);
        }
    }
}
