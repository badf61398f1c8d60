/*
 * Drives the house scripts through scripted scenarios. Each test builds objects with the base
 * class's helpers and acts through Use, Tap and Enter. It advances the clock with Engine.Step or
 * Engine.Run, then checks SaveScript's static flags, shown objects, Animator triggers and bools,
 * and playing sounds. Because the scripts share state through SaveScript statics, tests often set
 * a flag directly to skip an earlier puzzle step. Timed effects are pinned by running just short
 * of a delay, asserting nothing changed, then running slightly past it.
 */
using System;
using UnityEngine;
using UnityEngine.AI;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

public class HouseTests : Scene
{
    /// <summary>
    /// Builds a player tagged Player with a CharacterController and SandyPickups, and puts a
    /// PatrickFollow on the pickups' PatrickDetectionZone object; the conversation test later reads
    /// that follower's enabled flag.
    /// </summary>
    static SandyPickups Sandy()
    {
        var player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<CharacterController>();
        var sandy = Add<SandyPickups>(player);
        Add<PatrickFollow>(F<GameObject>(sandy, "PatrickDetectionZone"));
        return sandy;
    }

    /// <summary>
    /// Adds the component under test on a fresh object and a SandyLeftArm on the object named by
    /// pivot, so arm tests can check that pivot being shown and the returned component's Animator
    /// bools.
    /// </summary>
    static T Arm<T>(string pivot) where T : Component
    {
        var arm = Add<T>();
        Add<SandyLeftArm>(F<GameObject>(arm, pivot));
        return arm;
    }

    /// <summary>
    /// Positions reached by movement or teleports are compared within 0.01 units, since exact float
    /// equality would fail on rounding.
    /// </summary>
    static bool Near(Vector3 a, Vector3 b) => Vector3.Distance(a, b) < 0.01f;

    /// <summary>
    /// Walks the whole crowbar puzzle in one sequence; every step relies on the SaveScript flags
    /// that the earlier ones left.
    /// </summary>
    [Fact]
    public void CrowbarFreesThePlanksOpensTheDoorAndBreaksTheLock()
    {
        var s = Sandy();
        var arm = Arm<SandyRightArm>("ArmPivot");
        Engine.Step();
        // Using the power box before holding the crowbar only sets ActivatesCrowbar, shakes the
        // lock and plays its sound; the box door must stay closed.
        Use(s, "PowerBox");
        Assert.True(SaveScript.ActivatesCrowbar && Trigger(s, "LockPivot", "LockShaken") && Playing(s, "LockPowerBox"));
        Assert.False(Trigger(s, "PowerBoxDoor", "Opening"));
        // Aiming at the plank must hide the crosshairs by the next frame.
        Aim(s, "Plank", 2000);
        Engine.Step();
        Assert.False(Shown(s, "Crosshairs"));
        // Without the crowbar, using a plank leaves Plank1 kinematic even after 0.7 s.
        Use(s, "Plank");
        Engine.Run(0.7f);
        Assert.True(F<Rigidbody>(s, "Plank1").isKinematic);
        // Picking up the crowbar removes its world object and sets HasCrowbar; one frame later the
        // right arm shows the crowbar raised.
        Use(s, "Crowbar");
        Assert.True(F<GameObject>(s, "Crowbar") == null && SaveScript.HasCrowbar && Shown(s, "CrowbarPickUpSound"));
        Engine.Step();
        Assert.True(Shown(arm, "Crowbar") && Shown(arm, "ArmPivot") && arm.GetComponent<Animator>().GetBool("ArmMoveUp"));
        Use(s, "Plank");
        Assert.True(arm.GetComponent<Animator>().GetBool("Hit"));
        Tap(KeyCode.E);
        Tap(KeyCode.E);
        Engine.Run(0.7f);
        // The windowed door stays locked while planks remain fixed. After Plank1 and Plank2 are
        // used and 0.7 s pass, all three planks, Plank3 included, must be dynamic, and only then
        // does the door unlock and open.
        Use(s, "WindowedDoor");
        Assert.True(SaveScript.WinDoorIsLocked);
        Use(s, "Plank1");
        Use(s, "Plank2");
        Engine.Run(0.7f);
        Assert.False(F<Rigidbody>(s, "Plank1").isKinematic || F<Rigidbody>(s, "Plank2").isKinematic || F<Rigidbody>(s, "Plank3").isKinematic);
        Use(s, "WindowedDoor");
        Assert.True(!SaveScript.WinDoorIsLocked && Trigger(s, "WinDoor", "Opening") && Playing(s, "WinDoorSound"));
        // Stopping the door sound and pressing E again must not replay it, so the door opens once.
        F<AudioSource>(s, "WinDoorSound").Stop();
        Tap(KeyCode.E);
        Assert.False(Playing(s, "WinDoorSound"));
        // Breaking the lock is timed: PowerBoxLocked still holds at 0.5 s and has cleared by 0.7
        // s, when the lock's Rigidbody has turned dynamic and the break sound shows.
        Use(s, "Lock");
        Engine.Run(0.5f);
        Assert.True(SaveScript.PowerBoxLocked);
        Engine.Run(0.2f);
        Assert.True(!SaveScript.PowerBoxLocked && !F<Rigidbody>(s, "Lock").isKinematic && Shown(s, "LockBreakSound"));
        // With the lock gone, the power box use that was refused at the start now opens its door.
        Use(s, "PowerBox");
        Assert.True(Trigger(s, "PowerBoxDoor", "Opening") && Playing(s, "PBDoor"));
    }

