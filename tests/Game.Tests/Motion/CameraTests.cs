/*
 * Drives camera components through the host's simulated frames and pointer input, then checks
 * positions, angles and the cameras published on SandyCore. Each test starts with Begin from
 * MotionScene and advances time with Host.Run for single frames or Seconds for longer spans,
 * reading the results only after those frames have run. SceneCamera builds each SandyCamera
 * inactive so its flags are set before it wakes and publishes itself. Tests that change shared
 * statics (UICamera.hoveredObject, the input manager's enabled flag, Host.ResourcesPath) put them
 * back in finally blocks so a failed assertion does not carry the change into later tests.
 */
using System;
using UnityEngine;
using Xunit;
using static Game.Tests.Motion.MotionScene;

namespace Game.Tests.Motion
{
    // SandyCamera on the scene cameras, the pointer-driven camera scripts under host input, and the
    // followers.
    public class CameraTests
    {
        // A scene camera as the scene holds it: its flags are set before it wakes.
        static Camera SceneCamera(string name, Action<SandyCamera> flags, Transform parent = null)
        {
            // Unity delays Awake and OnEnable of components added to an inactive object until it
            // is activated, so the flags callback below runs before SandyCamera reads them.
            var go = new GameObject(name);
            go.SetActive(false);
            // The parent is set before activation because the battle camera's wake reads its
            // parent and grandparent as the battle containers.
            if (parent != null) go.transform.SetParent(parent, false);
            Camera cam = go.AddComponent<Camera>();
            flags(go.AddComponent<SandyCamera>());
            return cam;
        }

        [Fact]
        public void SandyCamera_PublishesEachCameraByItsFlagsAndLetterboxes4To3()
        {
            Begin();
            Host.SetScreenSize(1024, 768);
            Camera ui = SceneCamera("uiCam", c => c.ui = true);
            Camera r1 = SceneCamera("r1", c => c.renderCam1 = true);
            Camera r3 = SceneCamera("r3", c => c.renderCam3 = true);
            var container = new GameObject("battleBase");
            var inner = new GameObject("container");
            inner.transform.SetParent(container.transform, false);
            Camera battle = SceneCamera("battle", c => c.battle = true, inner.transform);
            new GameObject("old").transform.SetParent(battle.transform, false);
            new GameObject("air").transform.SetParent(battle.transform, false);
            battle.gameObject.AddComponent<Skybox>();
            var trailObj = new GameObject("Trail");
            Camera trail = SceneCamera("trailCam", c => c.trail = true);
            Camera pop = SceneCamera("pop", c => c.popScene = true);
            // Activated together only after the whole hierarchy, the old and air children and the
            // Skybox exist, so each camera finds them when it wakes.
            foreach (Camera c in new[] { ui, r1, r3, battle, trail, pop }) c.gameObject.SetActive(true);
            Host.Run(1, Dt);

            Assert.Same(ui, SandyCore.uiCamera);
            Assert.Equal(CameraClearFlags.Depth, ui.clearFlags);
            Assert.True(ui.enabled);
            // 1024x768 is 4:3; held to 3:2, the picture is 1024 / 1.5 = 682.67 px tall, 682.67 /
            // 768 = 8/9 of the screen, leaving 1/9 split into two bars of 1/18.
            Near(1f / 18f, ui.rect.y, 0.001f);                   // 4:3 letterboxed to 3:2
            Near(8f / 9f, ui.rect.height, 0.001f);
            Assert.Equal(0f, ui.rect.x);
            Assert.Equal(1f, ui.rect.width);
            Assert.Same(r3, SandyCore.renderCam3);
            Assert.Equal(30f, r3.fieldOfView);
            Assert.False(r3.enabled);
            Assert.Same(battle, SandyCore.battleMiddleCam);
            Assert.Same(inner, SandyCore.battleCamContainer);
            Assert.Same(container, SandyCore.battleCamContainerBase);
            Assert.Equal("air", SandyCore.battleCamAir.name);
            // Compared with == as well as a null check because Unity objects override equality.
            Assert.True(SandyCore.skybox != null && SandyCore.skybox == battle.GetComponent<Skybox>());
            // The child named old is expected to be removed on wake, while air is kept and
            // published.
            Assert.Null(battle.transform.Find("old"));
            Assert.False(battle.GetComponent<CameraShake>().enabled);
            Assert.Same(trail, SandyCore.trailCam);
            Assert.False(trail.gameObject.activeSelf);
            // The Trail object is found by name and switched off together with the trail camera.
            Assert.False(trailObj.activeSelf);
            Assert.Same(pop, SandyCore.popSceneCam);
            Assert.Equal(CameraClearFlags.Depth, pop.clearFlags);

            // Render cameras start disabled, so with only the UI camera on the check reports
            // false.
            Assert.False(SandyCamera.checkCamEnabled());        // only the UI camera is on
            new GameObject("scene").transform.SetParent(r1.transform, false);
            // r1 now has a child and r3 has none; the test expects only render cameras with
            // something under them to switch on.
            SandyCamera.setAllRenderCam(true);                 // a render camera with something to show
            Assert.True(r1.enabled);
            Assert.False(r3.enabled);
            Assert.True(SandyCamera.checkCamEnabled());
            SandyCamera.setAllRenderCam(false);
            Assert.False(r1.enabled);

            SandyCamera.setAllRenderCam(true);
            // Destroy only takes effect at the end of a frame, hence the frame run before the
            // check.
            UnityEngine.Object.Destroy(r1.gameObject);         // its scene is gone, the list still holds it
            Host.Run(1, Dt);
            Assert.False(SandyCamera.checkCamEnabled());
        }

