/*
 * Drives the SDK component's outgoing calls and reads each message back from the full copy that
 * SDKProxyManager logs. Frames are then run so that SimpleSDK's answers come back through
 * SDK.proxyToGame and become game events, log lines or Lua calls. Every test starts from
 * PlatformScene.Fresh and joins the SDK as GameLoading.Awake does. The checks cover message
 * fields, culture-independent numbers, role data kept in SDKProxyManager, device facts on a
 * desktop machine, the data pack popup, the order of answers across frames, and the handling of
 * cancelled, unknown and malformed answers.
 */
using System;
using ElviLix;
using LuaInterface;
using UnityEngine;
using Xunit;

namespace Game.Tests.Platform
{
    // The SDK calls go out through SDKEventManager and SDKProxyManager as the code builds them; the SDK
    // stand-in (SimpleSDK) answers the next frame through SDK.proxyToGame, and the game raises its own
    // events: sign-in refused, payment unpaid, real name unverified, data pack failed, media requests failed.
    public class SdkBridgeTests
    {
        [Fact]
        public void SignIn_is_refused_and_logout_is_only_passed_on()
        {
            PlatformScene.Fresh();
            SDK sdk = PlatformScene.Sdk();
            var got = PlatformScene.Listen(SandyEventEnum.OnLoginFailedEvent, SandyEventEnum.OnLoginSuccessEvent,
                SandyEventEnum.SDKRestartState);

            // The doLogin message is logged at once, but the refusal only arrives after a frame,
            // as one OnLoginFailedEvent with the message text as its data.
            sdk.ProxyLogin();
            Assert.NotNull(PlatformScene.LastSent("doLogin"));
            Assert.Empty(got);                         // the answer comes as the native one does: later
            Host.Frame();
            SandyEvent failed = Assert.Single(got);
            Assert.Equal(SandyEventEnum.OnLoginFailedEvent, failed.name);
            Assert.Equal("sign-in is not available", failed.data);

            // Logout is sent, but after two frames it has produced no event, so got still holds
            // only the login failure.
            sdk.ProxyLogout();
            Host.Run(2);
            Assert.NotNull(PlatformScene.LastSent("doLogout"));
            Assert.Single(got);
            Assert.Empty(PlatformScene.Exceptions());
        }

        [Fact]
        public void Payment_goes_out_with_its_order_and_comes_back_unpaid()
        {
            PlatformScene.Fresh();
            SDK sdk = PlatformScene.Sdk();

            // These are twelve positional arguments. The asserts show that amount 6f becomes cash
            // "6" and count 2 becomes "2", and that the order, product and server id s3 are
            // carried over.
            sdk.ProxyPay("order-7", 6f, "gem60", 2, "cb-info", "http://127.0.0.1/pay", "gem.png", "r1", "Role", "12", "s3", "Server 3");
            JsonObject pay = PlatformScene.LastSent("doPay");
            Assert.Equal("6", pay.GetString("cash"));
            Assert.Equal("2", pay.GetString("count"));
            Assert.Equal("order-7", pay.GetString("orderNo"));
            Assert.Equal("gem60", pay.GetString("productId"));
            // The same product id goes out under both the productId and the prodcutId keys.
            Assert.Equal("gem60", pay.GetString("prodcutId"));
            Assert.Equal("s3", pay.GetString("serverId"));

            // After one frame the refused payment is logged with its failure text, and no success
            // line appears.
            Host.Frame();
            Assert.Contains(Host.Log, l => l.Contains("支付失败：payment is not available"));
            Assert.DoesNotContain(Host.Log, l => l.Contains("支付成功"));
        }

        [Fact]
        public void Payment_amount_goes_out_with_a_dot_on_a_phone_set_to_a_comma_culture()
        {
            PlatformScene.Fresh();
            System.Globalization.CultureInfo saved = System.Globalization.CultureInfo.CurrentCulture;
            // de-DE writes decimals with a comma, yet cash must read "6.5", so the amount is
            // formatted without the current culture.
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                PlatformScene.Sdk().ProxyPay("order-8", 6.5f, "gem65", 1, "cb-info", "http://127.0.0.1/pay", "gem.png", "r1", "Role", "12", "s3", "Server 3");
                Assert.Equal("6.5", PlatformScene.LastSent("doPay").GetString("cash"));
            }
            finally
            {
                // CurrentCulture belongs to the thread, so it is restored even when an assert
                // fails.
                System.Globalization.CultureInfo.CurrentCulture = saved;
            }
        }

