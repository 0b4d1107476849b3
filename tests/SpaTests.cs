/*
 * Exercises the MainGame scene's treatment tools: each test drags a tool to a point with
 * Commands.Drag, then checks the spot's myStrength, the effects spawned, where tools end up, and
 * how locking, cloning and the task's event wiring behave. Spots start at strength 150; the damage
 * spot is treated at (2, 1) and the infection at (0, -2), while the brush rests at (-5, 2) and the
 * ice cube at (5, 2).
 */
using System;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;
using static Play;

public class SpaTests
{
    /// <summary>
    /// Looked up by object name on each call, so once a spot is removed Find returns nothing for
    /// it.
    /// </summary>
    static DeseaseType1 Spot(string name) { return Find(name).GetComponent<DeseaseType1>(); }

    [Fact]
    public void BrushScrubsTheDamageAwayWithBubblesThenABlinkThatGoesBackToThePool()
    {
        Fresh("MainGame");
        DeseaseType1 damage = Spot("damage");
        // Same place, longer drag: one unit leaves the damage between 90 and 140 and raises
        // bubbles, three more remove it and spawn a blink at its position.
        Commands.Drag("brush", 2f, 1f, 1f);
        Assert.InRange(damage.myStrength, 90, 140);
        Assert.True(Find("bubbles(Clone)").GetComponent<ParticleSystem>().particleCount > 0);
        Commands.Drag("brush", 2f, 1f, 3f);
        Assert.Null(Find("damage"));
        GameObject blink = Find("BlinkAnim(Clone)");
        Assert.Equal(new Vector3(2f, 1f, 0f), blink.transform.position);
        // After 1.1 s the blink is inactive yet not destroyed, so its activeSelf can still be
        // read.
        Host.Run(1.1f);
        Assert.False(blink.activeSelf);
        Assert.Equal(1, Host.Errors); // TaskController1 invokes the missing ShowTaskUnlockAlert
    }

    [Fact]
    public void TrimmerShowsFurOnTheDamage()
    {
        Fresh("MainGame");
        // The trimmer raises fur, not bubbles, while still lowering strength.
        Commands.Drag("trimmer", 2f, 1f, 0.6f);
        Assert.True(Find("Fur(Clone)"));
        Assert.Null(Find("bubbles(Clone)"));
        Assert.True(Spot("damage").myStrength < 150);
    }

    [Theory]
    [InlineData("icecube")]
    [InlineData("bandaid")]
    public void IceCubeAndBandAidTreatTheSideInfectionOnlyAfterTheFirstRelease(string tool)
    {
        Fresh("MainGame");
        DeseaseType1 infection = Spot("infection");
        // The first drag leaves the infection at 150; after two seconds a second drag lowers it,
        // and the same tool dragged onto the damage leaves that at 150.
        Commands.Drag(tool, 0f, -2f, 1f);
        Assert.Equal(150, infection.myStrength);
        Host.Run(2f);
        Commands.Drag(tool, 0f, -2f, 1f);
        Assert.True(infection.myStrength < 150);
        Commands.Drag("brush", 0f, -2f, 0.6f);
        Commands.Drag(tool, 2f, 1f, 1f);
        Assert.Equal(150, Spot("damage").myStrength);
    }

    [Theory]
    [InlineData("icecube", 5f, 2f)]
    [InlineData("brush", -5f, 2f)]
    public void AReleasedToolGoesBackHome(string tool, float x, float y)
    {
        Fresh("MainGame");
        // Right after release the tool is still near the drop point; three seconds later it is
        // back home, within two decimals.
        Commands.Drag(tool, 0f, 3f, 1f);
        Assert.InRange(Find(tool).transform.position.y, 3f, 4f);
        Host.Run(3f);
        Assert.Equal(x, Find(tool).transform.position.x, 2);
        Assert.Equal(y, Find(tool).transform.position.y, 2);
    }

    [Fact]
    public void ALockedToolDoesNotMove()
    {
        Fresh("MainGame");
        // The two tools lock differently, the brush through its isLock field set to 0 and the ice
        // cube through LockMe; either way a drag leaves it at home.
        Find("brush").GetComponent<ToolBase21>().isLock = 0;
        Find("icecube").GetComponent<ToolBase1>().LockMe();
        Commands.Drag("brush", 0f, 3f, 1f);
        Commands.Drag("icecube", 0f, 3f, 1f);
        Assert.Equal(new Vector3(-5f, 2f, 0f), Find("brush").transform.position);
        Assert.Equal(new Vector3(5f, 2f, 0f), Find("icecube").transform.position);
    }

    [Theory]
    [InlineData("brush")]
    [InlineData("icecube")]
    public void ACloningToolStaysWhileItsCopyIsDraggedAndDropped(string tool)
    {
        Fresh("MainGame");
        GameObject original = Find(tool);
        DragObjectBase1 drag1 = original.GetComponent<DragObjectBase1>();
        DragObjectBase2 drag2 = original.GetComponent<DragObjectBase2>();
        // A tool carries one of the two drag components; Unity's false for a missing component
        // picks the one to set, pointing it at the tool itself as the object to copy.
        if (drag1) { drag1.ShouldClone = true; drag1.cloneObject = original; }
        if (drag2) { drag2.ShouldClone = true; drag2.cloneObject = original; }
        GameObject copy = null;
        Commands.Drag(tool, 0f, 3f, 1f);
        copy = Find(tool + "(Clone)");
        Assert.InRange(copy.transform.position.y, 3f, 4f);
        Assert.Equal(original.transform.position, tool == "brush" ? new Vector3(-5f, 2f, 0f) : new Vector3(5f, 2f, 0f));
        // The original stays home while the copy is dragged; within 0.2 s of release the copy is
        // destroyed, so it converts to false.
        Host.Run(0.2f);
        Assert.False(copy);
    }

    [Fact]
    public void TheTaskHearsEachTreatmentAndTaskCompleteReachesItsListeners()
    {
        Fresh("MainGame");
        InteractiveTask1 task = Find("task").GetComponent<InteractiveTask1>();
        // The treating event is private, so reflection reads its delegate from the infection spot;
        // the task must be one of its targets.
        Delegate heard = (Delegate)typeof(DeseaseType1).GetField("TreatingFunEvent",
            System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(Spot("infection"));
        Assert.Contains(task, heard.GetInvocationList().Select(d => d.Target));
        int completed = 0;
        TaskController1.taskCompleted listener = () => completed++;
        // The static event is unsubscribed again so the listener does not outlive this test, and a
        // count of one shows the fire reached it exactly once.
        TaskController1.taskCompletedEvent += listener;
        TaskController1.FireTaskCompleteEvent();
        TaskController1.taskCompletedEvent -= listener;
        Assert.Equal(1, completed);
    }
}
