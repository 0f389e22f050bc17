/*
 * Starts the Tool Kit hidden with its service and sends requests as the add-in does. Request turns
 * name, value pairs into a Param and sends it through MyService. Press appends presses to the file
 * named by JALVEVIO_PRESS_FILE, then polls until a reply carries the requested key. Presses are
 * "keypad,key" lines, and request presses are "R,keypad,value" lines. Presses come back only after
 * StartVote or EnableRequest 1, and stop after Stop or EnableRequest 0.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using ProService;
using Tests.Shared;
using Xunit;

namespace ToolKit.Tests
{
    /// <summary>The add-in's requests, sent through a client to the ToolKit's service.</summary>
    public class ServiceTests
    {
        private static readonly string PressFile = Path.Combine(Path.GetTempPath(), "toolkit-test-presses.txt");

        /// <summary>
        /// Arguments alternate name and value. Names must be strings, and an odd count throws at
        /// keyValues[i + 1].
        /// </summary>
        private static Param Request(params object[] keyValues)
        {
            Param p = new Param();
            for (int i = 0; i < keyValues.Length; i += 2)
                p.Pa.Add((string)keyValues[i], keyValues[i + 1]);
            return MyService.GetService(Program.ServiceName).Request(p);
        }

        /// <summary>Writes presses to the device stand-in and polls until the reply carries them.</summary>
        private static Dictionary<string, T> Press<T>(string lines, string requestKey)
        {
            File.AppendAllText(PressFile, lines);
            DateTime end = DateTime.Now.AddSeconds(5);
            while (DateTime.Now < end)
            {
                // The key is sent with an empty value. A reply holds it only once presses have
                // come in, and its value is a serialized dictionary keyed by keypad.
                Param res = Request(requestKey, "");
                if (res.Pa.ContainsKey(requestKey))
                    return MyService.DeserializeObj<Dictionary<string, T>>((string)res.Pa[requestKey]);
                Thread.Sleep(50);
            }
            // After five seconds without presses the result is empty, so a later lookup such as
            // ["5"] throws KeyNotFoundException.
            return new Dictionary<string, T>();
        }

        private static FrmMain Start()
        {
            Environment.SetEnvironmentVariable("JALVEVIO_PRESS_FILE", PressFile);
            // Deleting the file before start keeps earlier tests' presses from being read.
            File.Delete(PressFile);
            return ToolKitUi.Start(true, "1");
        }

        [Fact]
        public void VotePressesComeBackWithTheirValues()
        {
            FrmMain f = Start();
            Assert.Equal("1", Request("StartServer", "").Pa["BaseConnectOkIDs"]);
            Request("StartVote", "Choices", "ChoicesCount", 4, "ChoicesLimit", 1, "OptionsMode", 0, "VoteModifyMode", 1, "VoteSecrecyMode", 0);
            Dictionary<string, KeyData> presses = Press<KeyData>("12,A\n7,C\n", "GetKeyPress");
            // Both keypads come back in the order pressed.
            Assert.Equal(new[] { "12", "7" }, new List<string>(presses.Keys));
            Assert.Equal("A", presses["12"].KeyValue);
            Assert.Equal("C", presses["7"].KeyValue);
            Assert.InRange(presses["7"].Speed, 0, 5);

            Request("StartVote", "Stop");
            File.AppendAllText(PressFile, "3,B\n");
            Thread.Sleep(300);
            // After Stop, keypad 3's press is not returned; the fixed wait gives it time to
            // arrive.
            Assert.False(Request("GetKeyPress", "").Pa.ContainsKey("GetKeyPress"));
            ToolKitUi.Exit(f);
        }

        [Fact]
        public void TrueFalseElectionAndVoteSlidesStartAVote()
        {
            FrmMain f = Start();
            object[][] starts =
            {
                new object[] { "StartVote", "TrueFalse", "TrueFalseMode", 1 },
                new object[] { "StartVote", "Election", "ElectionSelects", 3 },
                new object[] { "StartVote", "Vote", "VoteMode", 1 },
            };
            foreach (object[] start in starts)
            {
                // Any running vote is stopped first, so each start begins alone.
                Request("StartVote", "Stop");
                Request(start);
                // start[1] names the failing case in the assertion message.
                Assert.True(Program.SDK.VoteStart, (string)start[1]);
                Assert.Equal("2", Press<KeyData>("5,2\n", "GetKeyPress")["5"].KeyValue);
            }
            // Starting a vote while one runs stops that one and tells the add-in with the next reply, also when the window
            // stops the new one before that reply.
            Request("StartVote", "Number");
            Ui.Run(() => f.StopCmd());
            // An empty request, with no pairs, still gets VoteStop.
            Assert.True(Request().Pa.ContainsKey("VoteStop"));
            ToolKitUi.Exit(f);
        }

        [Fact]
        public void RequestPressesComeBackOnlyWhileRequestModeIsOn()
        {
            FrmMain f = Start();
            Request("EnableRequest", "1");
            Assert.Equal("5", Press<string>("R,9,5\n", "GetRequestPress")["9"]);
            Request("EnableRequest", "0");
            File.AppendAllText(PressFile, "R,9,3\n");
            Thread.Sleep(300);
            // With request mode off, the R line is not returned.
            Assert.False(Request("GetRequestPress", "").Pa.ContainsKey("GetRequestPress"));
            ToolKitUi.Exit(f);
        }
    }
}