        [Fact]
        public void Share_requests_end_as_not_shared()
        {
            PlatformScene.Fresh();
            SDK sdk = PlatformScene.Sdk();
            var got = PlatformScene.Listen(SandyEventEnum.OnShareCompleteEvent);

            // proxyShare sends shareType 2, with imgUrlType 0 for the local path, while
            // proxyShareImage sends shareType 1.
            sdk.proxyShare("t", "d", "http://127.0.0.1/s", "/tmp/a.png", "1");
            JsonObject share = PlatformScene.LastSent("doShare");
            Assert.Equal("2", share.GetString("shareType"));
            Assert.Equal("0", share.GetString("imgUrlType"));    // a local path is shared as type 0
            sdk.proxyShareImage("http://127.0.0.1/a.png");
            Assert.Equal("1", PlatformScene.LastSent("doShare").GetString("shareType"));
            sdk.ShareToFaceBook("http://127.0.0.1/c");
            Assert.Equal("http://127.0.0.1/c", PlatformScene.LastSent("faceBookShare").GetString("contentUrl"));
            sdk.ShareToTwitter("t", "/tmp/b.png", "http://127.0.0.1/d");
            JsonObject tweet = PlatformScene.LastSent("twitterShare");
            Assert.Equal("http://127.0.0.1/d", tweet.GetString("url"));
            Assert.Equal("/tmp/b.png", tweet.GetString("sharePath"));

            // After four frames each of the four share calls has produced one
            // OnShareCompleteEvent, and each carries data 2.
            Host.Run(4);
            Assert.Equal(new object[] { 2, 2, 2, 2 }, got.ConvertAll(e => e.data).ToArray());
        }

        [Fact]
        public void Photo_requests_fail_and_keep_the_waiting_photos()
        {
            PlatformScene.Fresh();
            SDK sdk = PlatformScene.Sdk();
            // uploadingPhoto is static, so it is cleared and given one photo; the failed requests
            // must leave that photo queued.
            uploadingPhoto.clearData();
            uploadingPhoto.addPhotoBytes(new byte[] { 1 });
            var got = PlatformScene.Listen(SandyEventEnum.loadMultiPickerEvent, SandyEventEnum.OnTrailorEndEvent);

            // The crop request sends the size "512" as its value field.
            sdk.ProxyTailor(true, "60", "512");
            Assert.Equal("512", PlatformScene.LastSent("doPickPhotoWithCrop").GetString("value"));
            sdk.proxyOpenMultiPicker("9", "6", "512");
            JsonObject multi = PlatformScene.LastSent("doMultiPickerPhoto");
            Assert.Equal("60", multi.GetString("quality"));      // a 1-10 quality is read as tenths
            Assert.Equal("9", multi.GetString("maxCount"));

            // After two frames only the multi picker answer raises an event, with data "-1". The
            // crop failure raises no OnTrailorEndEvent, and one photo is still waiting.
            Host.Run(2);
            SandyEvent e = Assert.Single(got);
            Assert.Equal(SandyEventEnum.loadMultiPickerEvent, e.name);
            Assert.Equal("-1", e.data);
            Assert.Equal(1, uploadingPhoto.getCount());
        }

        [Fact]
        public void Voice_requests_fail_with_the_engines_message()
        {
            PlatformScene.Fresh();
            SDK sdk = PlatformScene.Sdk();
            var got = PlatformScene.Listen(SandyEventEnum.VoiceRecordCallbackEvent, SandyEventEnum.VoiceRecordUploadedEndEvent,
                SandyEventEnum.VoidePlayCallbackEvent, SandyEventEnum.VoideTanslateCallbackEvent);

            // The record request carries the path it was given.
            sdk.proxyVoiceRecordStart("/tmp/v.amr");
            Assert.Equal("/tmp/v.amr", PlatformScene.LastSent("doVoiceRecordStart").GetString("path"));
            sdk.proxyVoiceUpload("/tmp/v.amr");
            sdk.proxyVoicePlay("/tmp/v.amr");
            sdk.proxyVoiceTranslate("k1");
            Host.Run(4);

            // Each of the four voice calls gets its own callback event, in call order, within four
            // frames.
            Assert.Equal(new[] { SandyEventEnum.VoiceRecordCallbackEvent, SandyEventEnum.VoiceRecordUploadedEndEvent,
                SandyEventEnum.VoidePlayCallbackEvent, SandyEventEnum.VoideTanslateCallbackEvent }, got.ConvertAll(e => e.name).ToArray());
            // Record and upload failures carry the engine message after three and four pipes, and
            // every event's data starts with CODE_ERROR and a pipe.
            Assert.Equal("-1|||voice is not available", got[0].data);
            Assert.Equal("-1||||voice is not available", got[1].data);
            Assert.All(got, e => Assert.StartsWith(ProxyEvent.CODE_ERROR + "|", (string)e.data));
        }

