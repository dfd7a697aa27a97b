/*
 * Checks SeatPartTel's comma text. All six fields must read back after writing, any other field
 * count must give null, and the static ToString overloads must give state display texts.
 */
using TELRAVIK.Hardware.PBX;
using Xunit;

namespace TELRAVIK.Hardware.Tests
{
    public class SeatPartTelTests
    {
        [Fact]
        public void WrittenLineStateReadsBack()
        {
            SeatPartTel line = new SeatPartTel("801", "S1", "G1");
            // A new line starts in the not-signed-in state.
            Assert.Equal(TelStates.NoSignIn, line.PartTelState);
            line.PartTelState = TelStates.Talking;
            line.SeatState = SeatStates.SignIn;
            line.TagString = "busy";

            SeatPartTel back = SeatPartTel.FromString(line.ToString());
            Assert.Equal("801", back.PartTel);
            Assert.Equal("S1", back.SeatId);
            Assert.Equal("G1", back.Group);
            Assert.Equal(TelStates.Talking, back.PartTelState);
            Assert.Equal(SeatStates.SignIn, back.SeatState);
            Assert.Equal("busy", back.TagString);
        }

        [Fact]
        public void WrongFieldCountGivesNull()
        {
            // Five fields and seven fields both give null, so only exactly six fields are parsed.
            Assert.Null(SeatPartTel.FromString("801,S1,G1,0,0"));
            Assert.Null(SeatPartTel.FromString("801,S1,G1,0,0,tag,more"));
        }

        [Fact]
        public void StateNamesComeFromExplanations()
        {
            // These display texts come from the explanation of each enum value.
            Assert.Equal("未签入", SeatPartTel.ToString(TelStates.NoSignIn));
            Assert.Equal("通话中", SeatPartTel.ToString(TelStates.Talking));
            Assert.Equal("暂时离开", SeatPartTel.ToString(SeatStates.Leave));
        }
    }
}