        [Fact]
        public void SandyCamera_LeavesOtherScreensFullAndBlursTheBattleCamera()
        {
            Begin();
            var holder = new GameObject("a");
            var holder2 = new GameObject("b");
            holder2.transform.SetParent(holder.transform, false);
            Camera battle = SceneCamera("battle", c => c.battle = true, holder2.transform);
            battle.gameObject.SetActive(true);
            // The default screen is the 640 x 1136 design size, so the battle camera keeps the
            // full viewport height.
            Assert.Equal(1f, battle.rect.height);               // 640 x 1136: no bars

            Assert.False(battle.GetComponent<CameraShake>().enabled);

            SandyCamera sc = battle.GetComponent<SandyCamera>();
            // The blur's Cutoff is expected to take the value passed in, and removal only disables
            // the component, so the same instance is checked afterwards.
            sc.add_RadialBlur(0.3f);
            ImageEffect_RadialBlur blur = battle.GetComponent<ImageEffect_RadialBlur>();
            Assert.True(blur.enabled);
            Assert.Equal(0.3f, blur.Cutoff);
            sc.remove_RadialBlue();
            Assert.False(blur.enabled);
        }

        [Fact]
        public void SandyCamera_RadialBlurGrowsFrameByFrame()
        {
            Begin();
            Camera cam = SceneCamera("r1", c => c.renderCam1 = true);
            cam.gameObject.SetActive(true);
            cam.GetComponent<SandyCamera>().add_RadialBlur(0.3f);
            Host.Run(27, Dt);                                   // half of its 54 frames to the cap
            // Growth is linear in frames: 27 of the 54 frames to the cap gives half of the 0.35
            // cap.
            Near(0.35f / 2f, cam.GetComponent<ImageEffect_RadialBlur>().SampleDist, 0.01f);
        }

