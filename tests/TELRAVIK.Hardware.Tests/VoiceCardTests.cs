/*
 * Runs the card class and its channels against the tw16vid native library. Each test sets the
 * line's side through TWStub_ entry points, then checks what a channel reports. xUnit builds a new
 * instance for every test, so the constructor installs one adapter and opens a fresh card each
 * time. Channels are fetched through Channel, which sets the module first because hook handling
 * differs by module.
 */
using System;
using System.IO;
using System.Threading;
using System.Runtime.InteropServices;
using TELRAVIK.Hardware.TelCard;
using TELRAVIK.Hardware.TelCard.MayStar;
using Xunit;

namespace TELRAVIK.Hardware.Tests
{
    /// <summary>TWICard and TWIChannel through the tw16vid stand-in; the line's side is set with its TWStub_* calls.</summary>
    public class VoiceCardTests
    {
        /// <summary>
        /// These entry points are in the same native library the card calls, so they read and
        /// change the state the card sees. Their string parameters are marshalled as ANSI, the
        /// DllImport default.
        /// </summary>
        [DllImport("tw16vid.dll")] static extern void TWStub_SetInstalled(int count);
        [DllImport("tw16vid.dll")] static extern int TWStub_IsInitialized();
        [DllImport("tw16vid.dll")] static extern int TWStub_GetAdapterParam(int paramType);
        [DllImport("tw16vid.dll")] static extern void TWStub_SetOffHook(int ch, int on);
        [DllImport("tw16vid.dll")] static extern void TWStub_SetCallingID(int ch, string number);
        [DllImport("tw16vid.dll")] static extern void TWStub_PushDTMF(int ch, string digits);
        [DllImport("tw16vid.dll")] static extern void TWStub_SetSignal(int ch, int code, int count, int length);
        [DllImport("tw16vid.dll")] static extern void TWStub_PushAudio(int ch, byte[] bytes, int count);
        /// <summary>
        /// Returns a native pointer to the digits sent so far on a channel; the tests read it with
        /// PtrToStringAnsi and never free it.
        /// </summary>
        [DllImport("tw16vid.dll")] static extern IntPtr TWStub_GetDialed(int ch);

        /// <summary>
        /// Built before the constructor body runs; the first test expects it to report four
        /// channels and serial TW16V-000003.
        /// </summary>
        private readonly TWICard card = new TWICard(3, 4);

        public VoiceCardTests()
        {
            // The installed count must be set before Open, since with none installed Open returns
            // false.
            TWStub_SetInstalled(1);
            Assert.True(card.Open());
        }

        private IMACardChannel Channel(int no, MACardModules module)
        {
            IMACardChannel channel = card.Channels[no];
            // Module is set on every fetch because IsOffHook depends on it: on ExteriorLine it
            // follows the control calls, on InnerLine it follows the line's state.
            channel.Module = module;
            return channel;
        }

        [Fact]
        public void CardOpensReadsSerialSetsModeAndCloses()
        {
            Assert.Equal(4, card.Channels.Count);
            Assert.Equal(2, card.Channels[2].ChanelNo);
            Assert.Equal("TW16V-000003", card.GetSerialId());
            card.SetReceiveCallingIDMode(2);
            // Mode 2 is expected to reach the adapter as parameter type 1.
            Assert.Equal(2, TWStub_GetAdapterParam(1));
            card.Close();
            // Close leaves the driver uninitialized.
            Assert.Equal(0, TWStub_IsInitialized());

            TWStub_SetInstalled(0);
            // With no adapter installed, Open returns false.
            Assert.False(new TWICard(4).Open());
        }

        [Fact]
        public void HookStateFollowsControlOnExteriorLineAndCardElsewhere()
        {
            IMACardChannel exterior = Channel(0, MACardModules.ExteriorLine);
            TWStub_SetOffHook(0, 1);
            // The line is off-hook, but an exterior channel still reports false until
            // OffHookCtrlEL is called.
            Assert.False(exterior.IsOffHook);
            exterior.OffHookCtrlEL();
            Assert.True(exterior.IsOffHook);
            exterior.HangUpCtrlEL();
            Assert.False(exterior.IsOffHook);

            IMACardChannel inner = Channel(1, MACardModules.InnerLine);
            Assert.False(inner.IsOffHook);
            TWStub_SetOffHook(1, 1);
            Assert.True(inner.IsOffHook);
        }