    /// <summary>
    /// The lever starts the freeing cutscene between 1.9 and 2.1 s after the pull. The cutscene
    /// ends between 5.9 and 6.2 s after the pull, when the static Patrick is swapped for the AI one
    /// and its UI.
    /// </summary>
    [Fact]
    public void LeverFreesPatrickOnceAndHandsBackControl()
    {
        var s = Sandy();
        var swap = Add<PatrickTurnOff>();
        Engine.Step();
        // Before the lever, the static Patrick is shown and PatrickAI is hidden.
        Assert.True(Shown(swap, "Patrick") && !Shown(swap, "PatrickAI"));
        Use(s, "PowerLever");
        Assert.True(SaveScript.LeverDown && Shown(s, "Embers") && Shown(s, "Smoke") && Shown(s, "Smoke2") && Trigger(s, "Lever", "LeverDown"));
        // Resetting the trigger and pressing E again must not re-fire it, so the lever works once.
        F<Animator>(s, "Lever").ResetTrigger("LeverDown");
        Tap(KeyCode.E);
        Assert.False(Trigger(s, "Lever", "LeverDown"));
        Engine.Run(1.9f);
        Assert.False(SaveScript.CutsceneIsPlaying);
        Engine.Run(0.2f);
        Assert.True(SaveScript.CutsceneIsPlaying && Shown(s, "FreePatrickTimeline") && Trigger(s, "Saw", "SlowSaw"));
        Engine.Run(3.8f);
        Assert.True(SaveScript.CutsceneIsPlaying && !Shown(swap, "PatrickAI"));
        Engine.Run(0.3f);
        Assert.False(SaveScript.CutsceneIsPlaying);
        Assert.True(!Shown(swap, "Patrick") && Shown(swap, "PatrickAI") && Shown(swap, "PatrickUI"));
    }

    /// <summary>
    /// The conversation plays once and hands control back between 16.9 and 17.1 s after it starts.
    /// </summary>
    [Fact]
    public void TalkingToPatrickPlaysOnceThenHeFollows()
    {
        var s = Sandy();
        Engine.Step();
        var follow = F<PatrickFollow>(s, "PatrickDetectionZone");
        var agent = F<NavMeshAgent>(follow, "NavAgent").transform;
        // The agent is put far off so the final check shows that ending the talk leaves the agent
        // where it was.
        var far = agent.position = new Vector3(40, 0, 40);
        Use(s, "PatrickAI");
        Assert.True(SaveScript.CutsceneIsPlaying && SaveScript.DespawnSquidward && Shown(s, "PatrickConvoCutscene") && !Shown(s, "PatrickUI"));
        // Clearing DespawnSquidward and pressing E again must not set it a second time or enable
        // following early.
        SaveScript.DespawnSquidward = false;
        Tap(KeyCode.E);
        Assert.False(SaveScript.DespawnSquidward || follow.enabled);
        Engine.Run(16.9f);
        Assert.True(SaveScript.CutsceneIsPlaying);
        Engine.Run(0.2f);
        Assert.True(follow.enabled && !Shown(s, "CutsceneSandy") && !Shown(s, "PatrickConvoCutscene") && !SaveScript.CutsceneIsPlaying
            && Near(agent.position, far));
    }