        [Fact]
        public void MouseOrbitSimple_DragTurnsItOnlyWhileEnabledAndPressedOutsideUI()
        {
            Begin();
            var go = new GameObject("map");
            var orbit = go.AddComponent<MouseOrbitSimple>();
            // The first frame runs Start, which turns the script off; the drag that follows must
            // leave the angle at 0.
            Host.Run(1, Dt);                   // Start: off until its owner turns it on
            Assert.False(orbit.enabled);
            Host.PointerDown(new Vector2(100, 100));
            Host.Run(1, Dt);
            Host.PointerMove(new Vector2(150, 100));
            Host.Run(1, Dt);
            Assert.Equal(0f, go.transform.eulerAngles.y);
            Host.PointerUp(new Vector2(150, 100));
            Host.Run(1, Dt);
            Host.PointerMove(new Vector2(100, 100));
            Host.Run(1, Dt);

            orbit.enabled = true;
            // The press must come in a frame of its own before the move so the drag has a start
            // point.
            Host.PointerDown(new Vector2(100, 100));
            Host.Run(1, Dt);
            Host.PointerMove(new Vector2(150, 100));   // Mouse X 5 * dt * 100
            Host.Run(1, Dt);
            // The 50 px move is read as Mouse X 5, and the 25 degree turn is that product.
            Near(25f, go.transform.eulerAngles.y, 0.5f);
            Host.PointerUp(new Vector2(150, 100));
            Host.Run(1, Dt);
            Host.PointerMove(new Vector2(300, 100));   // released: no more turning
            Host.Run(1, Dt);
            Near(25f, go.transform.eulerAngles.y, 0.5f);

            // UICamera.hoveredObject is static and marks a press as landing on UI; it is cleared
            // in finally so other tests see no UI under the pointer.
            UICamera.hoveredObject = new GameObject("button");
            try
            {
                Host.PointerDown(new Vector2(100, 100));   // a press on UI does not start a drag
                Host.Run(1, Dt);
                Host.PointerMove(new Vector2(200, 100));
                Host.Run(1, Dt);
                Near(25f, go.transform.eulerAngles.y, 0.5f);
            }
            finally
            {
                UICamera.hoveredObject = null;
            }
        }

        [Fact]
        public void MouseOrbit_DragOrbitsWheelZoomsWithinLimitsAndAPopupLayerStopsIt()
        {
            Begin();
            UIRoot();
            try
            {
                var cam = new GameObject("cam");
                var hero = new GameObject("hero");
                var orbit = cam.AddComponent<MouseOrbit>();
                orbit.setTarget(hero.transform);
                orbit.scrollMouseBool = true;
                orbit.distance = 8f;
                SandyPopupwinManager.Instance().getConfModelTexture().show(false);   // a confirm popup's dim layer
                Host.PointerMove(new Vector2(100, 100));
                Host.Run(1, Dt);
                // While the confirm popup's dim layer shows, the orbit leaves the camera where it
                // was created.
                Assert.Equal(Vector3.zero, cam.transform.position);          // a popup layer shows: no orbit

                SandyPopupwinManager.Instance().getConfModelTexture().hide();
                Seconds(2f);                                                // eases out to its distance, lowest pitch
                // With the distance 8 set above and a pitch at its 10 degree floor, the camera
                // sits at 8 sin 10° up and 8 cos 10° behind the hero at the origin.
                Near(new Vector3(0, 8f * Mathf.Sin(10f * Mathf.Deg2Rad), -8f * Mathf.Cos(10f * Mathf.Deg2Rad)), cam.transform.position, 0.05f);

                Host.PointerDown(new Vector2(100, 100));
                Host.Run(1, Dt);
                Host.PointerMove(new Vector2(110, 90));                     // Mouse X 1, Mouse Y -1
                Host.Run(1, Dt);
                // Mouse X 1 turns the yaw from 0 to 8 and Mouse Y -1 lifts the pitch from 10 to
                // 14, while the distance stays at 8.
                Near(new Vector3(14, 8, 0), cam.transform.eulerAngles, 0.01f);
                Near(8f, Vector3.Distance(cam.transform.position, hero.transform.position), 0.05f);
                Host.PointerMove(new Vector2(300, 300));                    // held at the limits
                Host.Run(1, Dt);
                // A large move down-right is expected to bring the pitch back to its 10 degree
                // floor and hold the yaw at 13.
                Near(new Vector3(10, 13, 0), cam.transform.eulerAngles, 0.01f);
                Host.PointerUp(new Vector2(300, 300));
                Host.Run(1, Dt);

                Host.Scroll(0.1f);                                          // wheel in: 8 - 0.1 * 20
                Seconds(2f);
                // A wheel step of 0.1 at 20 units per step brings 8 to 6 once the ease settles.
                Near(6f, Vector3.Distance(cam.transform.position, hero.transform.position), 0.05f);
                Host.Scroll(-1f);                                           // far out: held at zoomMax
                Seconds(3f);
                // From 6, a step of -1 would ask for 26; the distance stops at 10, the zoomMax the
                // locked test also shows.
                Near(10f, Vector3.Distance(cam.transform.position, hero.transform.position), 0.05f);

                SandyPopupwinManager.Instance().getConfModelTexture().show(false);
                Vector3 at = cam.transform.position;
                Host.PointerDown(new Vector2(300, 300));
                Host.Run(1, Dt);
                Host.PointerMove(new Vector2(200, 300));
                Host.Run(1, Dt);
                Assert.Equal(at, cam.transform.position);
            }
            finally
            {
                // UIRoot points Host.ResourcesPath at its own resources; it is cleared even on
                // failure.
                Host.ResourcesPath = null;   // the next tests read their own Resources
            }
        }