        [Fact]
        public void Screen_recording_is_not_saved_and_Lua_is_told_so()
        {
            PlatformScene.Fresh();
            SDK sdk = PlatformScene.Sdk();
            LuaScriptMgr.Instance.Init();
            // A global captures the argument of saveVideoEnd so the C# call into Lua can be
            // observed; "or {}" keeps any SandyCStoLua table that already exists.
            LuaScriptMgr.Instance.getLuaStateNew().DoString(
                "SandyCStoLua = SandyCStoLua or {} saveVideoResult = nil " +
                "SandyCStoLua.saveVideoEnd = function(r) saveVideoResult = r end");

            sdk.startRecRecord("/tmp/rec.mp4");
            JsonObject start = PlatformScene.LastSent("startRecRecord");
            // The start message names the native library in env, and the recording state reads "0"
            // straight after starting.
            Assert.Equal("libunity.so", start.GetString("env"));
            Assert.Equal("0", sdk.GetRecRecordState());
            sdk.stopRecRecord();
            Host.Run(2);

            // After the stop and two frames, saveVideoEnd has been called with 0, which reads back
            // as a Lua number.
            Assert.Equal(0.0, Convert.ToDouble(LuaScriptMgr.Instance.getLuaStateNew()["saveVideoResult"]));
        }

        [Fact]
        public void Real_name_check_stays_unverified()
        {
            PlatformScene.Fresh();
            SDK sdk = PlatformScene.Sdk();
            var got = PlatformScene.Listen(SandyEventEnum.OnRealNameCompleteEvent);

            sdk.proxyRealNameRegister("1");
            Assert.Equal("1", PlatformScene.LastSent("doShowRealNameRegister").GetString("isForce"));
            sdk.proxyAntiAddictionQuery("1");                   // no answer is defined for this one
            Assert.NotNull(PlatformScene.LastSent("doShowAntiAddictionQuery"));
            // The anti-addiction query gets no answer, so after three frames the only event is the
            // real-name result.
            Host.Run(3);

            SandyEvent e = Assert.Single(got);
            Assert.Equal(2, e.data);                            // 0 adult, 1 minor, 2 unverified
        }

        [Fact]
        public void Role_reports_set_the_role_then_send_its_kind()
        {
            PlatformScene.Fresh();
            SDK sdk = PlatformScene.Sdk();

            // Game login sends updateRoleInfo named EnterGame and stores the role fields in
            // SDKProxyManager; Get returns them as strings, so level 12 reads "12".
            sdk.ProxyGameLogin("Role", "r1", 12, "s3", "Server 3", 500, 2, "Guild", "t0", "t1", "g9", "job4");
            Assert.Equal("EnterGame", PlatformScene.LastSent("updateRoleInfo").GetString("Name"));
            Assert.Equal("Role", SDKProxyManager.Get("RoleName"));
            Assert.Equal("12", SDKProxyManager.Get("RoleLevel"));
            Assert.Equal("g9", SDKProxyManager.Get("RolePartyId"));
            Assert.Equal("job4", SDKProxyManager.Get("RoleProfession"));

            // Level-up sends statistic_level_event and overwrites RoleLevel with "13".
            sdk.ProxyUpLv("Role", "r1", 13, "s3", "Server 3", 500, 2, "Guild", "t0", "t2", "g9", "job4");
            Assert.Equal("statistic_level_event", PlatformScene.LastSent("updateRoleInfo").GetString("Name"));
            Assert.Equal("13", SDKProxyManager.Get("RoleLevel"));
            // Role creation takes ten arguments with no party or profession, so RoleProfession
            // keeps "job4" from the login.
            sdk.ProxyCreateRole("Other", "r2", 1, "s3", "Server 3", 0, 0, "", "t3", "t3");
            Assert.Equal("CreateRole", PlatformScene.LastSent("updateRoleInfo").GetString("Name"));
            Assert.Equal("job4", SDKProxyManager.Get("RoleProfession"));   // creation sends none of its own
        }

