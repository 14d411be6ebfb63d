/*
 * Tests for small scene helpers. They cover a blob shadow that follows its parent, a trigger that
 * hides renderers, ad-dependent UI placement, pedal events, smoothed noise, gizmo drawing, the
 * BmbSingleton base, turning toward a target, distance display, child counting and renaming, and
 * decal components that create their mesh renderers at start. Each test builds its objects with At
 * or new GameObject, runs a frame or a few, and checks transforms or fields.
 */
using System;
using System.Linq;
using Edelweiss.DecalSystem;
using UnityEngine;
using Xunit;

/// <summary>
/// An empty subclass gives the singleton test its own type, so it does not clash with other
/// singletons.
/// </summary>
public class Hud : BmbSingleton<Hud> { }

// Scene helpers and decals.
public class HelperTests : SceneTest
{
    /// <summary>
    /// Creates a named empty object at a world position.
    /// </summary>
    private static Transform At(string name, Vector3 position)
    {
        Transform t = new GameObject(name).transform;
        t.position = position;
        return t;
    }

    [Fact]
    public void BlobShadowStaysAboveItsParentFacingDownAndTurnsWithIt()
    {
        Transform car = At("Car", new Vector3(1, 2, 3));
        Transform shadow = At("Shadow", Vector3.zero);
        shadow.parent = car;
        shadow.gameObject.AddComponent<BlobShadowController>();
        car.rotation = Quaternion.LookRotation(Vector3.right);
        Run(0.02f);
        // The shadow ends 8.246965 units straight above the car. It faces down, and its up axis
        // follows the car's heading of +x.
        Assert.Equal(0f, Vector3.Distance(new Vector3(1, 2 + 8.246965f, 3), shadow.position), 4);
        Assert.Equal(0f, Vector3.Angle(Vector3.down, shadow.forward), 2);
        Assert.Equal(0f, Vector3.Angle(Vector3.right, shadow.rotation * Vector3.up), 2);
    }

    [Fact]
    public void DisableObjectsHidesTheRenderersWhileAColliderIsInside()
    {
        Transform track = At("Track", Vector3.zero);
        At("Road", Vector3.zero).parent = track;
        track.GetChild(0).gameObject.AddComponent<MeshRenderer>();
        track.gameObject.AddComponent<MeshRenderer>();
        DisableObjects trigger = new GameObject("Trigger").AddComponent<DisableObjects>();
        trigger.theObject = track.gameObject;
        Run(0.02f);
        // A collider entering hides every MeshRenderer under theObject, the child's included;
        // exiting turns them back on.
        trigger.gameObject.SendMessage("OnTriggerEnter", new GameObject("Car").AddComponent<BoxCollider>());
        Assert.All(track.GetComponentsInChildren<MeshRenderer>(), r => Assert.False(r.enabled));
        trigger.gameObject.SendMessage("OnTriggerExit");
        Assert.All(track.GetComponentsInChildren<MeshRenderer>(), r => Assert.True(r.enabled));
    }

    [Theory]
    [InlineData(true, 152f)]
    [InlineData(false, 100f)]
    public void ElementPositionMovesUpWhenAdsAreRemovedAndZeroesZ(bool noAds, float y)
    {
        new GameObject("GameManager").AddComponent<GameManager>().SetRemoveAds(noAds);
        Transform element = At("Banner", new Vector3(5, 100, 7));
        element.gameObject.AddComponent<ElementPosition>();
        Run(0.02f);
        // With ads removed, y moves from 100 to 152, otherwise it stays 100. x is kept and z is
        // set to 0.
        Assert.Equal(new Vector3(5, y, 0), element.localPosition);
    }

    [Fact]
    public void PedalSetsItsStateAndRaisesTheChange()
    {
        Pedal pedal = new GameObject("Pedal").AddComponent<Pedal>();
        bool? raised = null;
        // The handler also reads IsPressed, so raised is true only if the state was already set
        // when the event fired.
        pedal.StateChange += pressed => raised = pressed && pedal.IsPressed;
        pedal.gameObject.SendMessage("OnPress", true);
        Assert.True(raised);
        pedal.gameObject.SendMessage("OnPress", false);
        Assert.False(pedal.IsPressed);
    }

    [Fact]
    public void NoiseChangesSmoothlyWithinAboutMinusOneToOne()
    {
        Noise noise = new Noise(1f);
        // Samples 200 frames 0.02 s apart. Values stay within -1 to 1, span more than 0.1 overall,
        // and change by at most 0.1 per frame.
        float[] values = Enumerable.Range(0, 200).Select(_ => { Run(0.02f); return noise.Update(); }).ToArray();
        Assert.All(values, v => Assert.InRange(v, -1f, 1f));
        Assert.True(values.Max() - values.Min() > 0.1f);
        Assert.All(values.Skip(1).Select((v, i) => Math.Abs(v - values[i])), step => Assert.InRange(step, 0f, 0.1f));
    }

