/*
 * Checks the connection against a live LOKSIM3D instance: each test builds its own
 * LoksimAutoServer, and the first two pass only while LOKSIM3D and a simulation are running.
 */
using LoksimControl;
using Xunit;

public class LoksimAutoServerTests
{
    [Fact]
    public void ConnectsAndAsksWhetherLoksimRuns()
    {
        ILoksimAutoServer loksim = new LoksimAutoServer();
        Assert.True(loksim.LoksimIsRunning());
    }

    [Fact]
    public void AsksWhetherASimulationRuns()
    {
        ILoksimAutoServer loksim = new LoksimAutoServer();
        Assert.True(loksim.SimulationIsRunning());
    }

    [Fact]
    public void StartsAndStopsWaitingForCommands()
    {
        ILoksimAutoServer loksim = new LoksimAutoServer();
        loksim.StartWaitForCommands(1000);
        loksim.StopWaitForCommands();
    }

    [Fact]
    public void ReadsSeveralValuesInTheOrderAsked()
    {
        ILoksimAutoServer loksim = new LoksimAutoServer();
        string data = loksim.GetSimData("LOK.ANZEIGE.HAUPTSCHALTER|LOK.COMMON.MAXSPEED");
        // Replies come as NAME=VALUE pairs joined by | in the order requested; the switch may be
        // in either state, but max speed must read 120.
        Assert.Matches(@"^LOK\.ANZEIGE\.HAUPTSCHALTER=(TRUE|FALSE)\|LOK\.COMMON\.MAXSPEED=120$", data);
    }

    [Fact]
    public void SendKeySwitchesWhatTheNextReadAnswers()
    {
        ILoksimAutoServer loksim = new LoksimAutoServer();
        string before = loksim.GetSimData("LOK.ANZEIGE.LICHT");
        loksim.SendKey(5);
        string after = loksim.GetSimData("LOK.ANZEIGE.LICHT");
        // Expects the opposite of the first reading; any first answer other than TRUE counts as
        // off, so TRUE is expected afterwards.
        Assert.Equal(before == "LOK.ANZEIGE.LICHT=TRUE" ? "LOK.ANZEIGE.LICHT=FALSE" : "LOK.ANZEIGE.LICHT=TRUE", after);
    }
}