        [Fact]
        public void MouseOrbit_LockedCameraStopsAtAWallBetweenButNotAtOneBeyondIt()
        {
            Begin();
            UIRoot();
            try
            {
                var cam = new GameObject("cam");
                var hero = new GameObject("hero");
                var orbit = cam.AddComponent<MouseOrbit>();
                orbit.setTarget(hero.transform);
                // With rotation off the camera is expected to sit at zoomMax 10 on the -z axis,
                // the place the first check below confirms.
                orbit.rotateCameraBool = false;                             // held at zoomMax straight behind
                var wall = new GameObject("wall");
                wall.tag = "build";
                // The wall is a sphere of radius 1 carrying the build tag, so its near surface at
                // z -6 is -5.
                wall.AddComponent<SphereCollider>().radius = 1f;

                wall.transform.position = new Vector3(0, 0, -15);           // beyond the camera's place
                Host.Run(1, Dt);
                Near(new Vector3(0, 0, -10), cam.transform.position);

                wall.transform.position = new Vector3(0, 0, -6);            // between the camera and the hero
                Host.Run(1, Dt);
                // The wall between hero and camera pulls the camera in to the wall's near surface,
                // z -5.
                Near(new Vector3(0, 0, -5), cam.transform.position);
            }
            finally
            {
                Host.ResourcesPath = null;   // the next tests read their own Resources
            }
        }