        [Fact]
        public void Analytics_go_out_and_nothing_comes_back()
        {
            PlatformScene.Fresh();
            SDK sdk = PlatformScene.Sdk();
            // The log length is marked so that only the lines written after this point are
            // searched for proxyToGame.
            int before = Host.Log.Count;

            sdk.AppflyerTrackPurchaseEvent("6", "gem", "gem60", "USD");
            sdk.appflyerTrackLevelEvent("12");
            sdk.PartyBuy("gem60", "6", "USD");
            sdk.FBTrackBuy2("6", "USD");
            sdk.ServerLogin("s3");
            Host.Run(3);

            Assert.Equal("gem60", PlatformScene.LastSent("doAppflyerTrackPurchaseEvent").GetString("contentId"));
            Assert.Equal("12", PlatformScene.LastSent("doAppflyerTrackLevelEvent").GetString("level"));
            Assert.Equal("USD", PlatformScene.LastSent("doPartyBuy").GetString("currency"));
            Assert.Equal("6", PlatformScene.LastSent("doFBTrackBuy").GetString("price"));
            JsonObject server = PlatformScene.LastSent("doServerLogin");
            // Server login carries the server id under both ServerID and serverId.
            Assert.Equal("s3", server.GetString("ServerID"));
            Assert.Equal("s3", server.GetString("serverId"));
            // None of these calls got an answer through proxyToGame within three frames.
            Assert.DoesNotContain(Host.Log.GetRange(before, Host.Log.Count - before), l => l.Contains("proxyToGame"));
        }

        [Fact]
        public void Device_facts_are_this_machines()
        {
            PlatformScene.Fresh();
            SDK sdk = PlatformScene.Sdk();
            string pc = SandyCore.packclientVersion.PC;
            // GetChannelCode reads packclientVersion.PC, which is set here for the check and then
            // put back on the next line.
            SandyCore.packclientVersion.PC = "pc-pack";

            Assert.Equal("pc-pack", sdk.GetChannelCode());
            SandyCore.packclientVersion.PC = pc;
            // On a desktop, the IMEI and the start of the model come from the machine name, and
            // power reads 0. The machine is not an emulator, GetMouNiQi reads "0", and free disk
            // space is positive.
            Assert.Equal(Environment.MachineName, sdk.GetImei());
            Assert.Equal(Application.version, sdk.GetVersion());
            Assert.StartsWith(Environment.MachineName + "|", sdk.GetModel());
            Assert.Equal(0, sdk.GetPower());
            Assert.False(SDK.isEmulator());
            Assert.Equal("0", sdk.GetMouNiQi());
            Assert.True(sdk.freeDiskSpace() > 0);
            Assert.Null(sdk.getAppJarVersion());           // asked of the activity, which has no Java behind it

            // saveGameInfo and getGameInfo round-trip the same string.
            SDK.saveGameInfo("u1@1@v");
            Assert.Equal("u1@1@v", SDK.getGameInfo());
            Assert.Empty(PlatformScene.Exceptions());
        }

        [Fact]
        public void Data_pack_check_fails_and_leaves_only_quit()
        {
            PlatformScene.Fresh();
            // SandyVer.checkOBB is static, so its value is saved here and restored in finally.
            int checkObb = SandyVer.checkOBB;
            try
            {
                SandyVer.checkOBB = 2;
                var popup = ObbPopup();
                // The object stays inactive while GameLoading is added, so Awake runs on
                // activation; that Awake sets GameLoading.sdk, which is used next.
                var loading = new GameObject("GameLoading");
                loading.SetActive(false);
                loading.AddComponent<GameLoading>().enabled = false;   // Awake only: no scene is started
                loading.SetActive(true);

                GameLoading.sdk.DoCheckObb();
                Assert.NotNull(PlatformScene.LastSent("doCheckObb"));
                Host.Frame();

                // After the failed check and one frame, the popup shows the failure text, and
                // btnMin is the only button left visible.
                Assert.True(popup.activeSelf);
                Assert.Equal("data pack is not available", popup.transform.Find("txtinfo").GetComponent<UnityEngine.UI.Text>().text);
                Assert.True(popup.transform.Find("btnMin").gameObject.activeSelf);
                Assert.False(popup.transform.Find("btnMin2").gameObject.activeSelf);
                Assert.False(popup.transform.Find("btnCancel").gameObject.activeSelf);
            }
            finally
            {
                SandyVer.checkOBB = checkObb;
            }
        }