    [Fact]
    public void PatrickChasesWhileTheWayIsClearAndGivesUpAfterFailedChecks()
    {
        var follow = Add<PatrickFollow>();
        var agent = F<NavMeshAgent>(follow, "NavAgent");
        var state = F<Animator>(follow, "Anim");
        var player = F<Transform>(follow, "Player");
        // Ten units away, Patrick chases toward x 10 at speed 8.5 in state 2; at one unit he
        // stops.
        player.position = new Vector3(10, 0, 0);
        Engine.Step();
        Assert.True(!agent.isStopped && agent.destination.x == 10 && agent.speed == 8.5f && state.GetInteger("PatrickState") == 2);
        player.position = new Vector3(1, 0, 0);
        Engine.Step();
        Assert.True(agent.isStopped);
        // A sphere at z 5 stands between the origin and the player at z 10. Within 2.1 s Patrick
        // stops in state 1; speed is still 8.5 at 9.0 s, and by 10.2 s it has dropped to 1.2 with
        // the agent walking toward z 10.
        player.position = new Vector3(0, 0, 10);
        Sphere("Wall", new Vector3(0, 0, 5));
        Engine.Run(2.1f);
        Assert.True(agent.isStopped && state.GetInteger("PatrickState") == 1);
        Engine.Run(6.9f);
        Assert.Equal(8.5f, agent.speed);
        Engine.Run(1.2f);
        Assert.True(agent.speed == 1.2f && !agent.isStopped && agent.destination.z == 10);
        // Entering Patrick's trigger as Player restarts the full chase on the next frame.
        Enter(follow, "Player");
        Engine.Step();
        Assert.True(!agent.isStopped && state.GetInteger("PatrickState") == 2);
    }

    /// <summary>
    /// Only PatrickAI entering the exit trigger starts the exit cutscene; the Player does not. The
    /// cutscene ends between 6.9 and 7.1 s, setting PatrickHasLeft and hiding both cutscene
    /// objects.
    /// </summary>
    [Fact]
    public void PatrickLeavesThroughTheExitDoor()
    {
        var exit = Add<ExitDoorTrigger>();
        Engine.Step();
        Enter(exit, "Player");
        Assert.False(Shown(exit, "PatrickExitCutscene"));
        Enter(exit, "PatrickAI");
        Assert.True(Shown(exit, "PatrickExitCutscene") && !Shown(exit, "PatrickAI") && SaveScript.CutsceneIsPlaying);
        Engine.Run(6.9f);
        Assert.False(SaveScript.PatrickHasLeft);
        Engine.Run(0.2f);
        Assert.True(SaveScript.PatrickHasLeft && !SaveScript.CutsceneIsPlaying && !Shown(exit, "PatrickExitCutscene") && !Shown(exit, "SandyForCutscenes"));
    }

