/*
 * Drives motion components through scripted frames and checks their effect on a Lua log, an
 * animator, a role shadow material and DynamicBone flags. The event test installs a Lua handler
 * that records each call. It then sends clip-event messages to the child of a role carrying
 * AnimEventsCallback and compares the log with the calls expected to get through. The other tests
 * build small hierarchies, set fields on ModelPlayAnim or ModelInfoEditor, and read back animator
 * layers, material properties and component state. The static SandyEngConfig.luaInit is restored
 * in finally.
 */
using LuaInterface;
using UnityEngine;
using Xunit;
using static Game.Tests.Motion.MotionScene;

namespace Game.Tests.Motion
{
    // Animation events to Lua, the model's animator and shadow/dynamic-bone switches.
    public class AnimTests
    {
        [Fact]
        public void AnimEvents_ReachLuaThroughAnimEventsCallbackOncePerFrame()
        {
            Begin();
            LuaScriptMgr.Instance.Init();
            LuaState lua = LuaScriptMgr.Instance.getLuaStateNew();
            // The handler appends its five arguments joined by | to animLog, and tostring turns
            // any absent argument into nil.
            lua.DoString("SandyCStoLua = SandyCStoLua or {}\nanimLog = {}\n" +
                "function SandyCStoLua.setAnimEvent(id, act, s1, s2, sc) animLog[#animLog + 1] = " +
                "table.concat({tostring(id), act, tostring(s1), tostring(s2), tostring(sc)}, '|') end");
            bool luaInit = SandyEngConfig.luaInit;
            // luaInit is static and shared, so its earlier value is kept and put back in finally.
            SandyEngConfig.luaInit = true;
            try
            {
                var role = new GameObject("role");
                var camGo = new GameObject("cam");
                camGo.transform.SetParent(role.transform, false);
                AnimEvents events = camGo.AddComponent<AnimEvents>();
                events.roleId = "r7";
                // The role carries id 42 and the camera child carries roleId r7, and both appear
                // in every expected entry; the act string battle given here appears in none of
                // them.
                role.AddComponent<AnimEventsCallback>().setAnimEvent(42, "battle");
                Host.Run(1, Dt);

                // Clip events reach the animated object by method name.
                camGo.SendMessage("playModelAnim", "attack");
                camGo.SendMessage("playModelAnim", "attack");   // same frame, same value: dropped
                camGo.SendMessage("playModelAnim", "jump");
                camGo.SendMessage("skill0end");
                camGo.SendMessage("skill0end");
                Host.Run(1, Dt);
                camGo.SendMessage("playModelAnim", "attack");   // a new frame
                // There are four entries. The same-frame repeat of attack and the second skill0end
                // are dropped, jump passes as a different value, skill0end logs an empty third
                // field, and attack logs again in the next frame.
                Assert.Equal("42|playModelAnim|attack|r7|nil;42|playModelAnim|jump|r7|nil;42|skill0end||r7|nil;" +
                    "42|playModelAnim|attack|r7|nil", lua.DoString<string>("return table.concat(animLog, ';')"));

                // After setAnimClear and one frame, a further skill0end adds nothing, so the count
                // stays at the four entries above.
                role.GetComponent<AnimEventsCallback>().setAnimClear();
                Host.Run(1, Dt);
                camGo.SendMessage("skill0end");
                Assert.Equal(4, (int)lua.DoString<double>("return #animLog"));
            }
            finally
            {
                SandyEngConfig.luaInit = luaInit;
            }
        }

        [Fact]
        public void ModelPlayAnim_PlaysItsStateOnItsLayerAfterItsDelay()
        {
            Begin();
            var model = new GameObject("model");
            // The model is configured while inactive and then activated, and the delay checks
            // below are timed from that activation.
            model.SetActive(false);
            var body = new GameObject("body");
            body.transform.SetParent(model.transform, false);
            Animator anim = body.AddComponent<Animator>();
            anim.runtimeAnimatorController = new RuntimeAnimatorController();
            anim.SetLayerWeight(2, 0.3f);      // three layers
            var play = model.AddComponent<ModelPlayAnim>();
            play.state = "run";
            play.layerName = "Layer 2";
            play.time = 0.5f;
            model.SetActive(true);

            // At 0.4 s the 0.5 s delay has not passed. At 0.6 s the state runs on layer 2, that
            // layer's weight has gone from 0.3 to 1, and layers 0 and 1 are at 0.
            Seconds(0.4f);
            Assert.False(anim.GetCurrentAnimatorStateInfo(2).IsName("run"));
            Seconds(0.2f);
            Assert.True(anim.GetCurrentAnimatorStateInfo(2).IsName("run"));
            Assert.Equal(1f, anim.GetLayerWeight(2));
            Assert.Equal(0f, anim.GetLayerWeight(0));
            Assert.Equal(0f, anim.GetLayerWeight(1));
        }

