/*
 * Simulates keypad presses. The constructor starts a 200 ms timer at once. Each tick passes up to
 * five presses to ResponseEventHander and carries on from where the last tick stopped. The timer
 * stops once every keypad has answered, or when Keypads is null. Each value is random but shaped
 * by ResponseType and the option counts and ranges in TagSet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SolveNor
{
    // Demo mode (System.ini DemoEnable): presses of its own keypads, shaped to the slide's type.
    // Each keypad of Keypads answers once, a few every tick, from the first tick after the vote starts.
    public class Demo : IResponse
    {
        public static string[] Keypads;
        public static Dictionary<string, string> PollList;

        public TagSet TagSet { get; set; }
        public TorteNix.BaseConnection BaseConnection { get; set; }
        public ResponseType ResponseType { get; set; }
        public event ResponseEventHander ResponseEventHander;

        private Timer tmrPress = new Timer { Interval = 200 };
        private Random rnd = new Random();
        /// <summary>
        /// Index of the next keypad to answer; it is never reset, so one Demo instance runs through
        /// the list once.
        /// </summary>
        private int next = 0;

        public Demo()
        {
            tmrPress.Tick += tmrPress_Tick;
            tmrPress.Start();
        }

        private void tmrPress_Tick(object sender, EventArgs e)
        {
            // Keypads is reread on each pass. next still advances when nobody is subscribed.
            // Example: 12 keypads give 5, 5 and 2 presses over three ticks, then the timer stops.
            for (int i = 0; i < 5 && Keypads != null && next < Keypads.Length; i++, next++)
                if (ResponseEventHander != null)
                    ResponseEventHander(new ResponsePar { KeyID = Keypads[next], KeyValue = GetValue(), Speed = rnd.NextDouble() * 10 });
            if (Keypads == null || next >= Keypads.Length) Stop();
        }

        private string Letters(int count, int pick)
        {
            // Shuffles the first count letters and keeps pick of them, both raised to at least 1.
            // Example: count 4, pick 2 may give "CA". A pick larger than count yields all count
            // letters.
            return string.Concat(Enumerable.Range(0, Math.Max(count, 1)).OrderBy(o => rnd.Next()).Take(Math.Max(pick, 1)).Select(o => (char)('A' + o)));
        }

        private string GetValue()
        {
            switch (ResponseType)
            {
                case ResponseType.Choice:
                    // Between 1 and OptionLimit letters (at least 1), drawn from OptionCount
                    // options.
                    return Letters(TagSet.GetValue(TagKey.Choice_OptionCount).ToInt, rnd.Next(1, Math.Max(TagSet.GetValue(TagKey.Choice_OptionLimit).ToInt, 1) + 1));
                case ResponseType.Group: return Letters(TagSet.GetValue(TagKey.Group_OptionCount).ToInt, 1);
                case ResponseType.Vote: return Letters(TagSet.GetValue(TagKey.Vote_OptionCount).ToInt, 1);
                case ResponseType.Grade: return Letters(TagSet.GetValue(TagKey.Grade_OptionCount).ToInt, 1);
                case ResponseType.Judge: return Letters(2, 1);
                case ResponseType.SignIn: return "A";
                case ResponseType.Order:
                    int n = TagSet.GetValue(TagKey.Order_OptionCount).ToInt;
                    // All n letters in a random order.
                    return Letters(n, n);
                case ResponseType.Score:
                    double low = TagSet.GetValue(TagKey.Score_LowRange).ToDouble, high = TagSet.GetValue(TagKey.Score_HighRange).ToDouble;
                    // An empty or reversed range becomes low to low+10. The value is truncated, so
                    // high itself is never returned. Example: low 1, high 5 gives 1 to 4.
                    if (high <= low) high = low + 10;
                    return ((int)(low + rnd.NextDouble() * (high - low))).ToString();
                case ResponseType.Number: return rnd.Next(0, 100).ToString();
                case ResponseType.Text: return "Demo";
                case ResponseType.Poll:
                    if (PollList == null || PollList.Count == 0) return "";
                    string slot = PollList.Keys.ElementAt(rnd.Next(PollList.Count));
                    // Poll keys are parsed as ints. For multi-poll keypads the 1-based slot is
                    // sent before the candidate: key "0" with value X gives "1=X".
                    if (PanelPoll.IsUseMultiPoll(Globals.TorteNixARSAddIn.PPTShow.SlideShow) && PanelPoll.IsMultiPollKeypad())
                        return (int.Parse(slot) + 1) + "=" + PollList[slot];
                    return PollList[slot];
            }
            return "";
        }

        public void Stop()
        {
            tmrPress.Stop();
        }
    }
}