    [Fact]
    public void ShelvesHandleAndSecretLadder()
    {
        var s = Sandy();
        Engine.Step();
        // The handprint only plays Sandy's voice line until PatrickHasLeft is set. After that, E
        // opens the shelf with its drag sound, and a further E closes it.
        Use(s, "Handprint");
        Assert.True(Playing(s, "SandyShelfVoiceline") && !Trigger(s, "ShelfAnimator", "ShelfOpen"));
        SaveScript.PatrickHasLeft = true;
        Tap(KeyCode.E);
        Assert.True(Trigger(s, "ShelfAnimator", "ShelfOpen") && Playing(s, "ShelfDragS") && !Trigger(s, "ShelfAnimator", "ShelfClosing"));
        Tap(KeyCode.E);
        Assert.True(Trigger(s, "ShelfAnimator", "ShelfClosing"));
        // The second shelf follows the same open-then-close pattern on its own animator and sound.
        Use(s, "Shelf2nd");
        Assert.True(Trigger(s, "ShelfAnimator2nd", "ShelfOpen") && Playing(s, "ShelfDrag2S") && !Trigger(s, "ShelfAnimator2nd", "ShelfClosing"));
        Tap(KeyCode.E);
        Assert.True(Trigger(s, "ShelfAnimator2nd", "ShelfClosing"));
        // The dining handle fires the handle trigger and sets the door's DoorState integer to 2.
        Use(s, "DinningHandle");
        Assert.True(Trigger(s, "Handle", "HandleUsed") && F<Animator>(s, "DinningDoor").GetInteger("DoorState") == 2 && Playing(s, "DoorHandle"));
        // The ladder takes the crowbar: HasCrowbar, set beforehand, is cleared by using it.
        SaveScript.HasCrowbar = true;
        Use(s, "Ladder");
        Assert.False(SaveScript.HasCrowbar);
        // The climb finishes between 0.9 and 1.1 s, placing the player at (393.544, 1.752,
        // 852.861) with the CharacterController back on.
        Engine.Run(0.9f);
        Assert.False(SaveScript.SandyUsedLadder);
        Engine.Run(0.2f);
        Assert.True(SaveScript.SandyUsedLadder && Near(s.transform.position, new Vector3(393.544f, 1.752f, 852.861f)) && s.GetComponent<CharacterController>().enabled);
    }

    /// <summary>
    /// Untagged objects do not start the torture cutscene; the Player does. It ends between 43.9
    /// and 44.1 s, switching the machines on and flagging the patrol move. It also places the
    /// player at (392.44, 1.6, 820.33).
    /// </summary>
    [Fact]
    public void TortureCutsceneStartsTheMachinesAndMovesThePatrolUpstairs()
    {
        var torture = Add<TortureCutsceneTrigger>();
        var mover = Add<TargetMover>();
        Engine.Step();
        Enter(torture, "Untagged");
        Assert.False(Shown(torture, "TortureCutscene"));
        Enter(torture, "Player");
        Assert.True(Shown(torture, "TortureCutscene") && SaveScript.CutsceneIsPlaying);
        Engine.Run(43.9f);
        Assert.False(SaveScript.MachineObjectsActive);
        Engine.Run(0.2f);
        Assert.True(Trigger(torture, "Gear1", "Move") && Trigger(torture, "Gear99", "Move") && Shown(torture, "GreenLightL") && !Shown(torture, "RedLightR"));
        Assert.True(Trigger(torture, "Wrench", "Glow") && Trigger(torture, "Bucket", "Glow") && SaveScript.MachineObjectsActive && SaveScript.MoveSquidwardToSecondFloor);
        Assert.True(!SaveScript.CutsceneIsPlaying && Near(F<Transform>(torture, "Player").position, new Vector3(392.44f, 1.6f, 820.33f)));
        // The TargetMover reacts to MoveSquidwardToSecondFloor on the next frame and moves its
        // targets, e.g. Target1 to (391.67, 1.46, 828.72).
        Engine.Step();
        Assert.True(Near(F<Transform>(mover, "Target1").position, new Vector3(391.67f, 1.46f, 828.72f)) && Near(F<Transform>(mover, "Target4").position, new Vector3(388.7f, 1.46f, 856.9f)));
        // Re-entering while CutsceneIsPlaying is true leaves the torture cutscene hidden.
        SaveScript.CutsceneIsPlaying = true;
        Enter(torture, "Player");
        Assert.False(Shown(torture, "TortureCutscene"));
    }