        // "UI Root/obbdownloadPopWin" as the boot scene holds it.
        static GameObject ObbPopup()
        {
            // The object names must match the paths the code and the asserts look up: the root,
            // the popup, and the children passed to Find.
            var root = new GameObject("UI Root", typeof(RectTransform));
            var popup = new GameObject("obbdownloadPopWin", typeof(RectTransform));
            popup.transform.SetParent(root.transform, false);
            Child(popup, "txtinfo").AddComponent<UnityEngine.UI.Text>();
            Child(popup, "txtprogress").AddComponent<UnityEngine.UI.Text>();
            Child(popup, "progressBar").AddComponent<SandyProgressBar>();
            foreach (string b in new[] { "btnMin", "btnMin2", "btnCancel" })
            {
                GameObject go = Child(popup, b);
                go.AddComponent<UnityEngine.UI.Image>();
                go.AddComponent<SandyButton>();
            }
            return popup;
        }

        static GameObject Child(GameObject parent, string name)
        {
            // worldPositionStays false keeps the new child's local values under its parent.
            var go = new GameObject(name, typeof(RectTransform));
            go.transform.SetParent(parent.transform, false);
            return go;
        }

        [Fact]
        public void Answers_reach_the_game_one_a_frame_in_order()
        {
            PlatformScene.Fresh();
            SDK sdk = PlatformScene.Sdk();
            var got = PlatformScene.Listen(SandyEventEnum.OnShareCompleteEvent, SandyEventEnum.OnRealNameCompleteEvent);

            // Two requests are made in the same frame; the first frame delivers only the real-name
            // answer and the second frame delivers the share answer.
            sdk.proxyRealNameRegister();
            sdk.proxyShareText("hi");
            Host.Frame();
            Assert.Equal(new[] { SandyEventEnum.OnRealNameCompleteEvent }, got.ConvertAll(e => e.name).ToArray());
            Host.Frame();
            Assert.Equal(SandyEventEnum.OnShareCompleteEvent, got[1].name);
        }

        [Fact]
        public void ProxyToGame_takes_cancel_unknown_and_broken_answers_quietly()
        {
            PlatformScene.Fresh();
            SDK sdk = PlatformScene.Sdk();
            var got = PlatformScene.Listen(SandyEventEnum.OnLoginFailedEvent, SandyEventEnum.OnLoginSuccessEvent);

            // A cancelled login logs "SDK Login cancel" and raises no event. An unknown event name
            // is logged as not parsed, and non-JSON text passes without an exception.
            sdk.proxyToGame("{\"eventName\":\"" + ProxyEvent.SDK_LOGIN + "\",\"eventData\":{\"code\":\"" + ProxyEvent.CODE_CANCEL + "\",\"obj\":\"\",\"msg\":\"\"}}");
            sdk.proxyToGame("{\"eventName\":\"sdk_no_such_event\",\"eventData\":\"\"}");
            sdk.proxyToGame("not json");

            Assert.Empty(got);
            Assert.Contains("SDK Login cancel", Host.Log);
            Assert.Contains(Host.Log, l => l.Contains("sdk_no_such_event not parse"));
            Assert.Empty(PlatformScene.Exceptions());
        }

        [Fact]
        public void Only_the_first_sdk_object_is_the_host()
        {
            PlatformScene.Fresh();
            SDK first = PlatformScene.Sdk();
            SDKProxyManager.Initialize();                       // a repeat keeps the one proxy
            // A second SDK component logs "instance not is null" and leaves SDK.instance on the
            // first, and only one SimpleSDK object exists.
            SDK second = new GameObject("sdk2").AddComponent<SDK>();

            Assert.Same(first, SDK.instance);
            Assert.Single(UnityEngine.Object.FindObjectsOfType<SimpleSDK>());
            Assert.Contains(Host.Log, l => l.Contains("instance not is null"));
        }
    }
}
