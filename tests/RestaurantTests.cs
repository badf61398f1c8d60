/*
 * Tests the restaurant game's behaviour scripts through the Scene base class. Each test adds
 * components, and Scene fills their empty serialized fields with fresh objects. The test then aims
 * the player's camera at tagged spheres, taps keys or sends trigger and collision messages. It
 * advances frames with Engine.Step and Engine.Run and checks animator bools, playing audio, active
 * objects and SaveScript statics. Scene's constructor resets the engine, SaveScript's public
 * statics and Crosshair.KrabsUncovered before each test, so no state carries between tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RestaurantTests : Scene
{
    /// <summary>
    /// The Crosshair gets its own object with an Animator, because Add is given no GameObject. One
    /// frame runs before the test aims or presses anything.
    /// </summary>
    static Crosshair Player()
    {
        var player = Add<Crosshair>();
        Engine.Step();
        return player;
    }

    [Fact]
    public void CrosshairShowsOnlyWhileAnInteractableIsInReach()
    {
        var c = Player();
        Aim(c, "Burger");
        Engine.Step();
        Assert.True(Shown(c, "Crosshairs"));
        Aim(c, "Untagged");
        Engine.Step();
        Assert.False(Shown(c, "Crosshairs"));
        // This re-shows the crosshair first, so the hidden results at 31 and 34 come from distance
        // alone and not from the earlier untagged sphere.
        Aim(c, "Burger");
        Engine.Step();
        Aim(c, "Burger", 2000);
        Engine.Step();
        Assert.False(Shown(c, "Crosshairs"));
        // Distance 2 counts as in reach and distance 10 does not, so the reach limit lies between
        // those two values.
        Aim(c, "Burger", 10);
        Engine.Step();
        Assert.False(Shown(c, "Crosshairs"));
    }

    [Fact]
    public void VaultDoorStaysLockedUntilTheKeyIsTaken()
    {
        var c = Player();
        // Use places a "KrabsDoor" sphere 2 units ahead and taps E for one frame. Without the key,
        // only the Locked path fires.
        Use(c, "KrabsDoor");
        Assert.True(Trigger(c, "Handle", "Locked") && Playing(c, "SoundDoorLocked") && Shown(c, "SoundItsLocked"));
        Assert.False(Trigger(c, "Handle", "Opened"));
        Use(c, "Key");
        // F hands back the destroyed key object, which compares equal to null. If the field were
        // set to null, F would throw, because it would try to read gameObject from a null
        // Component.
        Assert.True(F<GameObject>(c, "Key") == null && SaveScript.HasKey && Shown(c, "SoundKeyPickUp"));
        Use(c, "KrabsDoor");
        Assert.True(Trigger(c, "Handle", "Opened") && Trigger(c, "Door", "RotatorOpening") && Shown(c, "SoundVaultOpening"));
        // The door reaches RotatorOpened between 0.5 and 0.6 seconds after the opening press.
        Engine.Run(0.5f);
        Assert.False(Trigger(c, "Door", "RotatorOpened"));
        Engine.Run(0.1f);
        Assert.True(Trigger(c, "Door", "RotatorOpened"));
    }

    [Fact]
    public void FridgeOpensAndClosesInTurn()
    {
        var c = Player();
        Use(c, "Fridge");
        Assert.True(Trigger(c, "Fridge", "FridgeOpening") && Playing(c, "SoundFridgeOpen"));
        Assert.False(Trigger(c, "Fridge", "FridgeClosing") || Playing(c, "SoundFridgeClose"));
        // There is no re-aim, so the sphere from Use is still in front and the second E press acts
        // on the same open fridge.
        Tap(KeyCode.E);
        Assert.True(Trigger(c, "Fridge", "FridgeClosing") && Playing(c, "SoundFridgeClose"));
    }

    [Fact]
    public void CrateLidOpensOnceAndTheOwnerBegsThenTurnsToThePlayer()
    {
        var c = Player();
        var owner = F<GameObject>(c, "KrabsParent").transform;
        // The owner is moved away from the origin so that the facing check at 81 needs a real turn
        // toward the Crosshair's target. A dot product above 0.9 means within about 26 degrees.
        owner.position = new Vector3(10, 0, 0);
        Use(c, "CrateLid");
        Assert.True(Shown(c, "KrabsTrigger") && Trigger(c, "Lid", "Opening") && Shown(c, "SoundCrateLid"));
        // The trigger is cleared so that the check at 75 shows a second E press does not open the
        // lid again.
        F<Animator>(c, "Lid").ResetTrigger("Opening");
        Tap(KeyCode.E);
        Assert.False(Trigger(c, "Lid", "Opening"));
        // Begging starts by 0.5 s, uncovering by 4.5 s, and the Bullets object is shown by 15.5 s.
        Engine.Run(0.5f);
        Assert.True(Trigger(c, "Krabs", "Rotate") && Trigger(c, "Krabs", "Beg") && Shown(c, "SquidKrabConvo"));
        Assert.False(Shown(c, "Bullets"));
        Engine.Run(4);
        Assert.True(Crosshair.KrabsUncovered);
        Assert.True(Vector3.Dot(owner.forward, (c.target.position - owner.position).normalized) > 0.9f);
        Engine.Run(11);
        Assert.True(Shown(c, "Bullets"));
    }

    [Fact]
    public void OfficeExitOpensOnlyOnceTheOwnerIsDead()
    {
        var c = Player();
        Use(c, "OfficeExitDoor");
        Assert.True(Trigger(c, "ExitHandle", "ExitLocked"));
        Assert.False(Trigger(c, "ExitHandle", "ExitOpened"));
        // KrabsDead is set directly. The unchanged aim then lets the next tap reach the same exit
        // door.
        SaveScript.KrabsDead = true;
        Tap(KeyCode.E);
        Assert.True(Trigger(c, "ExitHandle", "ExitOpened") && Trigger(c, "ExitDoor", "ExitRotatorOpening"));
    }

    [Fact]
    public void LadderWorksSevenSecondsAfterTheNinthHitAndLetsThePlayerWalk()
    {
        Add<LadderActivator>();
        Add<SquidwardMovement>();
        var c = Player();
        var black = F<CanvasGroup>(c, "BlackScreen");
        // Reaching nine hits starts the ladder timer. It is still inactive at 6.9 s and active by
        // 7.1 s.
        SaveScript.FishCounter = 9;
        Engine.Run(6.9f);
        Use(c, "Ladder");
        Assert.False(SaveScript.LadderActive);
        Assert.Equal(0, black.alpha);
        Engine.Run(0.2f);
        Assert.True(SaveScript.LadderActive);
        // While the ladder is active, walking and running speeds are zero.
        Assert.Equal((0f, 0f), (SaveScript.WalkSpeed, SaveScript.RunSpeed));
        Tap(KeyCode.E);
        // The black screen is fully opaque 0.6 s after using the ladder. One second later the
        // player is at the fixed ladder-top position and the speeds are back to 5 and 8.
        Engine.Run(0.6f);
        Assert.Equal(1, black.alpha);
        Engine.Run(1);
        Assert.True(SaveScript.SquidPosChange);
        Assert.True(Vector3.Distance(c.transform.position, new Vector3(574.214f, 3.2f, 475.764f)) < 0.01f);
        Assert.Equal((5f, 8f), (SaveScript.WalkSpeed, SaveScript.RunSpeed));
    }

    /// <summary>
    /// PickupV2 grabs only Burger-tagged objects, while Pickup grabs an untagged one too.
    /// </summary>
    [Theory]
    [InlineData(typeof(PickupV2), "Burger", true)]
    [InlineData(typeof(PickupV2), "Untagged", false)]
    [InlineData(typeof(Pickup), "Untagged", true)]
    public void PickupHoldsAtTheGrabPointAndThrowsAlongTheCamera(Type type, string tag, bool grabs)
    {
        // Fill creates the camera and the grab point as new objects at the origin. The camera
        // therefore looks down +z at the sphere placed 2 units ahead.
        var pickup = Add(type);
        var cam = F<Transform>(pickup, "playerCameraTransform");
        var grabPoint = F<Transform>(pickup, "objectGrabPointTransform");
        grabPoint.position = new Vector3(0, 0, 1.2f);
        var burger = Sphere(tag, new Vector3(0, 0, 2));
        var body = burger.AddComponent<Rigidbody>();
        // The grabbable is given the same camera transform as the pickup.
        Add<ObjectGrabbable>(burger).Set("playerCameraTransform", cam);
        Look(cam, burger.transform.position);
        Engine.Step();
        Tap(KeyCode.E);
        Assert.Equal(grabs, body.isKinematic);
        if (!grabs) return;
        Assert.True(!body.useGravity && burger.GetComponent<SphereCollider>().isTrigger && Playing(pickup, "BurgerPickup"));
        // After half a second the held burger sits within 0.05 of the grab point at z = 1.2.
        Engine.Run(0.5f);
        Assert.True(Vector3.Distance(burger.transform.position, grabPoint.position) < 0.05f);
        Tap(KeyCode.E);
        Assert.True(!body.isKinematic && body.useGravity && !burger.GetComponent<SphereCollider>().isTrigger && Playing(pickup, "ThrowSound"));
        // The throw speed along the camera's forward exceeds 9.
        Assert.True(Vector3.Dot(body.velocity, cam.forward) > 9);
    }

    [Theory]
    [InlineData(typeof(FishKid))]
    [InlineData(typeof(SmilingFish))]
    [InlineData(typeof(SoundFish0J1))]
    [InlineData(typeof(SoundFishA1))]
    [InlineData(typeof(SoundFishH1))]
    [InlineData(typeof(SoundFishI1))]
    [InlineData(typeof(SoundFishL1))]
    public void FishScreamAndCountWhenABurgerHitsThem(Type type)
    {
        // The AudioSource is added before the fish script, on the same object, so the script can
        // find its scream sound there.
        var go = new GameObject("Fish");
        var scream = go.AddComponent<AudioSource>();
        var fish = Add(type, go);
        Engine.Step();
        Enter(fish, "Untagged");
        Assert.False(scream.isPlaying);
        // Two Burger hits count twice: FishCounter starts at 0 after the reset and ends at 2.
        // Untagged objects are ignored.
        Enter(fish, "Burger");
        Enter(fish, "Burger");
        Assert.True(scream.isPlaying);
        Assert.Equal(2, SaveScript.FishCounter);
    }

    [Fact]
    public void PoliceArriveAtTheNinthHitAndWarn()
    {
        var car = new GameObject("Car");
        var anim = car.AddComponent<Animator>();
        var police = Add<Police1>(car);
        // Eight hits leave the police idle. Nine hits set Police1 on the next frame.
        SaveScript.FishCounter = 8;
        Engine.Step();
        Assert.False(anim.GetBool("Police1"));
        SaveScript.FishCounter = 9;
        Engine.Step();
        Assert.True(anim.GetBool("Police1"));
        // The warning line and the TimeToKillKrabsLine flag appear between 4.7 and 4.9 s after
        // arrival.
        Engine.Run(4.7f);
        Assert.False(Shown(police, "WarningLine") || SaveScript.TimeToKillKrabsLine);
        Engine.Run(0.2f);
        Assert.True(Shown(police, "WarningLine") && SaveScript.TimeToKillKrabsLine && anim.GetBool("Police1Target"));
        // With the triggers cleared, one more frame leaves them unset, so the arrival fires only
        // once.
        anim.ResetTrigger("Police1");
        anim.ResetTrigger("Police1Target");
        Engine.Step();
        Assert.False(anim.GetBool("Police1") || anim.GetBool("Police1Target"));
    }

    [Fact]
    public void VoiceLinesFollowTheirCues()
    {
        var lines = Add<SquidwardLines>();
        // ReadyToDie shows between 0.6 and 0.8 s after start.
        Engine.Run(0.6f);
        Assert.False(Shown(lines, "ReadyToDie"));
        Engine.Run(0.2f);
        Assert.True(Shown(lines, "ReadyToDie"));
        // The counter passes 4 and then 5. Burninhell shows between 1.7 and 1.9 s after it reaches
        // 5.
        SaveScript.FishCounter = 4;
        Engine.Step();
        SaveScript.FishCounter = 5;
        Engine.Run(1.7f);
        Assert.False(Shown(lines, "Burninhell"));
        Engine.Run(0.2f);
        Assert.True(Shown(lines, "Burninhell"));
        // TimeMrKrabs shows between 5.9 and 6.1 s after the flag is set.
        SaveScript.TimeToKillKrabsLine = true;
        Engine.Run(5.9f);
        Assert.False(Shown(lines, "TimeMrKrabs"));
        Engine.Run(0.2f);
        Assert.True(Shown(lines, "TimeMrKrabs"));
    }

    [Fact]
    public void TakingTheRifleEquipsTheGun()
    {
        // The shooter and GunOnOff share one object, and the shooter is asserted to start
        // disabled.
        var holder = new GameObject("Holder");
        var shooter = Add<GunShootObject>(holder);
        var gun = Add<GunOnOff>(holder);
        var c = Player();
        Assert.False(shooter.enabled || Shown(gun, "Gun"));
        Use(c, "AK-47");
        Assert.True(F<GameObject>(c, "AK47") == null && SaveScript.GunActive && Shown(c, "GunPickUp"));
        // Taking the rifle sets GunActive. On the following frame the gun is shown, the shooter is
        // enabled and Equip fires.
        Engine.Step();
        Assert.True(Shown(gun, "Gun") && shooter.enabled && Trigger(gun, "Gun", "Equip"));
        Engine.Run(0.6f);
        // Equip is cleared after 0.6 s to show it does not fire again while the gun stays out.
        F<Animator>(gun, "Gun").ResetTrigger("Equip");
        Engine.Step();
        Assert.False(Trigger(gun, "Gun", "Equip"));
    }

    /// <summary>
    /// Made records every object whose Awake runs, so each spawned projectile copy lands in the
    /// static list.
    /// </summary>
    class Made : MonoBehaviour
    {
        public static List<GameObject> All = new List<GameObject>();
        void Awake() => All.Add(gameObject);
    }

    [Fact]
    public void ShootingFiresAtMostEveryNinthOfASecondAndProjectilesStick()
    {
        var rifle = new GameObject("Rifle");
        var anim = rifle.AddComponent<Animator>();
        var shot = rifle.AddComponent<AudioSource>();
        // playOnAwake is off, so isPlaying reflects only a shot.
        shot.playOnAwake = false;
        var flash = Add<GunAnimController>(rifle).MuzzleFlash;
        var shooter = Add<GunShootObject>(rifle);
        var cam = F<Transform>(shooter, "Cam");
        // The camera looks along +x, and the checks at 261 require the projectile to fly that way.
        Look(cam, new Vector3(1, 0, 0));
        var prefab = new GameObject("Projectile") { tag = "Burger" };
        prefab.AddComponent<Rigidbody>();
        prefab.AddComponent<Made>();
        Add<ProjectileAddon>(prefab);
        shooter.Set("Projectile", prefab);
        Engine.Step();
        // This clears the entry that the prefab's own Made added, so only spawned projectiles are
        // counted.
        Made.All.Clear();
        Input.Press(KeyCode.Mouse0);
        Engine.Step();
        Assert.True(anim.GetBool("Shoot") && flash.activeSelf && shot.isPlaying);
        var projectile = Assert.Single(Made.All);
        var body = projectile.GetComponent<Rigidbody>();
        Assert.True(Vector3.Dot(body.velocity.normalized, cam.forward) > 0.99f && body.velocity.magnitude > 1);
        Assert.True(Vector3.Distance(projectile.transform.position, F<Transform>(shooter, "AttackPoint").position) < 0.01f);
        // The muzzle flash is off again within 0.06 s.
        Engine.Run(0.06f);
        Assert.False(flash.activeSelf);
        // With the button held, no second shot comes by 0.86 s after the first. One does come by
        // 0.96 s.
        Engine.Run(0.8f);
        Assert.Single(Made.All);
        Engine.Run(0.1f);
        Assert.Equal(2, Made.All.Count);
        Input.Release(KeyCode.Mouse0);

        var wall = new GameObject("Wall").AddComponent<Collider>();
        projectile.SendMessage("OnCollisionEnter", new Collision { collider = wall });
        // A later hit on another collider does not re-parent the projectile: it stays kinematic
        // under the first wall.
        projectile.SendMessage("OnCollisionEnter", new Collision { collider = new GameObject("Other").AddComponent<Collider>() });
        Assert.True(body.isKinematic && projectile.transform.parent == wall.transform);
    }

    [Fact]
    public void OwnerDiesWhenABurgerHitsHim()
    {
        var owner = Add<KrabsDying>();
        // The owner starts uncovered. An untagged hit changes nothing, but a Burger hit fires
        // Shot, sets KrabsDead and clears KrabsUncovered.
        Crosshair.KrabsUncovered = true;
        Engine.Step();
        Enter(owner, "Untagged");
        Assert.False(SaveScript.KrabsDead);
        Enter(owner, "Burger");
        Assert.True(Trigger(owner, "MrKrabs", "Shot") && SaveScript.KrabsDead && !Crosshair.KrabsUncovered);
    }

    [Fact]
    public void AmbienceGoesOffWhileACutsceneIsActive()
    {
        var go = new GameObject("Ambience");
        var sound = go.AddComponent<AudioSource>();
        var ambience = Add<AmbienceOnOff>(go);
        // The six Cutscene fields are objects that Fill creates. Ambience plays only while all of
        // them are inactive, and cutscenes 1 and 3 are each checked alone.
        void Show(int i, bool on) => F<GameObject>(ambience, "Cutscene" + i).SetActive(on);
        for (int i = 1; i <= 6; i++) Show(i, false);
        Engine.Step();
        Assert.True(sound.isPlaying);
        Show(1, true);
        Engine.Step();
        Assert.False(sound.isPlaying);
        Show(1, false);
        Show(3, true);
        Engine.Step();
        Assert.False(sound.isPlaying);
        Show(3, false);
        Engine.Step();
        Assert.True(sound.isPlaying);
    }

    [Fact]
    public void LightsPulseAndSpinAndRopesTurnToTheirTarget()
    {
        var flicker = Add<FlickerLight>();
        flicker.minIntensity = 0.2f;
        flicker.maxIntensity = 0.8f;
        var police = Add<PoliceLights>();
        var rope = Add<RopeRotator>();
        // Fill creates the rope's target. It is moved to +x, and the rope must end facing +x.
        rope.target.position = new Vector3(5, 0, 0);
        var seen = new List<float>();
        // Over 450 frames, the flicker intensity stays within 0.2 to 0.8 and spans more than 0.5.
        for (int i = 0; i < 450; i++)
        {
            Engine.Step();
            seen.Add(flicker.pointLight.intensity);
        }
        Assert.True(seen.Min() >= 0.2f && seen.Max() <= 0.8f && seen.Max() - seen.Min() > 0.5f);
        // The police lights must match a 450-degree yaw, which is a quarter turn past one full
        // turn. One degree per frame over 450 frames gives that.
        Assert.True(Vector3.Distance(police.transform.forward, Quaternion.Euler(0, 450, 0) * Vector3.forward) < 0.01f);
        Assert.True(Vector3.Dot(rope.transform.forward, Vector3.right) > 0.99f);
    }

    [Fact]
    public void PlankSoundsOnlyAboveTheFallSpeed()
    {
        var plank = new GameObject("Plank");
        var sound = plank.AddComponent<AudioSource>();
        sound.playOnAwake = false;
        Add<PlankHitSound>(plank);
        Engine.Step();
        // A downward relative speed of 0.5 stays silent and 3 plays, so the threshold lies between
        // them.
        plank.SendMessage("OnCollisionEnter", new Collision { relativeVelocity = new Vector3(0, -0.5f, 0) });
        Assert.False(sound.isPlaying);
        plank.SendMessage("OnCollisionEnter", new Collision { relativeVelocity = new Vector3(0, -3, 0) });
        Assert.True(sound.isPlaying);
    }
}