    [Fact]
    public void WrenchJamsTheRightMachine()
    {
        var s = Sandy();
        var torture = Add<TortureCutsceneTrigger>();
        var arm = Arm<WrenchArm>("ArmPivot");
        Engine.Step();
        // Before MachineObjectsActive is set, using the wrench leaves HoldingWrench false;
        // afterwards E picks it up and removes the world wrench.
        Use(s, "Wrench");
        Assert.False(SaveScript.HoldingWrench);
        SaveScript.MachineObjectsActive = true;
        Tap(KeyCode.E);
        Assert.True(SaveScript.HoldingWrench && SaveScript.IsHoldingObject && F<GameObject>(s, "Wrench") == null && Playing(s, "WerenchSound"));
        Engine.Step();
        Assert.True(Shown(arm, "ArmPivot") && arm.GetComponent<Animator>().GetBool("ArmMoveUp"));
        // Using a gear spends the wrench: UsedWrench rises and both holding flags drop at once.
        // The right machine blows up between 0.8 and 0.9 s, stopping Gear1 and Gear9 but not
        // Gear11, which the bucket test stops with the left machine.
        Use(s, "Gear");
        Assert.True(SaveScript.UsedWrench && !SaveScript.HoldingWrench && !SaveScript.IsHoldingObject);
        Engine.Run(0.8f);
        Assert.False(Shown(torture, "BigExplosionR"));
        Engine.Run(0.1f);
        Assert.True(Shown(torture, "BigExplosionR") && Trigger(torture, "Gear1", "Stop") && Trigger(torture, "Gear9", "Stop") && !Trigger(torture, "Gear11", "Stop"));
        Assert.True(arm.GetComponent<Animator>().GetBool("ArmMoveDown") && Shown(arm, "JammedWrench") && !Shown(arm, "Wrench"));
    }

    [Fact]
    public void BucketOfBathWaterBlowsUpTheLeftMachine()
    {
        var s = Sandy();
        var torture = Add<TortureCutsceneTrigger>();
        var bucket = Arm<BucketController>("BucketPivot");
        SaveScript.MachineObjectsActive = true;
        Engine.Step();
        // IsHoldingObject blocks picking up the bucket; once it is cleared, E picks the bucket up
        // and the next frame raises it.
        SaveScript.IsHoldingObject = true;
        Use(s, "Bucket");
        Assert.False(SaveScript.HoldingBucket);
        SaveScript.IsHoldingObject = false;
        Tap(KeyCode.E);
        Engine.Step();
        Assert.True(SaveScript.HoldingBucket && Shown(bucket, "BucketPivot") && bucket.GetComponent<Animator>().GetBool("BucketUp"));
        // An empty bucket does nothing at the second power box.
        Use(s, "PowerBox2");
        Assert.False(SaveScript.WaterIsSpilled || Shown(s, "PowerBoxExplosion2"));
        // Water shows in the bucket between 1.4 and 1.6 s after using the bathtub.
        Use(s, "Bathtub");
        Assert.True(SaveScript.FilledBucket && Playing(s, "WaterSound"));
        Engine.Run(1.4f);
        Assert.False(Shown(bucket, "BucketWater"));
        Engine.Run(0.2f);
        Assert.True(Shown(bucket, "BucketWater"));
        // A full bucket spills into the box, and the left explosion shows the next frame while the
        // bucket is still held. The bucket is put away within 2.1 s, and between 2.1 and 2.3 s
        // Gear11 and Gear99 stop while Gear1 keeps running.
        Use(s, "PowerBox2");
        Assert.True(SaveScript.WaterIsSpilled && Shown(s, "PowerBoxExplosion2"));
        Engine.Step();
        Assert.True(Shown(torture, "BigExplosionL") && SaveScript.HoldingBucket);
        Engine.Run(2.1f);
        Assert.True(!SaveScript.HoldingBucket && !SaveScript.IsHoldingObject && !Shown(bucket, "BucketPivot"));
        Assert.False(Trigger(torture, "Gear11", "Stop"));
        Engine.Run(0.2f);
        Assert.True(Trigger(torture, "Gear11", "Stop") && Trigger(torture, "Gear99", "Stop") && !Trigger(torture, "Gear1", "Stop"));
    }