        [Fact]
        public void DiallingSendsOneDigitAtATime()
        {
            IMACardChannel channel = Channel(0, MACardModules.ExteriorLine);
            channel.OffHookCtrlEL();
            Assert.Equal(0, channel.StartDialEL("8123"));
            // Each DialRestEL sends one digit and returns the count left: 4 goes to 3, then 3 goes
            // to 2, which leaves "81" dialled.
            Assert.Equal(3, channel.DialRestEL());
            // A new number is refused with 1 while digits remain, and it does not replace the
            // queue, since the count carries on at 2.
            Assert.Equal(1, channel.StartDialEL("999"));
            Assert.Equal(2, channel.DialRestEL());
            Assert.Equal("81", Marshal.PtrToStringAnsi(TWStub_GetDialed(0)));
            // StopDialEL returns the two undialled digits and clears the queue, so the next number
            // is accepted with 0.
            Assert.Equal(2, channel.StopDialEL());
            Assert.Equal(0, channel.DialRestEL());
            Assert.Equal(0, channel.StartDialEL("5"));
        }

        [Fact]
        public void DigitsAndCallingNumberAreRead()
        {
            IMACardChannel channel = Channel(2, MACardModules.ExteriorLine);
            Assert.Equal("", channel.GetDTMFStr());
            TWStub_PushDTMF(2, "12#");
            TWStub_PushDTMF(2, "*0");
            // Pushed digits accumulate in order until read; a read drains them, so the next read
            // is empty.
            Assert.Equal("12#*0", channel.GetDTMFStr());
            Assert.Equal("", channel.GetDTMFStr());
            TWStub_PushDTMF(2, "9");
            // FlushDTMF discards digits that have not been read.
            channel.FlushDTMF();
            Assert.Equal("", channel.GetDTMFStr());

            TWStub_SetCallingID(2, "13800000000");
            Assert.Equal("13800000000", channel.ReceiveCallingID());
            // The calling number is reported once, then reads as empty.
            Assert.Equal("", channel.ReceiveCallingID());
        }

        [Fact]
        public void LineSignalsMapToCardSignals()
        {
            IMACardChannel channel = Channel(0, MACardModules.ExteriorLine);
            int num, length;
            TWStub_SetSignal(0, Tw16vidAPIs.SIG_BUSY1, 3, 350);
            // Count and duration pass through unchanged as num and length (3 and 350); both busy
            // codes map to Busy.
            Assert.Equal(MACardSignals.Busy, channel.CheckSignalEL(out num, out length));
            Assert.Equal(3, num);
            Assert.Equal(350, length);
            TWStub_SetSignal(0, Tw16vidAPIs.SIG_BUSY2, 1, 350);
            Assert.Equal(MACardSignals.Busy, channel.CheckSignalEL(out num, out length));
            TWStub_SetSignal(0, Tw16vidAPIs.SIG_RING, 0, 1000);
            Assert.Equal(MACardSignals.Ring, channel.CheckSignalEL(out num, out length));
            TWStub_SetSignal(0, Tw16vidAPIs.SIG_OFFHOOK, 0, 0);
            Assert.Equal(MACardSignals.OffHook, channel.CheckSignalEL(out num, out length));
            // A code outside the mapped ones yields Unknown.
            TWStub_SetSignal(0, 77, 0, 0);
            Assert.Equal(MACardSignals.Unknown, channel.CheckSignalEL(out num, out length));
        }

        [Fact]
        public void BusyIsReportedOnlyFromTheCount()
        {
            IMACardChannel channel = Channel(1, MACardModules.ExteriorLine);
            TWStub_SetSignal(1, Tw16vidAPIs.SIG_BUSY1, 1, 350);
            // MonitorBusyEL(2) returns the busy count once it reaches 2 and 0 otherwise. A count
            // of 1 gives 0 and a count of 2 gives 2, while SIG_DIAL with count 5 gives 0.
            Assert.Equal(0, channel.MonitorBusyEL(2));
            TWStub_SetSignal(1, Tw16vidAPIs.SIG_BUSY2, 2, 350);
            Assert.Equal(2, channel.MonitorBusyEL(2));
            TWStub_SetSignal(1, Tw16vidAPIs.SIG_DIAL, 5, 350);
            Assert.Equal(0, channel.MonitorBusyEL(2));
        }

