/*
 * Drives a single trigger checkpoint by hand to check how CarPosition turns checkpoint numbers
 * into positions and player laps. Passes count only after a countdown of about three seconds, and
 * only for cars tagged Vehicle or PlayerCollider.
 */
using UnityEngine;
using Xunit;

// Race positions.
public class RaceTests : SceneTest
{
    private readonly Checkpoint checkpoint;

    /// <summary>
    /// The base constructor has already reset the engine, so these objects are the only ones in
    /// each test's scene; track 1 is selected before TrackManager is created.
    /// </summary>
    public RaceTests()
    {
        new GameObject("GameManager").AddComponent<GameManager>().SetGameTrack(1);
        new GameObject("TrackManager").AddComponent<TrackManager>();
        checkpoint = new GameObject("Checkpoint").AddComponent<Checkpoint>();
        checkpoint.gameObject.AddComponent<BoxCollider>().isTrigger = true;
    }

    /// <summary>
    /// The tag decides how the checkpoint treats the car: Vehicle for an opponent, PlayerCollider
    /// for the player.
    /// </summary>
    private static CarPosition Car(string tag, int finalCheckpoint)
    {
        GameObject car = new GameObject(tag);
        car.tag = tag;
        car.AddComponent<BoxCollider>();
        CarPosition position = car.AddComponent<CarPosition>();
        position.finalCheckpoint = finalCheckpoint;
        return position;
    }

    /// <summary>
    /// Renumbering the one checkpoint and sending OnTriggerEnter with the car's collider stands for
    /// the car reaching checkpoint number.
    /// </summary>
    private void Pass(CarPosition car, int number)
    {
        checkpoint.checkpointCounter = number;
        checkpoint.gameObject.SendMessage("OnTriggerEnter", car.GetComponent<Collider>());
    }

    [Fact]
    public void AfterTheCountdownCheckpointsSetTheCarsPositionsAndLaps()
    {
        CarPosition ai = Car("Vehicle", 3);
        CarPosition player = Car("PlayerCollider", 3);
        // At 2.9 seconds the countdown is still running, so the passes just below leave positions
        // and the lap at 0.
        Run(2.9f);
        Pass(ai, 1);
        Pass(player, 1);
        Assert.Equal(0, ai.position + player.position + TrackManager.Instance.playerLap);

        Run(0.2f);
        Pass(ai, 1);
        Pass(ai, 2);
        Assert.Equal(1 + 2, ai.position);
        // Checkpoint 2 out of sequence is ignored; the player must pass 1 first, and that pass
        // starts lap 1.
        Pass(player, 2);
        Assert.Equal(0, player.position);
        Pass(player, 1);
        Pass(player, 2);
        Assert.Equal(1, TrackManager.Instance.playerLap);
        Assert.Equal(1 + 2, player.position);

        Pass(ai, 3);
        Pass(ai, 1);
        // After checkpoint 3, checkpoint 1 starts a new round and adds track 1's last checkpoint,
        // 90: 90 + 2 + 1 = 93.
        Assert.Equal(90 + 2 + 1, ai.position);
    }

    [Theory]
    [InlineData(1, 90)]
    [InlineData(2, 161)]
    [InlineData(3, 78)]
    public void ThePlayersSequenceStartsAgainAfterTheTracksLastCheckpoint(int track, int last)
    {
        GameManager.I.SetGameTrack(track);
        CarPosition player = Car("PlayerCollider", last);
        Run(3.1f);
        for (int number = 1; number <= last; number++) Pass(player, number);
        Assert.Equal(1 + last, player.position);
        Pass(player, 1);
        Assert.Equal(2, TrackManager.Instance.playerLap);
        // With track 2 the player reaches 162 after checkpoints 1 to 161, then 164 on lap 2.
        Assert.Equal(last + 2 + 1, player.position);
    }

    [Fact]
    public void OtherCollidersAreIgnored()
    {
        CarPosition other = Car("Untagged", 3);
        Run(3.1f);
        Pass(other, 1);
        Assert.Equal(0, other.position);
    }
}