    /// <summary>
    /// Both machine flags are set directly instead of solving the puzzles. Only with both set does
    /// the victim hang and the scream stop, and the ending cutscene follows between 6.9 and 7.1 s
    /// later.
    /// </summary>
    [Fact]
    public void BothMachinesBrokenHangTheVictimAndEndTheGame()
    {
        var torture = Add<TortureCutsceneTrigger>();
        Engine.Step();
        F<AudioSource>(torture, "SpongebobScream").Play();
        SaveScript.UsedWrench = true;
        Engine.Step();
        Assert.False(Trigger(torture, "Spongebob", "Hanging"));
        SaveScript.WaterIsSpilled = true;
        Engine.Step();
        Assert.True(Trigger(torture, "Spongebob", "Hanging") && !Playing(torture, "SpongebobScream"));
        Engine.Run(6.9f);
        Assert.False(Shown(torture, "EndingCutscene"));
        Engine.Run(0.2f);
        Assert.True(Shown(torture, "EndingCutscene") && SaveScript.CutsceneIsPlaying);
    }

    /// <summary>
    /// The first F press shows and raises the flashlight arm with its sound. The second sets
    /// ArmMoveDown, and the pivot hides between 0.4 and 0.6 s later.
    /// </summary>
    [Fact]
    public void FlashlightArmGoesUpAndDownWithF()
    {
        var arms = Arm<SandyArmsAnim>("ArmPivot");
        Engine.Step();
        Assert.False(Shown(arms, "ArmPivot"));
        Tap(KeyCode.F);
        Assert.True(Shown(arms, "ArmPivot") && arms.GetComponent<Animator>().GetBool("ArmMoveUp") && Playing(arms, "FlashlightSound"));
        Tap(KeyCode.F);
        Assert.True(arms.GetComponent<Animator>().GetBool("ArmMoveDown"));
        Engine.Run(0.4f);
        Assert.True(Shown(arms, "ArmPivot"));
        Engine.Run(0.2f);
        Assert.False(Shown(arms, "ArmPivot"));
    }

    /// <summary>
    /// While CutsceneIsPlaying is true, the controller, held-item renderers and flashlight light
    /// turn off and the pursuer is parked at (292.44, 0.7562394, 868.2). When the flag clears they
    /// return and the pursuer is put at (309.28, 0.7562394, 838.41), or at (396.7, 0.7562394,
    /// 856.36) once MoveSquidwardToSecondFloor is set.
    /// </summary>
    [Fact]
    public void CutscenesFreezeThePlayerAndParkThePursuer()
    {
        var cut = Add<PlayerCutsceneOnOff>();
        var controller = F<GameObject>(cut, "Player").AddComponent<CharacterController>();
        var pursuer = F<GameObject>(cut, "SquidwardAI").AddComponent<NavMeshAgent>().transform;
        Engine.Step();
        SaveScript.CutsceneIsPlaying = true;
        Engine.Step();
        Assert.False(controller.enabled || F<MeshRenderer>(cut, "SandyRightArm").enabled || F<MeshRenderer>(cut, "Flashlight").enabled || Shown(cut, "FlashlightLIGHT"));
        Assert.True(Near(pursuer.position, new Vector3(292.44f, 0.7562394f, 868.2f)));
        SaveScript.CutsceneIsPlaying = false;
        Engine.Step();
        Assert.True(controller.enabled && F<MeshRenderer>(cut, "Crowbar").enabled && F<MeshRenderer>(cut, "WrenchArm").enabled && Shown(cut, "FlashlightLIGHT"));
        Assert.True(Near(pursuer.position, new Vector3(309.28f, 0.7562394f, 838.41f)));
        SaveScript.MoveSquidwardToSecondFloor = true;
        Engine.Step();
        Assert.True(Near(pursuer.position, new Vector3(396.7f, 0.7562394f, 856.36f)));
        // With no flag changing, a further frame leaves the moved pursuer within a unit of the
        // origin, so the placement is not reapplied every frame.
        pursuer.position = Vector3.zero;
        Engine.Step();
        Assert.True(pursuer.position.magnitude < 1);
    }