        [Fact]
        public void MouseMapMove_DragPansTheCamerasInsideItsBounds()
        {
            Begin();
            var cams = new GameObject("cams");
            var mover = new GameObject("map").AddComponent<MouseMapMove>();
            // The bounds are x 5 and x -5, and cams is the object moved.
            mover.setTarget(new Vector3(5, 0, 0), new Vector3(-5, 0, 0), cams);
            // Each frame runs the host and then calls update itself, the order every step below
            // uses.
            Action frame = () => { Host.Run(1, Dt); mover.update(); };

            Host.PointerDown(new Vector2(100, 0));
            frame();
            // 100 px of drag move the cameras by 1 unit.
            Host.PointerMove(new Vector2(300, 0));     // 200 px: 2 units
            frame();
            Near(2f, cams.transform.position.x, 0.001f);
            // Another 300 px would take x from 2 to 5; the whole move is refused and x stays at 2.
            Host.PointerMove(new Vector2(600, 0));     // would pass x = 5: held
            frame();
            Near(2f, cams.transform.position.x, 0.001f);
            Host.PointerMove(new Vector2(0, 0));       // back 300 px from the last point taken
            frame();
            // The refused point at 600 is not taken as the last point, so 0 measures -300 px from
            // 300 and x goes from 2 to -1.
            Near(-1f, cams.transform.position.x, 0.001f);
            Host.PointerUp(new Vector2(0, 0));
            frame();
            Host.PointerMove(new Vector2(400, 0));
            frame();
            Near(-1f, cams.transform.position.x, 0.001f);

            // The input manager is shared; it is switched back on in finally so later tests keep
            // input.
            SandyInputManager.Instance().enabled = false;   // input off: nothing
            try
            {
                Host.PointerDown(new Vector2(0, 0));
                frame();
                Host.PointerMove(new Vector2(200, 0));
                frame();
                Near(-1f, cams.transform.position.x, 0.001f);
            }
            finally
            {
                SandyInputManager.Instance().enabled = true;
            }
        }

        [Fact]
        public void MouseScale_OneFingerDragIsNoPinch()
        {
            Begin();
            // A fresh SandyGame so listeners left by earlier tests cannot count zoom events.
            SandyCore.game = new SandyGame();
            int zooms = 0;
            SandyCore.game.addEventListener(SandyEventEnum.zoomBigEvent, e => zooms++);
            SandyCore.game.addEventListener(SandyEventEnum.zoomSmallEvent, e => zooms++);
            new GameObject("map").AddComponent<MouseScale>();
            Host.PointerDown(new Vector2(100, 100));
            Host.Run(1, Dt);
            for (int i = 1; i <= 5; i++)
            {
                Host.PointerMove(new Vector2(100 + 20 * i, 100));
                Host.Run(1, Dt);
            }
            Host.PointerUp(new Vector2(200, 100));
            Host.Run(1, Dt);
            // Five moves of 20 px with a single pointer raise neither zoom event.
            Assert.Equal(0, zooms);            // a pinch takes two moving touches
        }

        [Fact]
        public void SmoothFollow_SnapsBehindItsTargetFollowsItAndAppliesTheMainCityView()
        {
            Begin();
            var cam = new GameObject("mainCam");
            Camera camera = cam.AddComponent<Camera>();
            camera.fieldOfView = 60f;
            var follow = cam.AddComponent<SmoothFollow>();
            var hero = new GameObject("hero");

            follow.setTarget(hero.transform);          // at once: distance behind, height above
            // With the target at the origin, the snap gives a distance of 12 behind and a height
            // of 12.
            Near(new Vector3(0, 12, -12), cam.transform.position, 0.001f);
            hero.transform.position = new Vector3(10, 0, 0);
            Seconds(0.5f);
            Near(new Vector3(10, 12, -12), cam.transform.position, 0.01f);
            hero.transform.position = new Vector3(10, 2, 0);
            Host.Run(1, Dt);
            Assert.InRange(cam.transform.position.y, 12.05f, 13.9f);   // height eases
            Seconds(3f);
            // The hero rose to y 2, so the eased height settles at 2 + 12 = 14.
            Near(14f, cam.transform.position.y, 0.1f);

            follow.changeMode1();                      // main city: distance 20, height 15, fov 40, turned
            Seconds(1.5f);
            Near(40f, camera.fieldOfView, 0.1f);
            // The main city mode is expected to turn the camera to pitch 40 and yaw 225 as well as
            // set the values below.
            Near(new Vector3(40, 225, 0), cam.transform.eulerAngles, 0.2f);
            Assert.Equal(20f, follow.distance);
            Assert.Equal(15f, follow.height);
        }

