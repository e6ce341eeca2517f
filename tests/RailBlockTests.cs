/*
 * Checks collisions with the rail block. The block should spawn an explosion clone at its own
 * position, and only before the destination is reached should it also show the crash panel and
 * stop the train.
 */
using UnityEngine;
using Xunit;

public class RailBlockTests
{
    [Fact]
    public void TrainHittingTheBlockExplodesAndCrashes()
    {
        Scene scene = new Scene(0, 2, 0, 0, 1, 0);
        GameObject other = new GameObject("Car");
        // A non-train object hitting the block is expected to spawn nothing.
        scene.block.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = other, contacts = new ContactPoint[1] });
        // The Scene constructor destroyed earlier objects, so Find cannot see a clone left by
        // another test.
        Assert.Null(GameObject.Find("Explosion(Clone)"));
        Assert.False(scene.gameManager.crashPanel.activeSelf);

        scene.Step("block");
        Assert.Equal(scene.block.transform.position, GameObject.Find("Explosion(Clone)").transform.position);
        Assert.True(scene.gameManager.crashPanel.activeSelf);
        Assert.Equal(Vector3.zero, scene.train.GetComponent<Rigidbody>().velocity);
    }

    [Fact]
    public void AfterTheDestinationTheBlockOnlyExplodes()
    {
        Scene scene = new Scene(0, 2, 0, 0, 1, 0);
        Vector3 velocity = scene.train.GetComponent<Rigidbody>().velocity;

        scene.Step("destination");
        // Once the level is complete, the block still explodes but leaves the panel hidden and the
        // velocity unchanged.
        scene.Step("block");
        Assert.NotNull(GameObject.Find("Explosion(Clone)"));
        Assert.False(scene.gameManager.crashPanel.activeSelf);
        Assert.Equal(velocity, scene.train.GetComponent<Rigidbody>().velocity);
    }
}