        [Fact]
        public void RecordingWritesTheLinesAudioIntoTheFile()
        {
            IMACardChannel channel = Channel(3, MACardModules.ExteriorLine);
            string file = Path.GetFullPath("record-test.pcm");
            File.Delete(file);
            // Without IsUsing set, StartRecordFile and RecordFileRest both return -1 and no file
            // is created.
            Assert.Equal(-1, channel.StartRecordFile(file));
            Assert.Equal(-1L, channel.RecordFileRest());
            Assert.False(File.Exists(file));

            channel.IsUsing = true;
            Assert.Equal(0, channel.StartRecordFile(file));
            byte[] audio = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };
            TWStub_PushAudio(3, audio, audio.Length);
            // Remaining capacity counts down from int.MaxValue by the bytes written: 2147483647 −
            // 10 = 2147483637.
            Assert.Equal((long)int.MaxValue - audio.Length, channel.RecordFileRest());
            channel.StopRecordFile();
            Assert.Equal(audio, File.ReadAllBytes(file));

            // On a thread of its own, so that no stale stack slot keeps the buffer alive.
            WeakReference buffer = null;
            // Exceptions, failed asserts included, are caught and handed back, because an
            // unhandled exception on another thread would end the process instead of failing this
            // test.
            Exception failure = null;
            Thread recorder = new Thread(() =>
            {
                try { buffer = RecordIntoBuffer(channel, audio); }
                catch (Exception e) { failure = e; }
            });
            recorder.Start();
            recorder.Join();
            Assert.Null(failure);
            // If the card still referenced or pinned the array after StopRecord, IsAlive would
            // stay true after this collection.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Assert.False(buffer.IsAlive);
        }

        /// <summary>Records into a byte array and stops; the array is left for the collector once the card lets it go.</summary>
        private static WeakReference RecordIntoBuffer(IMACardChannel channel, byte[] audio)
        {
            byte[] buffer = new byte[4];
            // With a 4-byte buffer and 3 bytes pushed, RecordRest is 1 and the last byte stays 0.
            Assert.Equal(0, channel.StartRecord(buffer, buffer.Length));
            TWStub_PushAudio(3, audio, 3);
            Assert.Equal(1, channel.RecordRest());
            Assert.Equal(0, channel.StopRecord());
            Assert.Equal(new byte[] { 1, 2, 3, 0 }, buffer);
            // Only a weak reference leaves the method, so whether the array stays alive depends on
            // the card alone.
            return new WeakReference(buffer);
        }

        [Fact]
        public void PlayingAFileCountsDownItsBytes()
        {
            IMACardChannel channel = Channel(0, MACardModules.ExteriorLine);
            string file = Path.GetFullPath("play-test.pcm");
            // The counts imply up to 1024 bytes per PlayFileRest call: 2500 − 1024 = 1476, then
            // 1476 − 1024 = 452, then 0.
            File.WriteAllBytes(file, new byte[2500]);
            // A missing file is refused with -1.
            Assert.Equal(-1, channel.StartPlayFile(file + ".missing"));
            Assert.Equal(0, channel.StartPlayFile(file));
            Assert.Equal(1476, channel.PlayFileRest());
            Assert.Equal(452, channel.PlayFileRest());
            Assert.Equal(0, channel.PlayFileRest());
            Assert.Equal(0, channel.StopPlayFile());
        }

        [Fact]
        public void TimerElapsesAfterItsSeconds()
        {
            IMACardChannel channel = Channel(1, MACardModules.ExteriorLine);
            channel.StartTimer(60);
            // Straight after a 60-second start, TimerElapsed gives 0; a zero-second timer gives -1
            // at once, which the test treats as elapsed.
            Assert.Equal(0L, channel.TimerElapsed());
            channel.StartTimer(0);
            Assert.Equal(-1L, channel.TimerElapsed());
        }
    }
}