    /// <summary>
    /// Each wardrobe type is paired with the x and z of its hiding spot; the hidden y is 2 for all
    /// of them.
    /// </summary>
    [Theory]
    [InlineData(typeof(WardrobeBedroom), 391.85f, 841.17f)]
    [InlineData(typeof(WardrobeDinning), 280.406f, 847.57f)]
    [InlineData(typeof(WardrobeHall2ndFloor), 392.443f, 858.589f)]
    [InlineData(typeof(WardrobeHallway), 288.88f, 823.57f)]
    [InlineData(typeof(WardrobeKitchen), 281.643f, 828.307f)]
    [InlineData(typeof(WardrobeLivingRoom), 304.52f, 840.05f)]
    [InlineData(typeof(WardrobeTortureRoom), 394.151f, 820.85f)]
    public void WardrobesHideThePlayerAndLetHimOut(Type type, float x, float z)
    {
        var wardrobe = Add(type);
        var player = F<GameObject>(wardrobe, "Player");
        var controller = player.AddComponent<CharacterController>();
        var walking = Add<SandyFPSController>(player);
        // Walking starts off, so walking.enabled turning true by 0.6 s shows the wardrobe switched
        // it on.
        walking.enabled = false;
        Engine.Step();
        // E outside the trigger does nothing. After Enter it hides the player: the doors open and
        // the controller turns off; at 0.4 s the screen is black and walking is still off; by 0.6
        // s the player stands at (x, 2, z).
        Tap(KeyCode.E);
        Assert.True(controller.enabled && !Trigger(wardrobe, "DoorLeft", "WardrobeOpen"));
        Enter(wardrobe, "Player");
        Tap(KeyCode.E);
        Assert.True(!controller.enabled && Trigger(wardrobe, "DoorLeft", "WardrobeOpen") && Trigger(wardrobe, "DoorRight", "WardrobeOpen") && Playing(wardrobe, "EnterAudio"));
        Engine.Run(0.4f);
        Assert.True(!walking.enabled && F<CanvasGroup>(wardrobe, "WardrobeBlackScreen").alpha == 1);
        Engine.Run(0.2f);
        Assert.True(walking.enabled && Near(player.transform.position, new Vector3(x, 2, z)) && Trigger(wardrobe, "DoorLeft", "WardrobeHidden"));
        // E while hidden closes the doors; 0.6 s later the controller is back and the player has
        // moved below y 2.
        Tap(KeyCode.E);
        Assert.True(Trigger(wardrobe, "DoorLeft", "WardrobeClose") && Playing(wardrobe, "ExitAudio"));
        Engine.Run(0.6f);
        Assert.True(controller.enabled && player.transform.position.y < 2);
    }

    [Fact]
    public void PlayerWalksAndLooksAroundAtTheSharedSpeeds()
    {
        var player = new GameObject("Player");
        var controller = player.AddComponent<CharacterController>();
        var walking = Add<SandyFPSController>(player);
        var cam = F<Transform>(walking, "PlayerCamera");
        // Until SaveScript's walk and run speeds are set, a second of forward input moves nothing.
        Input.SetAxis("Vertical", 1);
        Engine.Run(1);
        Assert.Equal(Vector3.zero, player.transform.position);
        SaveScript.WalkSpeed = 5;
        SaveScript.RunSpeed = 8;
        // Turned 90 degrees, forward points along +x. One second at walk speed 5 reaches (5, 0,
        // 0), and a second with LeftShift held moves 8 more, to (13, 0, 0).
        player.transform.rotation = Quaternion.Euler(0, 90, 0);
        Engine.Run(1);
        Assert.True(Near(player.transform.position, new Vector3(5, 0, 0)));
        Input.Press(KeyCode.LeftShift);
        Engine.Run(1);
        Assert.True(Near(player.transform.position, new Vector3(13, 0, 0)));
        // One frame of Mouse X 90 turns the body from yaw 90 to 180, so forward becomes (0, 0,
        // -1), while Mouse Y 10 tilts the camera upward.
        Input.SetAxis("Vertical", 0);
        Input.SetAxis("Mouse X", 90);
        Input.SetAxis("Mouse Y", 10);
        Engine.Step();
        Assert.True(Near(player.transform.forward, new Vector3(0, 0, -1)) && cam.forward.y > 0.1f);
        // With the CharacterController disabled, a second of sideways input leaves the player at
        // (13, 0, 0).
        Input.SetAxis("Mouse X", 0);
        Input.SetAxis("Horizontal", 1);
        controller.enabled = false;
        Engine.Run(1);
        Assert.True(Near(player.transform.position, new Vector3(13, 0, 0)));
    }
}
