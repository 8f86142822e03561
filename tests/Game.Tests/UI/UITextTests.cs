/*
 * Tests chat text items, the typewriter text area and the fading tip text, each on a fresh
 * UIScene. The chat tests start the core, copy the shipped chat view bundles in, and define a
 * small Lua table: its vo_parser returns one fixed message, and its vo_refreshPoint records what
 * the item reports back. The item is then checked for its labels, faces, line wrapping, colour and
 * bold tags, and link clicks. The typewriter tests step frames and record each distinct text
 * shown.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LuaInterface;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.UI
{
    // Chat text laid out with faces from Lua's message, a link click in it, the typewriter.
    public class UITextTests
    {
        // The chat views the code loads by name; off the editor it takes them from the UI bundles
        // (<StreamingAssets>/res/ui/<path>.assetbundle), as they ship in game/StreamingAssets.
        static void ChatViews()
        {
            string chat = Path.Combine("res", "ui", "component", "chat");
            // Only the chat component folder is copied, into the streamingAssetsPath that
            // UIScene.Start pointed at the temporary folder.
            GameState.Copy(Path.Combine(GameState.Repo(), "game", "StreamingAssets", chat), Path.Combine(Application.streamingAssetsPath, chat));
        }

        static LuaState ChatLua(string msg)
        {
            LuaScriptMgr.Instance.Init();
            LuaState L = LuaScriptMgr.Instance.getLuaStateNew();
            // The message is placed inside a single-quoted Lua literal. vo_parser ignores its
            // arguments, and vo_refreshPoint packs the table and id into one number as t * 100 +
            // id.
            L.DoString("chatScrollManager = { msg = '" + msg + "' }\n" +
                       "function chatScrollManager.vo_parser(t, id) return chatScrollManager.msg end\n" +
                       "function chatScrollManager.vo_refreshPoint(t, id, w, h) chatScrollManager.at = t * 100 + id; chatScrollManager.w = w; chatScrollManager.h = h end");
            // The chatScrollManager table is defined before loadLuas runs.
            LuaScriptMgr.Instance.loadLuas();
            return L;
        }

        // A chat item under a 600 px wide list: 190 px of it are kept free, so the text is 410 wide.
        static SandyChatTextItem Item()
        {
            RectTransform canvas = UIScene.Canvas();
            RectTransform area = UIScene.Rect("chat", canvas, 0, 600, 600, 200);
            // The item starts at 400 x 30; the tests then read item.width and item.height as the
            // item lays itself out.
            return UIScene.Rect("item", area, 0, 0, 400, 30).gameObject.AddComponent<SandyChatTextItem>();
        }

        [Fact]
        public void ChatTextFromLuaIsLaidOutWithItsFacesAndWraps()
        {
            UIScene.Start();
            UIScene.Main();
            UIScene.Core();
            ChatViews();
            // The face token "[1_2]" in the message uses the frames 1_2_0 and 1_2_1 of this atlas:
            // the first is shown at once, the second after frames run.
            UIScene.Atlas("atlas/chatface", "1_2_0", "1_2_1");
            LuaState L = ChatLua("hello[1_2]world");
            SandyChatTextItem item = Item();

            item.addMsg(3, 7); // before Start: kept until then
            Host.Frame();

            // Inactive labels are left out, so only the pieces on show are compared.
            Text[] labels = item.GetComponentsInChildren<Text>().Where(t => t.gameObject.activeSelf).ToArray();
            Assert.Equal(new[] { "hello", "world" }, labels.Select(t => t.text).ToArray());
            SandyMotion face = item.GetComponentInChildren<SandyMotion>();
            Assert.Equal("1_2_0", face.GetComponent<Image>().sprite.name);
            Vector3[] c0 = new Vector3[4], cf = new Vector3[4], c1 = new Vector3[4];
            ((RectTransform)labels[0].transform).GetWorldCorners(c0);
            ((RectTransform)face.transform).GetWorldCorners(cf);
            ((RectTransform)labels[1].transform).GetWorldCorners(c1);
            // The first label's left edge plus its preferred width must not pass the face's left
            // edge, and the face's right edge must not pass the second label's left edge.
            Assert.True(c0[0].x + labels[0].preferredWidth <= cf[0].x && cf[2].x <= c1[0].x); // each piece starts right of the one before
            float x1 = ((RectTransform)labels[1].transform).anchoredPosition.x;
            Assert.Equal(x1 + labels[1].preferredWidth, item.width, 0); // one line: as wide as its text
            // Table 3, message 7 packs to 3 * 100 + 7 = 307.
            Assert.Equal(307.0, System.Convert.ToDouble(L["chatScrollManager.at"])); // Lua hears the size of message 7 of table 3
            Assert.Equal(item.width, System.Convert.ToDouble(L["chatScrollManager.w"]), 3);
            Assert.Equal(item.height, System.Convert.ToDouble(L["chatScrollManager.h"]), 3);
            Host.Run(10);
            Assert.Equal("1_2_1", face.GetComponent<Image>().sprite.name); // the face plays

            // 100 'w' characters exceed the 410 px text width, so the width is capped at 410, the
            // height grows past 30 and the text splits over at least two labels.
            item.setMsg(new string('w', 100)); // wider than 410 px
            Assert.Equal(410f, item.width);
            Assert.True(item.height > 30f);
            Assert.True(item.GetComponentsInChildren<Text>().Count(t => t.gameObject.activeSelf) >= 2);
        }

        [Fact]
        public void ChatTextKeepsTheTextBetweenColoursAndBalancesTagsOnEveryLine()
        {
            UIScene.Start();
            UIScene.Main();
            UIScene.Core();
            ChatViews();
            SandyChatTextItem item = Item();
            Host.Frame();
            // The checks below read up to Lines(item)[2], so the text has to be able to run to a
            // third line.
            item.maxLine = 0;
            string w = new string('w', 60), x = new string('x', 60);

            // This text has no wrap, so it comes back as one label with its tags unchanged.
            item.setMsg("<color=#ff0000>red</color> and <color=#00ff00>green</color>");
            Assert.Equal(new[] { "<color=#ff0000>red</color> and <color=#00ff00>green</color>" }, Lines(item));
            item.setMsg("<b>" + w + w + "</b> tail"); // bold over three lines
            // The 120 bold characters wrap, and each line opens <b> again.
            Assert.All(Lines(item), l => Assert.StartsWith("<b>", l));
            item.setMsg("<b>" + w + "</b> <color=#00ff00>" + x + "</color>"); // two runs on line 2
            Assert.StartsWith("<b>www</b> <color", Lines(item)[1]);
            item.setMsg("<b>" + w + "</b>" + x + x); // bold closed on line 2
            Assert.DoesNotContain("<b>", Lines(item)[2]);
        }

        // The shown labels of a chat item, top line first.
        static string[] Lines(SandyChatTextItem item)
        {
            // y grows upward, so sorting on the negated y puts the top line first.
            return item.GetComponentsInChildren<Text>().Where(t => t.gameObject.activeSelf).OrderBy(t => -t.rectTransform.anchoredPosition.y).Select(t => t.text).ToArray();
        }

        [Fact]
        public void ALinkClickedInChatTextIsReportedByTheItem()
        {
            UIScene.Start();
            UIScene.Main();
            UIScene.Core();
            ChatViews();
            ChatLua("a chat line that runs on, then <a href=shop>here</a>");
            SandyChatTextItem item = Item();
            // The flag is set before the message is added; the label found below carries
            // SandyTextLink.
            item.enabledTextLink = true;
            List<SandyEvent> links = UIScene.Hear(item, SandyEventEnum.onTextLinkEvent);
            item.addMsg(1, 1);
            Host.Frame();

            RectTransform label = (RectTransform)item.GetComponentInChildren<SandyTextLink>().transform;
            Vector3[] c = new Vector3[4];
            label.GetWorldCorners(c);
            int size = label.GetComponent<Text>().fontSize;
            // c[1] is the label's top-left corner. "a chat line that runs on, then " is 31
            // characters long, so 16 font sizes (32 half-size widths) lands inside "here", and
            // half a font size down keeps the click on the first line.
            UIScene.Click(c[1].x + size * 16f, c[1].y - size / 2f); // on "here", 31 characters of half the size in

            Assert.Single(links);
            // The event's data is the href value of the clicked link.
            Assert.Equal("shop", links[0].data);
        }

        [Fact]
        public void TypewriterRevealsTheTextStepByStepAndEndsWithAllOfIt()
        {
            UIScene.Start();
            UIScene.Main();
            RectTransform canvas = UIScene.Canvas();
            RectTransform view = UIScene.Rect("area", canvas, 0, 0, 300, 100);
            Text text = UIScene.Rect("text", view, 0, 0, 300, 100, typeof(Text)).GetComponent<Text>();
            view.gameObject.AddComponent<ScrollRect>().content = (RectTransform)text.transform;
            SandyTextArea area = view.gameObject.AddComponent<SandyTextArea>();

            // The bracket colour markup becomes a <color> tag, and one character is revealed at
            // each 0.1 s step. The loop ends on checkStop or after 60 frames.
            area.playDirect("[ff0000]ab[-]cd", 0.1f);
            List<string> seen = new List<string>();
            for (int i = 0; i < 60 && !area.checkStop(); i++)
            {
                Host.Frame();
                // Only changes are kept, so seen holds one entry per revealed step: a, ab, abc,
                // abcd gives 4.
                if (seen.Count == 0 || seen[seen.Count - 1] != text.text) seen.Add(text.text);
            }

            Assert.True(area.checkStop());
            Assert.Equal("<color=#ff0000>ab</color>cd", text.text);
            Assert.Equal(text.text, area.getText());
            // The first step already closes the colour tag around the one character shown.
            Assert.Equal("<color=#ff0000>a</color>", seen[0]); // one character a step
            Assert.Equal(4, seen.Count);
        }

        [Fact]
        public void FadeoutTextTypesAShorterTextSetWhileALongerOneWasTyping()
        {
            UIScene.Start();
            UIScene.Main();
            Text text = UIScene.Rect("tip", UIScene.Canvas(), 0, 0, 300, 40, typeof(Text)).GetComponent<Text>();
            SandyFadeoutText fade = text.gameObject.AddComponent<SandyFadeoutText>();
            fade.offsetTimer = 0.1f;
            fade.text = "Hello World";
            // At 0.1 s per character, this waits until the first five characters are typed, within
            // 60 frames.
            Assert.True(Host.RunUntil(() => text.text == "Hello", 60)); // typed up to "Hello"

            fade.text = "Hi";
            List<string> seen = new List<string>();
            for (int i = 0; i < 15; i++)
            {
                Host.Frame();
                seen.Add(text.text);
            }
            // An "H" among the next 15 frames shows that "Hi" is typed from its start, not from
            // the point where "Hello World" stopped.
            Assert.Contains("H", seen); // typed again from its first character
        }
    }
}
