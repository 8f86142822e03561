using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.Resources.ResScene;

namespace Game.Tests.Resources
{
    // ".im" images - [int32 width][int32 height][png or jpg] under DES-CBC with the code's own key
    // and IV - loaded and decrypted by ImageDESManager, as TestLoadImg does.
    public class ImageDESTests : ResTest
    {
        /// <summary>
        /// Packs width and height as little-endian int32 values with BinaryWriter and appends the
        /// image bytes. It then encrypts the lot with System DES, using the UTF-8 bytes of the key
        /// and the manager's IV. DES takes an 8-byte key, so any key string passed here must encode
        /// to 8 bytes.
        /// </summary>
        static byte[] Im(int w, int h, byte[] image, string key = ImageDESManager.DES_KEY)
        {
            MemoryStream plain = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(plain);
            bw.Write(w);
            bw.Write(h);
            bw.Write(image);
            using (System.Security.Cryptography.DES des = System.Security.Cryptography.DES.Create())
            {
                return des.CreateEncryptor(Encoding.UTF8.GetBytes(key), Encoding.UTF8.GetBytes(ImageDESManager.DES_IV)).TransformFinalBlock(plain.ToArray(), 0, (int)plain.Length);
            }
        }

        [Fact]
        public void LoadsAnEncryptedImageIntoATexture()
        {
            Start();
            RawImage img = new GameObject("img", typeof(RectTransform)).AddComponent<RawImage>();
            // The manager is added to a scene object before ImageDESManager.Instance is used
            // below.
            new GameObject("ImageDESManager").AddComponent<ImageDESManager>();
            string path = Write("res/img/flowericon/6001.im", Im(6, 4, Png(6, 4)));
            bool called = false;

            ImageDESManager.Instance.loadImg("file://" + path, t => { called = true; img.texture = t; });

            Assert.True(GameState.Until(() => called, 100));
            // The 6 by 4 size comes from the decoded image, which matches the header written by
            // Im.
            Assert.Equal(6, img.texture.width);
            Assert.Equal(4, img.texture.height);
        }

        [Fact]
        public void AFileOfAnotherKeyGivesNoTexture()
        {
            Start();
            new GameObject("ImageDESManager").AddComponent<ImageDESManager>();
            string path = Write("res/img/flowericon/6002.im", Im(6, 4, Png(6, 4), "OTHERKEY"));
            bool called = false;
            // got starts as a real texture, so the null assertion proves the callback was given
            // null.
            Texture2D got = new Texture2D(1, 1);

            ImageDESManager.Instance.loadImg("file://" + path, t => { called = true; got = t; });

            Assert.True(GameState.Until(() => called, 100));
            Assert.Null(got);
        }
    }
}
