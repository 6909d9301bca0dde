using Xunit;

namespace Verifier.Tests
{
    public class DrawingFunctionsTests
    {
        [Fact]
        public void VerifierAssemblyLoads()
        {
            Assert.NotNull(typeof(Ixberel.Drawing.Overlay.OverlayCanvas).Assembly);
        }
    }
}