        [Fact]
        public void ModelInfoEditor_SwitchesTheRoleShadowAndDynamicBones()
        {
            Begin();
            var proxy = new GameObject("proxy");
            proxy.AddComponent<GameObjectProxy>();
            var model = new GameObject("role");
            model.transform.SetParent(proxy.transform, false);
            var info = model.AddComponent<ModelInfoEditor>();
            var body = new GameObject("body");
            body.transform.SetParent(model.transform, false);
            var mesh = new GameObject("mesh");
            mesh.transform.SetParent(body.transform, false);
            SkinnedMeshRenderer smr = mesh.AddComponent<SkinnedMeshRenderer>();
            smr.sharedMaterial = new Material(Shader.Find("sandy/Role"));
            DynamicBone hair = model.AddComponent<DynamicBone>();
            DynamicBone cape = model.AddComponent<DynamicBone>();

            // The test expects an x of 120 to be stored as 90 and a y of -10 as 0, with a z of 5
            // unchanged.
            info.setShadowLightDir(120f, -10f, 5f);
            Assert.Equal(new Vector3(90, 0, 5), new Vector3(info.eulerAngleX, info.eulerAngleY, info.eulerAngleZ));
            // Turning the flag on adds a SandyRoleShadow to the mesh under body and gives its
            // material a SandyRoleShadow shader with _ShadowEnable 1.
            info.bEnableRoleShadow = true;
            SandyRoleShadow shadow = mesh.GetComponent<SandyRoleShadow>();
            Assert.NotNull(shadow);
            Assert.True(shadow.enableShadow);
            // smr.material is the renderer's own material instance, the one whose properties the
            // checks read.
            Material m = smr.material;
            Assert.Equal(1f, m.GetFloat("_ShadowEnable"));
            Assert.StartsWith("sandy/SandyRoleShadow", m.shader.name);
            Near(new Vector3(0, -1, 0), (Vector3)m.GetVector("_ShadowLightDir"), 0.001f);   // 90: straight down
            proxy.transform.position = new Vector3(0, 3, 0);
            // After one frame, _ShadowPlaneY follows the proxy's world height of 3.
            Host.Run(1, Dt);
            Assert.Equal(3f, m.GetFloat("_ShadowPlaneY"));

            info.bEnableRoleShadow = false;
            Assert.Equal(0f, m.GetFloat("_ShadowEnable"));
            info.bEnableRoleShadow = true;     // on again: the same shadow
            Assert.Same(shadow, mesh.GetComponent<SandyRoleShadow>());
            Assert.Equal(1f, m.GetFloat("_ShadowEnable"));

            // setDynamicBoneEnable returns true and applies the flag to both DynamicBone
            // components on the model.
            Assert.True(info.setDynamicBoneEnable(false));
            Assert.False(hair.enabled || cape.enabled);
            Assert.True(info.setDynamicBoneEnable(true));
            Assert.True(hair.enabled && cape.enabled);
        }

        [Fact]
        public void ModelInfoEditor_ReportsANonProxyParentAndRemovesAnOrphanedModel()
        {
            Begin();
            var parent = new GameObject("plain");
            var model = new GameObject("role");
            model.transform.SetParent(parent.transform, false);
            var info = model.AddComponent<ModelInfoEditor>();
            var body = new GameObject("body");
            body.transform.SetParent(model.transform, false);
            body.AddComponent<SkinnedMeshRenderer>().sharedMaterial = new Material(Shader.Find("sandy/Role"));
            info.bEnableRoleShadow = true;
            // A parent without GameObjectProxy is reported in Host.Log while the call itself
            // completes.
            Assert.Contains(Host.Log, l => l.Contains("role shadow parent is not GameObjectProxy"));

            // orphan has no parent at all, unlike model, whose parent is a plain object.
            var orphan = new GameObject("lost").AddComponent<ModelInfoEditor>().gameObject;
            Host.Run(60, Dt);
            // Unity overloads == so that destroyed objects compare equal to null. After 60 frames
            // both objects still exist, and after 62 only the parentless orphan has been
            // destroyed.
            Assert.True(orphan != null && model != null);
            Host.Run(2, Dt);                   // past 60 frames without a parent
            Assert.True(orphan == null);
            Assert.True(model != null);
        }
    }
}