        [Fact]
        public void SmoothFollow_ResetCamEasesTheDistanceDownToTheModesValue()
        {
            Begin();
            var cam = new GameObject("mainCam");
            cam.AddComponent<Camera>();
            var follow = cam.AddComponent<SmoothFollow>();
            follow.distance = 30f;
            follow.setModeType(1);
            follow.resetCam(1f);                       // 30 to the main city's 20 in 1 s, stepped for 30 fps
            Seconds(0.5f);
            // Ten steps of a thirtieth of the 10 unit gap put the distance near 26.67 after half a
            // second.
            Near(30f - 10 * 10f / 30f, follow.distance, 0.3f);
        }

        [Fact]
        public void SmoothFollow_TweenPosMovesTheDisabledFollowerThenTurnsItOn()
        {
            Begin();
            var cam = new GameObject("mainCam");
            cam.AddComponent<Camera>();
            var follow = cam.AddComponent<SmoothFollow>();
            // The tween only advances with the timers that GameMain runs.
            new GameObject("GameMain").AddComponent<GameMain>();   // runs the timers
            var hero = new GameObject("hero");
            follow.setTarget(hero.transform);
            follow.enabled = false;
            hero.transform.position = new Vector3(0, 0, 20);

            follow.tweenPos();
            Assert.True(SmoothFollow.tweenPos_ing);
            Seconds(0.25f);
            // Starting from z -12 and ending at z 8, mid-way the camera is anywhere strictly
            // between.
            Assert.InRange(cam.transform.position.z, -11.5f, 7.5f);  // on its way
            Seconds(0.4f);
            // The end point is 12 up and 12 behind the hero at z 20, after which the flag drops
            // and the follower is re-enabled.
            Near(new Vector3(0, 12, 8), cam.transform.position, 0.05f);
            Assert.False(SmoothFollow.tweenPos_ing);
            Assert.True(follow.enabled);
        }

        [Fact]
        public void SmoothCamera_EasesToItsPlaceBehindTheTargetLookingAtIt()
        {
            Begin();
            var cam = new GameObject("cam");
            var smooth = cam.AddComponent<SmoothCamera>();
            var target = new GameObject("target");
            smooth.setTarget(target.transform);
            Host.Run(1, Dt);
            // From the origin, one frame covers a tenth of the way to the offset 2 up and 3
            // behind.
            Near(new Vector3(0, 0.2f, -0.3f), cam.transform.position, 0.01f);   // a tenth of the way
            Seconds(5f);
            Near(new Vector3(0, 2, -3), cam.transform.position, 0.01f);
            Vector3 toTarget = (target.transform.position - cam.transform.position).normalized;
            Near(toTarget, cam.transform.forward, 0.01f);

            smooth.clearTarget();
            target.transform.position = new Vector3(50, 0, 0);
            Seconds(0.5f);
            // Without a target the camera stays put even though the old target moved.
            Near(new Vector3(0, 2, -3), cam.transform.position, 0.01f);

            smooth.setTarget(target.transform);
            smooth.immUpdate();                                            // snaps to where Update eases to
            // The same offset from the target's new place at x 50, reached at once without easing.
            Near(new Vector3(50, 2, -3), cam.transform.position, 0.01f);
        }

        [Fact]
        public void LookCamera_TurnsUprightToTheBattleCamerasHeading()
        {
            Begin();
            var battle = new GameObject("battle").AddComponent<Camera>();
            battle.transform.eulerAngles = new Vector3(30, 60, 0);
            SandyCore.battleMiddleCam = battle;
            var bar = new GameObject("hpBar");
            bar.AddComponent<LookCamera>();
            Host.Run(1, Dt);
            // The bar copies only the battle camera's yaw; the pitch of 30 is dropped so it stays
            // upright.
            Near(new Vector3(0, 60, 0), bar.transform.eulerAngles, 0.05f);
            battle.transform.eulerAngles = new Vector3(10, 90, 0);
            Host.Run(1, Dt);
            Near(new Vector3(0, 90, 0), bar.transform.eulerAngles, 0.05f);
        }
    }
}
