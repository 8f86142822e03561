/*
 * Checks SandyButton on a button made by hand inside a canvas. The checks cover sprites named as
 * "atlas.sprite" and their swap between states, the scale and repeat events while the button is
 * held, and the grey material with no raycasts while it is disabled. Events are caught through
 * UIScene.Hear lists, and one frame runs first so that pointer listeners are hooked.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.UI
{
    // SandyButton - sprites from an atlas, state sprites, press scale, repeat while held, grey
    // when disabled.
    public class UIButtonTests
    {
        /// <summary>
        /// Makes a 120 x 50 button with a child Label, the Text that the label property writes to.
        /// </summary>
        static SandyButton Button()
        {
            UIScene.Start();
            UIScene.Main();
            RectTransform canvas = UIScene.Canvas();
            RectTransform b = UIScene.Rect("btn", canvas, 100, 100, 120, 50, typeof(Image), typeof(Button));
            UIScene.Rect("Label", b, 0, 0, 120, 50, typeof(Text));
            return b.gameObject.AddComponent<SandyButton>();
        }

        [Fact]
        public void SourceTakesItsSpriteFromTheAtlasAndTheStatesSwapIt()
        {
            SandyButton btn = Button();
            // Registers the atlas with the two sprites that the sources below name.
            UIScene.Atlas("atlas2/common/btnatlas", "btn_n", "btn_p");
            List<SandyEvent> done = UIScene.Hear(btn, SandyEventEnum.onCompleteEvent);

            btn.source = "atlas2/common/btnatlas.btn_n";
            // Transition 2 swaps the sprite by state: the pressed sprite shows while the button is
            // selected and the source sprite shows otherwise.
            btn.setTransition(2);
            btn.set_pressedSprite_source("atlas2/common/btnatlas.btn_p");
            btn.label = "OK";

            Image img = btn.GetComponent<Image>();
            Assert.Equal("btn_n", img.sprite.name);
            // Setting the source sends exactly one complete event.
            Assert.Single(done);
            Assert.Equal("OK", btn.transform.Find("Label").GetComponent<Text>().text);
            btn.setSelected(true);
            Assert.Equal("btn_p", img.sprite.name);
            btn.setSelected(false);
            Assert.Equal("btn_n", img.sprite.name);

            // Without a transition the sprite stays, but the selection is still sent.
            btn.setTransition(0);
            List<SandyEvent> selected = UIScene.Hear(btn, SandyEventEnum.selectedEvent);
            // selectedEvent is heard only from this point on, so the single event comes from this
            // call.
            btn.setSelected(true);
            Assert.Equal("btn_n", img.sprite.name);
            Assert.Single(selected);
        }

        [Fact]
        public void HeldButtonShrinksRepeatsFromTheTenthFrameAndComesBackOnRelease()
        {
            SandyButton btn = Button();
            // Repeat events are sent only with this flag on.
            btn.continueMouseDownBool = true;
            List<SandyEvent> repeats = UIScene.Hear(btn, SandyEventEnum.continueMouseDownEvent);
            List<SandyEvent> clicks = UIScene.Hear(btn, SandyEventEnum.onClickEvent);
            Host.Frame();

            Host.PointerDown(new Vector2(150, 120));
            // Pressing shrinks the button to 0.9 right away.
            Assert.Equal(0.9f, btn.transform.localScale.x, 3);
            Host.Run(12);
            // 12 frames held give repeats on frames ten, eleven and twelve.
            Assert.Equal(3, repeats.Count);
            Host.PointerUp(new Vector2(150, 120));
            Host.Run(5);

            // No repeats come after the release, even though 5 more frames run.
            Assert.Equal(3, repeats.Count);
            Assert.Equal(1f, btn.transform.localScale.x, 3);
            Assert.Single(clicks);
        }

        [Fact]
        public void DisabledButtonIsGreyAndTakesNoClicks()
        {
            SandyButton btn = Button();
            List<SandyEvent> clicks = UIScene.Hear(btn, SandyEventEnum.onClickEvent);
            Host.Frame();
            Image img = btn.GetComponent<Image>();
            // Kept so the test can check that the same material comes back on enable.
            Material normal = img.material;

            btn.setEnabled(false);
            UIScene.Click(150, 120);
            Assert.Empty(clicks);
            Assert.Same(UIMaterialManager.instance.getMaterialUIGray(), img.material);
            // Raycasts are turned off, which is how the click above goes unheard.
            Assert.False(img.raycastTarget);

            btn.setEnabled(true);
            UIScene.Click(150, 120);
            Assert.Single(clicks);
            Assert.Same(normal, img.material);
        }
    }
}
