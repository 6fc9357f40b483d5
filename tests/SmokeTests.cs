using Xunit;

public class SmokeTests
{
    [Fact]
    public void EngineStartsToIdle()
    {
        var cab = new Cab().EngineRunning();
        Assert.Equal(800, cab.Drive.rpm);
        Assert.False(cab.Drive.so);
    }
}
