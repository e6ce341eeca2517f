/*
 * Drives the crossing and the help panel through Scene steps and direct trigger messages. The
 * tests check the warning, the label text, the traffic car's movement and the help buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CrossingTests
{
    [Fact]
    public void TrainAtTheCrossingWarnsAndStartsTheTraffic()
    {
        // TrafficCar.run is static and survives earlier tests, so it is cleared first.
        TrafficCar.run = false;
        Scene scene = new Scene(0, 2, 0, 0, 1, 0);

        scene.Step("crossing");
        Assert.True(scene.indicator.warning.activeSelf);
        Assert.Equal("Slow Down!", scene.indicator.warning.GetComponentInChildren<Text>().text);
        scene.Step("frame");
        // One frame at speed 10 and deltaTime 0.02 gives the car (0, 0, 0.2).
        Assert.Equal(new Vector3(0, 0, 10 * Time.deltaTime), scene.car.transform.position);

        scene.Step("DisableWarning");
        Assert.False(scene.indicator.warning.activeSelf);
    }

    [Fact]
    public void CrossingLeavesTheTrafficWithoutRunTrafficOrATrain()
    {
        TrafficCar.run = false;
        Scene scene = new Scene(0, 2, 0, 0, 1, 0);

        // A collider on an untagged object must neither show the warning nor start the traffic.
        scene.indicator.gameObject.SendMessage("OnTriggerEnter", new GameObject("Car").AddComponent<Collider>());
        Assert.False(scene.indicator.warning.activeSelf);
        Assert.False(TrafficCar.run);

        // With runTraffic off, the train still raises the warning, but a frame leaves the car at
        // zero.
        scene.indicator.runTraffic = false;
        scene.Step("crossing");
        scene.Step("frame");
        Assert.True(scene.indicator.warning.activeSelf);
        Assert.Equal(Vector3.zero, scene.car.transform.position);
    }

    [Fact]
    public void HelpOpensThePanelAndExitClosesIt()
    {
        Scene scene = new Scene(0, 2, 0, 0, 1, 0);
        HelpTutorial help = scene.help;

        scene.Step("HelpBtnClick");
        Assert.True(help.HelpText.activeSelf && help.ExitBtn.activeSelf);
        Assert.False(help.HelpBtn.activeSelf);

        scene.Step("ExitBtnclick");
        Assert.False(help.HelpText.activeSelf || help.ExitBtn.activeSelf);
        Assert.True(help.HelpBtn.activeSelf);
    }
}
