/*
 * Drives an ADAM4060 relay module over a serial line and reads what it sends from the other end of
 * that line. The tests check the command text for each channel and address, asynchronous
 * completion, errors for bad channels, bad addresses and unsupported operations, and the results
 * on a closed or missing port. The constructor opens the reading end, gives the module its port
 * and address 10, and requires Initialize and Open to succeed. Dispose closes both ends after each
 * test.
 */
using System;
using System.IO.Ports;
using TELRAVIK.Hardware.Industrial;
using TELRAVIK.Hardware.Industrial.Advantech;
using Xunit;

namespace TELRAVIK.Hardware.Tests
{
    /// <summary>ADAM4060 on one end of the socat line that tests/run.sh sets up; the test reads the module's end.</summary>
    public class RelayTests : IDisposable
    {
        /// <summary>
        /// The port names come from environment variables. The module writes to line, and the test
        /// reads from module, both at 9600 baud.
        /// </summary>
        private readonly SerialPort line = new SerialPort(Environment.GetEnvironmentVariable("TELRAVIK_TEST_RS485"), 9600);
        private readonly SerialPort module = new SerialPort(Environment.GetEnvironmentVariable("TELRAVIK_TEST_RS485_MODULE"), 9600);
        private readonly ADAM4060 adam = new ADAM4060();

        public RelayTests()
        {
            // With a 3-second read timeout, a command that never arrives fails the test instead of
            // hanging it.
            module.ReadTimeout = 3000;
            module.Open();
            adam.COMPort = line;
            adam.Address = 10;
            Assert.True(adam.Initialize());
            Assert.True(adam.Open());
        }

        public void Dispose()
        {
            line.Close();
            module.Close();
        }

        [Fact]
        public void RelaySwitchesByNumberAndCoding()
        {
            Assert.Equal(EquipIOResults.OK, adam.WriteSignalValue(2, SwitchStates.Connection));
            // The command is "#", the address as two hex digits, "1", the channel digit, then "01"
            // to connect or "00" to disconnect, ending with a carriage return. Address 10 and
            // channel 2 connected give #0A1201.
            Assert.Equal("#0A1201", module.ReadTo("\r"));
            Assert.Equal(EquipIOResults.OK, adam.WriteSignalValue("3", SwitchStates.Disconnection));
            Assert.Equal("#0A1300", module.ReadTo("\r"));
            // Address 255 becomes FF, so channel 0 connected gives #FF1001.
            adam.Address = 255;
            adam.WriteSignalValue(0, SwitchStates.Connection);
            Assert.Equal("#FF1001", module.ReadTo("\r"));
        }

        [Fact]
        public void AsyncWriteRaisesCompletion()
        {
            EquipAsyncIOEventArgs done = null;
            adam.AsyncWriteComplete += (sender, e) => done = e;
            // The asserts read the captured completion as soon as the command arrives. It carries
            // channel 1, this module as the equipment, OK, and the value written.
            adam.BeginWriteSignalValue("1", SwitchStates.Connection);
            Assert.Equal("#0A1101", module.ReadTo("\r"));
            Assert.Equal(1, done.SignalChannel.SequenceNumber);
            Assert.Same(adam, done.SignalChannel.Equiment);
            Assert.Equal(EquipIOResults.OK, done.Result);
            Assert.Equal(SwitchStates.Connection, done.SignalValue);
        }

        [Fact]
        public void MissingChannelsAndAddressesThrow()
        {
            // Channels 0 to 3 are accepted. Channel 4 and channel "9" throw with NoSignalChannel,
            // and −1 also throws.
            Assert.Equal(EquipIOResults.NoSignalChannel, Assert.Throws<SoftException>(() => adam.WriteSignalValue(4, SwitchStates.Connection)).EquipIOResult);
            Assert.Throws<SoftException>(() => adam.WriteSignalValue(-1, SwitchStates.Connection));
            Assert.Equal(EquipIOResults.NoSignalChannel, Assert.Throws<SoftException>(() => adam.BeginWriteSignalValue("9", SwitchStates.Connection)).EquipIOResult);
            // Addresses outside 0 to 255 throw and leave the earlier address of 10 unchanged.
            Assert.Throws<SoftException>(() => adam.Address = 256);
            Assert.Throws<SoftException>(() => adam.Address = -1);
            Assert.Equal(10, adam.Address);
        }

        [Fact]
        public void ReadsTextAndAnalogueWritesAreUseless()
        {
            string text;
            double analogue;
            SwitchStates state;
            // Reads, text writes, analogue writes and asynchronous reads throw with
            // UselessOperate. For the analogue read, only the throw is checked.
            Assert.Equal(EquipIOResults.UselessOperate, Assert.Throws<SoftException>(() => adam.ReadSignalValue(0, out state)).EquipIOResult);
            Assert.Equal(EquipIOResults.UselessOperate, Assert.Throws<SoftException>(() => adam.ReadSignalValue("0", out text)).EquipIOResult);
            Assert.Equal(EquipIOResults.UselessOperate, Assert.Throws<SoftException>(() => adam.WriteSignalValue(0, "on")).EquipIOResult);
            Assert.Equal(EquipIOResults.UselessOperate, Assert.Throws<SoftException>(() => adam.WriteSignalValue("0", 1.5)).EquipIOResult);
            Assert.Equal(EquipIOResults.UselessOperate, Assert.Throws<SoftException>(() => adam.BeginReadSignalValue(0)).EquipIOResult);
            Assert.Throws<SoftException>(() => adam.ReadSignalValue(0, out analogue));
        }

        [Fact]
        public void ClosedPortGivesUnknownErrorAndMissingPortThrows()
        {
            // On a closed port, a write returns UnknownError instead of throwing. A module with no
            // port throws from Initialize but still returns UnknownError from a write.
            line.Close();
            Assert.Equal(EquipIOResults.UnknownError, adam.WriteSignalValue(0, SwitchStates.Connection));
            ADAM4060 bare = new ADAM4060();
            Assert.Throws<SoftException>(() => bare.Initialize());
            Assert.Equal(EquipIOResults.UnknownError, bare.WriteSignalValue(0, SwitchStates.Connection));
        }
    }
}