    [Fact]
    public void GizmoDrawsItsShapeInItsColour()
    {
        GizmoDraw gizmo = At("Gizmo", new Vector3(1, 2, 3)).gameObject.AddComponent<GizmoDraw>();
        gizmo.transform.localScale = new Vector3(2, 3, 4);
        gizmo.gizmoColor = new Color(1, 0, 0, 1);
        // Each tuple gives a shape, the gizmo call it should make and the expected size. Sphere
        // and cube draw at 0.5 whatever the scale; CUBETRANSFORMSCALE uses the local scale
        // (2,3,4).
        foreach (var shape in new[] { (GizmoDraw.Shape.SPHERE, "WireSphere", Vector3.one * 0.5f), (GizmoDraw.Shape.CUBE, "WireCube", Vector3.one * 0.5f), (GizmoDraw.Shape.CUBETRANSFORMSCALE, "WireCube", new Vector3(2, 3, 4)) })
        {
            gizmo.shape = shape.Item1;
            gizmo.gameObject.SendMessage("OnDrawGizmos");
            Assert.Equal((shape.Item2, new Vector3(1, 2, 3), shape.Item3, 1f), (Gizmos.lastShape, Gizmos.lastCenter, Gizmos.lastSize, Gizmos.lastColor.r));
        }
    }

    [Fact]
    public void BmbCachesItsTransformAndASecondSingletonThrowsNamingBoth()
    {
        Hud first = new GameObject("First").AddComponent<Hud>();
        Assert.Same(first, Hud.I);
        Assert.Same(first.transform, first.ThisT);
        Exception error = Assert.Throws<Exception>(() => new GameObject("Second").AddComponent<Hud>());
        Assert.Contains("one in Second and one in First", error.Message);
        Assert.Same(first, Hud.I);
    }

    [Fact]
    public void RotateToDistanceAndCountChildrenDoWhatTheirSummariesSay()
    {
        Transform target = At("Target", new Vector3(0, 0, -5));
        RotateTo toTransform = At("Turret", Vector3.zero).gameObject.AddComponent<RotateTo>();
        toTransform.tTarget = target;
        RotateTo toPoint = At("Head", Vector3.zero).gameObject.AddComponent<RotateTo>();
        toPoint.tType = RotateTo.TargetType.VECTOR3;
        toPoint.tPosition = new Vector3(3, 0, 0);
        DisplayDistance distance = new GameObject("Distance").AddComponent<DisplayDistance>();
        distance.transformOne = toTransform.transform;
        distance.transformTwo = target;
        Transform parent = At("Parent", Vector3.zero);
        for (int i = 0; i < 3; i++) At("Child", Vector3.zero).parent = parent;
        CountChildren count = new GameObject("Count").AddComponent<CountChildren>();
        count.parentObject = parent;
        count.nameChildren = count.numberNameChildren = true;
        count.childName = "Cone";
        Run(0.02f);
        // The target moves from (0,0,-5) to (0,0,8) after one frame. On the next frame the turret
        // faces +z, and the distance from the origin reads 8.
        target.position = new Vector3(0, 0, 8);
        Run(0.02f);
        Assert.Equal(0f, Vector3.Angle(Vector3.forward, toTransform.transform.forward), 2);
        // The head faces +x toward the fixed point (3,0,0).
        Assert.Equal(0f, Vector3.Angle(Vector3.right, toPoint.transform.forward), 2);
        Assert.Equal(8.0, distance.distance, 4);
        Assert.Equal(3, count.totalChildren);
        // Children are renamed with the prefix plus their index, in child order.
        Assert.Equal(new[] { "Cone0", "Cone1", "Cone2" }, Enumerable.Range(0, 3).Select(i => parent.GetChild(i).name));
    }

    [Fact]
    public void DecalsMakeTheirMeshRenderersOnAChildWhenTheyStart()
    {
        GameObject decals = new GameObject("Decals");
        decals.AddComponent<DS_DecalProjector>();
        decals.AddComponent<DS_DecalProjectorGroup>();
        decals.AddComponent<DS_SkinnedDecalProjector>();
        decals.AddComponent<DS_SkinnedDecalProjectorGroup>();
        DS_Decals flat = decals.AddComponent<DS_Decals>();
        DS_SkinnedDecals skinned = decals.AddComponent<DS_SkinnedDecals>();
        // After one frame, each decals component has created its mesh renderer on a child of the
        // same object.
        Run(0.02f);
        Assert.IsType<DS_DecalsMeshRenderer>(flat.decalsMeshRenderer);
        Assert.IsType<DS_SkinnedDecalsMeshRenderer>(skinned.skinnedDecalsMeshRenderer);
        Assert.Same(decals.transform, flat.decalsMeshRenderer.transform.parent);
        Assert.Same(decals.transform, skinned.skinnedDecalsMeshRenderer.transform.parent);
        // The four projector and group components add up to 4 across these lookups.
        Assert.Equal(4, decals.GetComponentsInChildren<DecalProjectorComponent>().Length + decals.GetComponentsInChildren<DecalProjectorGroup>().Length
            + decals.GetComponentsInChildren<SkinnedDecalProjectorComponent>().Length + decals.GetComponentsInChildren<SkinnedDecalProjectorGroup>().Length);
    }
}
