using TelreTia.Devices;
using Xunit;

namespace Tests.Devices
{
    public class ScaleStreamTests
    {
        // A scale class whose frames are STX, a stability flag ("S" stable), 7 weight characters
        // and the unit, ending at a line break.
        private static Scale NewScale()
        {
            Scale scale = new Scale();
            ScaleClassStreamProperties stream = (scale.DeviceClass as ScaleClass).Stream;
            stream[ScaleStreamProperties.Stream_BeginCommand].Samples = "\\x02";
            stream[ScaleStreamProperties.Stability].Start = 1;
            stream[ScaleStreamProperties.Stability].End = 1;
            stream[ScaleStreamProperties.Stability].Samples = "S";
            stream[ScaleStreamProperties.Weight].Start = 2;
            stream[ScaleStreamProperties.Weight].End = 8;
            return scale;
        }

        // Job 5: weights read from the indicator; frames may arrive in pieces and after noise.
        [Fact]
        public void Frames_SplitAcrossReads_GiveWeightAndStability()
        {
            Scale scale = NewScale();
            ScaleStream reader = new ScaleStream();

            Assert.False(reader.Read(scale, "noise\u0002S 1234"));
            Assert.True(reader.Read(scale, ".5kg\r\n"));
            Assert.Equal(1234.5m, scale.Weight);
            Assert.Equal(ScaleStatuses.Stable, scale.ScaleStatus);

            Assert.True(reader.Read(scale, "\u0002U  -12.0kg\r\n"));
            Assert.Equal(-12.0m, scale.Weight);
            Assert.Equal(ScaleStatuses.Unstable, scale.ScaleStatus);
        }

        // The scale's decimal separator is honoured, and a stable zero is reported as zero center.
        [Fact]
        public void DecimalSeparator_AndStableZero()
        {
            Scale scale = NewScale();
            scale.DecimalSeparator = ',';
            ScaleStream reader = new ScaleStream();

            reader.Read(scale, "\u0002S 980,25kg\r\n");
            Assert.Equal(980.25m, scale.Weight);

            reader.Read(scale, "\u0002S   0,00kg\r\n");
            Assert.Equal(ScaleStatuses.ZeroCenterStable, scale.ScaleStatus);
        }

        // Without a stability flag in the frame, a weight is stable once read StabilityCount times.
        [Fact]
        public void WithoutStabilityFlag_StableAfterStabilityCountEqualReadings()
        {
            Scale scale = NewScale();
            (scale.DeviceClass as ScaleClass).Stream[ScaleStreamProperties.Stability].Start = -1;
            scale.StabilityCount = 3;
            ScaleStream reader = new ScaleStream();

            reader.Read(scale, "\u0002  1500.0kg\r\n\u0002  1500.0kg\r\n");
            Assert.Equal(ScaleStatuses.Unstable, scale.ScaleStatus);
            reader.Read(scale, "\u0002  1500.0kg\r\n");
            Assert.Equal(ScaleStatuses.Stable, scale.ScaleStatus);
        }
    }
}
